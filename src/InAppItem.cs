// The game's in-app shop item, as AccountInfo builds it from a catalog item of the backend: its
// place in the catalog, name, prices (as the catalog writes them) and the gold it gives.
using System;

[Serializable]
public class InAppItem
{
    public int Index;
    public string Name;
    public string PriceOff;
    public string PriceToman;
    public string PriceDollar;
    public int NewGold;
}
