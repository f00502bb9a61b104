/// <summary>
/// Limited character prop config whose character ID and time limit live in DataLock.Instance, keyed
/// by class name, property name and nPropID.
/// </summary>
public class LimitCharacterPropConfigData : PropItemConfigData
{
    public int nCharacterId
    {
        // For nPropID 7 the key is "LimitCharacterPropConfigData_nCharacterId7"; stored values of
        // 999999999 or above read back as 0.
        get { int data = DataLock.Instance.getSimpleData("LimitCharacterPropConfigData_nCharacterId" + nPropID);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("LimitCharacterPropConfigData_nCharacterId" + nPropID,value); }
    }

    public int limit_Time
    {
        get { int data = DataLock.Instance.getSimpleData("LimitCharacterPropConfigData_limit_Time" + nPropID);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("LimitCharacterPropConfigData_limit_Time" + nPropID,value); }
    }
}
