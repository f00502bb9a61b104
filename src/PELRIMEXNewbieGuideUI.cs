using UnityEngine;

/// <summary>
/// The newbie guide view; the flags say which guide it is showing. A tap closes it (UIDialogMgr).
/// </summary>
public class PELRIMEXNewbieGuideUI : MonoBehaviour
{
	public bool bShowingTearGuide;
	public bool bShowingBoss;
}
