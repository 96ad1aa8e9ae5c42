namespace ZenneRel
{
    /// <summary>
    /// Adres nabywcy na dokumencie kasowym/bankowym. Nothing reads its data yet.
    /// </summary>
    public class BuyerAddress
    {
    }
}
