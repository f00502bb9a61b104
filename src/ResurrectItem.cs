/*
 * Drives the energy item on the revive screen: a finger hint that shrinks away, an energy icon
 * that bounces in and shows the player's resurgence energy, and taps that trigger enemy drops. The
 * animations chain through iTween oncomplete callbacks: the finger shrink calls FadeOutItemFinsh,
 * and its bounce calls FadeInItemFinsh. While mIsCanDrop is set, Update turns taps into drops with
 * a rising mFrequency, and DropShakeProp, repeated through InvokeRepeating, sets it back to 0.
 */
using UnityEngine;

public class ResurrectItem : MonoBehaviour {

    /// <summary>
    /// Drop strength passed to ShakePhoneEnemyDropItem; Update keeps it at 4 or below and
    /// DropShakeProp resets it.
    /// </summary>
    public int mFrequency { get; set; }

    public GameObject mItemSpriteEnergy;
    public UILabel mEnergyLabel;
    public GameObject mEnergyObj;
    public GameObject mFingerSprite;
    public GameObject mResurrectFinger;
    public GameObject mTipObj;

    private float mOldY = 0;
    private float mNewY = 0;
    private float mDy = 0;

    private bool mIsCanDrop = false;

    /// <summary>
    /// Near-zero scale that stands for the hidden size in every scale tween here.
    /// </summary>
    private float mMinScale = 0.0001f;

    private float mShakeTotleTime = 3f;
    private float mTirrgleTime = 6f;

    public void ResetResurrectItem()
    {
        if (IsInvoking("DropShakeProp"))
        {
            CancelInvoke("DropShakeProp");
        }

        // Both completion steps are called directly instead of waiting for the finger tween; the
        // bounce started by the first one calls FadeInItemFinsh again when it ends.
        FadeOutItemFinsh();
        FadeInItemFinsh();

        if (IsInvoking("StartDropItems"))
        {
            CancelInvoke("StartDropItems");
        }
        // Any pending batch is cancelled first, so a quick second reset still yields only one
        // batch of ten drops.
        Invoke("StartDropItems", 0.01f);
    }
    private void StartDropItems()
    {
        for (int i = 0; i < 10; ++i)
        {
            GamePlayer.SharedInstance.ShakePhoneEnemyDropItem(mFrequency);
        }
    }
    public void StartFadeOutItem()
    {
        iTween.ScaleTo(mFingerSprite.gameObject, iTween.Hash(
          "scale", Vector3.one * mMinScale,
          "time", 0.5f,
          "speed", 10f,
          "easetype", iTween.EaseType.linear,
          "oncomplete", "FadeOutItemFinsh",
          "oncompletetarget", gameObject));

        // Stopping the repeating reset and clearing mIsCanDrop ends tap handling in Update.
        if (IsInvoking("DropShakeProp"))
        {
            CancelInvoke("DropShakeProp");
        }
        mIsCanDrop = false;

        mResurrectFinger.SetActive(false);
        mTipObj.SetActive(false);
    }

    private void FadeOutItemFinsh()
    {
        mFingerSprite.SetActive(false);
        mItemSpriteEnergy.SetActive(true);
        mItemSpriteEnergy.transform.localScale = Vector3.one * mMinScale;
        iTween.ScaleTo(mItemSpriteEnergy.gameObject, iTween.Hash(
        "scale", Vector3.one,
        "time", 0.5f,
        "easetype", iTween.EaseType.easeOutBounce,
        "oncomplete", "FadeInItemFinsh",
        "oncompletetarget", gameObject));
    }

    private void FadeInItemFinsh()
    {
        mEnergyObj.SetActive(true);
        UpdateEnergyNum();
    }

    public void UpdateEnergyNum()
    {
        PlayerStats playerStat = GameProfile.SharedInstance.Player;
        if (playerStat != null)
        {
            mEnergyLabel.text = string.Empty + playerStat.resurgenceEnergy;
        }
    }

    private void StartShakePhone()
    {
        mFrequency = 0;
        mIsCanDrop = true;
        float dtime = mShakeTotleTime / mTirrgleTime;
        dtime = 1f;
        // DropShakeProp repeats every second from now on, so taps count toward mFrequency within
        // roughly one-second windows.
        InvokeRepeating("DropShakeProp", 0, dtime);
    }

    private void DropShakeProp()
    {
        mFrequency = 0;
    }

    private void Update()
    {
        if (!mIsCanDrop)
        {
            return;
        }
        // Each new touch or mouse press adds one to mFrequency before dropping. For example, four
        // taps in one window drop with 1, 2, 3 and 4, and a fifth is ignored until DropShakeProp
        // resets the count to 0.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && mFrequency < 4)
        {
            mFrequency++;
            GamePlayer.SharedInstance.ShakePhoneEnemyDropItem(mFrequency);
        }
        if (Input.GetMouseButtonDown(0) && mFrequency < 4)
        {
            mFrequency++;
            GamePlayer.SharedInstance.ShakePhoneEnemyDropItem(mFrequency);
        }
    }
}
