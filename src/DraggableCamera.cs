using UnityEngine;

/// <summary>
/// The world map camera moved by press, drag and scroll events forwarded by DragCamera. A drag
/// pans the camera against the finger (scaled by mDragScale) and a scroll zooms it, both held
/// inside the given bounds; while pressed, a scroll is ignored.
/// </summary>
public class DraggableCamera : MonoBehaviour
{
	public Vector2 mMinPos = new Vector2(-200f, -200f);

	public Vector2 mMaxPos = new Vector2(200f, 200f);

	public float mDragScale = 1f;

	public float mMinSize = 0.5f;

	public float mMaxSize = 2f;

	private bool bIsPressed;

	public void Press(bool isPressed)
	{
		bIsPressed = isPressed;
	}

	public void Drag(Vector2 delta)
	{
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Clamp(pos.x - delta.x * mDragScale, mMinPos.x, mMaxPos.x);
		pos.y = Mathf.Clamp(pos.y - delta.y * mDragScale, mMinPos.y, mMaxPos.y);
		transform.localPosition = pos;
	}

	public void Scroll(float delta)
	{
		if (bIsPressed)
		{
			return;
		}
		Camera cam = GetComponent<Camera>();
		cam.orthographicSize = Mathf.Clamp(cam.orthographicSize - delta, mMinSize, mMaxSize);
	}
}
