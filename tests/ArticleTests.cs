using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CDNTwrb1;
using Xunit;

namespace ZenneRel.Tests
{
    public class ArticleTests
    {
        /// <summary>
        /// Code of the top group; every group path the tests pass starts with it, with segments
        /// joined by a backslash and a space.
        /// </summary>
        private const string Root = "Grupa Główna";

        // The host's part, made through the ERP's own session.
        private static T Add<T>(CDNBase.AdoSession s, string progId) => (T)((CDNBase.ICollection)s.CreateObject(progId, null)).AddNew(null);

        /// <summary>
        /// Opens a new session for each read and returns the object the filter selects, cast to T;
        /// the filter is a raw condition on the ERP's column names.
        /// </summary>
        private static T Read<T>(string progId, string filter) => (T)ZenneRelService.ilogin.CreateSession().CreateObject(progId, filter);

        /// <summary>
        /// The code is pasted into the filter between single quotes, so it must hold no quote; the
        /// tests' codes hold none.
        /// </summary>
        private static TowarClass Card(string code) => Read<TowarClass>("CDN.Towary", "Twr_Kod = '" + code + "'");

        // A root group and a cache holding it, as AddArticleGroupFullPath expects.
        private static Dictionary<string, int> RootCache()
        {
            var s = ZenneRelService.ilogin.CreateSession();
            var root = Add<TwrGrupaClass>(s, "CDN.TwrGrupy");
            root.Kod = Root;
            s.Save();
            // The cache is keyed by Root as written, while the service's own entries for deeper
            // groups appear under the upper-cased full path, as the groups test asserts.
            return new Dictionary<string, int> { [Root] = root.GIDNumer };
        }

        [Fact]
        public void SaveArticleStoresTheCardAndASecondSaveOfTheCodeEditsIt()
        {
            var svc = ErpTestService.Login("ArticlesSave");
            var s = ZenneRelService.ilogin.CreateSession();
            // The supplier's code is what DostawcaAkronim names in the article below.
            var supplier = Add<CDNHeal.KontrahentClass>(s, "CDN.Kontrahenci");
            supplier.Kod = "DOSTAWCA";
            s.Save();
            // Creates OWOCE and JABŁKA under the root, so that the article's Grupa and GrupaRodzic
            // pair refers to existing groups.
            svc.AddArticleGroupFullPath(Root + "\\ OWOCE\\ JABŁKA", null, false, RootCache());
            // Saved first so that the recipe component code JABLKO refers to an existing card.
            svc.SaveArticle(new AocsArticle { Kod = "JABLKO" });
            var article = new AocsArticle
            {
                Kod = "KOSZ", Nazwa = "Kosz owoców", Jednostka = "kg", EAN = "5901234123457", VATspr = 8,
                articleType = AocsArticleTypes.TowarZlozony, Grupa = "JABŁKA", GrupaRodzic = "OWOCE", DostawcaAkronim = "DOSTAWCA",
                ArticlePriceList = new List<AocsArticlePrice> { new AocsArticlePrice { PriceLp = 2, Value = 12.5m } },
                Atrybuty = new List<AocsAttribute> { new AocsAttribute { Kod = "KOLOR", Wartosc = "czerwony", Drukowac = true } },
                ArticleRecipes = new List<AocsArticleRecipe> { new AocsArticleRecipe { Code = "R1", Quantity = 1, Unit = "kg",
                    Components = new List<AocsArticleRecipeComponent> { new AocsArticleRecipeComponent { ArticleCode = "JABLKO", Quantity = 3 } } } }
            };

            int id = svc.SaveArticle(article);

            var card = Card("KOSZ");
            var group = Read<TwrGrupaClass>("CDN.TwrGrupy", "TwG_Kod = 'JABŁKA'");
            // The test makes no KOLOR definition, so this read expects SaveArticle to have created
            // it.
            var definition = Read<DefAtrybutClass>("CDN.DefAtrybuty", "DeA_Kod = 'KOLOR'");
            // Only the sales rate is given (VATspr 8); the test expects the purchase rate to be 23
            // and Produkt to be 1 for a composite article.
            Assert.Equal((id, "Kosz owoców", "kg", "5901234123457", 8m, 23m, 1, group.GIDNumer, supplier.ID),
                (card.ID, card.Nazwa, card.JM, card.EAN, card.Stawka, card.StawkaZak, card.Produkt, card.TwGGIDNumer, card.DostawcaID));
            // PriceLp 2 lands on the card's price row number 2.
            Assert.Equal(12.5m, ((CenaClass)card.Ceny["TwC_TwCNumer=2"]).Wartosc);
            var attribute = Assert.Single(card.Atrybuty.Cast<ITwrAtrybut>());
            // Drukowac true is stored as CzyDrukowac 1.
            Assert.Equal((definition.ID, "czerwony", 1), (attribute.DeAID, attribute.Wartosc, attribute.CzyDrukowac));
            var recipe = Assert.Single(card.RecepturyColl.Cast<IReceptura>());
            var component = Assert.Single(recipe.Skladniki.Cast<ISkladnikReceptury>());
            Assert.Equal(("R1", "JABLKO", 3.0), (recipe.Kod, component.Towar.Kod, component.IloscJM));

            // Saving the same code again returns the first ID and edits that card: the new name
            // and weight are written, while the unit and sales rate, which this article leaves
            // unset, keep their first values.
            Assert.Equal(id, svc.SaveArticle(new AocsArticle { Kod = "KOSZ", Nazwa = "Kosz jabłek", WagaKG = 2.5 }));
            card = Card("KOSZ");
            Assert.Equal(("Kosz jabłek", "kg", 8m, 2.5), (card.Nazwa, card.JM, card.Stawka, card.WagaKG));
            // JABLKO was first saved as a plain article; re-saved as composite, it is expected to
            // have type Towar and Produkt 1.
            svc.SaveArticle(new AocsArticle { Kod = "JABLKO", articleType = AocsArticleTypes.TowarZlozony });
            Assert.Equal(((int)ITowarTypy.Towar, 1), (Card("JABLKO").Typ, Card("JABLKO").Produkt));
        }

        [Fact]
        public void SaveArticleWithAnUnknownSupplierThrows()
        {
            var svc = ErpTestService.Login("ArticlesSupplier");

            // DostawcaAkronim is matched against customer codes, and no customer NIKT exists.
            var error = Assert.Throws<Exception>(() => svc.SaveArticle(new AocsArticle { Kod = "T1", DostawcaAkronim = "NIKT" }));

            Assert.Equal("Nie odnaleziono dostawcy o akronimie 'NIKT'", error.Message);
        }

        [Fact]
        public void ArticleGroupsAreAddedByPathThenSetAsDefaultAndDetached()
        {
            var svc = ErpTestService.Login("ArticlesGroups");
            var cache = RootCache();
            svc.SaveArticle(new AocsArticle { Kod = "GRUSZKA" });

            // The path segments are in mixed case; the stored codes and the cache key are
            // upper-cased, while the name argument is kept as given.
            int id = svc.AddArticleGroupFullPath(Root + "\\ Owoce\\ Gruszki", "Gruszki", false, cache);

            var group = Read<TwrGrupaClass>("CDN.TwrGrupy", "TwG_Kod = 'GRUSZKI'");
            var parent = Read<TwrGrupaClass>("CDN.TwrGrupy", "TwG_Kod = 'OWOCE'");
            // Each group's GRONumer is its parent's GIDNumer: GRUSZKI points to OWOCE, and OWOCE
            // points to the root from the cache.
            Assert.Equal((id, parent.GIDNumer, cache[Root], "Gruszki"), (group.GIDNumer, group.GRONumer, parent.GRONumer, group.Nazwa));
            Assert.Equal(id, cache["GRUPA GŁÓWNA\\ OWOCE\\ GRUSZKI"]);
            // A second call for the same path returns the same id. The count of three (root,
            // OWOCE, GRUSZKI) then expects that nothing was added twice and that the store held no
            // other groups.
            Assert.Equal(id, svc.AddArticleGroupFullPath(Root + "\\ Owoce\\ Gruszki", null, false, cache));
            Assert.Equal(3, ((CDNBase.ICollection)ZenneRelService.ilogin.CreateSession().CreateObject("CDN.TwrGrupy", null)).Cast<object>().Count());

            svc.ChangeDefaultGroupOnArticle("GRUSZKA", "GRUSZKI");
            // The change sets both the group id and the group code on the card.
            Assert.Equal((id, "GRUSZKI"), (Card("GRUSZKA").TwGGIDNumer, Card("GRUSZKA").Grupa));

            var s = ZenneRelService.ilogin.CreateSession();
            // The membership is added straight through a session, with the group code as Sciezka,
            // so that detaching has something to remove.
            var card = (TowarClass)((CDNBase.ICollection)s.CreateObject("CDN.Towary", null))["Twr_Kod = 'GRUSZKA'"];
            ((TwrGrupaTowaruClass)card.Grupy.AddNew(null)).Sciezka = "GRUSZKI";
            s.Save();
            svc.DetachGroupFormArticle("GRUSZKA", "GRUSZKI");
            Assert.Empty(Card("GRUSZKA").Grupy);
        }

        [Fact]
        public void ArticleGroupJobsRefuseAnEmptyPathAPathWithoutSeparatorAnUnknownArticleOrGroup()
        {
            var svc = ErpTestService.Login("ArticlesGroupErrors");
            var cache = RootCache();
            svc.SaveArticle(new AocsArticle { Kod = "T1" });

            // A path made only of blanks counts as empty.
            Assert.Equal("Ścieżka grupy nie może być pusta", Assert.Throws<Exception>(() => svc.AddArticleGroupFullPath(" ", null, false, cache)).Message);
            // A path with no backslash separator is refused; only the start of the message is
            // fixed.
            Assert.StartsWith("Nieprawidłowy format ścieżki", Assert.Throws<Exception>(() => svc.AddArticleGroupFullPath("OWOCE", null, false, cache)).Message);
            Assert.Equal("Brak towaru o kodzie 'BRAK'", Assert.Throws<Exception>(() => svc.ChangeDefaultGroupOnArticle("BRAK", Root)).Message);
            // The article exists here, so the error is about the group.
            Assert.Equal("Brak grupy 'BRAK'", Assert.Throws<Exception>(() => svc.DetachGroupFormArticle("T1", "BRAK")).Message);
        }

        [Fact]
        public void SaveBinaryDataStoresTheFileLinksItByCodeAndASecondSaveByFileNameOverwritesIt()
        {
            var svc = ErpTestService.Login("ArticlesFile");
            svc.SaveArticle(new AocsArticle { Kod = "T1" });
            // A real file is needed because this link is in File mode and the stored content is
            // taken from FilePath.
            string path = Path.Combine(Path.GetTempPath(), "articles-foto.jpg");
            File.WriteAllBytes(path, new byte[] { 1, 2 });
            // Builds a fresh object on each call, so each save has its own object, and the test
            // compares the Ids the service writes back into them.
            AocsBinaryData File1(string code) => new AocsBinaryData
            {
                Name = "Zdjęcie", FileName = "foto.jpg", FilePath = path,
                LinkList = new List<AocsBinaryDataLink> { new AocsBinaryDataLink { ArticleCode = code, LinkType = AocsBinaryDataLinks_Types.Graphic, FileMode = AocsBinaryDataLinks_FileModes.File } }
            };
            var first = File1("T1");

            svc.SaveBinaryData(first, true, true);
            // The file's content changes between the saves, so finding the bytes {3} stored shows
            // that the second save overwrote the first.
            File.WriteAllBytes(path, new byte[] { 3 });
            var second = File1("T1");
            // With the flags true, false, a save under the same file name reuses the first record,
            // so both objects get the same Id.
            svc.SaveBinaryData(second, true, false);

            Assert.Equal(first.Id, second.Id);
            var data = Read<DanaBinarnaClass>("CDN.DaneBinarne", "DAB_DABID = " + first.Id);
            Assert.Equal(("Zdjęcie", "foto.jpg"), (data.Nazwa, data.NazwaPliku));
            Assert.Equal(new byte[] { 3 }, data.Dane);
            var link = Assert.Single(Card("T1").Zalaczniki.Cast<IDaneBinarneLink>());
            // Pins the values stored for a Graphic link in File mode, together with the data id
            // and the file name.
            Assert.Equal((first.Id.Value, "foto.jpg", 1, 4, 2), (link.DABID, link.NazwaPliku, link.WBazie, link.Typ, link.FileMode));
            // A link to an unknown article code fails with the same message the group jobs use.
            Assert.Equal("Brak towaru o kodzie 'BRAK'", Assert.Throws<Exception>(() => svc.SaveBinaryData(File1("BRAK"), true, false)).Message);
            var copy = File1("T1");
            // With the flags false, true, the same file name gets a new record and a different Id.
            svc.SaveBinaryData(copy, false, true);
            Assert.NotEqual(first.Id, copy.Id);
        }

        [Fact]
        public void SaveBinaryDataOfAListWritesContentWithoutAPathAndLinksByIdOrAsAnAttribute()
        {
            var svc = ErpTestService.Login("ArticlesFiles");
            int id = svc.SaveArticle(new AocsArticle { Kod = "T1" });
            var s = ZenneRelService.ilogin.CreateSession();
            // The attribute definition must exist before the save, because the second link names
            // it.
            var definition = Add<DefAtrybutClass>(s, "CDN.DefAtrybuty");
            definition.Kod = "ZDJECIE";
            s.Save();
            // The content comes from BinnaryDataArray with no FilePath, and FileName still becomes
            // the attribute's value.
            var data = new AocsBinaryData
            {
                Name = "Karta", FileName = "articles-karta.pdf", BinnaryDataArray = new byte[] { 7, 8 },
                LinkList = new List<AocsBinaryDataLink>
                {
                    new AocsBinaryDataLink { ArticleId = id, LinkType = AocsBinaryDataLinks_Types.Graphic, FileMode = AocsBinaryDataLinks_FileModes.Link },
                    new AocsBinaryDataLink { ArticleId = id, AttributeName = "ZDJECIE" }
                }
            };

            // The list overload writes the assigned Id into each item, which is read below as
            // data.Id.
            svc.SaveBinaryData(new List<AocsBinaryData> { data }, true, true);

            Assert.Equal(new byte[] { 7, 8 }, Read<DanaBinarnaClass>("CDN.DaneBinarne", "DAB_DABID = " + data.Id).Dane);
            var card = Card("T1");
            // The Link-mode link by ArticleId becomes the card's only attachment, and the link
            // with AttributeName becomes an attribute holding the file name and the data id.
            Assert.Equal(data.Id.Value, Assert.Single(card.Zalaczniki.Cast<IDaneBinarneLink>()).DABID);
            var attribute = Assert.Single(card.Atrybuty.Cast<ITwrAtrybut>());
            Assert.Equal((definition.ID, "articles-karta.pdf", data.Id.Value), (attribute.DeAID, attribute.Wartosc, attribute.DABID));
        }

        [Fact]
        public void WarehouseCustomerArticleAndDiscountLookUpsReturnWhatTheErpHolds()
        {
            var svc = ErpTestService.Login("ArticlesLookUps");
            var s = ZenneRelService.ilogin.CreateSession();
            // The warehouses are added in this order, and the symbol list and IAV list are
            // expected to return them in the same order.
            foreach (var symbol in new[] { "MAG", "SKLEP" })
                Add<CDNHlmn.MagazynClass>(s, "CDN.Magazyny").Symbol = symbol;
            var customer = Add<CDNHeal.KontrahentClass>(s, "CDN.Kontrahenci");
            customer.Kod = "ALFA";
            customer.Nip = "1234567890";
            customer.Nazwa1 = "Alfa";
            customer.Nazwa2 = "Sp. z o.o.";
            customer.Adres.Ulica = "Polna";
            customer.Adres.NrDomu = "5";
            customer.Adres.NrLokalu = "2";
            s.Save();
            svc.SaveArticle(new AocsArticle { Kod = "T1" });

            Assert.Equal("SKLEP", svc.GetWarehouseBySymbol("SKLEP").Symbol);
            Assert.Equal(new[] { "MAG", "SKLEP" }, svc.GetWarehouseSymbolList());
            Assert.Equal(new[] { "MAG", "SKLEP" }, svc.GetWarehouseIAVList().Select(w => w.Value));
            // An unknown symbol gives null rather than an exception.
            Assert.Null(svc.GetWarehouseBySymbol("BRAK"));
            // A NIP stored as 1234567890 is found from 123-456-78-90, so the lookup ignores the
            // dashes.
            Assert.Equal(customer.ID, ((CDNHeal.IPodmiot)svc.GetCustomerByNip("123-456-78-90")).ID);
            Assert.Null(svc.GetCustomerByNip("999"));
            Assert.Equal(customer.ID, Assert.Single(svc.GetCustomers().Cast<CDNHeal.IPodmiot>()).ID);
            Assert.Equal("T1", Assert.Single(svc.GetArticles().Cast<ITowar>()).Kod);
            Assert.Empty(svc.GetDiscounts());
            // The address joins street, house number and flat number as "Polna 5/2".
            Assert.True(Tools.BriroVia.BriroViaService.GetCustomerData(svc, "ALFA", out string name1, out string name2, out string address));
            Assert.Equal(("Alfa", "Sp. z o.o.", "Polna 5/2"), (name1, name2, address));
            // An unknown code returns false and leaves the address as an empty string, not null.
            Assert.False(Tools.BriroVia.BriroViaService.GetCustomerData(svc, "BRAK", out _, out _, out address));
            Assert.Equal("", address);
        }
    }
}
