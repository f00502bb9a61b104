/*
 * Forwards NGUI press, drag and scroll events received by this object to a DraggableCamera, so
 * input on this object moves the world-map camera.
 */
using UnityEngine;

public class DragCamera : MonoBehaviour 
{
	public DraggableCamera draggableCamera;

	void Awake()
	{

	}

	void Start () 
	{
        Debug.LogError("+++++++++++++++++++++++ DragCamera Start ++++++++++++++++++++");
		// When no camera is assigned in the inspector, it is found by the object name
		// WorldMapCamera.
		if (draggableCamera == null)
		{
			draggableCamera = GameObject.Find("WorldMapCamera").GetComponent<DraggableCamera>();
		}
	}
	

	void OnPress(bool isPressed)
	{
		if(enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
		{
			draggableCamera.Press( isPressed );
		}
	}

	void OnDrag(Vector2 delta)
	{
		if(enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
		{
			draggableCamera.Drag( delta );
		}
	}

	void OnScroll(float delta)
	{
		if(enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
		{
			draggableCamera.Scroll( delta );
		}
	}
}
