/*
 * Updates the HUD head's blood label and fill bar from the player's current and maximum blood, and
 * toggles a blood effect object. Instance is the last HeadControl to run Awake.
 */
using UnityEngine;

public class HeadControl : MonoBehaviour 
{
	private static HeadControl instance;

	public static HeadControl Instance
	{
		get{return instance;}
	}

	public UISprite mHeadSprite;
	public UISprite mHeadHpSlider;
	public UILabel mHeadHpLabel;

    public GameObject bloodEffGo;

	void Awake()
	{
		instance = this;
	}

    public void ShowBloodEff()
    {
        bloodEffGo.SetActive(true);
    }
    public void CloseBloodEff()
    {
        bloodEffGo.SetActive(false);
    }


    public void UpdataHeadControl()
    {
        // Returns quietly while no player exists.
        if (GamePlayer.SharedInstance == null)
        {
            return;
        }

        int hp = GamePlayer.SharedInstance.PlayerCurrentBlood;
        int total = GamePlayer.SharedInstance.mPlayerMaxBlood;
        mHeadHpLabel.text = string.Empty + hp + "/" + total;
        // Fill is the share of the maximum: 30 of 120 gives 0.25.
        mHeadHpSlider.fillAmount =  (float)hp / (float)total;
    }

	public void  UpdataCharacterHead()
	{
	}
}
