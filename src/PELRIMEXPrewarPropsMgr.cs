/*
 * A singleton dialog that loads its prefab through UIDialogMgr on first access. It forwards each
 * open, close and update call to the main UI component, and does nothing when that reference is
 * unset. The open methods also make this dialog UIDialogMgr's current dialog.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using AverageSdk;
using DragonU3DSDK.Network.API.ILProtocol;
using DragonU3DSDK.Network.API.Protocol;
using DragonU3DSDK;
using TxFunctionUtilsForCSharp;
public class PELRIMEXPrewarPropsMgr : UIBaseDialog
{
    private static PELRIMEXPrewarPropsMgr instance;
    /// <summary>
    /// Lazy creation: the first read loads the dialog and caches its component, and later reads
    /// return the cached one.
    /// </summary>
    public static PELRIMEXPrewarPropsMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_PELRIMEXPrewarPropsMgr);
                instance = go.GetComponent<PELRIMEXPrewarPropsMgr>();
            }
            return instance;
        }
    }
    public PELRIMEXPrewarPropsMainUI mPELRIMEXPrewarPropsMainUI;

    //打开购买界面
    public void OpenPELRIMEXPrewarPropsMainUI()
    {
        if (mPELRIMEXPrewarPropsMainUI != null)
        {
            UIDialogMgr.Instance.mCurrentDialog = instance;
            mPELRIMEXPrewarPropsMainUI.OpenPELRIMEXPrewarPropsMainUI(PrewarProps_State.PrewarProps_State_EndLess);
        }
    }
    /// <summary>
    /// Same as the endless open, but in boss mode.
    /// </summary>
    public void OpenPELRIMEXBoosPrewarPropsManiUI()
    {
        if (mPELRIMEXPrewarPropsMainUI != null)
        {
            UIDialogMgr.Instance.mCurrentDialog = instance;
            mPELRIMEXPrewarPropsMainUI.OpenPELRIMEXPrewarPropsMainUI(PrewarProps_State.PrewarProps_State_Boss);
        }
    }
    //打开生成道具后的页面
    public void OpenPELRIMEXPropsMainUI()
    {
        if (mPELRIMEXPrewarPropsMainUI != null)
        {
            UIDialogMgr.Instance.mCurrentDialog = instance;
            mPELRIMEXPrewarPropsMainUI.OpenPELRIMEXPropsMainUI();
        }
    }

    //关闭购买界面
    public void ClosePELRIMEXPrewarPropsMainUI()
    {
        if (mPELRIMEXPrewarPropsMainUI != null)
        {
            mPELRIMEXPrewarPropsMainUI.ClosePELRIMEXPrewarPropsMainUI();
        }
    }

    public void UpdataAfterSelectItem(int itemIndex)
    {
        if (mPELRIMEXPrewarPropsMainUI != null)
        {
            mPELRIMEXPrewarPropsMainUI.UpdataAfterSelectItem(itemIndex);
        }
    }

    public void UpdateMysteriousBlessings(PrewarPropEffectType eType = PrewarPropEffectType.PrewarPropEffectType_Max)
    {
        if (mPELRIMEXPrewarPropsMainUI != null)
        {
            mPELRIMEXPrewarPropsMainUI.UpdateMysteriousBlessings(eType);
        }
    }

    public void OpenMysteryBox()
    {
        if (mPELRIMEXPrewarPropsMainUI != null)
        {
            mPELRIMEXPrewarPropsMainUI.OpenMysteryBox();
        }
    }

    /// <summary>
    /// Closing the dialog only hides the main UI.
    /// </summary>
    public override void CloseDialog()
    {
        ClosePELRIMEXPrewarPropsMainUI();
    }
}
