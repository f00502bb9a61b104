/*
 * Shows one character's face icon in a list, taking the sprite from that character's ranking head
 * id in the loaded config, and shows a dot only when that character's name tag can currently be
 * exchanged.
 */
using UnityEngine;

public class CharacterListItem : MonoBehaviour {
    public int mCharacterId;
    UISprite mCharacterIcon;

    [SerializeField]
    UISprite mCircleDot;

    public int width;
    public int height;

    public CharacterListItem preItem;

    void Awake() {
        if(mCharacterIcon == null) {
            mCharacterIcon = GetComponent<UISprite>();

            width = mCharacterIcon.width;
            height = mCharacterIcon.height;
        }
    }

    public void setCharacterId(int charId) {

        mCharacterId = charId;

        // The id must be a key in the config dictionary. The sprite name is "Face" plus the head
        // id, so head 12 gives "Face12".
        int tHid = LoadConfigMgr.Instance.mDicCharaterInitData[charId].nRankingHeadID;
        mCharacterIcon.spriteName = "Face" + tHid;

        NGUITools.SetActive(mCircleDot.gameObject, CharacterNameTagMgr.CanCurrentCharIdExchange(charId));
    }

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

}
