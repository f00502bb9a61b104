/*
 * Fills one leaderboard row from a ranking record: score, nickname, and the rank shown either as a
 * number or, for ranks 1 to 3, as a medal sprite with the number cleared. It also sets the
 * portrait for avatar codes 1 and 2 and highlights the background when the record's udid equals
 * this device's identifier.
 */
using UnityEngine;
using Utils.Ext;

public class RankItem : MonoBehaviour {
	public UISprite RankLogo;
	public UILabel Ranking;
	public UILabel PlayerNickname;
	public UILabel Score;
	public UISprite HeadPortrait;
	
	public UISprite BG;
	public bool IsPlayer;

	public void RankItemDataUpdate(RankingInfoData data)
	{
		// The background and logo are reset first so a row that is filled again does not keep the
		// highlight or medal of its previous record.
		BG.spriteName = "di1";

		Score.text = data.score.ToString();
		PlayerNickname.text = data.nickname;
		RankLogo.gameObject.SetActive(false);
		Ranking.text = data.rank.ToString();
		switch(data.rank)
		{
		case 1:
			RankLogo.spriteName = "rank1";
			RankLogo.gameObject.SetActive(true);
			Ranking.text = string.Empty;
			break;
		case 2:
			RankLogo.spriteName = "rank2";
			RankLogo.gameObject.SetActive(true);
			Ranking.text = string.Empty;
			break;
		case 3:
			RankLogo.spriteName = "rank3";
			RankLogo.gameObject.SetActive(true);
			Ranking.text = string.Empty;
			break;
		default:
			break;

		}
		int avatarType = data.avatar;
		// Avatar codes other than 1 and 2 leave the portrait sprite unchanged.
		switch (avatarType)
		{
			case 1:
				{
					HeadPortrait.spriteName = "miniHeadPortrait0";
				}
				break;

			case 2:
				{
					HeadPortrait.spriteName = "miniHeadPortrait1";
				}
				break;

			default:
				break;
		}

		if(data.udid.Equals(SystemInfo.deviceUniqueIdentifier))
		{
			BG.spriteName = "di2";
		}
	}
}
