/*
 * Shows one reward entry by writing the count into a label and choosing the icon sprite from the
 * item type, then resizing the sprite to its native pixel size.
 */
using UnityEngine;

public class GetThingsItem : MonoBehaviour {

	public UISprite  sprite;
	public UILabel countLable;
	
	public void GetThingsItemDataUpdate(GetThingInfoData data)
	{
		// The whole update is skipped, icon included, when the label is unassigned or the count is
		// negative; a count of zero is still shown.
		if(countLable == null || data.count < 0)
		{
			return;
		}
		
		countLable.text = data.count.ToString();
		// Types without a case here keep whatever sprite was set before.
		switch(data.type)
		{
		case GetThingsItemType.Coin:
			sprite.spriteName = "mini11001";
			sprite.MakePixelPerfect();
			break;
		case GetThingsItemType.CatchAnimal:
			sprite.spriteName = "mini12006";
			sprite.MakePixelPerfect();
			break;
		case GetThingsItemType.Medal1:
			sprite.spriteName = "mini12001";
			sprite.MakePixelPerfect();
			break;
		case GetThingsItemType.Medal2:
			sprite.spriteName = "mini12002";
			sprite.MakePixelPerfect();
			break;
		case GetThingsItemType.Medal3:
			sprite.spriteName = "mini12003";
			sprite.MakePixelPerfect();
			break;
        case GetThingsItemType.Medal4:
            sprite.spriteName = "mini12004";
			sprite.MakePixelPerfect();
			break;
		case GetThingsItemType.Medal5:
			sprite.spriteName = "mini12005";
			sprite.MakePixelPerfect();
			break;
		}
	}
}
