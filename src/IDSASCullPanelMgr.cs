/*
 * Holds two UI behaviours. ForwardDirUI loops a scale pulse along a row of sprites.
 * IDSASCullPanelMgr runs a lazily loaded panel around a GameController play sequence. Opening the
 * panel with the award-scene flag plays a background colour tween and slides in a model root, then
 * loads the active character's model with a glide animation and an attached glide prop. Opening
 * without the flag plays the colour tween with a finish callback that waits one second, closes the
 * panel and asks GameController to end the sequence. TriggerAs closes the panel and asks
 * GameController to start it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ForwardDirUI : MonoBehaviour {
    /// <summary>
    /// Seconds each sprite takes to grow. The previous sprite shrinks back over the same time.
    /// </summary>
    public float mPreDurationTime = 0.05f;

    public Vector3 mSrcScale = Vector3.zero;
    public Vector3 mEndScale = Vector3.zero;

    public List<UISprite> mForwardSprites;

    private int mPreMoveIndex;
    private int mMoveIndex;

    private float mRunTime;
    /// <summary>
    /// Set to the duration times Time.timeScale when enabled, so 0.05 at timeScale 2 becomes 0.1 of
    /// scaled deltaTime, about 0.05 real seconds. Later timeScale changes take effect only on the
    /// next enable.
    /// </summary>
    private float mTempPreDurationTime;

    // Use this for initialization
    void OnEnable() {
        // -1 means there is no previous sprite to shrink on the first step.
        mPreMoveIndex = -1;
        mMoveIndex = 0;
        mRunTime = 0.0f;

        int tSpriteCount = mForwardSprites.Count;

        for(int i = 0; i < tSpriteCount; i++) {
            mForwardSprites[i].MakePixelPerfect();
        }

        mTempPreDurationTime = mPreDurationTime * Time.timeScale;

    }

    // Update is called once per frame
    void Update() {
        mRunTime += Time.deltaTime;

        // The previous sprite moves from mEndScale back toward mSrcScale while the current one
        // grows, so at the halfway point both sit midway.
        if(mPreMoveIndex >= 0 && mPreMoveIndex < mForwardSprites.Count) {
            Transform tTempTrans = mForwardSprites[mPreMoveIndex].transform;
            tTempTrans.localScale = Vector3.Lerp(mSrcScale, mEndScale, 1 - mRunTime / mTempPreDurationTime);
        }

        // At the end of a step the current sprite becomes the previous one, and the index wraps to
        // 0 past the last sprite. Vector3.Lerp clamps t, so any overshoot lands exactly on
        // mSrcScale.
        if(mRunTime >= mTempPreDurationTime) {
            mRunTime = 0.0f;

            mPreMoveIndex = mMoveIndex;
            mMoveIndex++;

            if(mMoveIndex >= mForwardSprites.Count) {
                mMoveIndex = 0;
            }
        }
        else {
            Transform tTempTrans = mForwardSprites[mMoveIndex].transform;
            tTempTrans.localScale = Vector3.Lerp(mSrcScale, mEndScale, mRunTime / mTempPreDurationTime);
        }
    }

}

public class IDSASCullPanelMgr : MonoBehaviour {

    /// <summary>
    /// Filled lazily by Instance, which loads the dialog through UIDialogMgr on first use and
    /// caches its component.
    /// </summary>
    static IDSASCullPanelMgr instance;

    public static IDSASCullPanelMgr Instance {
        get {
            if(instance == null) {
                GameObject tMainPanel = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_IDSASCullPanelMgr);
                instance = tMainPanel.GetComponent<IDSASCullPanelMgr>();
            }

            return instance;
        }
    }

    public TweenColor mBgTweenColor;

    //playermodel
    GameObject mPlayerModelObj;
    public TweenPosition mPlayerModelRoot;

    /// <summary>
    /// Reset runs first so a model from an earlier opening is destroyed before a new one loads.
    /// </summary>
    public void Open(bool isJoinAwardScene = true) {
        gameObject.SetActive(true);
        Reset(isJoinAwardScene);

        if(isJoinAwardScene) {
            LoadPlayerModel();
        }
    }

    void Close() {
        gameObject.SetActive(false);
    }

    public void TriggerAs() {
        Close();
        GameController.SharedInstance.TriggerPlayAs();
    }

    void Reset(bool isJoinAwardScene = true) {
        if(mPlayerModelObj != null) {
            GameObject.Destroy(mPlayerModelObj);
        }

        if(isJoinAwardScene) {
            mBgTweenColor.eventReceiver = null;
            mBgTweenColor.ResetToBeginning();
            mBgTweenColor.PlayForward();

            mPlayerModelRoot.ResetToBeginning();
            mPlayerModelRoot.PlayForward();
        }
        else {
            // OutAwardScene is hooked only in this branch. The other branch clears the receiver,
            // so the finish callback does not fire there.
            mBgTweenColor.callWhenFinished = "OutAwardScene";
            mBgTweenColor.eventReceiver = gameObject;
            mBgTweenColor.ResetToBeginning();
            mBgTweenColor.PlayForward();
        }
    }

    void OutAwardScene() {
        StartCoroutine("WaitToIngame");
    }

    IEnumerator WaitToIngame() {
        yield return new WaitForSeconds(1.0f);
        Close();
        GameController.SharedInstance.TriggerEndPlayAs();
    }

    void LoadPlayerModel() {
        // Skipped when there is no GamePlayer, which leaves the model root empty.
        if(GamePlayer.SharedInstance != null) {
            CharacterStats tStats = GameProfile.SharedInstance.GetActiveCharacter();
            GameObject tModelRoot = AssetMgr.Instance.AddChlidTrans(mPlayerModelRoot.transform, tStats.strPath, eAssetType.eAssetType_Character);

            CharacterRelayController tCharacterRelayController = tModelRoot.GetComponent<CharacterRelayController>();

            // With a relay controller, the sub-object at the player's relay index gets the
            // animation and prop. Otherwise the whole loaded root does.
            if(tCharacterRelayController != null) {
                initPlayerData(tCharacterRelayController.getSpecialGameObjByIndex(
                    GamePlayer.SharedInstance.mCharacterRelayIndex));
            }
            else {
                initPlayerData(tModelRoot);
            }
            // Reset destroys the loaded root, and with it a sub-object shown in its place.
            mPlayerModelObj = tModelRoot;
        }
    }

    void initPlayerData(GameObject tmpObj) {
        mPlayerModelObj = tmpObj;

        Animation tTempAmin = mPlayerModelObj.GetComponent<Animation>();

        if(tTempAmin != null)
            tTempAmin.Play("GlideFly");

        GameObject tPropGameObject = null;

        if(tPropGameObject == null) {
            tPropGameObject = Instantiate(Resources.Load("Prefabs/GlideFlyModel/GlideFly_Prefab")) as GameObject;
        }

        if(tPropGameObject != null) {
            tPropGameObject.transform.parent = mPlayerModelObj.transform;
            tPropGameObject.transform.localPosition = Vector3.zero;
            tPropGameObject.transform.localRotation = Quaternion.identity;
            tPropGameObject.transform.localScale = new Vector3(1, 1, 1);

            tPropGameObject.GetComponent<Animation>().Play("GlideFly");
        }

        // Moves the model and its attached prop onto this panel's layer.
        NGUITools.SetLayer(mPlayerModelObj, transform.gameObject.layer);



    }

}
