/// <summary>
/// One level of a prop's upgrade table: the cost to reach it and the value it adds.
/// </summary>
public class PropUpLeveData
{
    public int nCostItemID;

    public int nCostItemNum;

    public int nUpProperty;
}
