/// <summary>
/// Currency a prop is bought with; the values are the item ids' nPropCurrencyType (1 coin, 2
/// diamond).
/// </summary>
public enum CostItemType : int {
    Coin = 1,
    Diamond = 2,
}
