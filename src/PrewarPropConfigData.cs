/// <summary>
/// Pre-battle prop config: the function IDs, guide tip and show seat are plain fields, while
/// currency ID and amount, function count and the new and sale flags go through DataLock.Instance,
/// keyed by class name, property name and nPropID, so nPropID must be set first.
/// </summary>
public class PrewarPropConfigData : PropItemConfigData
{
    public int[] nPropFunctionId;

    public int nCurrencyID {
        // The int getters return 0 for any stored value of 999999999 or more.
        get { int data = DataLock.Instance.getSimpleData("PrewarPropConfigData_nCurrencyID" + nPropID);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("PrewarPropConfigData_nCurrencyID" + nPropID,value); }
    }

    public int nCurrencyNum {
        get { int data = DataLock.Instance.getSimpleData("PrewarPropConfigData_nCurrencyNum" + nPropID);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("PrewarPropConfigData_nCurrencyNum" + nPropID,value); }
    }

    public bool bSuperscriptNew {
        // The bool properties have no clamp and return the result of getSimpleBoolData unchanged.
        get { bool data = DataLock.Instance.getSimpleBoolData("PrewarPropConfigData_bSuperscriptNew" + nPropID);return data; }
        set { DataLock.Instance.setSimpleBoolData("PrewarPropConfigData_bSuperscriptNew" + nPropID,value); }
    }

    public bool bsuperscriptSale {
        get { bool data = DataLock.Instance.getSimpleBoolData("PrewarPropConfigData_bsuperscriptSale" + nPropID);return data; }
        set { DataLock.Instance.setSimpleBoolData("PrewarPropConfigData_bsuperscriptSale" + nPropID,value); }
    }

    public int nFunctionNum {
        // For nPropID 4 this key is "PrewarPropConfigData_nFunctionNum4".
        get { int data = DataLock.Instance.getSimpleData("PrewarPropConfigData_nFunctionNum" + nPropID);if(data >= 999999999){data=0;}return data; }
        set { DataLock.Instance.setSimpleData("PrewarPropConfigData_nFunctionNum" + nPropID,value); }
    }

    public string strGuidTip;

    public int mShowSeat;
}
