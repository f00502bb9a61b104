/// <summary>
/// Kind of a collected thing shown on the settlement screen.
/// </summary>
public enum GetThingsItemType : int {
    Coin = 0,
    CatchAnimal = 1,
    Medal1 = 2,
    Medal2 = 3,
    Medal3 = 4,
    Medal4 = 5,
    Medal5 = 6,
}
