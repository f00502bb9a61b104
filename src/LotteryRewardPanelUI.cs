/*
 * Reward panel loaded and cached through UIDialogMgr on first access. On start it shows the prize
 * for lottery config key 1 and flies it to local (0, -500, 0) over 3 seconds.
 */
using UnityEngine;

public class LotteryRewardPanelUI : MonoBehaviour
{
    [SerializeField]
    LotteryPrizeItemUI _item;

    private static LotteryRewardPanelUI instance;
    public static LotteryRewardPanelUI Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject prefab = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_LotteryRewardPanelUI);
                instance = prefab.GetComponent<LotteryRewardPanelUI>();
            }

            return instance;
        }
    }
	// Use this for initialization
	void Start ()
    {
        // Throws if the config has no entry with key 1.
        _item.init(LoadConfigMgr.Instance.mDicLotteryConfigData[1]);
        _item.startFlying(_item.transform.localPosition, new Vector3(0, -500, 0), 3.0f);
	}
}
