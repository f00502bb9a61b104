/// <summary>
/// Character theme prop config whose currency ID and amount are not held in fields but in
/// DataLock.Instance, keyed by class name, property name and nPropID, so nPropID must be set before
/// they are used.
/// </summary>
public class CharacterThemePropConfigData : PropItemConfigData
{
    public int characterId;

    public int nCurrencyID {
        // A stored value of 999999999 or above reads back as 0.
        get { int data = DataLock.Instance.getSimpleData("CharacterThemePropConfigData_nCurrencyID" + nPropID);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("CharacterThemePropConfigData_nCurrencyID" + nPropID,value); }
    }

    public int nCurrencyNum {
        get { int data = DataLock.Instance.getSimpleData("CharacterThemePropConfigData_nCurrencyNum" + nPropID);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("CharacterThemePropConfigData_nCurrencyNum" + nPropID,value); }
    }
}
