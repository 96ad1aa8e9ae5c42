namespace ZenneRel
{
    /// <summary>
    /// The company's own data (seller) as the xCBL documents carry it, read from the ERP by
    /// ZenneRelService.loadAocsDaneFirmowe().
    /// </summary>
    public class AocsDaneFirmowe
    {
        #region Public Variables

        public string Nazwa { get; set; }

        public string Nip { get; set; }

        public string Ulica { get; set; }

        public string NrDomu { get; set; }

        public string NrLokalu { get; set; }

        public string KodPocztowy { get; set; }

        public string Miasto { get; set; }

        public string KrajISO { get; set; }

        #endregion
    }
}
