/// <summary>
/// Currency of a lottery prize list, as the lottery's cost_by: 1 score (PK credits), 3 coin.
/// </summary>
public enum COST_BY_TYPE : int {
    SCORE = 1,
    COIN = 3,
}
