/*
 * Rotates RotateRootTrans about Vector3.left as the player drags vertically. mCurRotateAngle
 * tracks the total rotation, kept between 0 and mRotateMaxAngle, and every 180 degrees is one map
 * index. enableMap keeps only that map and the next one active. Update applies a scaled delta
 * while dragging and decays it after release to give inertia. rollToTargetLevel instead animates
 * the rotation through iTween calling Lerp, and the static IsAutoDraging flag blocks manual drag
 * while that animation runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragWorldMapModel : MonoBehaviour
{
	private const float const_anim_time = 1f;

	public List<GameObject> mWorldMapList = new List<GameObject>();

	public bool bUsedManualMaxAngle;

	public Transform RotateRootTrans;

	public GameObject SnowEffectGo;

	private DragState mCurDragState;

	private float mDampFactor = 5f;

	private float mDragFactor = 0.1f;

	private int nMapIndex;

	private int mOldIndex;

	private float mCurRotateAngle;

	private float mRotateMaxAngle;

	private float mDragDelta;

	private float mOldDelta;

	private bool bIsDrag;

	public static bool IsAutoDraging = false;

	private bool bIsPress;

	private float mCloudSpeed;

	private bool bCanPlayingDragSound;

	private bool bIsEnd;

	private bool bCanPlayDragEndSound;

	public float ManualMaxAngle = 370f;

	private DragState oldDragDirection;

	private float mTaretAngle;

	private Vector3 originalLocalRotation = new Vector3(-80f, 0f, 0f);

	private float preValue;

	private void Awake()
	{
		if (this.bUsedManualMaxAngle)
		{
			this.mRotateMaxAngle = this.ManualMaxAngle;
		}
		else
		{
			// Each map spans 180 degrees; for example, three maps give (3 - 2) * 180 + 65 = 245.
			this.mRotateMaxAngle = (this.mWorldMapList.Count - 2) * 180 + 65;
		}
	}

	public void RotateWorlMap(float targetAngle)
	{
		this.rollToTargetLevel(targetAngle);
	}

	public void OnDrag(Vector2 delta)
	{
		this.mDragDelta = delta.y;
		this.mCurDragState = ((this.mDragDelta <= 0f) ? DragState.AntiClockWise : DragState.Clockwise);
		this.bIsDrag = true;
		// While a tip is active, dragging in its guided direction closes it after 0.5 s. A
		// positive delta.y matches guideDir 1, and a negative one matches -1.
		if (DragMapTips.bCanMapDrag)
		{
			if (delta.y > 0f && DragMapTips.guideDir > 0)
			{
				WorldMapUIMgr.Instance.CloseDragTips(0.5f);
			}
			else if (delta.y < 0f && DragMapTips.guideDir < 0)
			{
				WorldMapUIMgr.Instance.CloseDragTips(0.5f);
			}
		}
	}

	public void OnPress(bool isPress)
	{
		this.bIsPress = isPress;
		if (isPress)
		{
			this.bCanPlayingDragSound = true;
			this.bCanPlayDragEndSound = true;
		}
	}

	private void rollToTargetLevel(float targetAngle)
	{
		this.preValue = 0f;
		this.mTaretAngle = targetAngle;
		// iTween feeds Lerp values from 0 up to angleDelta, and Lerp subtracts each increment from
		// mCurRotateAngle, so the rotation lands on targetAngle. For example, a current angle of
		// 300 and a target of 100 tween 0 to 200, leaving 100. Differences under 0.005 are
		// ignored.
		float angleDelta = this.mCurRotateAngle - targetAngle;
		if (Mathf.Abs(angleDelta) < 0.005f)
		{
			return;
		}
		IsAutoDraging = true;
		this.mCurDragState = ((angleDelta <= 0f) ? DragState.AntiClockWise : DragState.Clockwise);
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			0,
			"to",
			angleDelta,
			"onupdate",
			"Lerp",
			"oncomplete",
			"onComplete",
			"time",
			1f,
			"easetype",
			iTween.EaseType.spring
		}));
	}

	private void Lerp(float step)
	{
		// step is cumulative, so only the change since the previous call is applied to the
		// transform.
		float angleChange = step - this.preValue;
		this.RotateRootTrans.Rotate(Vector3.left, angleChange);
		this.preValue = step;
		this.mCurRotateAngle += -angleChange;
		this.nMapIndex = (int)this.mCurRotateAngle / 180;
		this.enableMap(this.nMapIndex);
	}

	private void onComplete()
	{
		this.preValue = 0f;
		IsAutoDraging = false;
	}

	private void drag(bool bWithFactor)
	{
		if (IsAutoDraging)
		{
			return;
		}
		if (bWithFactor)
		{
			this.mDragDelta *= this.mDragFactor;
		}
		// Past either end, the delta is replaced by a push of 0.2 back inside the range, and
		// bIsEnd lets the end sound play once per press or direction change.
		if (this.mCurRotateAngle + -this.mDragDelta < 0f)
		{
			this.bIsEnd = true;
			this.mDragDelta = -0.2f;
		}
		else if (this.mCurRotateAngle + -this.mDragDelta > this.mRotateMaxAngle)
		{
			this.bIsEnd = true;
			this.mDragDelta = 0.2f;
		}
		this.mCurRotateAngle += -this.mDragDelta;
		this.RotateRootTrans.Rotate(Vector3.left, this.mDragDelta);
		if (this.mCurDragState != this.oldDragDirection)
		{
			this.bIsEnd = false;
			this.bCanPlayDragEndSound = true;
			this.oldDragDirection = this.mCurDragState;
		}
		if (this.bIsEnd && this.bCanPlayDragEndSound)
		{
			AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.RollUI_Map_Drag_END, false);
			this.bCanPlayDragEndSound = false;
		}
		// The cast binds to the angle before the integer division: 250 degrees gives index 1, so
		// maps 1 and 2 stay active.
		this.nMapIndex = (int)this.mCurRotateAngle / 180;
		if (this.nMapIndex != this.mOldIndex)
		{
			this.enableMap(this.nMapIndex);
			this.mOldIndex = this.nMapIndex;
		}
	}

	private void enableMap(int nIndex)
	{
		for (int i = 0; i < this.mWorldMapList.Count; i++)
		{
			if (i == nIndex || i == nIndex + 1)
			{
				this.mWorldMapList[i].gameObject.SetActive(true);
			}
			else
			{
				this.mWorldMapList[i].gameObject.SetActive(false);
			}
		}
	}

	private void IsShowSnowEffect()
	{
		if (this.mCurRotateAngle >= 360f)
		{
			if (!this.SnowEffectGo.activeSelf)
			{
				this.SnowEffectGo.SetActive(true);
			}
		}
		else if (this.SnowEffectGo.activeSelf)
		{
			this.SnowEffectGo.SetActive(false);
		}
	}

	private void Update()
	{
		// A delta equal to last frame's means no new OnDrag value arrived, because drag(true)
		// scales the stored delta on every frame it is applied.
		if (this.mDragDelta - this.mOldDelta == 0f)
		{
			this.bIsDrag = false;
		}
		if (this.bIsDrag)
		{
			if (this.bCanPlayingDragSound && !this.bIsEnd)
			{
				AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Draggable_Panel_Or_Drag_Level_Map, false);
				this.bCanPlayingDragSound = false;
			}
			this.drag(true);
		}
		else if (!this.bIsDrag && !this.bIsPress)
		{
			// After release, the delta decays each frame. At 0.02 s per frame it keeps 1 - 0.02 *
			// 5 = 0.9 of its value, so the rotation coasts to a stop.
			this.mDragDelta = Mathf.Lerp(this.mDragDelta, 0f, Time.deltaTime * this.mDampFactor);
			this.drag(false);
		}
		this.mOldDelta = this.mDragDelta;
		this.IsShowSnowEffect();
	}
}
