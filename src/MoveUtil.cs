using UnityEngine;

/// <summary>
/// Scrolls a line of the lottery's marquee to the left across its parent panel and removes it once
/// it has left the panel.
/// </summary>
public class MoveUtil : MonoBehaviour
{
    public float speed = 120f;

    void Update()
    {
        Vector3 pos = transform.localPosition;
        pos.x -= speed * Time.deltaTime;
        transform.localPosition = pos;
        UIPanel panel = transform.parent != null ? transform.parent.GetComponent<UIPanel>() : null;
        UILabel label = GetComponent<UILabel>();
        if (panel != null && label != null && pos.x < -(panel.GetViewSize().x * 0.5f + label.width * 0.5f))
        {
            Destroy(gameObject);
        }
    }
}
