using UnityEngine;

/// <summary>
/// The world map dialog: the map background, the level chooser and the function-open popup. The
/// first use of Instance loads the dialog.
/// </summary>
public class WorldMapUIMgr : UIBaseDialog
{
    static WorldMapUIMgr instance;

    public ChooseLevelUI mChooseLevelUI;

    public BackGroundUI backGroundUI;

    public static WorldMapUIMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WorldMapUIMgr);
                instance = go.GetComponent<WorldMapUIMgr>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Opens the world map; also used as a window's back callback.
    /// </summary>
    public void OpenBackGroundUI()
    {
        throw new System.NotImplementedException();
    }

    public void OpenFuncOpenUI(FuncOpenPopUI.GuideMode mode)
    {
        throw new System.NotImplementedException();
    }

    public void CloseDragTips(float delayTime)
    {
        throw new System.NotImplementedException();
    }

    public override void CloseDialog()
    {
        mChooseLevelUI.CloseChooseLevelUI();
        backGroundUI.CloseUI();
    }
}
