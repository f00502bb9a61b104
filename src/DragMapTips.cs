/*
 * Plays a two-step drag guide on the world map. OpenTips loops a finger animation downward and
 * queues UpDragTip, which loops it upward. Close hides the tip after a delay and runs the queued
 * step. The static guideDir (-1 for down, 1 for up) and bCanMapDrag are read by the map's drag
 * handler, which closes the tip when the player drags in the shown direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragMapTips : MonoBehaviour
{
	public GameObject TipsLabelGo;

	public GameObject Finger;

	private Vector3 downPoint = new Vector3(0f, -300f, 0f);

	private Vector3 upPoint = new Vector3(0f, 0f, 0f);

	public static bool bCanMapDrag = false;

	private Action nextGuide;

	public static int guideDir;

	private bool complete;

	public void OpenTips()
	{
		this.DownDragTip(new Action(this.UpDragTip));
	}

	public void DownDragTip(Action nextGuide)
	{
		this.nextGuide = nextGuide;
		DragMapTips.guideDir = -1;
		this.Finger.transform.localPosition = Vector3.zero;
		// Rotating the finger by -180 degrees makes it point down, while the label pulses between
		// its own size and 1.2 times that size.
		this.Finger.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -180f));
		base.gameObject.SetActive(true);
		iTween.MoveTo(this.Finger.gameObject, iTween.Hash(new object[]
		{
			"position",
			this.downPoint,
			"islocal",
			true,
			"time",
			1f,
			"looptype",
			iTween.LoopType.loop
		}));
		iTween.ScaleTo(this.TipsLabelGo, iTween.Hash(new object[]
		{
			"scale",
			Vector3.one * 1.2f,
			"looptype",
			iTween.LoopType.pingPong,
			"time",
			0.3f,
			"easetype",
			iTween.EaseType.easeInOutSine
		}));
	}

	public void UpDragTip()
	{
		DragMapTips.guideDir = 1;
		this.Finger.transform.localRotation = Quaternion.identity;
		this.Finger.transform.localPosition = new Vector3(0f, -300f, 0f);
		base.gameObject.SetActive(true);
		iTween.MoveTo(this.Finger.gameObject, iTween.Hash(new object[]
		{
			"position",
			this.upPoint,
			"islocal",
			true,
			"time",
			1f,
			"looptype",
			iTween.LoopType.loop
		}));
		iTween.ScaleTo(this.TipsLabelGo, iTween.Hash(new object[]
		{
			"scale",
			Vector3.one * 1.2f,
			"looptype",
			iTween.LoopType.pingPong,
			"time",
			0.3f,
			"easetype",
			iTween.EaseType.easeInOutSine
		}));
		this.complete = true;
	}

	public void Close(float DelayTime)
	{
		base.StartCoroutine(this.close(DelayTime));
	}

	private IEnumerator close(float DelayTime)
	{
		yield return new WaitForSeconds(DelayTime);
		// complete is set only by UpDragTip. Closing the first step therefore sets bCanMapDrag to
		// true, and closing the second sets it to false, so dragging no longer closes tips.
		DragMapTips.bCanMapDrag = !this.complete;
		base.gameObject.SetActive(false);
		if (this.nextGuide != null)
		{
			this.nextGuide();
			this.nextGuide = null;
		}
		yield break;
	}
}
