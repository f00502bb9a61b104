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

    public DragMapTips mDragMapTips;

    public FuncOpenPopUI mFuncOpenPopUI;

    /// <summary>
    /// The drag hint shows on the first opening of the map in a session.
    /// </summary>
    bool bDragTipsShown = false;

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
    /// Opens the world map over the lobby's background and money bar; also used as a window's
    /// back callback.
    /// </summary>
    public void OpenBackGroundUI()
    {
        WndCharacterSelectUIMgr.Instance.CloseWndCharacterSelectUI(false);
        WndCharacterSelectUIMgr.Instance.OpenBg(true);
        gameObject.SetActive(true);
        backGroundUI.OpenUI();
        if (!bDragTipsShown)
        {
            bDragTipsShown = true;
            DragMapTips.bCanMapDrag = true;
            mDragMapTips.OpenTips();
        }
    }

    public void OpenFuncOpenUI(FuncOpenPopUI.GuideMode mode)
    {
        mFuncOpenPopUI.Open(mode);
    }

    /// <summary>
    /// A drag in the hinted direction closes the hint after delayTime; further drags wait for it.
    /// </summary>
    public void CloseDragTips(float delayTime)
    {
        DragMapTips.bCanMapDrag = false;
        mDragMapTips.Close(delayTime);
    }

    public override void CloseDialog()
    {
        mChooseLevelUI.CloseChooseLevelUI();
        backGroundUI.CloseUI();
    }
}
