/*
 * Defines article kinds as the integers 0 to 2, with Domyslny set to -1.
 */
namespace ZenneRel
{
  public enum AocsArticleTypes
    {
        Domyslny = - 1,
        Usluga = 0,
        Towar = 1,
        TowarZlozony = 2
    }

   
}
