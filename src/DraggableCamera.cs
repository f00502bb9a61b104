using UnityEngine;

/// <summary>
/// The world map camera moved by press, drag and scroll events forwarded by DragCamera.
/// </summary>
public class DraggableCamera : MonoBehaviour
{
	public void Press(bool isPressed)
	{
		throw new System.NotImplementedException();
	}

	public void Drag(Vector2 delta)
	{
		throw new System.NotImplementedException();
	}

	public void Scroll(float delta)
	{
		throw new System.NotImplementedException();
	}
}
