/*
 * Holds one shared customer code and customer id as mutable static fields.
 */
namespace ZenneRel
{
    public static class AocsConstants
    {
        public static string CustomerCode_Nieokresolny = "!NIEOKREŚLONY!";

        public static int CustomerId_Nieokresolny = 1;
    }
}
