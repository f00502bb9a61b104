/// <summary>
/// Level-up prop config whose currency ID and amount are read and written through DataLock.Instance
/// under keys built from class name, property name and nPropID, so nPropID must be assigned before
/// them.
/// </summary>
public class LevelUpPropConfigData : PropItemConfigData
{
    public int nCurrencyID {
        // Stored values of 999999999 or more come back as 0; a stored 5 reads as 5, a stored
        // 999999999 as 0.
        get { int data = DataLock.Instance.getSimpleData("LevelUpPropConfigData_nCurrencyID" + nPropID);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("LevelUpPropConfigData_nCurrencyID" + nPropID,value); }
    }

    public int nCurrencyNum {
        get { int data = DataLock.Instance.getSimpleData("LevelUpPropConfigData_nCurrencyNum" + nPropID);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("LevelUpPropConfigData_nCurrencyNum" + nPropID,value); }
    }

    public int[] outputLevelPelrimex;

    public string strGuidTip;
}
