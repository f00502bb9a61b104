using System.Collections.Generic;

/// <summary>
/// A first-buy gift of a shop row: its prize id, whether it was bought already and its goods.
/// </summary>
public class FirstBuyAwardData
{
    public int prizeId;

    public bool isBought;

    public List<FirstBuyAwardItem> items = new List<FirstBuyAwardItem>();
}
