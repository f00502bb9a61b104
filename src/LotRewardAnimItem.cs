/*
 * Controls one prize chest in the lottery reveal: a closed chest that moves along a tween, shakes,
 * and then opens to show the prize icon and name. Each Move method first calls Show, which stops
 * every running coroutine, resets the chest and plays the tween forward. It then schedules Hide,
 * PlayReverse or Open with timed coroutines. Open ends by reporting to LotRewardAnimMgr through
 * OnItemOpenFinish, so the manager counts how many chests have finished opening.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LotRewardAnimItem : MonoBehaviour
{

    public int index;
    public GameObject closeStatus;
    public GameObject openStatus;
    public UISprite iconSprite;
    public UILabel nameLabel;
    public TweenTransform tween;
    public TweenScale tweenScale;
    public UITexture mLoadTex;

    public bool mIsOpenOne { get; set; }

    void Start()
    {
        this.Close();
    }

    public void SetValue(LotteryItem lotItem)
    {
        // Prizes of the Award type show a texture loaded from the cache; every other type shows a
        // sprite set by UIDialogMgr.
        bool isShowImg = lotItem.type == (int)PrizeGoodsType.PrizeGoods_Award ? true : false;
        mLoadTex.gameObject.SetActive(isShowImg);
        iconSprite.gameObject.SetActive(!isShowImg);
        if (!isShowImg)
        {
            PrizeGoodsType type = (PrizeGoodsType)lotItem.type;
            UIDialogMgr.Instance.SetGoodsItemSprite(type, iconSprite, lotItem.award_id, false, false);
        }
        else
        {
            // SetValue has to run after a Move call: Show stops all coroutines, so a download
            // started earlier would be cancelled.
            StartCoroutine(downLoadPicture(lotItem.award_id));
        }
        nameLabel.text = lotItem.lotter_name;
    }
    IEnumerator downLoadPicture(int entityID)
    {
        // The image is fetched only once the open state is visible, and then the cache is polled
        // once per frame until it returns a texture.
        while (!openStatus.activeSelf)
        {
            yield return 0;
        }
        Texture2D tex = null;
        while (tex == null)
        {
            tex = EntityAwardCache.getImageFromLocal(entityID, 128, 128);
            yield return 0;
        }
        mLoadTex.mainTexture = tex;
    }

    public void MoveToOpen()
    {
        Show();
        Close();
        PlayForward();
        // Open starts after the tween finishes, staggered by 0.2 s for each index; with delay 0.1,
        // duration 0.4 and index 3 it starts at 0.5 + 0.6 = 1.1 s.
        StartCoroutine(delayCall(tween.delay + tween.duration + index * 0.2f, Open));
    }

    public void MoveToHide()
    {
        Show();
        Close();
        PlayForward();
        StartCoroutine(delayCall(tween.delay + tween.duration, Hide));
    }

    public void MoveBackOpen()
    {
        Show();
        Close();
        PlayForward();
        StartCoroutine(delayCall(tween.delay + tween.duration, PlayReverse));
        // The tween reverses once the forward pass ends, and Open waits for both passes; with
        // delay 0.1, duration 0.4 and index 3 that is 0.5 s for the reverse and 1.0 + 0.6 = 1.6 s
        // for Open.
        StartCoroutine(delayCall((tween.delay + tween.duration) * 2 + index * 0.2f, Open));
    }

    private delegate void DelayCallHandle();
    IEnumerator delayCall(float time, DelayCallHandle callback)
    {
        yield return new WaitForSeconds(time);
        callback();
    }

    void PlayForward()
    {
        tween.PlayForward();
        tween.ResetToBeginning();
    }

    void PlayReverse()
    {
        tween.PlayReverse();
    }

    public void Show()
    {
        NGUITools.SetActive(gameObject, true);
        // Stopping all coroutines here cancels pending delayed calls and image downloads from an
        // earlier reveal.
        StopAllCoroutines();
        closeStatus.transform.localPosition = Vector3.zero;
        iTween.Stop(closeStatus);
    }

    public void Hide()
    {
        NGUITools.SetActive(gameObject, false);
    }

    public void Close()
    {
        closeStatus.SetActive(true);
        openStatus.SetActive(false);
    }

    public void Open()
    {
        // For a single draw the tweened transform jumps straight to the tween's target position.
        if (mIsOpenOne)
        {
            tween.transform.position = tween.to.transform.position;
        }
        iTween.ShakePosition(closeStatus, new Vector3(0.01f, 0.01f, 0), 0.5f);
        StartCoroutine(scaleIcon());
    }

    IEnumerator scaleIcon()
    {
        // The 0.6 s wait outlasts the 0.5 s shake before the closed chest is swapped for the open
        // one.
        yield return new WaitForSeconds(0.6f);
        this.closeStatus.SetActive(false);
        this.openStatus.SetActive(true);
        yield return new WaitForEndOfFrame();
        tweenScale.ResetToBeginning();//resetTimerNeedReset 在这里进行重设.
        tweenScale.PlayForward();
        yield return new WaitForEndOfFrame();
        LotRewardAnimMgr.Instance.OnItemOpenFinish();
    }
}
