/*
 * Two options, Netto (0) and Brutto (1), with explicitly fixed integer values.
 */
namespace ZenneRel
{
    public enum DokumentLiczonyOdTypes
    {
        Netto = 0,
        Brutto = 1
    }
}
