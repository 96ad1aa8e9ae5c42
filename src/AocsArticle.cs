using System.Collections.Generic;

namespace ZenneRel
{
    /// <summary>
    /// Article card data as written to the ERP's article (AddArticle / EditArticle / SaveArticle).
    /// Strings and nullable values left null are not written on edit; articleType, VATspr, VATzak
    /// and WagaKG use their own "not given" values (Domyslny, -1).
    /// </summary>
    public class AocsArticle
    {
        #region Public Variables

        public int ArticleId { get; set; }
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public AocsArticleTypes articleType { get; set; } = AocsArticleTypes.Domyslny;
        public string ProducentKod { get; set; }
        public string ProducentAkronim { get; set; }
        public int? ProducentId { get; set; }
        public string SWW { get; set; }
        public string NumerKatalogowy { get; set; }
        public string DostawcaKod { get; set; }
        public string DostawcaAkronim { get; set; }
        public string Jednostka { get; set; }
        public string EAN { get; set; }
        public string Opis { get; set; }
        public bool KopiujOpis { get; set; }
        public bool? SplitPay { get; set; }
        public bool? EdycjaOpisu { get; set; }
        public bool? EdycjaNazwy { get; set; }
        public int? KV7ID { get; set; }
        public int? CenaDomyslnaNumer { get; set; }

        /// <summary>
        /// -1 means "not given": SaveArticle turns it into 23 for a new card, EditArticle leaves the
        /// card's rate.
        /// </summary>
        public decimal VATspr { get; set; } = -1;
        public decimal VATzak { get; set; } = -1;
        public VatStringValue? VatSprString { get; set; }
        public VatStringValue? VatZakString { get; set; }

        /// <summary>
        /// -1 means "not given": the card's weight is not written.
        /// </summary>
        public double WagaKG { get; set; } = -1;

        public int? GrupaId { get; set; }
        public string Grupa { get; set; }
        public string GrupaRodzic { get; set; }
        /// <summary>
        /// Path with the "\ " separator, e.g. "Grupa Główna\ OWOCE".
        /// </summary>
        public string GrupaPelnaSciezka { get; set; }

        public List<AocsArticlePrice> ArticlePriceList { get; set; }
        public List<AocsAttribute> Atrybuty { get; set; }
        public List<AocsArticleRecipe> ArticleRecipes { get; set; }
        public List<AocsBinaryData> BinaryDatas { get; set; }

        #endregion
    }
}
