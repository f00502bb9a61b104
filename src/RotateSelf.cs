using UnityEngine;

public class RotateSelf : MonoBehaviour
{

    [SerializeField]
    float speed = 10.0f;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        // Speed is in degrees per second around z, so at 10 one full turn takes 36 seconds.
        transform.Rotate(new Vector3(0.0f, 0.0f, speed * Time.deltaTime));

    }
}
