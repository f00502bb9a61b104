/*
 * Displays a non-negative integer either as a row of per-digit sprites, for the Gain state, or as
 * plain label text for any other state; a negative number hides the whole object. Digit sprites
 * are picked by name from a state prefix plus the digit character, and surplus sprites are
 * deactivated.
 */
using UnityEngine;
using System.Collections.Generic;

public class NumberPictureControl : MonoBehaviour {

    public UILabel CoinLabel;

    public List<UISprite> mNumSprites;

    public UISprite mExplainSprite;

    public void SetNum(int num, eNumState numState, bool isReverse,bool isMakePixelPerfect = true,bool isCenter = false)
    {
        // Negative values switch the object off and return before any sprite or label is touched;
        // nothing in SetNum switches it back on.
        if (num < 0)
        {
            NGUITools.SetActive(this.gameObject, false);
            return;
        }

        if (numState == eNumState.eNumState_Gain)
        {
            string snum = num.ToString();

            char[] numArray = snum.ToCharArray(0, snum.Length);
            
            int spriteNumber = mNumSprites.Count;
            int numCharLength = numArray.Length;
            int numLength = numCharLength-1;
            for (int i = 0; i < spriteNumber; ++i)
            {
                if (i >= numCharLength)
                {
                    if (mNumSprites[i].gameObject.activeSelf)
                    {
                        mNumSprites[i].gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (!mNumSprites[i].gameObject.activeSelf)
                    {
                        mNumSprites[i].gameObject.SetActive(true);
                    }
                    // With isReverse false, the digits are laid out least significant first: 123
                    // gives sprites TipScore3, TipScore2, TipScore1. With isReverse true, sprite 0
                    // gets the leading digit.
                    mNumSprites[i].spriteName = "" + GetStrSpriteHeadName(numState) + (isReverse ? numArray[i] : numArray[numLength - i]);
                    if (isMakePixelPerfect)
                        mNumSprites[i].MakePixelPerfect();
                }
            }

            if (numState == eNumState.eNumState_Distance)
            {
                if (mExplainSprite != null)
                {
                    mExplainSprite.transform.position = mNumSprites[numCharLength].transform.position;
                }
            }

            if (isCenter)
            {
                Vector3 locPos = this.transform.localPosition;
                // Shifts the control left by half a sprite width per extra digit, using sprite 0's
                // localScale.x as the width: scale 30 with 3 digits gives x = -30.
                locPos.x = -(mNumSprites [0].transform.localScale.x / 2)*(numCharLength-1);
                this.transform.localPosition = locPos;
            }
            
        }
        else
        {
            if (CoinLabel != null)
            {
                CoinLabel.text = "" + num;
                // Label mode appends "m" only for the distance state, so 250 shows as "250m".
                if(numState ==  eNumState.eNumState_Distance)
                     CoinLabel.text += "m";     
            }
      }
    }

    private string GetStrSpriteHeadName(eNumState numState)
    {
        switch (numState)
        {
            case eNumState.eNumState_Score: return "Score";
            case eNumState.eNumState_Distance: return "Distance";
            case eNumState.eNumState_Coin: return "Coin";
            case eNumState.eNumState_Gain: return "TipScore";
            default: return string.Empty;
        }
    }
}
