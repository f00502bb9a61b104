/*
 * One tip row. SetGainTipItem picks the plus or minus symbol, the sprite for the gain type and the
 * number. StartUpFadeOut runs the UIUpFadeOut on the same object, cached on first use, and
 * CloseItem hides the row and resets that fade if it was ever cached.
 */
using UnityEngine;

public class GainTipItem : MonoBehaviour 
{
	public UISprite mSymbolSprite;
	public UISprite mGainType;
	public NumberPictureControl mNumberPictureControl;

	private UIUpFadeOut mUIUpFadeOut;

	public void StartUpFadeOut(float durTime)
	{
		if(mUIUpFadeOut == null)
		{
			mUIUpFadeOut = gameObject.GetComponent<UIUpFadeOut>();
		}
		mUIUpFadeOut.StartUpFade(durTime);
	}

	public void SetGainTipItem(eGainType gainType,int num,bool isAdd)
	{
		mSymbolSprite.spriteName = "" + (isAdd? "TipScoreAdd":"TipScoreSub"); 

		mSymbolSprite.MakePixelPerfect();

		mGainType.spriteName = "" + TipContentMgr.GetGainTypeSpriteName(gainType);
		mGainType.MakePixelPerfect();

		mNumberPictureControl.SetNum(num,eNumState.eNumState_Gain,true,true,false);
	}

	public void CloseItem()
	{
		gameObject.SetActive(false);
		if(mUIUpFadeOut != null)
		{
			mUIUpFadeOut.ResetUpFade();
		}
	}
}
