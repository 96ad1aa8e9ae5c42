namespace ZenneRel
{
    /// <summary>
    /// Osoba kontaktowa kontrahenta na kontakcie CRM. Nothing reads its data yet.
    /// </summary>
    public class AocsCustomerAgent
    {
    }
}
