// Stand-in for the ERP's API (CDNBase), written from this library's calls: the ProgIDs the
// library passes to AdoSession.CreateObject. One line per ProgID; a collection is made with
// Tabela<T>() (T = the class of its items) or its own collection class.
using System;
using System.Collections.Generic;

namespace CDNBase
{
    internal static class Rejestr
    {
        internal static readonly Dictionary<string, Func<AdoSession, string, object>> ProgId =
            new Dictionary<string, Func<AdoSession, string, object>>(StringComparer.OrdinalIgnoreCase)
            {
                ["CDN.DokumentyHaMag"] = (s, p) => new CDNHlmn.DokumentyHaMag(s, p),
                ["CDN.Magazyny"] = (s, p) => new CDNHlmn.Magazyny(s, p),
                ["Cdn.SerwisHaMag"] = (s, p) => new CDNHlmn.SerwisHaMag(),
                ["CDN.Towary"] = (s, p) => new CDNTwrb1.Towary(s, p),
                ["CDN.TwrGrupy"] = (s, p) => new CDNTwrb1.TwrGrupy(s, p),
                ["CDN.Rabaty"] = (s, p) => new CDNTwrb1.Rabaty(s, p),
                ["CDN.DefAtrybuty"] = Tabela<CDNTwrb1.DefAtrybutClass>(),
                ["CDN.DaneBinarne"] = Tabela<CDNTwrb1.DanaBinarnaClass>(),
                ["CDN.Producenci"] = Tabela<OP_Twrb2Lib.ProducentClass>(),
                ["CDN.Kontrahenci"] = Tabela<CDNHeal.KontrahentClass>(),
                ["CDN.FormyPlatnosci"] = Tabela<OP_KASBOLib.FormaPlatnosciClass>(),
                ["CDN.Kategorie"] = Tabela<CDNHeal.KategoriaClass>(),
                ["CDN.DefinicjeDokumentow"] = Tabela<CDNHeal.DefinicjaDokumentuClass>(),
                ["CDN.TypyKursowWalut"] = (s, p) => new CDNHeal.TypyKursowWalut(s, p),
                ["DBImp.DokumentHaMagXml"] = (s, p) => new OP_DBIMPLib.DokumentHaMagXmlClass(),
                ["CDN.DokumentyOBD"] = Tabela<DokumentOBD>(),
            };

        internal static Func<AdoSession, string, object> Tabela<T>() where T : new()
        {
            return (s, p) => new Kolekcja(s, p, () => new T());
        }
    }
}
