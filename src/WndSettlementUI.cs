/*
 * Shows the end-of-run results: a bonus-adjusted score, a grid of collected items, the player
 * portrait, a ranking list and a mode title. OpenWndSettlementUI fills these from GamePlayer and
 * GameProfile, then calls GamePlayer's update methods and serializes the profile.
 * CloseWndSettlementUI hides the window and destroys the instantiated rows. Each new row's
 * position comes from how many rows its list already holds, so both lists must be emptied before
 * the next open. Both buttons close this window, then either restart the run or return to
 * character select.
 */
using UnityEngine;
using System.Collections.Generic;

public class WndSettlementUI : MonoBehaviour
{
	private const string RankItemPath = "UI/RankItem";
	private const float offsetY = -40;

	private const string GetThingsItemPath = "UI/GetThingsItem";
	private const float GetThingsOffsetY = -40;
	private const float GetThingsOffsetX = 130;

	/// <summary>
	/// Collected-item slots per row before the layout wraps to the second row.
	/// </summary>
	private const int columnCount = 4;
	
	public UILabel ScoreLabel;
	public UISprite ScoreTitle;

	public GameObject runAgainButton;

	public GameObject exitButton;
	
	public UISprite playerPhoto;
	public UISprite modeTitleShow;
	

	public Transform RankListRoot;
	List<RankItem> mRankItems = new List<RankItem>();

	public UIScrollView mDragPanel;

	public Transform GetThingsRoot;
	List<GetThingsItem> mGetThingsItems = new List<GetThingsItem>();

	void Start()
	{
		addUIEventListener();
	}

	void addUIEventListener()
	{
		UIEventListener.Get(runAgainButton).onClick += this.OnRunAgainBtn;
		UIEventListener.Get(exitButton).onClick += this.OnExitBtn;
	}

	/// <summary>
	/// Instantiates a row prefab under RankListRoot and places row n at y = n * -40, so the fourth
	/// row (n = 3) sits at -120. The index is read before the row is added.
	/// </summary>
	RankItem InstanceRankItem(RankingInfoData data)
	{
		GameObject rankItem_GameObject = Instantiate(Resources.Load(RankItemPath)) as GameObject;
		int nInstanceId = mRankItems.Count;
		rankItem_GameObject.transform.parent = RankListRoot;
		rankItem_GameObject.transform.localPosition = new Vector3(0, nInstanceId * offsetY, 0);
		rankItem_GameObject.transform.localRotation = Quaternion.identity;
		rankItem_GameObject.transform.localScale = Vector3.one;


		RankItem rankItemScript = rankItem_GameObject.GetComponent<RankItem>();
		if (rankItemScript == null)
		{
			Debug.LogError("not find RankItem path = " + RankItemPath);
			return null;
		}

		rankItemScript.RankItemDataUpdate(data);
		mRankItems.Add(rankItemScript);
		return rankItemScript;
	}

	GetThingsItem InstanceGetThingsItem(GetThingInfoData data)
	{
		GameObject getThingsItem_GameObject = Instantiate(Resources.Load(GetThingsItemPath)) as GameObject;
		int nInstanceId = mGetThingsItems.Count;
		getThingsItem_GameObject.transform.parent = GetThingsRoot;
		
		var offsetX = nInstanceId * GetThingsOffsetX;
		var offsetY = 0.0f;
		// Slots 0 to 3 fill the top row at x 0, 130, 260 and 390. From slot 4 on, x restarts at 0
		// and y drops to -40, and every later slot stays on that second row.
		if (nInstanceId >= columnCount)
		{
			offsetX = (nInstanceId - columnCount) * GetThingsOffsetX;
			offsetY = GetThingsOffsetY;
		}
		getThingsItem_GameObject.transform.localPosition = new Vector3(offsetX, offsetY, 0);
		getThingsItem_GameObject.transform.localRotation = Quaternion.identity;
		getThingsItem_GameObject.transform.localScale = Vector3.one;


		GetThingsItem getThingsItemScript = getThingsItem_GameObject.GetComponent<GetThingsItem>();
		if (getThingsItemScript == null)
		{
			Debug.LogError("not find GetThingsItem path = " + GetThingsItemPath);
			return null;
		}

		getThingsItemScript.GetThingsItemDataUpdate(data);
		mGetThingsItems.Add(getThingsItemScript);
		return getThingsItemScript;
	}

	void OnRunAgainBtn(GameObject go)
	{
        if (GameCamera.SharedInstance != null)
        {
            // Re-enables the game camera and sets the shadow camera to follow the projected-shadow
            // setting before the restart.
            GameCamera.SharedInstance.enabled = true;
            if (GamePlayer.SharedInstance != null && GamePlayer.SharedInstance.ShadowCamera != null)
                GamePlayer.SharedInstance.ShadowCamera.enabled = GameController.SharedInstance.projectedShadowsEnabled();
        }

		// The window is closed, and its rows are cleared, before GameController restarts the run.
		CloseWndSettlementUI();
        GameController.SharedInstance.OnRestartClickedUI();

		//当镜头是新镜头时,让猫暂时静止
		if (GameCamera.SharedInstance.mIsNewCamera)
		{
			GameController.SharedInstance.IsPaused = true;

			if (GameController.SharedInstance.mStartingTemple != null)
			{
				GameController.SharedInstance.mStartingTemple.StartTemple();
			}
		}
	}

	void OnExitBtn(GameObject go)
	{
		// Resets the camera and closes the gain tips before handing over to character select.
		GameCamera.SharedInstance.Reset();
		GainAttributeTipMgr.Instance.CloseAllItem();
		WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI();
		CloseWndSettlementUI();
	}

	void UpdateData()
	{
		int score = GamePlayer.SharedInstance.Score;
		CharacterStats stats = GameProfile.SharedInstance.GetActiveCharacter();
		if (stats != null)
		{
			// addScorePercent is in hundredths of a percent: 500 gives 0.05, so a score of 1001
			// becomes ceil(1051.05) = 1052.
			float addScorePercent = stats.addScorePercent / 10000.0f;
			score = Mathf.CeilToInt(score * (1.0f + addScorePercent));
		}
		SetScore(score);
		SetGetThingsList();
		SetPlayerPhoto();
		SetRankingList();		
	}


	void SetGetThingsList()
	{
		// The coin entry is added only when coins were collected; the four entries after it have
		// fixed types and counts.
		if (GamePlayer.SharedInstance.CoinCountTotal > 0)
		{
			InstanceGetThingsItem(new GetThingInfoData() {count = GamePlayer.SharedInstance.CoinCountTotal});
		}
		
        InstanceGetThingsItem(new GetThingInfoData() { type = GetThingsItemType.CatchAnimal, count = 15 });

        InstanceGetThingsItem(new GetThingInfoData() { type = GetThingsItemType.Medal3, count = 54 });

        InstanceGetThingsItem(new GetThingInfoData() { type = GetThingsItemType.Medal1, count = 35 });

        InstanceGetThingsItem(new GetThingInfoData() { type = GetThingsItemType.Medal5, count = 60 });
    }

	void SetRankingList()
	{
		List<RankingInfoData> rankData = GameProfile.SharedInstance.Player.RankData;
		if (rankData != null)
		{
			foreach (RankingInfoData data in rankData)
			{
				InstanceRankItem(data);
			}



			if (mDragPanel != null)
			{
				// With four or more rank rows, the vertical drag amount is set to 1, the end of
				// the range; with fewer rows it is set to 0.
				if (rankData.Count >= 4)
				{
					mDragPanel.SetDragAmount(0, 1.0f, false);
				}
				else
				{
					mDragPanel.SetDragAmount(0, 0, false);
				}
			}
		}

	}

	void SetScore(int score)
	{	
		// The score is shown only when both the label and the title are assigned.
		if (ScoreLabel == null || ScoreTitle == null)
			return;

        // Groups thousands, so 12345 becomes "12,345", and zero still prints "0".
        ScoreLabel.text = string.Format("{0:#,###0}", score);
	}

	void SetPlayerPhoto()
	{
		if (playerPhoto == null)
		{
			return;
		}
		// Stays -1 when the active character has no config entry. Then neither branch runs, and
		// the portrait keeps its current sprite and placement.
		int rankHeadId = -1;

		int charcterId = GameProfile.SharedInstance.Player.activePlayerCharacter;
		Dictionary<int, CharacterInitData> CharacterInitList = LoadConfigMgr.Instance.mDicCharaterInitData;
		if (CharacterInitList.ContainsKey(charcterId))
		{
			CharacterInitData cid = CharacterInitList[charcterId];
			rankHeadId = cid.nRankingHeadID;
		}

		if (rankHeadId == 0)
		{
			playerPhoto.spriteName = "playerPhoto2001";
			playerPhoto.transform.localPosition = new Vector3(-20.3f, 18.5f, 0);
			playerPhoto.transform.localScale = new Vector3(240, 256, 1);
		}
		else if (rankHeadId == 1)
		{
			playerPhoto.spriteName = "playerPhoto2002";
			playerPhoto.transform.localPosition = new Vector3(-59.8f, 46.5f, 0);
			playerPhoto.transform.localScale = new Vector3(300, 234, 1);
		}
	}

	void SetModeTitleShow()
	{
		if (modeTitleShow == null)
		{
			return;
		}
		GameType gameType = GamePlayer.SharedInstance.mCurrentGameType;
		// Game types other than these three leave the title sprite unchanged.
		switch (gameType)
		{
			case GameType.GameType_Nomal:
				modeTitleShow.spriteName = "mode_Normal";
				break;
			case GameType.GameType_FastSpeed:
				modeTitleShow.spriteName = "mode_Speed";
				break;
			case GameType.GameType_Diff:
				modeTitleShow.spriteName = "mode_Hell";
				break;
		}
	}

	/// <summary>
	/// Destroys every row object and empties both lists, so indices and positions restart from zero
	/// on the next open.
	/// </summary>
	void Clear()
	{

		foreach (RankItem item in mRankItems)
		{
			Destroy(item.gameObject);
		}
		mRankItems.Clear();


		foreach (GetThingsItem item in mGetThingsItems)
		{
			Destroy(item.gameObject);
		}
		mGetThingsItems.Clear();
	}
	
	public void OpenWndSettlementUI()
	{
		NGUITools.SetActive(gameObject, true);
		// UpdateData reads the score and rank data before the player update calls and the profile
		// save that follow.
		UpdateData();
		
		
		GamePlayer.SharedInstance.AddNameBrandNum();
		GamePlayer.SharedInstance.UpdataGameActiveData();
		GamePlayer.SharedInstance.UpdataDayTaskData();
		GamePlayer.SharedInstance.UpdataGameType();
		
		GameProfile.SharedInstance.Serialize();
		
		SetModeTitleShow();
	}

	public void CloseWndSettlementUI()
	{
		NGUITools.SetActive(gameObject, false);
		//隐藏后,清空放置项
		Clear();
	}
}
