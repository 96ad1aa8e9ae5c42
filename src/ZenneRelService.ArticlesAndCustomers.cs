/*
 * Creates and edits article cards, article groups and attribute definitions, and looks up
 * customers, warehouses and price types, partly through sessions from iLogin and partly through
 * SQL via sqlQuery. SaveArticle is the usual entry: it adds missing attribute definitions, calls
 * EditArticle or AddArticle2 depending on ArticleExists, then stores binary data. AddArticle and
 * EditArticle resolve the group (creating a missing group path through AddArticleGroupFullPath
 * when allowed), fill the card, prices, group, supplier and attributes, and commit everything with
 * one session.Save. The shared fields ArticleGroups and Customers must be filled by
 * LoadArticleGroups and LoadCustomers before GetArticleGroupClass or GetCustomerId can use them.
 */
using CDNBase;
using CDNHeal;
using CDNHlmn;
using CDNTwrb1;
using OP_Twrb2Lib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace ZenneRel
{
    public partial class ZenneRelService
    {
        /// <summary>
        /// Add article group to Optima 
        /// </summary>
        /// <param name="groupPath">Path to article group in Optima to add</param>
        /// <param name="groupName">Name of article group to add</param>
        /// <returns>Optima Id of added article group</returns>
        public int AddArticleGroupFullPath(string groupPath, string groupName, bool shortenGroupCodes, Dictionary<string,int> groupCahce) {
            // Works recursively from the last path segment back to the root. The parent is
            // resolved or created first, then the child is added under it. The recursion stops at
            // a path that already exists. A missing path with no separator throws, and this
            // includes a missing root group, so the root must already exist.
            if (string.IsNullOrWhiteSpace(groupPath)) {
                throw new Exception("Ścieżka grupy nie może być pusta");
            }

            // Segments are joined by a backslash followed by a space, e.g. "Grupa Główna\ Napoje\
            // Soki".
            string OptimaGroupPathSeparator = "\\ ";

            // groupPathTemp is only the lookup and cache key. Splitting into parent and code below
            // uses the untouched groupPath, and the parent is shortened again in its own recursive
            // call.
            string groupPathTemp = groupPath;
            
            // Optima pod spodem uzywa kodow grup 40 znakow, skracamy jesli trzeba
            if (shortenGroupCodes) {
                // Each segment is cut to its first 40 characters, so a 45-character segment loses
                // its last 5 before the path is rejoined with the same separator.
                var groups = groupPath.Split(new string[] { OptimaGroupPathSeparator },StringSplitOptions.None);
                for (int i = 0; i < groups.Length; i++) {
                    if (groups[i].Length > 40) {
                        groups[i] = groups[i].Substring(0,40);
                    }
                }
                groupPathTemp = string.Join(OptimaGroupPathSeparator, groups);
            }

            // The bare root name is kept as written, and every other key is upper-cased. For
            // example, "Grupa Główna\ Soki" becomes "GRUPA GŁÓWNA\ SOKI". Keys added to the cache
            // below use this same form, so look-ups and insertions agree.
            string optimaParentGroupCode = "Grupa Główna";
            if (groupPathTemp != optimaParentGroupCode) {
                groupPathTemp = groupPathTemp.ToUpper();
            }


            bool exists = false;
            System.Data.DataTable table=null;
            // With no cache, every call runs a SQL query. With a cache, only the dictionary is
            // consulted, so a cache passed in must already hold every existing group the path may
            // reach, or creation of that group is attempted.
            if (groupCahce == null) {
                table = GetArticleGroupByPath(groupPathTemp);
                exists = table != null && table.Rows.Count > 0;
            }
            else {
                exists = groupCahce.ContainsKey(groupPathTemp);
            }

            if (!exists) {
                // Reached only for a missing path. A single segment cannot be split into parent
                // and code, so it fails here.
                if (!groupPath.Contains(OptimaGroupPathSeparator))
                {
                    throw new Exception(string.Format("Nieprawidłowy format ścieżki, brak znaku separatora: '{0}'", OptimaGroupPathSeparator));
                }

                // For "A\ B\ C" the last separator splits into parent "A\ B" and code "C".
                int separatorLast = groupPath.LastIndexOf(OptimaGroupPathSeparator);
                string groupParentPath = groupPath.Substring(0, separatorLast);
                // A path that starts with the separator, e.g. "\ Soki", has an empty parent and is
                // placed under the root group.
                if (string.IsNullOrWhiteSpace(groupParentPath)) {
                    groupParentPath = optimaParentGroupCode;
                }
                string groupCode = groupPath.Substring(separatorLast + OptimaGroupPathSeparator.Length);
                // Ancestors are always created without a name (null), so they take their code as
                // the name. Recursion depth equals the number of missing levels.
                int parentGroupId = AddArticleGroupFullPath(groupParentPath, null, shortenGroupCodes, groupCahce);

                // Each created group uses its own session and is saved on its own. Ancestors are
                // therefore committed before their children, even if a later step fails.
                var session = iLogin.CreateSession();
                CDNTwrb1.ITwrGrupa tGrupa = (CDNTwrb1.ITwrGrupa)
                    ((IAdoCollection)session.CreateObject("CDN.TwrGrupy", null))
                        .AddNew();


                if (shortenGroupCodes) {
                    if (groupCode.Length > 40) {
                        groupCode = groupCode.Substring(0, 40);
                    }
                }

                // The stored code is upper-cased, which matches the upper-cased lookup key built
                // above. A blank groupName falls back to the code.
                tGrupa.Kod = groupCode.ToUpper();
                tGrupa.Nazwa = string.IsNullOrWhiteSpace(groupName) ? groupCode : groupName;
                tGrupa.GROFirma = 0;
                tGrupa.GROLp = 0;
                tGrupa.GROTyp = -16;
                // GRONumer links the new group to the id returned for its parent.
                tGrupa.GRONumer = parentGroupId;

                // GIDNumer is read only after Save, and that value is both cached and returned.
                session.Save();

                if (groupCahce != null) {
                    // The ContainsKey check keeps Dictionary.Add from throwing when the key is
                    // already present.
                    if (!groupCahce.ContainsKey(groupPathTemp)) {
                        groupCahce.Add(groupPathTemp, tGrupa.GIDNumer);
                    }
                }

                return tGrupa.GIDNumer;
            }
            else {
                if (groupCahce !=null) {
                    // table is only filled when no cache was passed, which is exactly the case
                    // where the last line is reached.
                    return groupCahce[groupPathTemp];
                }
                return table.Rows[0].Field<int>("GIDNumer");
            }
        }

        /// <summary>
        /// The group with this full path ("\ " separator) in column GIDNumer; no row when there is none.
        /// </summary>
        private System.Data.DataTable GetArticleGroupByPath(string groupPath) {
            // The path goes in as a parameter but is compared with LIKE, so '%' or '_' in it act
            // as wildcards. TOP 1 picks a single row when several match. Spaces around the stored
            // path are trimmed before comparing.
            return sqlQuery("select top 1 GIDNumer from cdn.TwrGrupyView where RTRIM(LTRIM(Sciezka)) like @Sciezka",
                new List<SqlParameter> { new SqlParameter("@Sciezka", groupPath) });
        }

        /// <summary>
        /// Reads the article groups through the given session, for GetArticleGroupClass.
        /// </summary>
        private void LoadArticleGroups(CDNBase.AdoSession session) {
            // Replaces the shared ArticleGroups field, which is bound to the given session.
            // Callers pass the session they will save, so a group found here can be assigned to a
            // card in that same session.
            ArticleGroups = (CDNTwrb1.TwrGrupy)session.CreateObject("CDN.TwrGrupy", null);
        }

        /// <summary>
        /// The loaded group with this code, or null when there is none.
        /// </summary>
        private CDNTwrb1.ITwrGrupa GetArticleGroupClass(string groupCode) {
            try {
                // Quotes in the code are doubled for the filter text. Any exception from the
                // collection indexer is turned into null.
                return (CDNTwrb1.ITwrGrupa)((CDNBase.IAdoCollection)ArticleGroups)["TwG_Kod like '" + groupCode?.Replace("'", "''") + "'"];
            } catch {
                return null;
            }
        }

        /// <summary>
        /// The loaded group with this code directly under the group with the parent's code, or null.
        /// </summary>
        private CDNTwrb1.ITwrGrupa GetArticleGroupClass(string groupCode, string parentGroupCode) {
            // The parent is looked up by code alone. If it is null, reading parent.GIDNumer below
            // throws inside the try, so this case also returns null.
            CDNTwrb1.ITwrGrupa parent = GetArticleGroupClass(parentGroupCode);
            try {
                // Matches the child code only among children whose GRONumer is the parent's id.
                // The same code under other parents is ignored.
                return (CDNTwrb1.ITwrGrupa)((CDNBase.IAdoCollection)ArticleGroups)["[TwG_Kod] like '" + groupCode?.Replace("'", "''") + "' and [TwG_GRONumer] = " + parent.GIDNumer];
            } catch {
                return null;
            }
        }

        ///<summary>
        ///Zmień grupę podstawową karty
        ///</summary>
        public void ChangeDefaultGroupOnArticle(string articleCode, string groupCode) {
            // Works in its own session. Nothing changes until session.Save at the end.
            var session = iLogin.CreateSession();
            try {
                CDNBase.ICollection towary = (CDNBase.ICollection)session.CreateObject("CDN.Towary", null);
                CDNTwrb1.ITowar towar;
                try {
                    // A code that cannot be read from the collection is reported as a missing
                    // article, whatever the underlying exception was.
                    towar = (CDNTwrb1.ITowar)towary["Twr_Kod like '" + articleCode?.Replace("'", "''") + "'"];
                } catch {
                    throw new Exception(string.Format("Brak towaru o kodzie '{0}'", articleCode));
                }
                // grupa
                TwrGrupy groups = (CDNTwrb1.TwrGrupy)session.CreateObject("CDN.TwrGrupy", null);
                ITwrGrupa group;
                try {
                    // The group is read from a fresh collection in this session, not from the
                    // shared ArticleGroups field.
                    group = (CDNTwrb1.ITwrGrupa)((CDNBase.IAdoCollection)groups)["TwG_Kod like '" + groupCode?.Replace("'", "''") + "'"];
                } catch {
                    throw new Exception("Brak grupy '" + groupCode + "'");
                }
                // przypisz grupę
                if (group != null) {
                    towar.TwGGIDNumer=group.GIDNumer;
                    towar.Grupa = groupCode;
                }
                session.Save();
            } catch {
                // Exceptions pass through unchanged, and session.Save is then never reached.
                throw;
            }
        }

        /// <summary>
        /// Removes one group entry from the article's list of groups. It does not change the
        /// default group.
        /// </summary>
        public void DetachGroupFormArticle(string articleCode, string groupCode) {
            var session = iLogin.CreateSession();
            try {
                CDNBase.ICollection towary = (CDNBase.ICollection)session.CreateObject("CDN.Towary", null);
                CDNTwrb1.ITowar towar;
                try {
                    towar = (CDNTwrb1.ITowar)towary["Twr_Kod like '" + articleCode?.Replace("'", "''") + "'"];
                } catch {
                    throw new Exception(string.Format("Brak towaru o kodzie '{0}'", articleCode));
                }
                // grupa
                TwrGrupy groups = (CDNTwrb1.TwrGrupy)session.CreateObject("CDN.TwrGrupy", null);
                ITwrGrupa group;
                try {
                    // The group must exist by code even though the deletion below filters on the
                    // path column.
                    group = (CDNTwrb1.ITwrGrupa)((CDNBase.IAdoCollection)groups)["TwG_Kod like '" + groupCode?.Replace("'", "''") + "'"];
                } catch {
                    throw new Exception("Brak grupy '" + groupCode + "'");
                }
                if (group != null) {
                    // Entries are matched by Sciezka LIKE the given text, so only entries whose
                    // path matches groupCode are removed, for example a top-level group whose path
                    // equals its code.
                    towar.Grupy.Delete("Sciezka like '"+ groupCode?.Replace("'", "''") + "'");
                }
                session.Save();
            } catch {
                throw;
            }
        }
        /// <summary>
        /// Goes through AddArticle2 and then the three-argument AddArticle with
        /// addGrupaPelnaSciezka false, so a missing group path throws instead of being created.
        /// </summary>
        public int AddArticle(AocsArticle aocsArticle) {
            return AddArticle2(aocsArticle);
        }

        public int AddArticle2(AocsArticle aocsArticle, bool ignorePriceError = false) {
            // Neither SaveArticle nor this chain passes true for addGrupaPelnaSciezka.
            return AddArticle(aocsArticle, false, ignorePriceError);
        }
      
        public int SaveArticle(AocsArticle aocsArticle) {
            // Picks the two-argument overload with price errors not ignored.
            return SaveArticle(aocsArticle, false);            
        }

        public int SaveArticle(AocsArticle aocsArticle,bool ignorePriceError=false) {
            int result = -1;
            // Missing attribute definitions are added first: the card's attributes need them.
            if (aocsArticle.Atrybuty!=null && aocsArticle.Atrybuty.Count>0) {
                // Definitions are added in their own session and saved before the card's session
                // starts, so AddArticle and EditArticle can find them.
                AddArticleAttibutesDefinitions(aocsArticle.Atrybuty);
            }
            // The exact-code check decides whether the card is edited or created. For an existing
            // card, VAT fields left at -1 keep the card's current rates.
            if (this.ArticleExists(aocsArticle.Kod)) {
                result = EditArticle(aocsArticle,false,ignorePriceError);
            } else {

                // -1 marks an unset rate. Only new cards get the default of 23, and the input
                // object itself is changed.
                if (aocsArticle.VATspr == -1) {
                    aocsArticle.VATspr = 23;
                }
                if (aocsArticle.VATzak == -1) {
                    aocsArticle.VATzak = 23;
                }

                result = AddArticle2(aocsArticle, ignorePriceError);
            }
            // Binary data are written after the card is saved, in a separate call, so a failure
            // here leaves the card already stored.
            if (aocsArticle.BinaryDatas != null && aocsArticle.BinaryDatas.Count > 0) {
                // Files are matched by name and new ones are added (both flags true).
                SaveBinaryData(aocsArticle.BinaryDatas, true, true);
            }

            return result;
        }

        /// <summary>
        /// True when an article card with this code exists.
        /// </summary>
        public bool ArticleExists(string articleCode) {
            var session = iLogin.CreateSession();
            try {
                // Uses exact equality on the code, unlike the LIKE filters used elsewhere. Any
                // exception, including a lookup failure, makes the result false.
                return ((CDNBase.ICollection)session.CreateObject("CDN.Towary", null))[string.Format("[Twr_Kod] ='{0}'", articleCode?.Replace("'", "''"))] != null;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Adds the attribute definitions whose codes do not exist yet, named by their code.
        /// </summary>
        public void AddArticleAttibutesDefinitions(List<AocsAttribute> attributes) {
            var session = iLogin.CreateSession();
            CDNBase.ICollection def_atryb = (CDNBase.ICollection)session.CreateObject("CDN.DefAtrybuty", null);
            // Blank codes are skipped, and codes differing only in case count once. For example,
            // "Kolor" and "KOLOR" give a single definition named "Kolor", the first spelling met.
            foreach (string kod in attributes.Select(a => a.Kod).Where(k => !string.IsNullOrWhiteSpace(k)).Distinct(StringComparer.OrdinalIgnoreCase)) {
                try {
                    // The read value is discarded. Only whether the indexer throws matters, and a
                    // throw is taken to mean the definition is missing.
                    _ = def_atryb["[DeA_Kod] like '" + kod.Replace("'", "''") + "'"];
                } catch {
                    CDNTwrb1.DefAtrybut defAtrybut = (CDNTwrb1.DefAtrybut)def_atryb.AddNew(null);
                    defAtrybut.Kod = kod;
                    defAtrybut.Nazwa = kod;
                }
            }
            // One Save covers all definitions added in the loop.
            session.Save();
        }

        public void SaveBinaryData(List<AocsBinaryData> binaryDataList,bool overwriteByFileName,bool addNewFile) {
            // A null or empty list does nothing.
            if (binaryDataList!=null && binaryDataList.Count>0) {
                foreach (var item in binaryDataList) {
                    // An item with bytes but no path is first written to the temp folder, and the
                    // resulting path is stored back on the item.
                    if (string.IsNullOrEmpty(item.FilePath)) {
                        if (item.BinnaryDataArray!=null && item.BinnaryDataArray.Length > 0) {
                            item.FilePath = SaveTemporaryFile(item.FileName, item.BinnaryDataArray);
                        } else {
                            // Thrown mid-loop, so earlier items have already been handed on by
                            // then.
                            throw new Exception($"Brak ścieżki i zawartości danych binarnych: {item.Name}");
                        }
                    }
                    // Each item is passed to the single-item overload with the same two flags.
                    SaveBinaryData(item, overwriteByFileName, addNewFile);
                }
            }
        }

        private string SaveTemporaryFile(string filename,byte[] content) {
            string basePath = Path.GetFullPath(Path.GetTempPath());
            // The trailing separator makes the prefix test below reject sibling folders, e.g.
            // "Temp2", that merely start with the same letters.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                basePath += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves ".." segments. Combine returns the file name itself when it is
            // rooted, so both cases end up in the prefix check.
            string filePath = Path.GetFullPath(Path.Combine(basePath, filename));
            // Rejects any name that resolves outside the temp folder, e.g. "..\x.bin". It also
            // rejects a name that resolves to the folder itself, e.g. an empty name.
            if (!filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) || filePath.Length == basePath.Length) {
                throw new Exception($"Nieprawidłowa nazwa pliku: {filename}");
            }
            // An existing file with the same name in the temp folder is overwritten.
            File.WriteAllBytes(filePath, content);
            
            return filePath;
        }

        private void UpdateArticlePrices(ITowar towar, AocsArticle aocsArticle) {
            // Price-type errors are not ignored on this path.
            UpdateArticlePrices(towar, aocsArticle, false);
        }

        private void UpdateArticlePrices(ITowar towar, AocsArticle aocsArticle, bool ignorePriceError=false) {
            // A null card, article or price list means nothing is changed.
            if (towar != null && aocsArticle != null && aocsArticle.ArticlePriceList != null) {
                foreach (var articlePrice in aocsArticle.ArticlePriceList) {
                    CDNTwrb1.ICena cena = null;

                    // PriceName will be used if priceId is not properly setup in mapper
                    if (!articlePrice.PriceLp.HasValue && !string.IsNullOrWhiteSpace(articlePrice.PriceName)) {
                        // The number found by name is written back to the input item. A name with
                        // no match leaves PriceLp null, which leads to the error branch below.
                        articlePrice.PriceLp = sqlGetArticlePriceLp(articlePrice.PriceName);
                    }

                    if (cena == null) {
                        if (articlePrice.PriceLp.HasValue) {
                            // The card's price entry is chosen by its price-type number,
                            // TwC_TwCNumer.
                            cena = (CDNTwrb1.ICena)towar.Ceny["TwC_TwCNumer=" + articlePrice.PriceLp.Value];
                        }
                    }
                    if (cena==null) {
                        // With ignorePriceError set, an unknown price type is skipped silently and
                        // the remaining prices are still applied.
                        if (!ignorePriceError) {
                            throw new Exception(
                                string.Format(
                                    "Brak typu ceny (PriceLp: {0} PriceName: '{1}')",
                                    articlePrice.PriceLp,
                                    articlePrice.PriceName
                                )
                            );
                        }
                    } else {
                        // Only values that are present are written, so the value and the margin
                        // can be updated independently.
                        if (articlePrice.Value.HasValue) {
                            cena.Wartosc = articlePrice.Value.Value;
                        }
                        if (articlePrice.MarginPercent.HasValue) {
                            cena.Marza = articlePrice.MarginPercent.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Number of the price type with this name (the card's TwC_TwCNumer), or null when there is none.
        /// </summary>
        private int? sqlGetArticlePriceLp(string priceName) {
            // The name must match exactly. TOP 1 takes one row if names repeat, and the value is
            // converted to int.
            DataTable table = sqlQuery("SELECT TOP 1 DfC_Lp FROM CDN.DefCeny WITH(NOLOCK) WHERE DfC_Nazwa = @Nazwa",
                new List<SqlParameter> { new SqlParameter("@Nazwa", priceName) });
            return table.Rows.Count > 0 ? Convert.ToInt32(table.Rows[0][0]) : (int?)null;
        }

        public int AddArticle(AocsArticle aocsArticle, bool addGrupaPelnaSciezka) {
            // Price errors are not ignored.
            return AddArticle(aocsArticle, addGrupaPelnaSciezka, false);
        }

        public int AddArticle(AocsArticle aocsArticle, bool addGrupaPelnaSciezka,bool ignorePriceError=false) {
            DebugConsoleWriteLine(string.Format("Dodaje nowy towar '{0}'", aocsArticle.Kod));

            // Path resolution runs only when no group id is given. The path is trimmed and matched
            // with LIKE after its quotes are doubled.
            if (!aocsArticle.GrupaId.HasValue && !string.IsNullOrWhiteSpace(aocsArticle.GrupaPelnaSciezka)) {
                var nt = this.sqlQuery(string.Format("select top 1 GIDNumer from cdn.TwrGrupyView where RTRIM(LTRIM(Sciezka)) like '{0}'", aocsArticle.GrupaPelnaSciezka.Trim().Replace("'", "''")));
                if (nt.Rows.Count > 0) {
                    // The first GIDNumer found is cast straight to int.
                    aocsArticle.GrupaId = (int)nt.Rows[0][0];
                } else {
                    if (!addGrupaPelnaSciezka) {
                        throw new Exception("Brak grupy towarowej '" + aocsArticle.GrupaPelnaSciezka + "'");
                    }
                    // Group codes are not shortened here and no cache is used, so each level is
                    // checked by SQL. The groups are committed before the card itself is saved.
                    aocsArticle.GrupaId = AddArticleGroupFullPath(aocsArticle.GrupaPelnaSciezka.Trim(), null, false, null);

                }
            }
            // Every change below is made on this session and is committed only by the single Save
            // at the end. An exception before that leaves no card.
            var session = iLogin.CreateSession();
            Towary towary = null; ITowar towar = null;
            try {
                towary = (CDNTwrb1.Towary)session.CreateObject("CDN.Towary", null);
                towar = (ITowar)towary.AddNew();

                towar.ProducentKod = aocsArticle.ProducentKod;
                towar.Kod = aocsArticle.Kod;
                towar.Nazwa = aocsArticle.Nazwa;
                // Plain goods is the default type, and the article type block below may override
                // it.
                towar.Typ = (int)ITowarTypy.Towar;
                towar.SWW = aocsArticle.SWW;
                towar.NumerKat = aocsArticle.NumerKatalogowy;
                if (aocsArticle.SplitPay.HasValue) {
                    // The nullable flag is written as 1 or 0. When it is absent the card's default
                    // stays.
                    towar.SplitPay = aocsArticle.SplitPay.Value ? 1 : 0;
                }
                if (aocsArticle.KV7ID.HasValue) {
                    towar.KV7ID = aocsArticle.KV7ID.Value;
                }
                CDNTwrb1.Cena cenaClass = new CenaClass();



                // An explicit producer id wins over the acronym. The acronym must match Prd_Kod
                // exactly, and a null result throws.
                if (aocsArticle.ProducentId.HasValue) {
                    towar.PrdID = aocsArticle.ProducentId.Value;
                } else {
                    if (!string.IsNullOrWhiteSpace(aocsArticle.ProducentAkronim)) {
                        IProducent producent = (IProducent)((CDNBase.ICollection)session.CreateObject("CDN.Producenci", null))["Prd_Kod = '" + aocsArticle.ProducentAkronim.Replace("'", "''") + "'"];
                        if (producent == null) {
                            throw new Exception(string.Format("Nie odnaleziono producenta o akronimie '{0}'", aocsArticle.ProducentAkronim));
                        }
                        towar.PrdID = producent.ID;
                    }
                }

                if (aocsArticle.CenaDomyslnaNumer.HasValue) {
                    // Only positive numbers set the default price. 0 or a negative value keeps the
                    // card's default.
                    if (aocsArticle.CenaDomyslnaNumer.Value > 0) {
                        towar.NumerCeny = aocsArticle.CenaDomyslnaNumer.Value;
                    }
                }

                if (aocsArticle.EdycjaOpisu.HasValue) {
                    towar.EdycjaOpisu = aocsArticle.EdycjaOpisu.Value ? 1 : 0;
                }
                if (aocsArticle.EdycjaNazwy.HasValue) {
                    towar.EdycjaNazwy = aocsArticle.EdycjaNazwy.Value ? 1 : 0;
                }

                // A composite article is stored as plain goods with Produkt = 1. Any other type is
                // written as its numeric enum value.
                if (aocsArticle.articleType != AocsArticleTypes.Domyslny) {

                    if (aocsArticle.articleType == AocsArticleTypes.TowarZlozony) {
                        towar.Typ= (int)ITowarTypy.Towar;
                        towar.Produkt = 1;
                    } else {
                        towar.Typ = (int)aocsArticle.articleType;
                    }
                }

                #region Kody
                if (!string.IsNullOrWhiteSpace(aocsArticle.DostawcaKod)) {
                    towar.KodDostawcy = aocsArticle.DostawcaKod;
                }

                // An empty name falls back to the code, e.g. code "ABC-1" with no name gives name
                // "ABC-1".
                if (string.IsNullOrWhiteSpace(towar.Nazwa)) {
                    towar.Nazwa = towar.Kod;
                }
                try {
                    // A blank unit defaults to "szt". A unit the card rejects on assignment is
                    // reported with the given text.
                    if (string.IsNullOrWhiteSpace(aocsArticle.Jednostka)) {
                        towar.JM = "szt";
                    } else {
                        towar.JM = aocsArticle.Jednostka;
                    }
                } catch {
                    throw new Exception("Niepoprawna jednoskta '" + aocsArticle.Jednostka + "'");
                }
                try {
                    // A null EAN leaves the card's value untouched.
                    if (aocsArticle.EAN != null) {
                        towar.EAN = aocsArticle.EAN;
                    }

                } catch {
                    throw new Exception("Nieprawidłowy kod EAN: " + aocsArticle.EAN.ToString());
                }
                #endregion

                #region Stawki vat
                
                // Rates are written as given. SaveArticle turns -1 into 23 before calling, but a
                // direct caller's -1 is written as is.
                towar.Stawka = aocsArticle.VATspr;

                towar.StawkaZak = aocsArticle.VATzak;
                // -1 means no weight was supplied.
                if (aocsArticle.WagaKG != -1) {
                    towar.WagaKG = aocsArticle.WagaKG;
                }

                // The expected rate text is the rate with two decimals and a dot, then a space and
                // "%" for rates of 10 and above, or two spaces for smaller ones. For example, 23
                // gives "23.00 %" and 8 gives "8.00  %".
                string sspace; 
                if (towar.Stawka >= 10)
                    sspace = " %";
                else
                    sspace = "  %";
                // N2 follows the current culture, so a decimal comma is changed to a dot.
                var tempVat = aocsArticle.VATspr.ToString("N2").Replace(",", ".") + sspace;

                if (towar.StawkaZak >= 10)
                    sspace = " %";
                else
                    sspace = "  %";
                var tempVatZak = aocsArticle.VATzak.ToString("N2").Replace(",", ".") + sspace;

                // The computed text is set first, and VatSprString, when given, replaces it.
                towar.StawkaVat = tempVat;
                if (aocsArticle.VatSprString.HasValue) {
                    towar.StawkaVat = aocsArticle.VatSprString.Value.ToString();
                }
                // The comparison reads the text back from the card, so it throws whenever the card
                // returns anything other than the computed text and no explicit string was
                // supplied.
                if (towar.StawkaVat != tempVat && !aocsArticle.VatSprString.HasValue) {
                    // String can be entered fastly, maybe VatZak was not refreshed. 
                    // Throw error to be able to check stawkaVat deeper and prevent adding invalid Vat
                    throw new Exception("Dodawanie nowego towaru '" + towar.Akronim + "', nieprawidłowa stawka VatSpr");
                }

                // Same steps for the purchase rate, using StawkaZak and the VatZak fields.
                towar.StawkaVatZak = tempVatZak;
                if (aocsArticle.VatZakString.HasValue) {
                    towar.StawkaVatZak = aocsArticle.VatZakString.Value.ToString();
                }
                if (towar.StawkaVatZak != tempVatZak && !aocsArticle.VatZakString.HasValue) {
                    // String can be entered fastly, maybe VatZak was not refreshed. 
                    // Throw error to be able to check stawkaVat deeper and prevent adding invalid Vat
                    throw new Exception("Dodawanie nowego towaru '" + towar.Akronim + "', nieprawidłowa stawka VatZak");
                }
                #endregion

                #region Opisy
                // An empty description is not written, so it cannot clear anything on a new card.
                if (aocsArticle.Opis != null && aocsArticle.Opis.Length > 0) {
                    towar.Opis = aocsArticle.Opis;
                }
                #endregion

                // Only true is applied. False leaves the card's default.
                if (aocsArticle.KopiujOpis) {
                    towar.KopiujOpis = 1;
                }

                #region Ceny
                // Runs before Save. An unknown price type aborts the whole card unless
                // ignorePriceError is set.
                UpdateArticlePrices(towar, aocsArticle, ignorePriceError);
            
                #endregion


                #region Grupa

                // A positive group id, whether resolved from the path above or given by the
                // caller, wins. Otherwise the group is looked up by code, optionally under a
                // parent code. If no group is found, the card keeps its default group without an
                // error.
                if (aocsArticle.GrupaId.HasValue && aocsArticle.GrupaId > 0) {
                    towar.TwGGIDNumer = aocsArticle.GrupaId.Value;
                } else {
                    if (!string.IsNullOrWhiteSpace(aocsArticle.Grupa)) {
                        // Must run before GetArticleGroupClass, and binds the shared groups
                        // collection to this card's session.
                        LoadArticleGroups(session);
                        CDNTwrb1.ITwrGrupa grupa = null;
                        if (string.IsNullOrWhiteSpace(aocsArticle.GrupaRodzic)) {
                            grupa = this.GetArticleGroupClass(aocsArticle.Grupa);
                        } else {
                            grupa = this.GetArticleGroupClass(aocsArticle.Grupa, aocsArticle.GrupaRodzic);
                        }
                        if (grupa != null) {
                            towar.TwGGIDNumer = grupa.GIDNumer;
                        }
                    }
                }

                #endregion


                #region Dostawca
                // Customers are read through the separate SesjaTmp session. Only the numeric id is
                // copied to the card.
                if (!string.IsNullOrWhiteSpace(aocsArticle.DostawcaAkronim)) {
                    this.LoadCustomers();
                    int? dostawcaId = this.GetCustomerId(aocsArticle.DostawcaAkronim);
                    if (dostawcaId == null) {
                        throw new Exception(string.Format("Nie odnaleziono dostawcy o akronimie '{0}'", aocsArticle.DostawcaAkronim));
                    }

                    towar.DostawcaID = (int)dostawcaId;
                }
                #endregion

                #region Dodatkowe parametry
                // Each definition must already exist, which SaveArticle ensures beforehand. An
                // exception from the lookup propagates and aborts the card.
                if (aocsArticle.Atrybuty != null) {
                    CDNBase.ICollection def_atryb = (CDNBase.ICollection)session.CreateObject("CDN.DefAtrybuty", null);
                    foreach (var atrybut in aocsArticle.Atrybuty) {

                        CDNTwrb1.DefAtrybut defAtrybut = null;
                        try {
                            defAtrybut = (CDNTwrb1.DefAtrybut)def_atryb[("[DeA_Kod] like '" + atrybut.Kod?.Replace("'", "''") + "'")];
                        } catch {
                            throw;
                        }
                        // A new attribute row is added for every entry, so repeated codes in the
                        // list give repeated attributes.
                        CDNTwrb1.ITwrAtrybut tr_atryb = (ITwrAtrybut)towar.Atrybuty.AddNew();
                        tr_atryb.DeAID = defAtrybut.ID;
                        tr_atryb.Wartosc = atrybut.Wartosc;
                        // The print and transfer flags are converted to numbers for the card.
                        tr_atryb.CzyDrukowac = Convert.ToInt32(atrybut.Drukowac);
                        tr_atryb.CzyPrzenosic = Convert.ToInt32(atrybut.PrzenosicNaTransakcje);
                    }
                }
                #endregion

                #region Article Recipes

                if (aocsArticle.ArticleRecipes != null && aocsArticle.ArticleRecipes.Count > 0) {
                    // Produkt is 1 only when the article type is TowarZlozony, as set above.
                    // Recipes for any other type throw before anything is saved.
                    if (towar.Produkt != 1) {
                        throw new Exception("Receptury można zdefiniować tylko dla towarów złożonych (Produkt = 1).");
                    }

                    foreach (AocsArticleRecipe recipe in aocsArticle.ArticleRecipes) {
                        IReceptura optimaRecipe = (IReceptura)towar.RecepturyColl.AddNew();
                        optimaRecipe.Ilosc = recipe.Quantity;
                        optimaRecipe.JM = recipe.Unit;
                        optimaRecipe.Kod = recipe.Code;

                        if (recipe.Components != null && recipe.Components.Count > 0) {
                            foreach (var receipeComponent in recipe.Components) {
                                // Components are looked up by exact code in the same collection
                                // the new card was added to.
                                ITowar optimaComponentArticle = (ITowar)towary["[Twr_Kod] = '" + receipeComponent.ArticleCode?.Replace("'", "''") + "'"];

                                ISkladnikReceptury optimaRecipeComponent = (ISkladnikReceptury)optimaRecipe.Skladniki.AddNew();
                                optimaRecipeComponent.Towar = optimaComponentArticle;
                                optimaRecipeComponent.IloscJM = receipeComponent.Quantity;
                            }
                        }
                    }
                }

                #endregion

                // One Save commits the card together with its prices, attributes and recipes.
                session.Save();
                Console.WriteLine("Utworzono nową kartę towarową '" + towar.Kod + "'.");

                // The id is read after Save.
                return towar.ID;
            } catch {

                throw;
            } finally {
                // Only the local reference is dropped. Nothing here closes or rolls back the
                // session.
                session = null;
            }


        }

        public void UpdateArticleName(string articleCode, string newArticleName) {
            var session = iLogin.CreateSession();
            try {

                CDNBase.ICollection towary = (CDNBase.ICollection)session.CreateObject("CDN.Towary", null);
                // The card is found by exact code.
                ITowar towar = (ITowar)towary[string.Format("[Twr_Kod] ='{0}'", articleCode?.Replace("'", "''"))];

                // A blank name leaves the card unchanged, but Save still runs.
                if (!string.IsNullOrWhiteSpace(newArticleName)) {
                    towar.Nazwa = newArticleName;
                }

                session.Save();
            } finally {
                session = null;
            }
        }

        public int EditArticle(AocsArticle aocsArticle, bool addGrupaPelnaSciezka) {
            // Price errors are not ignored.
            return EditArticle(aocsArticle, addGrupaPelnaSciezka, false);
        }

        public int EditArticle(AocsArticle aocsArticle, bool addGrupaPelnaSciezka,bool ignorePriceError=false) {

            // Same path resolution as when adding. A missing path throws unless
            // addGrupaPelnaSciezka allows creating it.
            if (!aocsArticle.GrupaId.HasValue && !string.IsNullOrWhiteSpace(aocsArticle.GrupaPelnaSciezka)) {
                var nt = this.sqlQuery(string.Format("select top 1 GIDNumer from cdn.TwrGrupyView where rtrim(ltrim(Sciezka)) like '{0}'", aocsArticle.GrupaPelnaSciezka.Trim().Replace("'", "''")));
                if (nt.Rows.Count > 0) {
                    aocsArticle.GrupaId = (int)nt.Rows[0][0];
                } else {
                    if (!addGrupaPelnaSciezka) {
                        throw new Exception("Brak grupy towarowej '" + aocsArticle.GrupaPelnaSciezka + "'");
                    }
                    aocsArticle.GrupaId = AddArticleGroupFullPath(aocsArticle.GrupaPelnaSciezka.Trim(), null, false, null);

                }
            }
            var session = iLogin.CreateSession();
            CDNTwrb1.ITowar towar = null;
            try {
                // The card is looked up by exact code on this method's session, which is saved
                // once at the end.
                towar = (ITowar)((IAdoCollection)session.CreateObject("CDN.Towary", null))[string.Format("[Twr_Kod] ='{0}'", aocsArticle.Kod?.Replace("'", "''"))];

                #region Nagłówek
                // In this block, null means keep the current value, so an empty string clears
                // fields such as the producer code, catalogue number, description, supplier code
                // or EAN. Name and unit change only when they are non-blank.
                if (aocsArticle.ProducentKod != null) {
                    towar.ProducentKod = aocsArticle.ProducentKod;
                }
                if (!string.IsNullOrWhiteSpace(aocsArticle.Nazwa)) {
                    towar.Nazwa = aocsArticle.Nazwa;
                }
                if (aocsArticle.articleType != AocsArticleTypes.Domyslny) {
                    // As on a new card, a composite article is plain goods with the Produkt flag.
                    if (aocsArticle.articleType == AocsArticleTypes.TowarZlozony) {
                        towar.Typ = (int)ITowarTypy.Towar;
                        towar.Produkt = 1;
                    } else {
                        towar.Typ = (int)aocsArticle.articleType;
                    }
                }
                if (aocsArticle.NumerKatalogowy != null) {
                    towar.NumerKat = aocsArticle.NumerKatalogowy;
                }
                #endregion

                #region Opisy
                if (aocsArticle.Opis != null) {
                    towar.Opis = aocsArticle.Opis;
                }
                #endregion

                #region Producent
                if (aocsArticle.ProducentId.HasValue) {
                    towar.PrdID = aocsArticle.ProducentId.Value;
                } else {
                    if (!string.IsNullOrWhiteSpace(aocsArticle.ProducentAkronim)) {
                        var producent = (IProducent)((CDNBase.ICollection)session.CreateObject("CDN.Producenci", null))["Prd_Kod = '" + aocsArticle.ProducentAkronim.Replace("'", "''") + "'"];
                        if (producent == null) {
                            throw new Exception(string.Format("Nie odnaleziono producenta o akronimie '{0}'", aocsArticle.ProducentAkronim));
                        }
                        towar.PrdID = producent.ID;
                    }
                }
                #endregion

                #region Kody
                if (aocsArticle.DostawcaKod != null) {
                    towar.KodDostawcy = aocsArticle.DostawcaKod;
                }

                if (!string.IsNullOrWhiteSpace(aocsArticle.Jednostka)) {
                    towar.JM = aocsArticle.Jednostka;
                }

                if (aocsArticle.EAN != null) {
                    towar.EAN = aocsArticle.EAN;
                }
                #endregion

                #region Stawki vat

                // -1 keeps the card's current rate. Unlike on a new card, the VAT text fields are
                // not rebuilt here.
                if (aocsArticle.VATspr != -1) {
                    towar.Stawka = aocsArticle.VATspr;
                }

                if (aocsArticle.VATzak != -1) {
                    towar.StawkaZak = aocsArticle.VATzak;
                }

                // Prices change only when a list is supplied.
                if (aocsArticle.ArticlePriceList != null) {
                    UpdateArticlePrices(towar, aocsArticle,ignorePriceError);
                }

                // -1 keeps the current weight.
                if (aocsArticle.WagaKG != -1) {
                    towar.WagaKG = aocsArticle.WagaKG;
                }

                #endregion

                #region Grupa
                // The group is only touched when GrupaPelnaSciezka is non-null. A group id or
                // group code supplied without a path is ignored on edit.
                if (aocsArticle.GrupaPelnaSciezka != null) {
                    if (aocsArticle.GrupaId.HasValue && aocsArticle.GrupaId > 0) {
                        towar.TwGGIDNumer = aocsArticle.GrupaId.Value;
                    } else {
                        if (!string.IsNullOrWhiteSpace(aocsArticle.Grupa)) {
                            // Must precede GetArticleGroupClass, and uses this card's session.
                            LoadArticleGroups(session);
                            CDNTwrb1.ITwrGrupa grupa = null;
                            if (string.IsNullOrWhiteSpace(aocsArticle.GrupaRodzic)) {
                                grupa = this.GetArticleGroupClass(aocsArticle.Grupa);
                            } else {
                                grupa = this.GetArticleGroupClass(aocsArticle.Grupa, aocsArticle.GrupaRodzic);
                            }
                            if (grupa != null) {
                                towar.TwGGIDNumer = grupa.GIDNumer;
                            }
                        }
                    }
                }

                #endregion

                #region Dostawca
                if (!string.IsNullOrWhiteSpace(aocsArticle.DostawcaAkronim)) {
                    // Reloads customers in a new SesjaTmp session and resolves the supplier by
                    // exact code. An unknown code throws.
                    this.LoadCustomers();
                    int? dostawcaId = this.GetCustomerId(aocsArticle.DostawcaAkronim);
                    if (dostawcaId == null) {
                        throw new Exception(string.Format("Nie odnaleziono dostawcy o akronimie '{0}'", aocsArticle.DostawcaAkronim));
                    }

                    towar.DostawcaID = (int)dostawcaId;
                }
                #endregion

                #region Dodatkowe parametry
                // For each entry, an attribute already on the card with the same definition code
                // gets only its value updated. Its print and transfer flags stay as they are.
                // Otherwise a new attribute is added with all fields.
                if (aocsArticle.Atrybuty != null) {
                    CDNBase.ICollection def_atryb = (CDNBase.ICollection)session.CreateObject("CDN.DefAtrybuty", null);
                    foreach (var atrybut in aocsArticle.Atrybuty) {
                        CDNTwrb1.DefAtrybut defAtrybut = null;
                        try {
                            defAtrybut = (CDNTwrb1.DefAtrybut)def_atryb[("[DeA_Kod] like '" + atrybut.Kod?.Replace("'", "''") + "'")];



                            try {
                                // Finds the first existing attribute of this card (towar.ID) whose
                                // definition has this code. Quotes in the code are doubled.
                                string sqlQuery= string.Format(@"select top 1 TwA_TwAId from cdn.TwrAtrybuty with(nolock) join cdn.DefAtrybuty with(nolock)
			on TwA_DeAId = DeA_DeAId
			where TwA_TwrId = {0} and DeA_Kod = '{1}'",towar.ID,atrybut.Kod?.Replace("'", "''"));

                                DataTable result = this.sqlQuery2(sqlQuery);
                                
                                if (result!=null && result.Rows.Count>0) {
                                    // The existing attribute is fetched from the card's own
                                    // collection by its row id, so the change is saved with the
                                    // card.
                                    ITwrAtrybut twrAtrybut = (ITwrAtrybut) towar.Atrybuty[string.Format("TwA_TwAId = {0}",((int)result.Rows[0][0]))];
                                    twrAtrybut.Wartosc = atrybut.Wartosc;

                                } else {
                                    ITwrAtrybut tr_atryb2 = (ITwrAtrybut)towar.Atrybuty.AddNew();
                                    tr_atryb2.DeAID = defAtrybut.ID;
                                    tr_atryb2.Wartosc = atrybut.Wartosc;
                                    tr_atryb2.CzyDrukowac = Convert.ToInt32(atrybut.Drukowac);
                                    tr_atryb2.CzyPrzenosic = Convert.ToInt32(atrybut.PrzenosicNaTransakcje);
                                }
                            } catch{
                                throw;
                            }

                        } catch {
                            throw;
                        }
                        
                    }
                }
                #endregion



                // One Save commits all header, price, group, supplier and attribute changes
                // together.
                session.Save();
                Console.WriteLine("Edytowano kartę towarową '" + towar.Kod + "'.");

                return towar.ID;
            } catch {

                throw;
            } finally {
                session = null;
            }


        }

        public CDNHlmn.IMagazyn GetWarehouseBySymbol(string Symbol) {
            // A new session is created on every call before the shared Warehouses collection is
            // indexed.
            LoadWarehouses(iLogin.CreateSession());
            try {
                // Quotes in the symbol are doubled. Any exception becomes null.
                return (CDNHlmn.IMagazyn)Warehouses["Mag_Symbol = '" + Symbol?.Replace("'", "''") + "'"];
            } catch {
                return null;
            }
        }

        
        /// <summary>
        /// Reads the customers through a new session (SesjaTmp), so look-ups see the database as it is now.
        /// </summary>
        public void LoadCustomers() {
            // Each call replaces both shared fields, so objects taken from an earlier load came
            // from the previous session.
            SesjaTmp = iLogin.CreateSession();
            Customers = (CDNBase.ICollection)SesjaTmp.CreateObject("CDN.Kontrahenci", null);
        }

        /// <summary>
        /// Id of the loaded customer with the given code, or null when there is none.
        /// </summary>
        public int? GetCustomerId(string akronim) {
            try {
                // Does not load anything itself. It reads whatever LoadCustomers last filled and
                // needs that call first. The code must match Knt_Kod exactly.
                return ((CDNHeal.IPodmiot)Customers["Knt_Kod = '" + akronim?.Replace("'", "''") + "'"]).ID;
            } catch {
                return null;
            }
        }

        /// <summary>
        /// The customer with the given code, or null when there is none.
        /// </summary>
        public CDNHeal.IKontrahent GetCustomer(string customerCode) {
            // Reloads before every lookup, which costs a new session per call.
            LoadCustomers();
            try {
                return (CDNHeal.IKontrahent)Customers["Knt_Kod = '" + customerCode?.Replace("'", "''") + "'"];
            } catch {
                return null;
            }
        }

        public CDNHeal.IKontrahent GetCustomerByNip(string Nip) {
            LoadCustomers();
            try {
                // Dashes are removed but spaces are kept. A null Nip throws inside the try and so
                // also returns null.
                return (CDNHeal.IKontrahent) Customers["Knt_Nip = '" + Nip.Replace("-", "").Replace("'", "''") + "'"];
            } catch {
                return null;
            } 
        }

        public System.Data.DataTable GetCustomersByNip(string nip) {
            // A null NIP returns null rather than an empty table.
            if (nip == null) {
                return null;
            }
            string query = @"SELECT 
                        Knt_KntId as 'Knt_GIDNumer',
                        Knt_Kod,
                        Knt_Nazwa1,
                        Knt_NIP
                        FROM CDN.Kontrahenci
                        WHERE Knt_Nip = '{0}'";

            // Quotes are doubled, and dashes and spaces are removed, so "123-456 78-90" is matched
            // as "1234567890". Every matching customer is returned, with the id column aliased to
            // Knt_GIDNumer.
            query = string.Format(query, nip.Replace("'","''").Replace("-", string.Empty).Replace(" ",string.Empty));
            return this.sqlQuery(query);
        }

        public System.Data.DataTable GetCustomerByNipOrCode(string nip, string customerCode) {
            // With both inputs blank no query runs and the result is null.
            if (string.IsNullOrWhiteSpace(nip) && string.IsNullOrWhiteSpace(customerCode)) {
                return null;
            }
            string query = @"SELECT TOP 1
                        Knt_KntId as 'Knt_GIDNumer',
                        Knt_Kod,
                        Knt_Nazwa1,
                        Knt_NIP
                        FROM CDN.Kontrahenci
                        WHERE";

            List<SqlParameter> sqlParameters = new List<SqlParameter>();

            string nipWithoutDashes = null;
            // The NIP is stripped of dashes and spaces and passed as a parameter.
            if (!string.IsNullOrWhiteSpace(nip)) {
                nipWithoutDashes = nip.Replace("-", string.Empty).Replace(" ", string.Empty);

                query += " Knt_Nip = @Nip";
                sqlParameters.Add(new SqlParameter("@Nip", nipWithoutDashes));
            }

            // With both inputs given, the WHERE clause becomes "Knt_Nip = @Nip or Knt_Kod =
            // @Code". For example, NIP "123-456-78-90" and code "ABC" match a customer by either
            // one.
            if (!string.IsNullOrWhiteSpace(customerCode)) {
                if (!string.IsNullOrWhiteSpace(nip)) {
                    query += " or ";
                }
                query += " Knt_Kod = @Code";
                sqlParameters.Add(new SqlParameter("@Code", customerCode));
            }

            // TOP 1 has no ORDER BY, so when several customers match, which row comes back is left
            // to the server.
            return this.sqlQuery(query, sqlParameters);
        }
               
    }
}
