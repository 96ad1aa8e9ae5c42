namespace ZenneRel.Print
{
    /// <summary>
    /// Reprezentuje typy urządzenia drukującego
    /// </summary>
    public enum PrintDeviceType
    {
        /// <summary>
        /// Biblioteka ustawiona jako domyślna (chwilowo inna niż systemowa) drukarka
        /// </summary>
        Default = 1,
        /// <summary>
        /// Podgląd
        /// </summary>
        Preview,
        /// <summary>
        /// Podgląd i wydruk dowolną (wybór na ekranie)
        /// </summary>
        PreviewWithCopy,
        /// <summary>
        /// Drukarka domyślna systemu
        /// </summary>
        DefaultPrinter,
        /// <summary>
        /// Drukarka domyślna systemu i wydruk kopii
        /// </summary>
        DefualtPrinterWithCopy,
        /// <summary>
        /// Wszystkie zainstalowane w systemie drukarki, poza domyślną w systemie (wybór na ekranie)
        /// </summary>
        OtherPrinter,
        /// <summary>
        /// Wszystkie zainstalowane w systemie drukarki, poza domyślną w systemie (wybór na ekranie) + wydruk kopii
        /// </summary>
        OtherPrinterWithCopy,
        /// <summary>
        /// Eksport
        /// </summary>
        Export = 9
    }
}
