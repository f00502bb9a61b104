using UnityEngine;

/// <summary>
/// Destroys its own GameObject on the first Update, so the object lives for about one frame.
/// </summary>
public class Hide : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		Destroy (gameObject);
	}
}
