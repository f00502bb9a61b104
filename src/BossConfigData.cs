/*
 * Lazily created shared holder for the boss challenge count and the type and amount it costs.
 */
using UnityEngine;

public class BossConfigData
{
	static BossConfigData instance;
	public int mResidueNum;     //挑战次数
	public int mCostType;       //挑战消耗的类型
	public int mCostCount;      //挑战消耗的数量
    public static BossConfigData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new BossConfigData();
            }
            return instance;
        }
    }
}
