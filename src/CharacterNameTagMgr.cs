/*
 * Holds a static set of exchangeable character ids that is rebuilt from the network character list
 * on each UpdateData. After rebuilding, it tells the select window to refresh its tip count and
 * the network list to refresh its name-tag state. The queries read the list as it stood after the
 * last rebuild.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the pelrimex of locked, non-limited characters whose owned name tags cover a non-zero
/// requirement, i.e. those that can be exchanged.
/// </summary>
public class CharacterNameTagMgr
{
    private static List<int> mCanExchangeCharacterList;
    public static void UpdateData()
    {
        if (mCanExchangeCharacterList == null)
        {
            mCanExchangeCharacterList = new List<int>();
        }

        // The same list object is cleared and reused, so references taken from
        // CanExchangeCharacterIdList see the new contents.
        mCanExchangeCharacterList.Clear();

        if (ISingleton<CharacterListNetWork>.Instance.Characters != null)
        {
            foreach (CharacterStats character in ISingleton<CharacterListNetWork>.Instance.Characters)
            {
                // Example: locked, not limited, 12 tags owned and 10 needed gives added; a
                // requirement of 0 never qualifies.
                if (!character.unlocked && !character.limited && character.ownNameBrandNum >= character.nameBrandNum && character.nameBrandNum > 0) {
                    mCanExchangeCharacterList.Add(character.characterId);
                }
            }
        }

        // These refreshes run even when the network list is null, in which case the list is left
        // empty.
        WndCharacterSelectUIMgr.Instance.UpdateCharacterTipsNum();

        ISingleton<CharacterListNetWork>.Instance.UpdateCharacterListWithNameTag();
    }

    public static int CurrentCanExchangeNum
    {
        get
        {
            return mCanExchangeCharacterList.Count;
        }
    }

    /// <summary>
    /// Returns false before the first UpdateData.
    /// </summary>
    public static bool CanCurrentCharIdExchange(int charId)
    {
        if (mCanExchangeCharacterList == null)
        {
          return false;
        }

        return mCanExchangeCharacterList.Contains(charId);
    }

    /// <summary>
    /// Returns the field itself rather than a copy.
    /// </summary>
    public static List<int> CanExchangeCharacterIdList
    {
        get
        {
            return mCanExchangeCharacterList;
        }
    }
}
