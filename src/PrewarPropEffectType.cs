/// <summary>
/// Effect of a prewar prop; the value is the id of its row in PropEffectsConfigData. Max means
/// "none given".
/// </summary>
public enum PrewarPropEffectType : int {
    CoinAdd_0 = 0,
    CoinAdd_1 = 1,
    CoinAdd_2 = 2,
    ScoreAdd_0 = 3,
    ScoreAdd_1 = 4,
    ScoreAdd_2 = 5,
    Super_ScoreAdd_1 = 6,
    Super_ScoreAdd_2 = 7,
    PrewarPropEffectType_Max = 8,
}
