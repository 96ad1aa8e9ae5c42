namespace ZenneRel
{
    public partial class ZenneRelService
    {
        #region Structs

        /// <summary>
        /// Holds the rules for one document type: which of the three party slots and two warehouse
        /// slots apply, and the numbering symbol to use.
        /// </summary>
        public struct AocsDocumentTypeRules
        {
            public string Description;
            public int OptimaDocumentType;
            public int OptimaKind;
            public bool Customer1;
            public bool Customer2;
            public bool Customer3;
            public bool Warehouse1;
            public bool Warehouse2;
            public string Symbol;
        }


        /// <summary>
        /// Returns both the identifier and the number of a created document, so callers need no
        /// second lookup.
        /// </summary>
        public struct AocsAddFullyDocumentReturn
        {
            public int Id;
            public string Number;
        }

        #endregion Structs

        #region Enums
        /// <summary>
        /// The numeric values are fixed; -1 is the only negative state, and 0 and 1 are the other
        /// two.
        /// </summary>
        public enum DocumentStates
        {
            anulowany = -1,
            zatwierdzony = 0,
            bufor = 1
        }

        /// <summary>
        /// The four values cover every combination of two tests: whether either quantity is above
        /// zero, and whether the flag is 1.
        /// </summary>
        public enum TrN_ZwroconoCalaIloscTypes
        {
            PustyStatusDla_RO_ZD = 1, // dla RO_ZD ((TrN_RezerwacjaIlosc <= 0 AND TrN_RealizacjaIlosc <= 0) AND TrN_ZwroconoCalaIlosc = 0)
            WRealizacji_RO_ZD = 2, // dla RO_ZD ((TrN_RezerwacjaIlosc > 0 OR TrN_RealizacjaIlosc > 0) AND TrN_ZwroconoCalaIlosc = 0)
            Zrealizowano_RO_ZD = 3, // dla ((TrN_RezerwacjaIlosc <= 0 AND TrN_RealizacjaIlosc <= 0) AND TrN_ZwroconoCalaIlosc = 1)
            Zamknięto_RO_ZD = 4 // dla ((TrN_RezerwacjaIlosc > 0 OR TrN_RealizacjaIlosc > 0) AND TrN_ZwroconoCalaIlosc = 1)
        }
		#endregion Enums
    }
}
