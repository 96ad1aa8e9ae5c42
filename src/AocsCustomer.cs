namespace ZenneRel
{
    /// <summary>
    /// Buyer, recipient or payer of a document as the caller gives it. Akronim is the ERP customer
    /// code; the name, address and NIP fields are copied onto the document when the caller asks
    /// for it. A null DokumentLiczonyOd means the customer does not say net or gross.
    /// </summary>
    public class AocsCustomer
    {
        #region Public Variables

        public string Akronim { get; set; }

        public string Nazwa1 { get; set; }

        public string Nazwa2 { get; set; }

        public string Nazwa3 { get; set; }

        public string Kraj { get; set; }

        public string KrajISO { get; set; }

        public string Wojewodztwo { get; set; }

        public string Miasto { get; set; }

        public string KodPocztowyZKreska { get; set; }

        public string Ulica { get; set; }

        public string NrDomu { get; set; }

        public string NrLokalu { get; set; }

        public string Nip { get; set; }

        public string NipE { get; set; }

        /// <summary>
        /// Prefiks kraju numeru NIP (VAT UE)
        /// </summary>
        public string NipPrzedrostek { get; set; }

        public string Telefon { get; set; }

        public string Fax { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// A one-off customer has its NIP fields written onto the document even when empty.
        /// </summary>
        public bool Jednorazowy { get; set; }

        /// <summary>
        /// 0 means not a business, which makes a document without a net/gross flag gross.
        /// </summary>
        public int PodmiotGospodarczy { get; set; }

        public DokumentLiczonyOdTypes? DokumentLiczonyOd { get; set; }

        #endregion
    }
}
