/*
 * Tracks the letters of the word the player must collect, in static state shared across the game.
 * FillLetterName builds one LetterData per character, from a random word in endless and boss modes
 * or from the level's letter task in Fuben mode. EnlessNextLettr and FubenNextLetter choose the
 * next letter to spawn, and FinshOneLetter marks a collected one; in endless mode it also updates
 * the UI and starts a boss once the word is complete.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LetterCollectManager 
{
	/// <summary>
	/// One entry per character of the current word, upper-cased; repeated letters stay separate
	/// entries.
	/// </summary>
	public static List<LetterData> mLetterDatas = new List<LetterData>();
	public static bool currentCollectWrong = false;
	/// <summary>
	/// Position of the next letter EnlessNextLettr hands out; reset to 0 on every refill.
	/// </summary>
	private static int currentEndlessLetterIndex = 0;
	/**
	 * 读取关卡配置信息
	 */
	public static void FillLetterName(){

		currentEndlessLetterIndex = 0;

		mLetterDatas.Clear();

		currentCollectWrong = false;
		
		if(GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless ||
		   GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss)
		{
			//datas for endless
			Dictionary<int, LetterNameConfigData> dicLetterNames = LoadConfigMgr.Instance.mDicLetterNameConfigData;
			List<int> keys = new List<int>(dicLetterNames.Keys);
			// Any key in the letter-name table can be picked, each with equal chance.
			int randKey = keys[UnityEngine.Random.Range(0, keys.Count)];
			LetterNameConfigData messageConfigData = dicLetterNames[randKey];
			string strLetterName = messageConfigData.strLetterName;
			//turn all string to upper
			strLetterName = strLetterName.ToUpper();
			char[] LetterNames = strLetterName.ToCharArray(0, strLetterName.Length);
			for(int i = 0; i < LetterNames.Length; i++)
			{
				LetterData tletterData = new LetterData();
				tletterData.strLetter = LetterNames[i].ToString();
				tletterData.isFinsh = false;
				mLetterDatas.Add(tletterData);
			}
		}
		
		if(GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Fuben)
		{
			int levelIndex = GameLevelMgr.SharedInstance.LevelToPlay;
			Dictionary<int, LevelTaskConfigData> tLevelTaskConfigDatas;
			if(!LoadConfigMgr.Instance.mDicLevelTaskConfigData.TryGetValue(levelIndex, out tLevelTaskConfigDatas))
			{
				Debug.LogError("not find fubenTaskTypeID = " + levelIndex);
				return;
			}
			LevelTaskConfigData tlevelTaskConfigData = null;
			foreach(int key in tLevelTaskConfigDatas.Keys)
			{
				// Uses the first task of the letter-gain type; a level without one leaves the list
				// empty, since it was cleared above.
				if(tLevelTaskConfigDatas[key].taskType == (int)eMainTaskType.kFBTaskType_GainLetter)
				{
					tlevelTaskConfigData = tLevelTaskConfigDatas[key];
					break;
				}
			}
			
			if(tlevelTaskConfigData == null)
				return;
			
			// completeCondition holds the word's id; int.Parse throws if it is not a plain
			// integer.
			int letterCollectMessageId = int.Parse(tlevelTaskConfigData.completeCondition);
			LetterNameConfigData messageConfigData = null;
			if(!LoadConfigMgr.Instance.mDicLetterNameConfigData.TryGetValue(letterCollectMessageId, out messageConfigData))
			{
				Debug.LogError("not find fubenTaskTypeID = " + letterCollectMessageId);
				return;
			}
			string strLetterName = messageConfigData.strLetterName;
			char[] LetterNames = strLetterName.ToCharArray(0, strLetterName.Length);
			for(int i = 0; i < LetterNames.Length; i++)
			{
				LetterData tletterData = new LetterData();
				tletterData.strLetter = LetterNames[i].ToString().ToUpper();
				tletterData.isFinsh = false;
				mLetterDatas.Add(tletterData);
			}
		}
	}
	
	public static void FinshOneLetter(string strLetter)
	{
		GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.ObjectGrab, 1f, true);
		AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Get_Letter, false,1.0f,1.0f,false);

		strLetter = strLetter.ToUpper();
		// Marks only the first unfinished matching entry, so in a word like ANNA each N needs its
		// own pickup.
		LetterData thisLetterData = mLetterDatas.Find(delegate(LetterData tdata) {
			return tdata.isFinsh == false && tdata.strLetter == strLetter;
		});
		if(thisLetterData != null){
			thisLetterData.isFinsh = true;
		}

		if(GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless){
			// Stays true only if every entry before the first one matching this letter is
			// finished; the scan stops at that first match even when it is an entry finished
			// earlier.
			bool isBefore = true;
			foreach(LetterData tdata in mLetterDatas)
			{
				if(tdata.strLetter == strLetter)
				{
					break;
				}
				if(tdata.isFinsh == false)
				{
					isBefore = false;
				}
			}
			if(isBefore){
				//前面都吃完了
				IngameUIMgr.Instance.mIngameMainUI.UpdateLetterEndless(false);
			}

			bool isComleteAll = true;
			foreach(LetterData tdata in mLetterDatas)
			{
				if(tdata.isFinsh == false)
				{
					isComleteAll = false;
					break;
				}
			}

			if(isComleteAll == true){
				IngameUIMgr.Instance.mIngameMainUI.EnemyShowStarted(4);
				GameController.SharedInstance.IsShowLetterInEndless = false;
				GameController.SharedInstance.IsBossingInEndless = true;
				// Refilling picks a new random word and resets both the spawn index and the wrong
				// flag.
				FillLetterName();
				IngameUIMgr.Instance.mIngameMainUI.UpdateLetterEndless(false);
				BossManager.Instance.StartBossInEndless();

				BullMgr.ClearBullByDistance(50, false);
			}
		}
	}
	
	public static bool CanGenerateNext(){
		return mLetterDatas.Count > currentEndlessLetterIndex;
	}

	/// <summary>
	/// Hands out letters in word order and loads a new random word once past the end; for AB, calls
	/// return A, then B, then the first letter of the next word.
	/// </summary>
	public static string EnlessNextLettr(){
        if (mLetterDatas == null || mLetterDatas.Count <= currentEndlessLetterIndex)
        {
            FillLetterName();
            currentEndlessLetterIndex = 0;
        }

		currentEndlessLetterIndex = Mathf.Clamp(currentEndlessLetterIndex, 0, mLetterDatas.Count);
        LetterData letterData = mLetterDatas[currentEndlessLetterIndex];
		string str = letterData.strLetter;
		currentEndlessLetterIndex++;
		return str;
	}

	/// <summary>
	/// Picks at random among unfinished entries not yet spawned. Once every unfinished entry has
	/// spawned, all isCreate flags are cleared and the pick is made among all unfinished entries;
	/// with CAT, where C is finished and A and T have spawned, it resets and returns A or T.
	/// Returns an empty string when all entries are finished.
	/// </summary>
	public static string FubenNextLetter(){
		List<LetterData> canList = new List<LetterData>();
		bool isHaveLetterNotFinish = false;
		for(int i = 0; i < mLetterDatas.Count; i++){
			if(mLetterDatas[i].isFinsh == false){
				if(mLetterDatas[i].isCreate == false){
					canList.Add(mLetterDatas[i]);
				}
				isHaveLetterNotFinish = true;
			}
		}
		if(canList.Count <= 0){
			if(isHaveLetterNotFinish){
				for(int i = 0; i < mLetterDatas.Count; i++){
					mLetterDatas[i].isCreate = false;
					if(mLetterDatas[i].isFinsh == false){
						mLetterDatas[i].isCreate = false;
						canList.Add(mLetterDatas[i]);
					}
				}
			}else{
				return string.Empty;
			}
		}
		LetterData tLetterData = canList[UnityEngine.Random.Range(0, canList.Count)];
		tLetterData.isCreate = true;
		return tLetterData.strLetter;
	}
	
	/// <summary>
	/// Also true for an empty list, since nothing can clear result.
	/// </summary>
	public static bool IsCompeleted(){
		bool result = true;
		foreach(LetterData tdata in mLetterDatas)
		{
			if(tdata.isFinsh == false)
			{
				result = false;
			}
		}
		return result;
		
	}
}

public class LetterData
{
	public string strLetter;
	public bool isFinsh;
	/// <summary>
	/// Set when FubenNextLetter hands this entry out.
	/// </summary>
	public bool isCreate;
}
