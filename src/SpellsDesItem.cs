/*
 * Shows one spell row: the level at which the spell opens, plus the name, icon and description
 * from the spell config for the given type.
 */
using UnityEngine;

public class SpellsDesItem : MonoBehaviour 
{
    public UILabel mOpenLevel;
    public UILabel mSpellsDes;
    [SerializeField]
    private UILabel mSpellsName;
    [SerializeField]
    private UISprite mSpellIcon;
    
    public void openSpellsDesItems()
    {
        NGUITools.SetActive(gameObject, true);
    }

    public void CloseSpellsDesItems()
    {
        NGUITools.SetActive(gameObject, false);
    }

    public void UpdateSpellsDesItems(CHARACTER_SPELLS_TYPE spellsType, int openLevel)
    {
        NGUITools.SetActive(gameObject, true);
        mOpenLevel.text = string.Empty + openLevel + "级开启";
        CharacterSpellsData tCharacterSpellsData = null;

        // If the spell type is not configured, the open-level text is already updated but name,
        // icon and description keep their earlier values.
        if (!LoadConfigMgr.Instance.mDicCharacterSpellsData.TryGetValue(spellsType, out tCharacterSpellsData))
        {
            Debug.LogError("character spell not find spellsType = " + spellsType);
            return;
        }

        // Every '#' in the description is replaced by spellsFunctionValue. For example, "Speed
        // +#%" with 20 becomes "*Speed +20%".
        mSpellsDes.text = "*" + tCharacterSpellsData.spellsDescribe.Replace("#", tCharacterSpellsData.spellsFunctionValue.ToString());
        mSpellsName.text = tCharacterSpellsData.spellsName;
        mSpellIcon.spriteName = tCharacterSpellsData.icon;
    }

}
