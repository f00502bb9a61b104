/*
 * In-game skill record: type, description key, cooldown, use count, cost type with cost amounts,
 * icon, skill value, a gameplay model array and a trigger-tip HP value.
 */
using UnityEngine;

public class IngameSkillEffectValue
{
    public int ID;

    public int skillType;

    public string strDesType;

    public int nSkillCD;

    public int nUseSkillCount;

    public int nCostType;

    public int[] nCostNums;

    public string strIcon;         //icon图片名

    public int nSkillValue;

    public int[] nGamePlayModelArr;

    public int nTriggerTipHp;
}
