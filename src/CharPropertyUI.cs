/*
 * Hides the character and weapon property panel on close, and looks up weapon config by the
 * character's weaponId.
 */
using UnityEngine;

// 角色属性界面
public class CharPropertyUI : MonoBehaviour {
	
	public UILabel mCharScoreLabel;
	public UILabel mCharHpLabel;
	public UILabel mCharSkillLabel;
	public UILabel mWeaponScoreLabel;
	public UILabel mWeaponSkillLabel;
	
	// 打开属性界面
	public void OpenCharProperty(CharacterStats charState)
	{
	}
	
	// 关闭属性界面
	public void CloseCharProperty()
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	// 更新角色属性数据
	public void UpdataCharData(CharacterStats charState)
	{
	}
	
	// 更新武器属性数据
	public void UpdataWeaponData(CharacterStats charState)
	{
		WeaponInitData weaponInitData = null;
		// TryGetValue leaves weaponInitData null when the weapon ID is missing from config.
		if (LoadConfigMgr.Instance.mDicWeaponInitData.TryGetValue(charState.weaponId, out weaponInitData))
		{
		}
	}
}
