namespace ZenneRel
{

    #region enums

    /// <summary>
    /// Numbering lines up with AocsVatFlag, where ZW is 1, Taxed is 2 and NP is 4, so a value
    /// converts between the two enums by a plain integer cast. Zanizona, value 3, has no
    /// AocsVatFlag member, so such a cast yields an unnamed AocsVatFlag value.
    /// </summary>
    public enum VatFlag
    {
        /// <summary>
        /// Same number as AocsVatFlag.ZW. Keep it at 1 so the two enums stay aligned.
        /// </summary>
        Zwolniona = 1,
        /// <summary>
        /// Same number as AocsVatFlag.Taxed. Keep it at 2.
        /// </summary>
        Opodatkowana = 2,
        /// <summary>
        /// This is the only member with no AocsVatFlag counterpart. Code that maps it across must
        /// handle it separately.
        /// </summary>
        Zanizona = 3,
        /// <summary>
        /// Same number as AocsVatFlag.NP. Keep it at 4, not 3.
        /// </summary>
        Niepodlega = 4,
    }

    /// <summary>
    /// Negative Nieokreslony lies outside the counted range, so a zero value is not a named member
    /// here. A default or uninitialised field reads as 0, not as Nieokreslony.
    /// </summary>
    public enum DocCourseType
    {
        /// <summary>
        /// Marks a rate source that was not set. It is kept apart from the counted members, which
        /// start at 1.
        /// </summary>
        Nieokreslony = -1,
        /// <summary>
        /// Only this member is numbered explicitly, so the ones below take 2 to 6 in declaration
        /// order. Inserting or reordering a line shifts every stored number after it.
        /// </summary>
        Kurs_reczny = 1,
        /// <summary>
        /// Implicitly 2.
        /// </summary>
        Kurs_podstawowy,
        /// <summary>
        /// Implicitly 3.
        /// </summary>
        Sredni_kurs_NBP,
        /// <summary>
        /// Implicitly 4.
        /// </summary>
        Kurs_kupna_NBP,
        /// <summary>
        /// Implicitly 5.
        /// </summary>
        Kurs_sprzedazy_NBP,
        /// <summary>
        /// Implicitly 6. Appending new sources after this line leaves the existing numbers
        /// unchanged.
        /// </summary>
        Kurs_EBC
    }

    /// <summary>
    /// Every member carries an explicit number from 0 to 10, so the numbers do not depend on
    /// declaration order. Zero, Krajowa, is also the value of an unset field.
    /// </summary>
    public enum ExportType
    {
        /// <summary>
        /// brak
        /// </summary>
        Krajowa = 0,
        /// <summary>
        /// Eksport
        /// </summary>
        Eksport = 1,
        /// <summary>
        /// Eksport/zwrot VAT
        /// </summary>
        Eksport_ZwrotVat = 2,
        /// <summary>
        /// Dostawa wewnątrzunijna
        /// </summary>
        DostawaWewnatrzunijna = 3,
        /// <summary>
        /// Dostawa wewnątrzunijna – procedura trójstronna
        /// </summary>
        DostawaWewnatrzunijna_Trojstronna = 4,
        /// <summary>
        /// Krajowa - VAT330 - podatnikiem jest nabywca
        /// </summary>
        Krajowa_PodatnikiemJestNabywca = 5,
        /// <summary>
        /// Dostawa poza terytorium Krajowa - VAT 330
        /// </summary>
        DostawaPozaTerytoriumKraju = 6,
        /// <summary>
        /// Poza terytorium kraju - stawka NP - VAT 330 
        /// </summary>
        PozaTerytoriumKraju_StawkaNP = 7,
        /// <summary>
        /// Wewnątrzunijny (podatnikiem jest nabywca)
        /// </summary>
        Wewnatrzunijny_PodatnikiemJestNabywca = 8,
        /// <summary>
        /// Pozaunijny (podatnikiem jest nabywca)
        /// </summary>
        Pozaunijny_PodatnikiemJestNabywca = 9,
        /// <summary>
        /// OSS
        /// </summary>
        Procedura_OSS = 10
    }

    /// <summary>
    /// Reprezentuje ustawione Sposoby kasowania (rozliczania) faktur
    /// </summary>
    public enum AocsPaymentState
    {
        /// <summary>
        /// Bufor
        /// </summary>
        Bufor = 0,
        /// <summary>
        /// Do realizacji wypłaty
        /// </summary>
        ToRealization = 1,
        /// <summary>
        /// Przekazany
        /// </summary>
        Send = 2,
        /// <summary>
        /// Zrealizowany
        /// </summary>
        Realized = 3
    }

    /// <summary>
    /// Reprezentuje ustawienia prawa do odliczenia VAT
    /// </summary>
    public enum AocsVatDeduction
    {
        /// <summary>
        /// 0 - Nie przysługuje prawo do odliczenia
        /// </summary>
        No = 0,
        /// <summary>
        /// 1 - Przysługuje prawo do odliczenia
        /// </summary>
        Yes = 1,
        /// <summary>
        /// 2 - Warunkowo
        /// </summary>
        Conditionally = 2
    }

    /// <summary>
    /// Reprezentuje procedury VAT marża
    /// </summary>
    public enum AocsMarginProcedure
    {
        /// <summary>
        /// Procedura marży biura podróży
        /// </summary>
        TravelAgency = 1,
        /// <summary>
        /// Procedura marży dla towarów używanych
        /// </summary>
        SecondHandGoods = 2,
        /// <summary>
        /// Procedura marży dla dzieł sztuki
        /// </summary>
        WorkOfArt = 3,
        /// <summary>
        /// Procedura marży dla przedmiotów kolekcjonerskich i antyków
        /// </summary>
        Antiques = 4
    }

    /// <summary>
    /// Wskazuje typ załączników
    /// </summary>
    public enum AocstAttributeType
    {
        /// <summary>
        /// Załączniki dokumentu
        /// </summary>
        DocumentHaMag = 1,
        /// <summary>
        /// Załączniki spisu z natury
        /// </summary>
        DocumentSrz = 2
    }

    /// <summary>
    /// Reprezentuje typy pliku powiązanego
    /// </summary>
    public enum AocsBinaryDataLinks_FileModes
    {
        /// <summary>
        /// Załącznik w bazie
        /// </summary>
        File = 2,
        /// <summary>
        /// Link do pliku na dysku
        /// </summary>
        Link = 1,
    }

    /// <summary>
    /// Reprezentuje typy plików powiązanych
    /// </summary>
    public enum AocsBinaryDataLinks_Types
    {
        /// <summary>
        /// Grafika
        /// </summary>
        Graphic = 4
    }

    /// <summary>
    /// Reprezentuje typy podmiotów, których sposób rozliczeń chcemy uaktualnić
    /// </summary>
    public enum AocsDocumentODBPodmiotTypes
    {
        /// <summary>
        /// Klient
        /// </summary>
        Customer = 1
    }

    /// <summary>
    /// Reprezentuje typy odliczeń z dokumentu
    /// </summary>
    public enum AocsDocumentODBTypes
    {
        /// <summary>
        /// Firmowy
        /// </summary>
        Firmowy = 1,
    }

    /// <summary>
    /// Reprezentuje stawki VAT
    /// </summary>
    public enum AocsVatFlag
    {
        /// <summary>
        /// opodatkowana
        /// </summary>
        Taxed = 2,
        /// <summary>
        /// np
        /// </summary>
        NP = 4,
        /// <summary>
        /// zw
        /// </summary>
        ZW = 1
    }

    /// <summary>
    /// Wskazuje, jakie ukła kasowy lub bankowy ma trafić do modelu podczas importu z plików ASF i ZIP
    /// </summary>
    public enum DocumentKBTypes
    {
        // KW - dokument typu kasowego wychodzącego w modelu
        KW = -1,

        // Nieokreślony - przypisany dokumentowi bankowemu lub kasowemu, którego nie da się przyporządkować do dokumentu źródłowego; stosowany również
        // gdy dokument nie jest dokumentem powiązanym ze źródłem
        Unset = 0,

        // KP - dokument typu kasowego przychodzącego w modelu
        KP = 1
    }

    /// <summary>
    /// Wskazuje jakie dokument trafia do modelu podczas importu z plików ASF i ZIP
    /// </summary>
    public enum DocumentKBDirection
    {
        // Outflow - dokument wychodzący
        Outflow = -1,

        // Nieokreślony - przypisany dokumentowi bankowemu lub kasowemu, którego nie da się przyporządkować do dokumentu źródłowego; stosowany również
        // gdy dokument nie jest dokumentem powiązanym ze źródłem
        Unset = 0,

        // Income - dokument przychodzący
        Income = 1
    }

    /// <summary>
    /// Wskazuje na to, czy zaimportowany do modelu dokument należy uwzględnić w KPiR
    /// </summary>

    public enum KPR
    {
        // Dokument ma być zaimportowany do KPiR, ale ma zostać opuszczony podczas wyliczania i zapisu podatków oraz przychodu/kosztu 
        Nie_ksiegowac = 0,
        // Dokument żródłowy ma trafić dotego tematu KPiR
        Sprzedaz = 1,
        // Dokument żródłowy ma trafić dotego tematu KPiR
        Pozostale_przychody = 2,
        // Dokument żródłowy ma trafić dotego tematu KPiR
        Zakupy_towarow = 3,
        // Dokument żródłowy ma trafić dotego tematu KPiR
        Koszty_uboczne = 4,
        // Dokument żródłowy ma trafić dotego tematu KPiR
        Reprezentacja_i_reklama = 5,
        // Dokument żródłowy ma trafić dotego tematu KPiR
        Wynagrodzenia = 6,
        // Dokument żródłowy ma trafić dotego tematu KPiR
        Pozostale_wydatki = 7,
        // Dokumenty ponoszonych kosztów dotyczących lat poprzednich, ujmowane w ewidencji w dacie poniesienia (dot. podatników prowadzących ew. wg dat poniesienia i dat zapłaty)
        Zaszlosci = 8,
        // Dokument żródłowy ma trafić dotego tematu KPiR
        towary_koszty_b_r = 9,
        // Dokument żródłowy ma trafić dotego tematu KPiR
        uboczne_koszty_b_r = 10,
        // Dokument żródłowy ma trafić dotego tematu KPiR
        wynagrodzenia_koszty_b_r = 11,
        // Dokument żródłowy ma trafić dotego tematu KPiR
        inne_koszty_b_r = 12
    }

    /// <summary>
    /// Wskazuje stawkę ryczałtu, z jaką zaimportowany do modelu dokument należy uwzględnić w ewidencji przychodów
    /// </summary>
    public enum RYC
    {
        // Dokument nie jest księgowany do ewidencji przychodów
        RYC_Nie_ksiegowac = 0,

        // Dokument żródłowy ma trafić do tej stawki ryczałtu
        RYC_3_00 = 3,

        // Dokument żródłowy ma trafić do tej stawki ryczałtu
        RYC_5_50 = 2,

        // Dokument żródłowy ma trafić do tej stawki ryczałtu
        RYC_8_50 = 1,
        
        // Dokument żródłowy ma trafić do tej stawki ryczałtu
        RYC_10_00 = 6,

        // Dokument żródłowy ma trafić do tej stawki ryczałtu
        RYC_17_00 = 5,

        // Dokument żródłowy ma trafić do tej stawki ryczałtu
        RYC_20_00 = 4,

        // Dokument żródłowy ma trafić do tej stawki ryczałtu
        RYC_2_00 = 7,
    }

    // informacja o rodzajach zakupów stosowana przy rozliczaniu przychodów i kosztów w jednostkach jednoosobowych
    public enum PurchaseKindDictionary
    {
        // zakupy towarów
        Towary = 1,
        // zakup pozostałych materiałów, surowców itp,
        Inne = 2,
        // koszty zakupu środków trwałych i NWIP
        Trwale = 3,
        // koszty usług
        Uslugi = 4,
        // nowe środki transportu
        NoweSrTran = 5,
        // nieruchomości
        Nieruchomosci = 6,
        // paliwo
        Paliwo = 7
    }

    /// <summary>
    /// Mówi jak dokument może zostać zaliczony do ewidencji VAT
    /// </summary>
    public enum VATRegisterType
    {
        /// <summary>
        /// Faktura sprzedaży
        /// </summary>
        Sales = 2,
        /// <summary>
        /// Faktura zakupu
        /// </summary>
        Purchase = 1
    }

    /// <summary>
    /// Reprezentuje ustawienia flagi dla stawki VAT do konfiguracji w ustawieniach
    /// </summary>
    public enum VatStringValue
    {
        /// <summary>
        /// np
        /// </summary>
        NP,
        /// <summary>
        /// zw
        /// </summary>
        ZW
    }

    /// <summary>
    /// Type discounts used in documents
    /// </summary>
    public enum DiscountTypes
    {
        /// <summary>
        /// No discount
        /// </summary>
        Unset = 0,
        /// <summary>
        /// Amount discount
        /// </summary>
        Price = 1,
        /// <summary>
        /// Percent discount
        /// </summary>
        Percent = 2
    }

    /// <summary>
    /// Numbering starts at 101, so zero is not a named member. A default field value of 0 matches
    /// none of these members.
    /// </summary>
    public enum EwDodType
    {
        /// <summary>
        /// Sets the base for the implicit numbers on the next lines.
        /// </summary>
        Income = 101,
        /// <summary>
        /// Implicitly 102, one more than Income.
        /// </summary>
        Costs,
        /// <summary>
        /// Implicitly 103. Unlike the Unset members elsewhere in this file, it is not 0, and a
        /// default field does not read as Unset.
        /// </summary>
        Unset
    }

    /// <summary>
    /// Defines how JPK_V7 should behave when vatCode for document is not immportant or null.
    /// </summary>
    public enum JPKV7CodeCheckType
    {
        /// <summary>
        /// When After null check it code should always be added
        /// </summary>
        DodajZawsze,
        /// <summary>
        /// When after null check it is from other country and field Nazwa != null add to 'A09' 
        /// </summary>
        NaDokZrodlowymKontrahentZPozaKraju
    }

    #endregion enums
}
