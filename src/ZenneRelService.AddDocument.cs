using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ZenneRel
{

    public partial class ZenneRelService
    {
        /// <summary>
        /// Creates a new document, or edits an existing one when allowEditOld is set and a document
        /// with OptimaDocumentId and a matching type exists. It then fills the header and items,
        /// saves the session and returns the document. When forceAddDocument is set, non-system
        /// errors in the guarded steps are collected in errorMessage instead of thrown, and are
        /// written into the remarks before saving.
        /// </summary>
        public CDNHlmn.IDokumentHaMag AddDocument(
            AocsDocument aocsDocument,
            int rodzaj,
            int typDokumentu,
            bool rabatOptima,
            int? KontrahentId,
            int? KontrahentOdbiorcaId,
            bool podmienDaneNabywcyNaDokumencie,
            bool podmienDaneOdbiorcyNaDokumencie,
            int bufor,
            bool setQuantity,
            int saveSesionAt,
            bool forceAddDocument,
            bool allowEditOld = false,
            AocsAddFullyRules rules = null,
            StringBuilder errorMessage = null
            )
        {
            DebugConsoleWriteLine("Dodawanie dokumentu");
            if (errorMessage == null)
            {
                errorMessage = new StringBuilder();
            }

            // New session
            if (addDocumentGlobalTransation)
            {
                // With a global transaction, one session is reused across calls and saved
                // together. Otherwise each call gets a fresh session.
                if (SesjaAddDocument == null) SesjaAddDocument = iLogin.CreateSession();
            }
            else
            {
                SesjaAddDocument = iLogin.CreateSession();
            }

            CDNHlmn.DokumentyHaMag o_iDokuments = null;
            CDNHlmn.IDokumentHaMag o_iDokument = null;

            try
            {
                o_iDokuments = (CDNHlmn.DokumentyHaMag)SesjaAddDocument.CreateObject("CDN.DokumentyHaMag", null); // Dokumenty
                CDNBase.ICollection o_iKontrahents = (CDNBase.ICollection)SesjaAddDocument.CreateObject("CDN.Kontrahenci", null); // Kontrahenci

                // The collection indexer throws when no row matches, so the catch means "not
                // found, add new".
                if (allowEditOld)
                {
                    // Czy dodajemy now; czy edytujemy stary dok.
                    if (aocsDocument.OptimaDocumentId > 0 && aocsDocument.DocumentType.HasValue)
                    {
                        try
                        {
                            // Czy jest na bazie dokument o takich numerze i rodzaju
                            o_iDokument = o_iDokuments[
                                "[TrN_TrNID]=" + aocsDocument.OptimaDocumentId.ToString()
                                + " and [TrN_TypDokumentu]=" + AocsDocumentTypeDic[aocsDocument.DocumentType.Value].OptimaDocumentType.ToString()
                                ];

                            // Numer i rodzaj istnieje, Edytujemy dokument
                            aocsDocument._performed_EditDocumentWhenExistDocumentOptimaId = true;
                        }
                        catch (Exception)
                        {
                            // Numer lub rodzaj nie istnieje, Dodajemy dokument
                            o_iDokument = null;
                        }
                    }
                }

                // Kind, type and buffer are set only on new documents; edited ones keep their own
                // values.
                if (o_iDokument == null)
                {
                    //0-MG, 1-MM
                    o_iDokument = (CDNHlmn.IDokumentHaMag)o_iDokuments.AddNew(null); // Dodaje pusty dokument
                    o_iDokument.Rodzaj = rodzaj; //0-MG, 1-MM
                    o_iDokument.TypDokumentu = typDokumentu;
                    // 0 keeps the document in the buffer, 1 confirms it at once.
                    o_iDokument.Bufor = bufor; // 0-Zapiaz do buforu, 1-Zatwierdż od razu
                }

                o_iDokument.Uwagi = aocsDocument.OpisDok; // TrN_Uwagi

                // MM is internal, so it takes no foreign number.
                if (
                    aocsDocument.DocumentType.Value!= AocsDocument.DocumentTypes.MM // dok. wewnętrzny
                    )
                {
                    o_iDokument.NumerObcy = aocsDocument.NumerObcy; // TrN_NumerObcy		Numer obcy
                }

                CDNHeal.IKontrahent o_iKontrahent;
                o_iKontrahent = null;

                try
                {
                    // A missing customer ID falls back to the contractor with ID 1. An unknown ID
                    // is reported with that ID.
                    if (KontrahentId != null)
                    {
                        try
                        {
                            o_iKontrahent = (CDNHeal.IKontrahent)o_iKontrahents["knt_kntid = " + KontrahentId];
                        }
                        catch (Exception)
                        {
                            throw new Exception(string.Format("Brak kontrahenta z id '{0}'", KontrahentId));
                        }
                    }
                    else
                    {
                        o_iKontrahent = (CDNHeal.IKontrahent)o_iKontrahents["knt_kntid=1"];
                    }
                    if (o_iKontrahent != null && rules != null)
                    {
                        // WALUTA
                        if (string.IsNullOrWhiteSpace(aocsDocument.WalutaDok) && o_iKontrahent.Waluta != null)
                        {
                            // The customer's currency is applied only to PZ and only when the
                            // document has no currency of its own.
                            if (!string.IsNullOrWhiteSpace(o_iKontrahent?.Waluta?.Symbol)&& aocsDocument!=null && aocsDocument.DocumentType.Value == AocsDocument.DocumentTypes.PZ) 
                                o_iDokument.WalutaSymbol = o_iKontrahent.Waluta.Symbol;
                        }

                        // Sposób liczenia
                        if (rules.DocumentSetGrossNetFlagByOptimaCustomerFlagIfNotSet)
                        {
                            // Fills the net/gross flag from the Optima customer only when neither
                            // the document nor the input customer defines it. This has to run
                            // before TypNB is chosen further down.
                            if (!aocsDocument.dokumentOdNetto.HasValue && 
                                (aocsDocument == null || 
                                aocsDocument.Kontrahent == null || 
                                !aocsDocument.Kontrahent.DokumentLiczonyOd.HasValue))
                            {
                                // Algorithm 0 means net, and anything else is read as gross.
                                aocsDocument.dokumentOdNetto = o_iKontrahent.Algorytm == (int)DokumentLiczonyOdTypes.Netto; // = 0 - Netto, = 1 - brutto
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Non-system errors are collected only in forceAddDocument mode. System
                    // exceptions and all errors in normal mode are rethrown.
                    if (forceAddDocument && !IsSystemException(ex))
                    {
                        errorMessage.AppendFormat("Podmiot {0}:", aocsDocument.Kontrahent?.Akronim);
                        errorMessage.Append(ex.Message);
                        errorMessage.Append("; ");
                    }
                    else
                    {
                        throw;
                    }
                }

                // Waluta dokumentu
                if (aocsDocument.WalutaDok != null)
                    o_iDokument.WalutaSymbol = aocsDocument.WalutaDok;

                // Each type sets the same three dates, but in its own order. Keep the order per
                // type when changing this.
                switch (aocsDocument.DocumentType.Value)
                {
                    case AocsDocument.DocumentTypes.FPF:
                    case AocsDocument.DocumentTypes.FS:
                    case AocsDocument.DocumentTypes.FSM:
                        if (aocsDocument.DataDokumentu.HasValue)
                            o_iDokument.DataDok = aocsDocument.DataDokumentu.Value; // TrN_DataDok			Data zawarcia (sprzedaży/otrzymania)
                        if (aocsDocument.DataSprzedazy.HasValue)
                            o_iDokument.DataSprzedazy = aocsDocument.DataSprzedazy.Value; // N/D
                        if (aocsDocument.DataWystawienia.HasValue)
                            o_iDokument.DataWys = aocsDocument.DataWystawienia.Value; // TrN_DataWys			Data wystawienia
                        break;
                    case AocsDocument.DocumentTypes.RO:
                        if (aocsDocument.DataSprzedazy.HasValue)
                            o_iDokument.DataSprzedazy = aocsDocument.DataSprzedazy.Value; // N/D
                        if (aocsDocument.DataWystawienia.HasValue)
                            o_iDokument.DataWys = aocsDocument.DataWystawienia.Value; // TrN_DataWys				Data wystawienia
                        if (aocsDocument.DataDokumentu.HasValue)
                            o_iDokument.DataDok = aocsDocument.DataDokumentu.Value; // TrN_DataDok
                        break;
                    default:
                        if (aocsDocument.DataWystawienia.HasValue)
                            o_iDokument.DataWys = aocsDocument.DataWystawienia.Value; // TrN_DataWys				Data wystawienia
                        if (aocsDocument.DataSprzedazy.HasValue)
                            o_iDokument.DataSprzedazy = aocsDocument.DataSprzedazy.Value; // N/D
                        if (aocsDocument.DataDokumentu.HasValue)
                            o_iDokument.DataDok = aocsDocument.DataDokumentu.Value; // TrN_DataDok				Data zawarcia (sprzedaży/otrzymania)
                        break;
                }


                // Typ kursu
                if (aocsDocument.TypKursu != null)
                {
                    // The rate type is looked up by ID, using the numeric value of the TypKursu
                    // enum.
                    var typyKursow = (CDNHeal.TypyKursowWalut)SesjaAddDocument.CreateObject("CDN.TypyKursowWalut", null);
                    o_iDokument.TypKursuWaluty = (CDNHeal.TypKursuWaluty)typyKursow[
                        string.Format("WKu_WKuID = '{0}'", (int)aocsDocument.TypKursu.Value)
                        ];
                }

                // Data kursu
                if (aocsDocument.DataKursu != null)
                {
                    o_iDokument.DataKur = aocsDocument.DataKursu.Value;
                }

                // Kurs L/M
                if (aocsDocument.KursL != null && aocsDocument.KursM != null)
                {
                    o_iDokument.KursL = aocsDocument.KursL.Value;
                    o_iDokument.KursM = aocsDocument.KursM.Value;
                }

                // Procedura marzy
                if (aocsDocument.FakturaMarzy)
                {
                    if (aocsDocument.ProceduraMarzy != null)
                    {
                        o_iDokument.FVMarzaRodzaj = (int)aocsDocument.ProceduraMarzy.Value;
                    }
                    // Marks the document as a margin invoice; the procedure kind is optional.
                    o_iDokument.FVMarza = 1;
                }





                o_iDokument.Podmiot = (CDNHeal.IPodmiot)o_iKontrahent;

                if (aocsDocument.Kontrahent != null)
                {
                    // Buyer data from the input overwrites the document only when requested and
                    // filled. For a one-off customer, NIP fields are written even when empty,
                    // which clears them.
                    if (podmienDaneNabywcyNaDokumencie && AocsCustomerIsFill(aocsDocument.Kontrahent)) // FS-8073
                    {
                        // Konwersja z poziomu Optimy
                        o_iDokument.PodAdres.Kraj = aocsDocument.Kontrahent.Kraj;
                        o_iDokument.PodNazwa1 = aocsDocument.Kontrahent.Nazwa1;
                        o_iDokument.PodNazwa2 = aocsDocument.Kontrahent.Nazwa2;
                        o_iDokument.PodNazwa3 = aocsDocument.Kontrahent.Nazwa3;
                        o_iDokument.PodAdres.Ulica = aocsDocument.Kontrahent.Ulica;
                        o_iDokument.PodAdres.KodPocztowyZKreska = aocsDocument.Kontrahent.KodPocztowyZKreska;
                        o_iDokument.PodAdres.Kraj = aocsDocument.Kontrahent.Kraj;
                        o_iDokument.PodAdres.Miasto = aocsDocument.Kontrahent.Miasto;
                        o_iDokument.PodAdres.Wojewodztwo = aocsDocument.Kontrahent.Wojewodztwo;
                        o_iDokument.PodAdres.NrDomu = aocsDocument.Kontrahent.NrDomu;
                        o_iDokument.PodAdres.NrLokalu = aocsDocument.Kontrahent.NrLokalu;

                        if (aocsDocument.Kontrahent.NipE != null && aocsDocument.Kontrahent.NipE.Length > 0 || aocsDocument.Kontrahent.Jednorazowy)
                        {
                            o_iDokument.PodNumerNIP.NipE = aocsDocument.Kontrahent.NipE;
                        }
                        if (aocsDocument.Kontrahent.Nip != null && aocsDocument.Kontrahent.Nip.Length > 0 || aocsDocument.Kontrahent.Jednorazowy)
                        {
                            o_iDokument.PodNumerNIP.Nip = aocsDocument.Kontrahent.Nip;
                        }
                    }
                }

                try
                {
                    // Without a recipient ID, the contractor with ID 1 is set as recipient.
                    if (KontrahentOdbiorcaId != null)
                    {
                        o_iDokument.OdbID = KontrahentOdbiorcaId.Value;
                        if (aocsDocument.KontrahentOdbiorca != null)
                        {
                            if (podmienDaneOdbiorcyNaDokumencie && AocsCustomerIsFill(aocsDocument.KontrahentOdbiorca)) // FS-8073
                            {
                                // Konwersja z poziomu Optimy
                                o_iDokument.OdbAdres.Kraj = aocsDocument.KontrahentOdbiorca.Kraj;
                                o_iDokument.OdbNazwa1 = aocsDocument.KontrahentOdbiorca.Nazwa1;
                                o_iDokument.OdbNazwa2 = aocsDocument.KontrahentOdbiorca.Nazwa2;
                                o_iDokument.OdbNazwa3 = aocsDocument.KontrahentOdbiorca.Nazwa3;
                                o_iDokument.OdbAdres.Ulica = aocsDocument.KontrahentOdbiorca.Ulica;
                                o_iDokument.OdbAdres.KodPocztowyZKreska = aocsDocument.KontrahentOdbiorca.KodPocztowyZKreska;
                                o_iDokument.OdbAdres.Kraj = aocsDocument.KontrahentOdbiorca.Kraj;
                                o_iDokument.OdbAdres.Miasto = aocsDocument.KontrahentOdbiorca.Miasto;
                                o_iDokument.OdbAdres.Wojewodztwo = aocsDocument.KontrahentOdbiorca.Wojewodztwo;
                                o_iDokument.OdbAdres.NrDomu = aocsDocument.KontrahentOdbiorca.NrDomu;
                                o_iDokument.OdbAdres.NrLokalu = aocsDocument.KontrahentOdbiorca.NrLokalu;
                                if (!string.IsNullOrWhiteSpace(aocsDocument.KontrahentOdbiorca.Telefon))
                                {
                                    o_iDokument.OdbTelefon = aocsDocument.KontrahentOdbiorca.Telefon;
                                }
                                if (!string.IsNullOrWhiteSpace(aocsDocument.KontrahentOdbiorca.Fax))
                                {
                                    o_iDokument.OdbAdres.Dodatkowe = "FAX: " + aocsDocument.KontrahentOdbiorca.Fax;
                                }


                                // As for the buyer, a one-off recipient always has its NIP, EU NIP
                                // and prefix overwritten.
                                if (aocsDocument.KontrahentOdbiorca.NipE != null && aocsDocument.KontrahentOdbiorca.NipE.Length > 0 || aocsDocument.KontrahentOdbiorca.Jednorazowy)
                                {
                                    o_iDokument.OdbNumerNIP.NipE = aocsDocument.KontrahentOdbiorca.NipE;
                                }
                                if (aocsDocument.KontrahentOdbiorca.Nip != null && aocsDocument.KontrahentOdbiorca.Nip.Length > 0 || aocsDocument.KontrahentOdbiorca.Jednorazowy)
                                {
                                    o_iDokument.OdbNumerNIP.Nip = aocsDocument.KontrahentOdbiorca.Nip;
                                }
                                if (!string.IsNullOrWhiteSpace(aocsDocument.KontrahentOdbiorca.NipPrzedrostek) || aocsDocument.KontrahentOdbiorca.Jednorazowy)
                                {
                                    o_iDokument.OdbNipKraj = aocsDocument.KontrahentOdbiorca.NipPrzedrostek;
                                }


                            }
                        }
                    }
                    else
                    {
                        // Nowy sposób
                        o_iDokument.Odbiorca = (CDNHeal.IPodmiot)(CDNHeal.IKontrahent)o_iKontrahents["knt_kntid=1"];
                    }
                }
                catch (Exception ex)
                {
                    if (forceAddDocument && !IsSystemException(ex))
                    {
                        errorMessage.AppendFormat("Odbiorca {0}:", aocsDocument.KontrahentOdbiorca?.Akronim);
                        errorMessage.Append(ex.Message);
                        errorMessage.Append("; ");
                    }
                    else
                    {
                        throw;
                    }
                }

                try
                {
                    if (aocsDocument.KontrahentPlatnik != null
                        && !string.IsNullOrWhiteSpace(aocsDocument.KontrahentPlatnik.Akronim))
                    {
                        // The payer is found by code, with quotes escaped.
                        o_iDokument.Platnik = (CDNHeal.IPodmiot)(CDNHeal.IKontrahent)o_iKontrahents[string.Format("knt_kod='{0}'", EscapeSqlText(aocsDocument.KontrahentPlatnik.Akronim))];
                    }

                }
                catch (Exception ex)
                {
                    if (forceAddDocument && !IsSystemException(ex))
                    {
                        errorMessage.AppendFormat("Płatnik:");
                        errorMessage.Append(ex.Message);
                        errorMessage.Append("; ");
                    }
                    else
                    {
                        throw;
                    }
                }


                try
                {
                    // MM takes no payment form. Without a form, only a payment date can be set,
                    // directly on the document.
                    if (aocsDocument.FormaPlatnosci != null
                        && aocsDocument.FormaPlatnosci.Length > 0
                        && aocsDocument.DocumentType != AocsDocument.DocumentTypes.MM
                        ) // FPl_Nazwa			Nazwa formy rozliczenia
                    {
                        var iFormyPlatnosci = (CDNBase.ICollection)SesjaAddDocument.CreateObject("CDN.FormyPlatnosci", null);
                        OP_KASBOLib.FormaPlatnosci o_iFormaPlatnosci = null;
                        try
                        {
                            o_iFormaPlatnosci = (OP_KASBOLib.FormaPlatnosci)iFormyPlatnosci[string.Format("FPl_Nazwa = '{0}'", EscapeSqlText(aocsDocument.FormaPlatnosci))]; // "FPl_Nazwa = 'przelew'"
                        }
                        catch (Exception)
                        {
                            throw new Exception("Brak formy płatności '" + aocsDocument.FormaPlatnosci + "'");
                        }
                        o_iDokument.FormaPlatnosci = o_iFormaPlatnosci;

                        if (aocsDocument.TerminPlatnosci.HasValue)
                        {
                            // The due term is set on the payment form object after it has been
                            // assigned to the document.
                            o_iFormaPlatnosci.Termin = aocsDocument.TerminPlatnosci.Value;
                        }
                        if (aocsDocument.DataPlatnosci.HasValue)
                        {
                            // A payment date together with a payment form is rejected.
                            throw new NotSupportedException("DataPlatnosci");
                        }
                    }
                    else
                    {
                        if (aocsDocument.DataPlatnosci.HasValue)
                            o_iDokument.Termin = aocsDocument.DataPlatnosci.Value; // TrN_DataPlat				Data płatności
                    }
                }
                catch (Exception ex)
                {
                    if (forceAddDocument && !IsSystemException(ex))
                    {
                        errorMessage.AppendFormat("Forma płatności:");
                        errorMessage.Append(ex.Message);
                        errorMessage.Append("; ");
                    }
                    else
                    {
                        throw;
                    }
                }

                // A ZK without an issue date can get a default reservation date one year from now.
                if (aocsDocument.UstawDomyslnaDateRezerwacji && aocsDocument.DocumentType.Value == AocsDocument.DocumentTypes.RO && !aocsDocument.DataWystawienia.HasValue)
                {
                    o_iDokument.DataWys = DateTime.Now.AddYears(1);
                }

                // Kategoria dokumentu
                if (aocsDocument.KategoriaDokumentu != null && aocsDocument.KategoriaDokumentu.Length > 0)
                {
                    var iKategorie = (CDNBase.ICollection)SesjaAddDocument.CreateObject("CDN.Kategorie", null);
                    var o_iKategoria = (CDNHeal.Kategoria)iKategorie[string.Format("Kat_KodSzczegol='{0}'", EscapeSqlText(aocsDocument.KategoriaDokumentu))];
                    // A missing category throws.
                    if (o_iKategoria != null)
                    {
                        o_iDokument.Kategoria = o_iKategoria;
                    }
                    else
                    {
                        throw new Exception("Brak kategorii '" + aocsDocument.KategoriaDokumentu + "'");
                    }
                }


                // MagZrodl/MagCel
                if (aocsDocument.MagazynZrodlowy != null && aocsDocument.MagazynZrodlowy.Length > 0)
                {
                    // Warehouses are loaded into the session before looking them up by symbol.
                    LoadWarehouses(SesjaAddDocument);
                    var iMagazyn = GetWarehouseBySymbol(aocsDocument.MagazynZrodlowy);
                    if (iMagazyn != null)
                    {
                        o_iDokument.MagazynZrodlowyID = iMagazyn.ID;
                    }
                    else
                    {
                        throw new Exception("Brak magazynu '" + aocsDocument.MagazynZrodlowy + "'");
                    }
                }
                // RW ignores the target warehouse.
                if (aocsDocument.DocumentType != AocsDocument.DocumentTypes.RW && aocsDocument.MagazynDocelowy != null && aocsDocument.MagazynDocelowy.Length > 0)
                {
                    LoadWarehouses(SesjaAddDocument);

                    CDNHlmn.IMagazyn iMagazyn = GetWarehouseBySymbol(aocsDocument.MagazynDocelowy);
                    if (iMagazyn != null)
                    {
                        o_iDokument.MagazynDocelowyID = iMagazyn.ID;
                    }
                    else
                    {
                        throw new Exception("Brak magazynu '" + aocsDocument.MagazynDocelowy + "'");
                    }
                }

                // TypNB is 1 for net and 2 for gross; MM is left as Optima sets it. Without a
                // flag, a customer with PodmiotGospodarczy 0 gets gross.
                if (aocsDocument.DocumentType.Value != AocsDocument.DocumentTypes.MM)
                {


                    // Sposób liczenia
                    if (aocsDocument.dokumentOdNetto != null)
                    {
                        if (aocsDocument.dokumentOdNetto.Value == true)
                        {
                            o_iDokument.TypNB = 1; // 0 netto brutto, 1 netto, 2 brutto
                        }
                        else
                        {
                            o_iDokument.TypNB = 2; // 0 netto brutto, 1 netto, 2 brutto
                        }

                    }
                    else
                    {
                        // ustawienie na podstawie kontrahenta
                        if (aocsDocument.Kontrahent != null)
                        {
                            if (aocsDocument.Kontrahent.PodmiotGospodarczy == 0)
                                o_iDokument.TypNB = 2; // 0 netto brutto, 1 netto, 2 brutto
                            else
                                o_iDokument.TypNB = 1; // 0 netto brutto, 1 netto, 2 brutto
                        }
                    }
                }
                



                CDNBase.ICollection o_iElements = o_iDokument.Elementy;
                int position = 0;



                // Appends one element per article found in stock, using its quantity. The source
                // warehouse is used, or the target warehouse when no source is given. This must
                // run before the item loop, which iterates Elementy. The elements carry only
                // ArticleId, so the item step goes by TowarID.
                if (aocsDocument.ItemsOnWholeWareshouse == true)
                {
                    string warehouseToGetItems = aocsDocument.MagazynZrodlowy;
                    if (string.IsNullOrWhiteSpace(warehouseToGetItems))
                    {
                        warehouseToGetItems = aocsDocument.MagazynDocelowy;
                    }
                    if (!string.IsNullOrWhiteSpace(warehouseToGetItems))
                    {
                        Dictionary<int, decimal> itemsQuantityInWarehouses = sqlGetArticleQuantityOnWarehouse(warehouseToGetItems, false);
                        if (itemsQuantityInWarehouses.Count > 0)
                        {
                            // Dodawanie Pozycji do aocsdocument.

                            if (aocsDocument.Elementy == null)
                            {
                                aocsDocument.Elementy = new List<AocsDocumentElement>();
                            }
                            aocsDocument.Elementy.AddRange(itemsQuantityInWarehouses.Select(q =>
                             {
                                 return new AocsDocumentElement
                                 {
                                     ArticleId = q.Key,
                                     ElemIlosc = (double)q.Value,
                                 };
                             }));

                        }
                    }


                }


                // Keeps each input element paired with the item created for it, so IDs can be
                // copied back after Save. Add throws on a duplicate key, so the same element
                // object must not appear twice in Elementy.
                var optimaItemsByElement = new Dictionary<AocsDocumentElement, CDNHlmn.IElementHaMag>();

                // Dodanie elementów
                foreach (AocsDocumentElement elemenDoc in aocsDocument.Elementy)
                {
                    try
                    {

                        DebugConsoleWriteLine($"Dodaje pozycję do dokumentu {position++}");

                        // Adding the item before any check means a failing element in force mode
                        // still leaves an item on the document.
                        CDNHlmn.IElementHaMag o_IElementHaMag = (CDNHlmn.IElementHaMag)o_iElements.AddNew(null);
                        optimaItemsByElement.Add(elemenDoc, o_IElementHaMag);

                        //Towar
                        if (string.IsNullOrWhiteSpace(elemenDoc.Kod))
                        {
                            // A blank code requires a positive ArticleId.
                            if (elemenDoc.ArticleId > 0)
                            {
                                o_IElementHaMag.TowarID = elemenDoc.ArticleId;
                            }
                            else
                            {
                                throw new Exception("Brak kodu/id towaru na pozycji");
                            }
                        }
                        else
                        {
                            o_IElementHaMag.TowarKod = elemenDoc.Kod; // TrE_OpisTw
                        }
                        if (!string.IsNullOrWhiteSpace(elemenDoc.ElemNazwa))
                        {
                            o_IElementHaMag.UstawNazweTowaru(elemenDoc.ElemNazwa);
                        }

                        if (elemenDoc.ElemOpis != null)
                        {
                            o_IElementHaMag.TowarOpis = elemenDoc.ElemOpis;
                        }

                        // A positive VATspr applies directly for PLN or a blank currency. For a
                        // foreign currency it applies only when VatNaFakturachWwalucie is set,
                        // otherwise the rate becomes 0.
                        if (elemenDoc.VATspr > 0)
                        {
                            if (string.IsNullOrWhiteSpace(aocsDocument.WalutaDok) || aocsDocument.WalutaDok.ToUpper() == "PLN")
                            {
                                // Waluta PLN - ustawiamy stawkę VAT
                                o_IElementHaMag.Stawka = elemenDoc.VATspr;
                            }
                            else
                            {   // Obca waluta
                                if (!VatNaFakturachWwalucie)
                                {
                                    o_IElementHaMag.Stawka = 0;
                                }
                                else
                                {
                                    o_IElementHaMag.Stawka = elemenDoc.VATspr;
                                }
                            }
                        }

                        // An explicit Stawka overrides whatever VATspr set above. The VAT flag is
                        // applied only together with it.
                        if (elemenDoc.Stawka != null)
                        {
                            o_IElementHaMag.Stawka = elemenDoc.Stawka.Value;
                            if (elemenDoc.FlagaVAT != null)
                            {
                                o_IElementHaMag.Flaga = (int)elemenDoc.FlagaVAT.Value;
                            }

                        }

                        // The rate the item actually ended up with is passed back to the caller.
                        elemenDoc.OptimaElementStawka = o_IElementHaMag.Stawka; // Zwracamy stawkę do obiektu elementu

                        if (setQuantity)
                        {
                            // Without a unit, the quantity goes to both the base and the unit
                            // quantity. With a unit, the unit is set first and only IloscJM is
                            // given, so the order of the two lines matters.
                            if (string.IsNullOrWhiteSpace(elemenDoc.ElemJednostka))
                            {
                                o_IElementHaMag.Ilosc = elemenDoc.ElemIlosc;
                                o_IElementHaMag.IloscJM = elemenDoc.ElemIlosc;
                            }
                            else
                            {
                                o_IElementHaMag.JM = elemenDoc.ElemJednostka;
                                o_IElementHaMag.IloscJM = elemenDoc.ElemIlosc;
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(elemenDoc.KategoriaPrzychodow))
                        {
                            var iKategorieProdukty = (CDNBase.ICollection)SesjaAddDocument.CreateObject("CDN.Kategorie", null);
                            // The category type is 1 for document types whose name starts with FZ,
                            // and 2 for all others. A missing category throws.
                            var o_iKategoriaProdukty = (CDNHeal.Kategoria)iKategorieProdukty[string.Format("Kat_KodSzczegol='{0}' AND Kat_typ = {1}", EscapeSqlText(elemenDoc.KategoriaPrzychodow), aocsDocument.DocumentType.ToString().ToUpper().StartsWith("FZ") ? 1 : 2)];
                            if (o_iKategoriaProdukty != null)
                            {
                                o_IElementHaMag.Kategoria = o_iKategoriaProdukty;
                            }
                            else
                            {
                                throw new Exception("Brak kategorii '" + elemenDoc.KategoriaPrzychodow + "'");
                            }
                        }

                        if (elemenDoc.ElemLpCeny != null)
                        {
                            o_IElementHaMag.NumerCeny = elemenDoc.ElemLpCeny.Value;
                        }

                        // With a currency on the item, a positive value takes precedence over the
                        // price. TypNB 2 means gross, anything else net.
                        if (!string.IsNullOrWhiteSpace(elemenDoc.ElemWaluta))
                        {
                            // Waluta ustawiana na elemencie
                            o_IElementHaMag.SymbolWaluty = elemenDoc.ElemWaluta;

                            if (elemenDoc.ElemWartosc!=null && elemenDoc.ElemWartosc.Value > 0)
                            {
                                if (o_iDokument.TypNB ==2)
                                {
                                    o_IElementHaMag.WartoscBrutto= elemenDoc.ElemWartosc.Value;
                                }
                                else
                                {
                                    o_IElementHaMag.WartoscNetto = elemenDoc.ElemWartosc.Value;
                                }
                            }
                            else if (elemenDoc.ElemCena!=null) {
                                o_IElementHaMag.Cena0 = elemenDoc.ElemCena.Value;
                                o_IElementHaMag.CenaWWD = elemenDoc.ElemCena.Value;
                            }

                        }
                        else
                        {
                            // Without an item currency, a price is used except on MM. Otherwise a
                            // positive value is used. Failing both, the unit prices Optima
                            // calculated are read back into the element, gross or net according to
                            // TypNB.
                            if (elemenDoc.ElemCena != null && aocsDocument.DocumentType.Value != AocsDocument.DocumentTypes.MM)
                            {
                                o_IElementHaMag.CenaWWD = elemenDoc.ElemCena.Value;
                            }
                            else
                            {
                                if (elemenDoc.ElemWartosc != null && elemenDoc.ElemWartosc.Value > 0)
                                {
                                    if (o_iDokument.TypNB == 2)
                                    {
                                        o_IElementHaMag.WartoscBrutto = elemenDoc.ElemWartosc.Value;
                                    }
                                    else
                                    {
                                        o_IElementHaMag.WartoscNetto = elemenDoc.ElemWartosc.Value;
                                    }
                                }
                                else
                                {
                                    // brutto / netto
                                    if (o_iDokument.TypNB == 2)
                                    {
                                        elemenDoc.OptimaElementCenaJednBrutto = o_IElementHaMag.CenaWWD;
                                        elemenDoc.OptimaElementCenaJednNetto = o_IElementHaMag.CenaWWDPogl;
                                    }
                                    else
                                    {
                                        elemenDoc.OptimaElementCenaJednNetto = o_IElementHaMag.CenaWWD;
                                        elemenDoc.OptimaElementCenaJednBrutto = o_IElementHaMag.CenaWWDPogl;

                                    }
                                }

                            }
                        }

                        if (elemenDoc.Atrybuty != null)
                        {
                            // FS-4413
                            if (aocsDocument._performed_EditDocumentWhenExistDocumentOptimaId)
                            {
                                // Attributes are not applied to a document opened for editing.
                                // With forceAddDocument, this only records an error for the item.
                                throw new Exception("TODO: edycja atrybutów na starym dokumencie");
                            }


                            //FS-3187
                            // Usuwamy definicje, aby nie było duplikatów
                            foreach (var attrKod in o_IElementHaMag.Atrybuty.Cast<CDNHlmn.ElementAtrybutClass>().Where(q => !string.IsNullOrWhiteSpace(q.Kod)).Select(q => q.Kod).ToList())
                            {
                                o_IElementHaMag.Atrybuty.Delete("TrA_Kod = '" + EscapeSqlText(attrKod) + "'");
                            }

                            // Dodajemy definicje
                            foreach (var attr in elemenDoc.Atrybuty)
                            {
                                CDNHlmn.ElementAtrybutClass o_ElementAtriubute = (CDNHlmn.ElementAtrybutClass)o_IElementHaMag.Atrybuty.AddNew(null);

                                o_ElementAtriubute.Kod = attr.Kod;

                                o_ElementAtriubute.Wartosc = attr.Wartosc;
                                o_ElementAtriubute.Verify();

                            }




                        }

                        if (elemenDoc.Partie != null)
                        {
                            // Each lot with a non-empty code adds one delivery. Its code is
                            // compared against all ten feature codes. Every feature that matches
                            // gets the quantity and value, and a lot matching none is an error. A
                            // lot with a blank code is skipped silently.
                            for (var i = 0; i < elemenDoc.Partie.Count; i++)
                            {
                                bool found = false;
                                AocsDocumentElementPartie lot = elemenDoc.Partie[i];
                                if (!string.IsNullOrWhiteSpace(lot.Code))
                                {
                                    CDNHlmn.IDostawaElem o_IDostawyElem = (CDNHlmn.IDostawaElem)o_IElementHaMag.Dostawy.AddNew(null);

                                    // sprawdzamy na którym atrybucie jest
                                    if (o_IDostawyElem.Cecha1_Kod.Equals(lot.Code))
                                    {

                                        o_IDostawyElem.Ilosc = lot.Quantity;

                                        // A dated lot writes the date field of the feature;
                                        // otherwise the text value is written.
                                        if (lot.ValueDate != null)
                                        {
                                            o_IDostawyElem.Cecha1_WartoscD = lot.ValueDate.Value;
                                        }
                                        else
                                        {
                                            o_IDostawyElem.Cecha1_Wartosc = lot.Value;
                                        }
                                        found = true;

                                    }

                                    if (o_IDostawyElem.Cecha2_Kod.Equals(lot.Code))
                                    {
                                        o_IDostawyElem.Ilosc = lot.Quantity;

                                        if (lot.ValueDate != null)
                                        {
                                            o_IDostawyElem.Cecha2_WartoscD = lot.ValueDate.Value;
                                        }
                                        else
                                        {
                                            o_IDostawyElem.Cecha2_Wartosc = lot.Value;
                                        }

                                        found = true;
                                    }

                                    if (o_IDostawyElem.Cecha3_Kod.Equals(lot.Code))
                                    {
                                        o_IDostawyElem.Ilosc = lot.Quantity;

                                        if (lot.ValueDate != null)
                                        {
                                            o_IDostawyElem.Cecha3_WartoscD = lot.ValueDate.Value;
                                        }
                                        else
                                        {
                                            o_IDostawyElem.Cecha3_Wartosc = lot.Value;
                                        }

                                        found = true;
                                    }

                                    if (o_IDostawyElem.Cecha4_Kod.Equals(lot.Code))
                                    {
                                        o_IDostawyElem.Ilosc = lot.Quantity;

                                        if (lot.ValueDate != null)
                                        {
                                            o_IDostawyElem.Cecha4_WartoscD = lot.ValueDate.Value;
                                        }
                                        else
                                        {
                                            o_IDostawyElem.Cecha4_Wartosc = lot.Value;
                                        }

                                        found = true;
                                    }

                                    if (o_IDostawyElem.Cecha5_Kod.Equals(lot.Code))
                                    {
                                        o_IDostawyElem.Ilosc = lot.Quantity;

                                        if (lot.ValueDate != null)
                                        {
                                            o_IDostawyElem.Cecha5_WartoscD = lot.ValueDate.Value;
                                        }
                                        else
                                        {
                                            o_IDostawyElem.Cecha5_Wartosc = lot.Value;
                                        }

                                        found = true;
                                    }

                                    if (o_IDostawyElem.Cecha6_Kod.Equals(lot.Code))
                                    {
                                        o_IDostawyElem.Ilosc = lot.Quantity;

                                        if (lot.ValueDate != null)
                                        {
                                            o_IDostawyElem.Cecha6_WartoscD = lot.ValueDate.Value;
                                        }
                                        else
                                        {
                                            o_IDostawyElem.Cecha6_Wartosc = lot.Value;
                                        }

                                        found = true;
                                    }

                                    if (o_IDostawyElem.Cecha7_Kod.Equals(lot.Code))
                                    {
                                        o_IDostawyElem.Ilosc = lot.Quantity;

                                        if (lot.ValueDate != null)
                                        {
                                            o_IDostawyElem.Cecha7_WartoscD = lot.ValueDate.Value;
                                        }
                                        else
                                        {
                                            o_IDostawyElem.Cecha7_Wartosc = lot.Value;
                                        }

                                        found = true;
                                    }

                                    if (o_IDostawyElem.Cecha8_Kod.Equals(lot.Code))
                                    {
                                        o_IDostawyElem.Ilosc = lot.Quantity;

                                        if (lot.ValueDate != null)
                                        {
                                            o_IDostawyElem.Cecha8_WartoscD = lot.ValueDate.Value;
                                        }
                                        else
                                        {
                                            o_IDostawyElem.Cecha8_Wartosc = lot.Value;
                                        }

                                        found = true;
                                    }

                                    if (o_IDostawyElem.Cecha9_Kod.Equals(lot.Code))
                                    {
                                        o_IDostawyElem.Ilosc = lot.Quantity;

                                        if (lot.ValueDate != null)
                                        {
                                            o_IDostawyElem.Cecha9_WartoscD = lot.ValueDate.Value;
                                        }
                                        else
                                        {
                                            o_IDostawyElem.Cecha9_Wartosc = lot.Value;
                                        }

                                        found = true;
                                    }

                                    if (o_IDostawyElem.Cecha10_Kod.Equals(lot.Code))
                                    {
                                        o_IDostawyElem.Ilosc = lot.Quantity;

                                        if (lot.ValueDate != null)
                                        {
                                            o_IDostawyElem.Cecha10_WartoscD = lot.ValueDate.Value;
                                        }
                                        else
                                        {
                                            o_IDostawyElem.Cecha10_Wartosc = lot.Value;
                                        }

                                        found = true;
                                    }

                                    if (!found)
                                    {
                                        throw new Exception(string.Format("Brak cechy '{0}' na towarze", lot.Code));
                                    }
                                }
                            }
                        }

                        // The discount is rounded to 2 decimals before both the check and the
                        // assignment. For example, 4.996 becomes 5.00, while 0.004 rounds to 0 and
                        // no discount is set.
                        if (elemenDoc.Rabat != null && Math.Round(elemenDoc.Rabat.Value, 2) > 0)
                        {
                            o_IElementHaMag.Rabat = (double)Math.Round(elemenDoc.Rabat.Value, 2);
                        }
                    }
                    catch (System.Runtime.InteropServices.COMException ex) when (ex.ErrorCode == -2147120999)
                    {
                        throw AocsException.VatRateNotDefinedException.ForDocumentItem(elemenDoc, aocsDocument.KontrahentOdbiorca?.NipPrzedrostek, ex);
                    }
                    catch (Exception ex)
                    {
                        if (forceAddDocument && !IsSystemException(ex))
                        {
                            errorMessage.AppendFormat("Pozycja {0}:", elemenDoc.Kod);
                            errorMessage.Append(ex.Message);
                            errorMessage.Append("; ");
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                // Atrybuty na poziomie dokumentu
                if (aocsDocument.Atrybuty != null)
                {
                    // FS-4413
                    if (aocsDocument._performed_EditDocumentWhenExistDocumentOptimaId)
                    {
                        // As with items, document attributes are refused when an existing document
                        // is being edited.
                        throw new Exception("TODO: edycja atrybutów na starym dokumencie");
                    }


                    CDNBase.ICollection o_iDefAtributy = (CDNBase.ICollection)SesjaAddDocument.CreateObject("CDN.DefAtrybuty", null);
                    foreach (var attr in aocsDocument.Atrybuty)
                    {
                        try
                        {

                            // Szukamy gdzie jest atrybut
                            CDNTwrb1.DefAtrybut o_iDefAtribut = null;
                            try
                            {
                                // The code is matched with LIKE, so % or _ in it act as wildcards.
                                // Quotes are escaped.
                                o_iDefAtribut = (CDNTwrb1.DefAtrybut)o_iDefAtributy["[DeA_Kod] like '" + EscapeSqlText(attr.Kod) + "'"];
                            }
                            catch (Exception exs)
                            {
                                // stworz brakujący atrybut
                                if (rules != null && rules.AttirubeAddWhenNotExist == true)
                                {
                                    // create
                                    AddDocumentAttributeDefinitionBySql(attr.Kod);
                                    o_iDefAtribut = (CDNTwrb1.DefAtrybut)o_iDefAtributy["[DeA_Kod] like '" + EscapeSqlText(attr.Kod) + "'"];
                                }
                                else if (rules != null && rules.AttirubeSearchByName == true)
                                {
                                    // szukamy po nazwie atrybutu
                                    o_iDefAtribut = (CDNTwrb1.DefAtrybut)o_iDefAtributy["[DeA_Nazwa] like '" + EscapeSqlText(attr.Kod) + "'"];
                                }
                                else
                                {
                                    throw exs;
                                }
                            }

                            CDNTwrb1.IDokAtrybut o_IDokAtribut = (CDNTwrb1.IDokAtrybut)o_iDokument.Atrybuty.AddNew(null);


                            o_IDokAtribut.DeAID = o_iDefAtribut.ID;
                            o_IDokAtribut.Wartosc = attr.Wartosc;
                        }
                        catch (Exception ex)
                        {
                            if (forceAddDocument && !IsSystemException(ex))
                            {
                                errorMessage.AppendFormat("Atrybut {0}:", attr.Kod);
                                errorMessage.Append(ex.Message);
                                errorMessage.Append("; ");
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(aocsDocument.OsobaOdbierajacaDokument))
                {
                    o_iDokument.Odebral = aocsDocument.OsobaOdbierajacaDokument;

                }

                // Atrybuty numeratora
                object numerator = null;
                // The number is applied only when it is positive. The series can be set without
                // it.
                if (aocsDocument.NumeratorNumerNr != null)
                {
                    if (aocsDocument.NumeratorNumerNr > 0)
                    {

                        numerator = o_iDokument.Numerator;
                        SetProperty(numerator, "NumerNr", aocsDocument.NumeratorNumerNr.Value);
                    }
                }
                if (!string.IsNullOrWhiteSpace(aocsDocument.NumeratorSeria))
                {
                    if (numerator == null) numerator = o_iDokument.Numerator;
                    SetProperty(numerator, "Rejestr", aocsDocument.NumeratorSeria);
                }

                // Collected errors go in front of the existing remarks so they are the first thing
                // visible. This has to happen before Save, or it would not be stored.
                if (forceAddDocument && errorMessage != null && errorMessage.Length > 0)
                {
                    o_iDokument.Uwagi = $"BŁĘDY: {errorMessage}{Environment.NewLine}{o_iDokument.Uwagi}";
                }
                SesjaAddDocument.Save();

                // The e-mail is written by direct SQL after Save because it needs the document ID.
                // An ID of 0 means there is no stored row to update.
                if (!string.IsNullOrWhiteSpace(aocsDocument?.KontrahentOdbiorca?.Email) && o_iDokument.ID != 0)
                {
                    string email_query = $"UPDATE TOP(1) [CDN].TraNag SET [TrN_OdbEmail] = '{EscapeSqlText(aocsDocument.KontrahentOdbiorca.Email)}' WHERE [TrN_TrNID] = {o_iDokument.ID}";
                    sqlExecuteNonQuery(email_query);
                }

                // Item IDs are known only after Save. The dictionary built in the loop maps each
                // input element to its Optima item so the IDs can be copied back.
                foreach (var element in optimaItemsByElement)
                {
                    element.Key.Id = element.Value.ID;
                }

                // Obsługa OBD
                if (aocsDocument.DocumentOBDList != null)
                {
                    // OBD entries without their own related document or foreign number default to
                    // this document's ID, type and full number. They are added in the same
                    // session, so a second Save is needed.
                    foreach (var obd in aocsDocument.DocumentOBDList)
                    {
                        if (obd.RealatedDocumentId == null)
                        {
                            obd.RealatedDocumentId = o_iDokument.ID;
                            obd.RealatedDocumentTypeId = o_iDokument.TypDokumentu;
                        }
                        if (obd.ForeignNumber == null)
                        {
                            obd.ForeignNumber = o_iDokument.NumerPelny;
                        }
                        AddDocument(SesjaAddDocument, false, obd);
                    }
                    SesjaAddDocument.Save();
                }

                return o_iDokument;
            }
            catch (System.Runtime.InteropServices.COMException excom)
            {
                Console.WriteLine(excom);
                // A COM error with a blank message is rethrown with the inner message, or with the
                // document type and stack trace. Others propagate unchanged.
                if (string.IsNullOrWhiteSpace(excom.Message))
                {
                    if (excom.InnerException != null)
                    {
                        throw new Exception(excom.Message + "; Inner exception: " + excom.InnerException.Message);
                    }
                    else
                    {
                        throw new Exception(aocsDocument.DocumentType.ToString() + ": " + excom.Message + Environment.NewLine + Environment.NewLine + excom.StackTrace);
                    }
                }
                else
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// Tells which errors forceAddDocument must not collect: faults of the runtime or of this
        /// code (null reference, invalid cast, out of memory ...). The library's own messages
        /// (plain Exception) and the ERP's COM errors, such as a lookup that finds no customer,
        /// payer or attribute definition, are data errors and are collected.
        /// </summary>
        private static bool IsSystemException(Exception ex)
        {
            return ex is SystemException && !(ex is System.Runtime.InteropServices.COMException);
        }

        /// <summary>
        /// Doubles single quotes for use inside SQL string literals. Null stays null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// A customer counts as filled when it carries a name, address or NIP to copy; one given
        /// only by its code leaves the ERP customer's data on the document (FS-8073).
        /// </summary>
        private static bool AocsCustomerIsFill(AocsCustomer customer)
        {
            return new[] { customer.Nazwa1, customer.Nazwa2, customer.Nazwa3, customer.Ulica, customer.NrDomu, customer.NrLokalu,
                customer.KodPocztowyZKreska, customer.Miasto, customer.Wojewodztwo, customer.Kraj, customer.Nip, customer.NipE }
                .Any(value => !string.IsNullOrWhiteSpace(value));
        }

        /// <summary>
        /// Sets a property by name on an ERP object whose type is not known here (the numerator).
        /// </summary>
        private static void SetProperty(object target, string propertyName, object value)
        {
            target.GetType().InvokeMember(propertyName, System.Reflection.BindingFlags.SetProperty, null, target, new[] { value });
        }

        /// <summary>
        /// Adds one entry of the document store (OBD) in the given session. Without saveSession
        /// the caller saves the session.
        /// </summary>
        public CDNBase.DokumentOBD AddDocument(CDNBase.AdoSession session, bool saveSession, AocsDocumentOBD aocsDocumentOBD)
        {
            var dokumentOBD = (CDNBase.DokumentOBD)((CDNBase.ICollection)session.CreateObject("CDN.DokumentyOBD", null)).AddNew(null);
            dokumentOBD.DocumentODBType = (int)aocsDocumentOBD.DocumentODBType;
            dokumentOBD.PodmiotType = (int)aocsDocumentOBD.PodmiotType;
            dokumentOBD.PodmiotId = aocsDocumentOBD.PodmiotId;
            dokumentOBD.CustomerCode = aocsDocumentOBD.CustomerCode;
            dokumentOBD.CatalogId = aocsDocumentOBD.CatalogId;
            dokumentOBD.SchemaName = aocsDocumentOBD.SchemaName;
            dokumentOBD.DocumentSymbol = aocsDocumentOBD.DocumentSymbol;
            dokumentOBD.ForeignNumber = aocsDocumentOBD.ForeignNumber;
            dokumentOBD.Title = aocsDocumentOBD.Title;
            dokumentOBD.RefersTo = aocsDocumentOBD.RefersTo;
            dokumentOBD.FilePath = aocsDocumentOBD.FilePath;
            dokumentOBD.FileName = aocsDocumentOBD.FileName;
            dokumentOBD.FilePathList = aocsDocumentOBD.FilePathList;
            dokumentOBD.FilePathDictionary = aocsDocumentOBD.FilePathDictionary;
            dokumentOBD.RealatedDocumentTypeId = aocsDocumentOBD.RealatedDocumentTypeId;
            dokumentOBD.RealatedDocumentId = aocsDocumentOBD.RealatedDocumentId;
            if (saveSession)
                session.Save();
            return dokumentOBD;
        }

        /// <summary>
        /// Creates a document attribute definition with the given code (also its name) directly in
        /// the database.
        /// </summary>
        private void AddDocumentAttributeDefinitionBySql(string code)
        {
            sqlExecuteNonQuery2("INSERT INTO CDN.DefAtrybuty (DeA_Kod, DeA_Nazwa) VALUES (@Kod, @Kod)",
                new List<SqlParameter> { new SqlParameter("@Kod", code) });
        }

        /// <summary>
        /// Article id and its stock in the warehouse with the given symbol, on the latest stock
        /// date. Articles without positive stock are left out unless withoutStock is set.
        /// </summary>
        private Dictionary<int, decimal> sqlGetArticleQuantityOnWarehouse(string warehouseSymbol, bool withoutStock)
        {
            const string sql = @"SELECT TwI_TwrId, SUM(TwI_Ilosc) AS Ilosc
                                FROM CDN.TwrIlosci AS Ilosci WITH(NOLOCK)
                                JOIN CDN.Magazyny WITH(NOLOCK) ON TwI_MagId = Mag_MagId
                                WHERE Mag_Symbol = @Symbol AND
                                (TwI_Data IS NULL OR TwI_Data = (SELECT TOP 1 TwI_Data FROM CDN.TwrIlosci WHERE Ilosci.TwI_TwrId = TwI_TwrId AND Ilosci.TwI_MagId = TwI_MagId AND TwI_Data <= CURRENT_TIMESTAMP ORDER BY TwI_Data DESC))
                                GROUP BY TwI_TwrId
                                HAVING @WithoutStock = 1 OR SUM(TwI_Ilosc) > 0";
            var parameters = new List<SqlParameter>
            {
                new SqlParameter("@Symbol", warehouseSymbol),
                new SqlParameter("@WithoutStock", withoutStock)
            };
            return sqlQuery(sql, parameters).AsEnumerable().ToDictionary(row => (int)row["TwI_TwrId"], row => (decimal)row["Ilosc"]);
        }

    }
}
