/// <summary>
/// Asset kinds 0 to 4, where each model kind is followed by its UI counterpart.
/// </summary>
public enum eAssetType : int {
    eAssetType_Guns = 0,
    eAssetType_GunsUI = 1,
    eAssetType_Character = 2,
    eAssetType_Character_UI = 3,
    eAssetType_Atlas = 4,
}
