/*
 * Fills an achievement share card from plain values: the level picks a sprite named
 * "AchievementLeve" plus the number, so 3 gives "AchievementLeve3", and the rest go straight onto
 * their sprite and labels.
 */
using UnityEngine;

public class ShareAchievementPanel : MonoBehaviour {

	public UISprite levelSprite;
	public UISprite iconSprite;
	public UILabel nameLabel;
	public UILabel descriptionLabel;
	public UILabel evaluateLabel;
	
	public void SetValue(int level,string iconName,string _name,string description,string evaluate) {
		levelSprite.spriteName = "AchievementLeve"+level;
		iconSprite.spriteName = iconName;
		nameLabel.text = _name;
		descriptionLabel.text = description;
		evaluateLabel.text = evaluate;
	}
}
