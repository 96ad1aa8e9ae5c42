/*
 * Fills two lookup tables in the class constructor. ZenneRelSecurityList maps hardware key
 * numbers, stored as text, to a holder name, a superUser flag and, for most client rows, a list of
 * permitted program ids. AocsDocumentTypeDic maps each AocsDocument.DocumentTypes value to the
 * parties, warehouses, ERP class, ERP kind and symbol that type uses. The list is built first and
 * the dictionary second, and neither block reads the other. Key numbers, names and program ids
 * come partly from literals and partly from Settings members, and each row stores whatever those
 * members hold when the constructor runs. The fields above start with empty connection strings and
 * credentials and with the debug flag on, and this constructor does not set them.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Mail;

namespace ZenneRel {
    public partial class ZenneRelService {

        /// <summary>
        /// Debug DevConsole (w przypadku debugu w konsoli)
        /// </summary>
        public bool DebugConsole = true;

        /// <summary>
        /// Connection string for connection with ERP Optima
        /// </summary>
        public string connectionString = string.Empty;

        /// <summary>
        /// Connection string for connection with SQL WELBELIO
        /// </summary>
        public string connectionString_DBConfig = string.Empty;

        /// <summary>
        /// SQ user to connection string
        /// </summary>
        private string _sqlUser = string.Empty;

        /// <summary>
        /// SQL password to connection string
        /// </summary>
        private string _sqlPassword = string.Empty;
        /// <summary>
        /// Lista użytkowników serwisu wraz z
        /// </summary>
        public ZenneRelService() {

            // Builds the in-memory registry that maps each hardware key number to a holder name, a
            // full-access flag and, for clients, the list of program ids that key may run. The
            // list is filled once, in this constructor, and never sorted, so entries keep the
            // order they are added in. Key numbers are plain strings, so matching is by exact
            // text: "0447821812" and "447821812" are different entries, and each spelling that can
            // arrive must be listed. Several keys appear more than once with different names or
            // program lists. Which entry applies then depends on how callers search the list: a
            // first-match search sees the earlier entry, and a search over all matches sees both.
            ZenneRelSecurityList = new List<ZenneRelSecurity>();
            // The entries from here to the client block set superUser = true and give no
            // ProgramList. Whether a missing list matters for a superUser entry is decided by the
            // code that reads the registry.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "5000147089",
                    Name = "Welbelio User01",
                    superUser = true
                });

            // The second superuser row. Its holder name comes back later with key "5000123968", so
            // the number of rows for a name is not the number of people. Here one name owns two
            // rows with two different keys, and a change to that holder must touch both rows.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "1680234195",
                    Name = "Welbelio User02",
                    superUser = true
                });

            // Key "5000123933" differs by one final digit from the WelbelioTech key "5000123932"
            // further down. Matching compares whole strings, so a key that reads "5000123932"
            // finds only that other row, and this row matches only its own exact text.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "5000123933",
                    Name = "Welbelio User03",
                    superUser = true
                });

            // Same holder name as the second entry but a different key, so one name can own
            // several keys. Name is not unique across the list.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "5000123968",
                    Name = "Welbelio User02",
                    superUser = true
                });

            // This key is added again further down under the name "WelbelioTech". Both entries are
            // superUser, so only the holder name differs between them.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "1547043882",
                    Name = "Welbelio User04",
                    superUser = true
                });

            // Like every superuser row, this initializer sets three members and leaves the other
            // ZenneRelSecurity members at their defaults. No other row in the list uses this key
            // text, so for this key the row's position makes no difference to a lookup.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "1956244855",
                    Name = "Welbelio User05",
                    superUser = true
                });

            // This row grants access through the superUser flag alone. No other row names this
            // key. Setting the flag to false without adding a ProgramList would leave this key
            // with no program ids anywhere in the registry.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "1949949061",
                    Name = "Welbelio User06",
                    superUser = true
                });

            // An eight-character key with no zero-padded twin, unlike the "0447821812" and
            // "447821812" pair further down. A key that arrives as "091925231" or "0091925231"
            // finds no row, because only this exact text is listed.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "91925231",
                    Name = "Welbelio User07",
                    superUser = true
                });

            // A nine-digit key. Several nine-digit keys later also appear as a ten-character form
            // with a leading zero, but this one does not. A lookup by "0886374093" therefore
            // misses, and only "886374093" matches.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "886374093",
                    Name = "Welbelio User08",
                    superUser = true
                });

            // The last row that uses a numbered "Welbelio UserNN" holder name. The rows after it
            // share the single name "WelbelioTech", so from here on the name no longer tells one
            // key from another.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "5000066542",
                    Name = "Welbelio User09",
                    superUser = true
                });

            // The first row of the WelbelioTech run. Every row in the run has the same name and
            // flag, so HASPKeyNumber is the only member that tells them apart, and a search by
            // name returns the whole run.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "852801619",
                    Name = "WelbelioTech",
                    superUser = true
                });

            // These initializers are indented one column less than the ones above. Indentation and
            // line breaks inside an object initializer have no effect on the values, so only the
            // key text separates this row from its neighbours.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "5000160804",
                   Name = "WelbelioTech",
                   superUser = true
               });

            // The zero-padded and unpadded forms of this key are both listed, since the string
            // comparison treats them as different values.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "0447821812",
                   Name = "WelbelioTech",
                   superUser = true
               });
            // Paired with the unpadded "489484270" entry below for the same reason.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "0489484270",
                   Name = "WelbelioTech",
                   superUser = true
               });

            // Unpadded twin of "0489484270".
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "489484270",
                   Name = "WelbelioTech",
                   superUser = true
               });
            // Unpadded twin of "0447821812".
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "447821812",
                   Name = "WelbelioTech",
                   superUser = true
               });
            // A zero-padded ten-character key with no unpadded "461007493" twin. Only the padded
            // text matches it, even though its neighbours list both spellings for their keys.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "0461007493",
                   Name = "WelbelioTech",
                   superUser = true
               });
            // A ten-digit key that does not start with zero. Its padded and unpadded forms are the
            // same text, so one row covers every spelling.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "1470094184",
                   Name = "WelbelioTech",
                   superUser = true
               });
            // Second entry for "1547043882", which is already registered above under another name.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "1547043882",
                   Name = "WelbelioTech",
                   superUser = true
               });
            // Rows in this run differ only in HASPKeyNumber. To grant the same full access to
            // another key, copy one row and change the key alone. Name and superUser carry over
            // unchanged.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "1682541930",
                   Name = "WelbelioTech",
                   superUser = true
               });
            // The superuser keys follow no numeric or text order, so nothing in the list supports
            // a binary search. Finding a key means checking the rows one by one, for a reader of
            // this code and for a lookup over the list alike.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "1795577315",
                   Name = "WelbelioTech",
                   superUser = true
               });
            // Keys beginning with 5000 form the longer ten-digit series. Comparison is on text, so
            // "5000010963" and "500010963" would be two unrelated entries, and a lookup by one
            // never finds the other.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "5000010963",
                   Name = "WelbelioTech",
                   superUser = true
               });
            // One digit away from User03's "5000123933" but registered under WelbelioTech. Exact
            // string matching keeps the two rows apart, so neither holder can stand in for the
            // other by key.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "5000123932",
                   Name = "WelbelioTech",
                   superUser = true
               });
            // A nine-digit key without a ten-character twin. A lookup by "0207796383" returns no
            // row, unlike the keys above that are listed in both spellings.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "207796383",
                   Name = "WelbelioTech",
                   superUser = true
               });
            // The last WelbelioTech row. All the keys gathered under that name from the run's
            // first row down to here, plus the repeated "1547043882", hold full access through the
            // flag rather than through program ids.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "5000059124",
                   Name = "WelbelioTech",
                   superUser = true
               });
            // Holder names change here, but superUser stays true until the client block starts.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "5000201830",
                   Name = "Talderix User10",
                   superUser = true
               });
            // "Talderix User11" holds this key and the next one. A lookup by either key returns
            // the same name, while a lookup by name returns both rows.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "5000114955",
                    Name = "Talderix User11",
                    superUser = true
                });

            // The second key for User11. Its only difference from the row above is the key text,
            // so removing either row takes full access away from just that one physical key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "5000129611",
                    Name = "Talderix User11",
                    superUser = true
                });

            // Test entries still carry superUser = true and so get the same full access as staff
            // keys.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    HASPKeyNumber = "5000327524",
                    Name = "user12_test",
                    superUser = true
                });

            // The key text "5000201831" is one character from User10's "5000201830". The rows are
            // separate because matching compares the whole string. This is the last superuser row
            // before the client block.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   HASPKeyNumber = "5000201831",
                   Name = "user12_test_stary_model",
                   superUser = true
               });


            // Client entries start here. Every one sets superUser = false, so access comes only
            // from ProgramList. Adding a program id to a list grants that tool to the key, and
            // removing one takes it away.
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> {
                         Settings.programIdWelbelioODralelinService,
                         Settings.programIdWelbelioODralelinEksporter,
                         Settings.programIdAlpoOCMImporter
                     },
                     HASPKeyNumber = "1435727415",
                     Name = "ClientMR",
                     superUser = false
                 });
            // This row has the same three program ids as ClientMR, but it builds its own new List.
            // Editing this initializer therefore changes this key's access only, and the other two
            // MR rows keep theirs.
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> {
                         Settings.programIdWelbelioODralelinService,
                         Settings.programIdWelbelioODralelinEksporter,
                         Settings.programIdAlpoOCMImporter
                     },
                     HASPKeyNumber = "1997996530",
                     Name = "ClientMR2",
                     superUser = false
                 });

            // A single-id list. A Contains check on this row is true only for that one program id,
            // so every other tool is closed to this key unless another row for the same key grants
            // it.
            ZenneRelSecurityList.Add(
                  new ZenneRelSecurity {
                      ProgramList = new List<string> {
                         Settings.programIdTalderixEmailer
                     },
                      HASPKeyNumber = "5000068842",
                      Name = "Client Person01",
                      superUser = false
                  });

            // The third key with the MR trio of ids. A change to the MR holder's tools has to be
            // made in three places, once per key, because each row carries its own copy of the
            // list.
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> {
                         Settings.programIdWelbelioODralelinService,
                         Settings.programIdWelbelioODralelinEksporter,
                         Settings.programIdAlpoOCMImporter
                     },
                     HASPKeyNumber = "1047501311",
                     Name = "ClientMR3",
                     superUser = false
                 });

            // One list can mix ids from different Settings families, for example Welbelio and Alpo
            // members. The list stores the string each member returns, so two members that return
            // equal text would grant the same program.
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> {
                         Settings.programIdWelbelioOImporterInwentaryzacji,
                         Settings.programIdWelbelioOPeldedorImporter,
                         Settings.programIdAlpoOPeldedorMM
                     },
                     HASPKeyNumber = "1119231377",
                     Name = "ClientKW",
                     superUser = false
                 });

            // The same single program id is also in the ClientKW list above. Each row is checked
            // on its own, so sharing an id between holders does not link their keys in any way.
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> { Settings.programIdWelbelioOPeldedorImporter },
                     HASPKeyNumber = "221265910",
                     Name = "ClientMX",
                     superUser = false
                 });

            // An eight-character key with no padded twin. Only the exact text "99703550" matches,
            // and the row grants one program id.
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> { Settings.programIdWelbelioOQualavanIEFramework },
                     HASPKeyNumber = "99703550",
                     Name = "Generator",
                     superUser = false
                 });

            // A one-key, one-program client row. Removing it leaves this key with no row at all,
            // because no other entry names "1548483206".
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> { Settings.programIdWelbelioOAkordImport },
                     HASPKeyNumber = "1548483206",
                     Name = "ClientTF",
                     superUser = false
                 });

            // This entry sets no HASPKeyNumber, so it keeps the property's default value. It is
            // superUser even though it also lists a program.
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> { Settings.programIdWelbelioOxCBLCore },
                     Name = "WelbelioOxCBLCore",
                     superUser = true
                 });

            // The documents generator id granted here is also granted to most of the Norvodex keys
            // further down. Both rows read the same Settings member, so a change to that member
            // affects both holders at once.
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> { Settings.programIdWelbelioOAgrDocumentsGenerator },
                     HASPKeyNumber = "1809167837",
                     Name = "ClientAG",
                     superUser = false
                 });

            // A nine-digit key. Its single program id is also granted to both ClientSMP rows, and
            // the rows do not depend on each other.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOBriroVia },
                    HASPKeyNumber = "962298953",
                    Name = "ClientKD",
                    superUser = false
                });
            // "ClientKJ" holds two keys with different program sets. This key gets one tool and
            // the next gets five.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOEvvovex },
                    HASPKeyNumber = "1805479574",
                    Name = "ClientKJ",
                    superUser = false
                });
            // The first id repeats the other ClientKJ key's only program, so this key can run
            // everything that key can plus four more. The ids named programId... and programID...
            // are separate Settings members.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOEvvovex,
                        Settings.programIdWelbelioOShoper,
                        Settings.programIdWelbelioWorkflowOShoper,
                        Settings.programIdWelbelioOAllegro,
                        Settings.programIDWelbelioWorkflowOAllegro
                    },
                    HASPKeyNumber = "5000020642",
                    Name = "ClientKJ",
                    superUser = false
                });
            // A single-program client row with a ten-digit literal key and no other row for the
            // same key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOTaurusDocuments },
                    HASPKeyNumber = "1987850340",
                    Name = "ClientTR",
                    superUser = false
                });

            // Both "ClientRV" keys share one program list, and the second key is zero-padded.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioORavenOutdoorDocumentsGenerator, },
                    HASPKeyNumber = "1662402835",
                    Name = "ClientRV",
                    superUser = false
                });
            // The unpadded "123670979" form of this key is not listed, so a key read without its
            // leading zero finds no row. The trailing comma after the only item adds nothing to
            // the list.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioORavenOutdoorDocumentsGenerator, },
                    HASPKeyNumber = "0123670979",
                    Name = "ClientRV",
                    superUser = false
                });
            // A nine-digit key. Its program id also appears in the list of the "0" row below, so a
            // key whose text is "0" can run this tool as well.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOGaldanixXmlImporter },
                    HASPKeyNumber = "482539555",
                    Name = "ClientCR",
                    superUser = false
                });
            // The printer management id granted here is one of the two ids that the "0" row also
            // grants. Each row stands alone, so this key's access does not depend on that row.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOPrinterManagement },
                    HASPKeyNumber = "836607178",
                    Name = "ClientDC",
                    superUser = false
                });

            // Uses "0" as its key number. This entry grants two tools to any caller whose key
            // resolves to the text "0".
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOPrinterManagement,
                        Settings.programIdWelbelioOGaldanixXmlImporter
                    },
                    HASPKeyNumber = "0",
                    Name = "NoHasp",
                    superUser = false
                });
            // The unpadded "755667761" is added later under the name "ClientSMP." with a trailing
            // dot, so the two spellings of one key map to slightly different holder names.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOBriroVia },
                    HASPKeyNumber = "0755667761",
                    Name = "ClientSMP",
                    superUser = false
                });

            // The deeper indentation of this initializer has no effect on the values. The row
            // grants one program to one ten-digit key.
            ZenneRelSecurityList.Add(
                          new ZenneRelSecurity {
                              ProgramList = new List<string> { Settings.programIdWelbelioOImporterPlikowWagiSamochodowej },
                              HASPKeyNumber = "1882789683",
                              Name = "ClientTS",
                              superUser = false
                          });

            // From here on some names and keys come from Settings constants rather than literals.
            // Their values are defined in Settings, and a duplicate can hide there as well as in
            // the literals.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioONorvodexMMGenerator, Settings.programIdWelbelioOAgrDocumentsGenerator },
                    HASPKeyNumber = "5000000309",
                    Name = Settings.userId_Norvodex,
                    superUser = false
                });

            // The key number is read from Settings, so changing that constant changes which
            // physical key this entry matches.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioONorvodexMMGenerator, Settings.programIdWelbelioOAgrDocumentsGenerator },
                    HASPKeyNumber = Settings.haspId_5000006521,
                    Name = Settings.userId_Norvodex,
                    superUser = false
                });

            // Both the key and the name come from Settings. A reader of this file cannot see the
            // actual key text here, and duplicates between these constants and the literal keys
            // are checked only by looking up each constant.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioONorvodexMMGenerator, Settings.programIdWelbelioOAgrDocumentsGenerator },
                    HASPKeyNumber = Settings.haspId_5000006235,
                    Name = Settings.userId_Norvodex,
                    superUser = false
                });

            // A literal key with a name taken from Settings. If userId_Norvodex changes, every row
            // that uses it is renamed together, while the literal keys stay as they are.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioONorvodexMMGenerator, Settings.programIdWelbelioOAgrDocumentsGenerator },
                    HASPKeyNumber = "1232153678",
                    Name = Settings.userId_Norvodex,
                    superUser = false
                });

            // This key gets only the MM generator, unlike the other keys for the same holder,
            // which also get the documents generator.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioONorvodexMMGenerator,
                    },
                    HASPKeyNumber = "5000002641",
                    Name = Settings.userId_Norvodex,
                    superUser = false
                });

            // Same two ids as most Norvodex rows. The list spreads over several lines, which makes
            // no difference to its contents.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioONorvodexMMGenerator,
                        Settings.programIdWelbelioOAgrDocumentsGenerator
                    },
                    HASPKeyNumber = "5000016530",
                    Name = Settings.userId_Norvodex,
                    superUser = false
                });

            // Five ids, two of which come from the Alpo and Welbelio families with similar names.
            // They are distinct Settings members, so granting one does not grant the other.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioONorvodexMMGenerator,
                        Settings.programIdAlpoOPeldedorMM,
                        Settings.programIdWelbelioOPeldedorMM,
                        Settings.programIdWelbelioOAgrDocumentsGenerator,
                        Settings.programIdTalderixOImporterPojazdow
                    },
                    HASPKeyNumber = Settings.haspId_5000002205,
                    Name = Settings.userId_Teltenia,
                    superUser = false
                });

            // The second Teltenia key, with the same five ids in the same order. Each row has its
            // own list, so edits do not carry over between them.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioONorvodexMMGenerator,
                        Settings.programIdAlpoOPeldedorMM,
                        Settings.programIdWelbelioOPeldedorMM,
                        Settings.programIdWelbelioOAgrDocumentsGenerator,
                        Settings.programIdTalderixOImporterPojazdow
                    },
                    HASPKeyNumber = Settings.haspId_5000068828,
                    Name = Settings.userId_Teltenia,
                    superUser = false
                });

            // Unpadded twin of "0755667761" above, with the name spelled with a trailing dot.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOBriroVia },
                    HASPKeyNumber = "755667761",
                    Name = "ClientSMP.",
                    superUser = false
                });

            // A one-program client row. This key's access is only what this list names.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioODPD },
                    HASPKeyNumber = "5000003377",
                    Name = "ClientSS",
                    superUser = false
                });


            // This key gets the same program as ClientSS plus one more id, so the two holders'
            // access overlaps on the first id.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioODPD,
                        Settings.programIdWelbelioOPWPART
                    },
                    HASPKeyNumber = "1414550467",
                    Name = "ClientSS2",
                    superUser = false
                });

            // The blank line inside the initializer has no effect. The list holds one program.
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> {
                         
                         Settings.programIdWelbelioOPWPART
                     },
                     HASPKeyNumber = "982798662",
                     Name = "ClientSS_CLIENT",
                     superUser = false
                 });


            // Two payment settlement ids that are separate Settings members. The blank line before
            // the closing brace has no effect, and the list holds exactly two items.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOPaymentSettlement,
                        Settings.programIdWelbelioOPaymentSettlement2

                    },
                    HASPKeyNumber = "1500003350",
                    Name = "ClientOK",
                    superUser = false
                });

            // The blank lines inside the initializer add nothing. The list holds one program id.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOAllegro
                      


                    },
                    HASPKeyNumber = "5000004759",
                    Name = "ClientCZ",
                    superUser = false
                });


            // The program list mixes programId..., programID... and program... constant names.
            // Each is a separate Settings member, so copying a list between entries must keep the
            // exact member names.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programWelbelioWorkflowWorkerO

                    },
                    HASPKeyNumber = Settings.haspId_511536899,
                    Name = Settings.userId_MELNEVAN,

                    superUser = false
                });

            // Four ids. The first is unique to this row and the Cyredor row below. The other three
            // overlap with ClientOK's pair and the shared file import id.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOConhpolImporter,
                        Settings.programIdWelbelioOFileImport,
                        Settings.programIdWelbelioOPaymentSettlement,
                        Settings.programIdWelbelioOPaymentSettlement2
                    },
                    HASPKeyNumber = "1088995904",
                    Name = "ClientGL",
                    superUser = false
                });


            // The same four ids as ClientGL with one more in front. The leading extra spaces on
            // the first item and the list order do not matter to a Contains check.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWelbelioFileNamesCYREDOR,
                        Settings.programIdWelbelioOConhpolImporter,
                        Settings.programIdWelbelioOFileImport,
                        Settings.programIdWelbelioOPaymentSettlement,
                        Settings.programIdWelbelioOPaymentSettlement2
                    },
                    HASPKeyNumber = Settings.haspId_5000005264,
                    Name = Settings.userId_Cyredor,
                    superUser = false
                });


            // The stray comma line is just a separator. The list holds four programs.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdTalderixSpawGenerateRwPw,
                        Settings.programIdWelbelioWorkflowWorker,
                        Settings.programWelbelioWorkflowWorkerO
                        ,
                        Settings.programWelbelioWorkflowWorkerOPrinter
                    },
                    HASPKeyNumber = Settings.haspId_5000117653,
                    Name = "ClientSP",
                    superUser = false
                });



            // A single-program client row with a literal key and name.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOAptusShop },
                    HASPKeyNumber = "1624758069",
                    Name = "ClientKS",
                    superUser = false
                });







            // These three BRIBELOR entries carry identical program lists. A change to one holder's
            // tools has to be repeated on each of its keys.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWelbelioWorkflowWorker,
                          Settings.programWelbelioWorkflowWorkerO ,
                          Settings.programWelbelioWorkflowWorkerOPrinter ,
                          Settings.programIdWelbelioOImporterZapisowKsiegowych ,
                          Settings.programIdWelbelioOImporterPrzyjecZewnetrznych,
                         Settings.programWelbelioORabenFileIntegrator
                    },
                    HASPKeyNumber = Settings.haspId_1215590364,
                    Name = Settings.userId_BRIBELOR,
                    superUser = false
                });

            // The uneven indentation and the spaces before the commas do not change the contents.
            // This row holds the same six ids, in the same order, as the row above.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                           Settings.programIdWelbelioWorkflowWorker,
                          Settings.programWelbelioWorkflowWorkerO ,
                          Settings.programWelbelioWorkflowWorkerOPrinter ,
                        Settings.programIdWelbelioOImporterZapisowKsiegowych ,
                         Settings.programIdWelbelioOImporterPrzyjecZewnetrznych,
                         Settings.programWelbelioORabenFileIntegrator
                    },
                    HASPKeyNumber = Settings.haspId_5000117400,
                    Name = Settings.userId_BRIBELOR,
                    superUser = false
                });

            // The third BRIBELOR key. Like the other two, its key comes from a Settings member, so
            // its text is fixed wherever that member is defined.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWelbelioWorkflowWorker,
                          Settings.programWelbelioWorkflowWorkerO ,
                          Settings.programWelbelioWorkflowWorkerOPrinter ,
                          Settings.programIdWelbelioOImporterZapisowKsiegowych ,
                          Settings.programIdWelbelioOImporterPrzyjecZewnetrznych,
                         Settings.programWelbelioORabenFileIntegrator
                    },
                    HASPKeyNumber = Settings.haspId_5000117678,
                    Name = Settings.userId_BRIBELOR,
                    superUser = false
                });


            // The TALRATOR keys differ: this one and the two below add the courier settlements and
            // Raben tools that the BELNOVIK entry lacks.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWelbelioWorkflowWorker  ,
                          Settings.programWelbelioWorkflowWorkerO ,
                          Settings.programWelbelioWorkflowWorkerOPrinter ,
                         Settings.programWelbelioCouriersCodSettlements,
                         Settings.programWelbelioORabenFileIntegrator
                   },
                    HASPKeyNumber = Settings.haspId_5000145510,
                    Name = Settings.userId_TALRATOR,
                    superUser = false
                });

            // This holder gets only the three worker ids, which are the common core of the
            // TALRATOR lists around it.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWelbelioWorkflowWorker  ,
                          Settings.programWelbelioWorkflowWorkerO ,
                          Settings.programWelbelioWorkflowWorkerOPrinter 
                    },
                    HASPKeyNumber = Settings.haspId_5000020636,
                    Name = Settings.userId_BELNOVIK,
                    superUser = false
                });
            // The comma that starts a line is just the separator for the item before it, so the
            // list still holds five ids and matches the first TALRATOR row.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWelbelioWorkflowWorker  ,
                          Settings.programWelbelioWorkflowWorkerO ,
                          Settings.programWelbelioWorkflowWorkerOPrinter 
                         ,Settings.programWelbelioCouriersCodSettlements,
                         Settings.programWelbelioORabenFileIntegrator
                    },
                    HASPKeyNumber = Settings.haspId_5000123935,
                    Name = Settings.userId_TALRATOR,
                    superUser = false
                });
            // The third TALRATOR key, with the same five ids. A change to this holder's tools
            // means editing three separate lists.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWelbelioWorkflowWorker  ,
                          Settings.programWelbelioWorkflowWorkerO ,
                          Settings.programWelbelioWorkflowWorkerOPrinter
                         ,Settings.programWelbelioCouriersCodSettlements,
                         Settings.programWelbelioORabenFileIntegrator
                    },
                    HASPKeyNumber = Settings.haspId_5000149496,
                    Name = Settings.userId_TALRATOR,
                    superUser = false
                });





            // A one-program client row. The id is granted by no other row in this list.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOExcelVatIporter },
                    HASPKeyNumber = "1090129573",
                    Name = "ClientBL",
                    superUser = false
                });

            // "1349305307" is registered again further down for "ClientKT" with a shorter list.
            // The two entries grant different tools for the same key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioODPD,
                        Settings.programWelbelioODHL,
                        Settings.programWelbelioWorkflowWorkerO

                    },
                    HASPKeyNumber = "1349305307",
                    Name = "ClientKT",
                    superUser = false
                });
            // Four ids. The first two ClientKT-style rows differ: this key lacks nothing from the
            // other row's list, since it adds InPost to the DPD, DHL and worker ids.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programWelbelioODHL,
                        Settings.programIdWelbelioOInPost,
                        Settings.programIdWelbelioODPD  ,
                        Settings.programWelbelioWorkflowWorkerO

                    },
                    HASPKeyNumber = "5000014197",
                    Name = "ClientKT",
                    superUser = false
                });

            // The key text is one more than the previous row's, but the two rows are unrelated to
            // matching. Each key must be listed exactly as it arrives.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programWelbelioODHL,
                        Settings.programIdWelbelioOInPost,
                        Settings.programIdWelbelioODPD  ,
                        Settings.programWelbelioWorkflowWorkerO
                    },
                     HASPKeyNumber = "5000014198",
                     Name = "ClientKT",
                     superUser = false
                 });

            // The same four ids as the two rows above. The initializer's closing lines are
            // indented differently, which does not affect the values.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programWelbelioODHL,
                        Settings.programIdWelbelioOInPost,
                        Settings.programIdWelbelioODPD  ,
                        Settings.programWelbelioWorkflowWorkerO
                    },
                     HASPKeyNumber = "5000033238",
                     Name = "ClientKT",
                     superUser = false
                 });

            // Another ClientKT key with the identical four-id list. Each row builds its own list,
            // so a list edit must be repeated here.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programWelbelioODHL,
                        Settings.programIdWelbelioOInPost,
                        Settings.programIdWelbelioODPD  ,
                        Settings.programWelbelioWorkflowWorkerO
                    },
                     HASPKeyNumber = "5000033241",
                     Name = "ClientKT",
                     superUser = false
                 });


            // The same list again for key "5000033243". A holder-wide change to ClientKT's tools
            // touches every one of these rows.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programWelbelioODHL,
                        Settings.programIdWelbelioOInPost,
                        Settings.programIdWelbelioODPD  ,
                        Settings.programWelbelioWorkflowWorkerO
                    },
                     HASPKeyNumber = "5000033243",
                     Name = "ClientKT",
                     superUser = false
                 });


            // The last of the identical four-id ClientKT rows before the wider lists that follow.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programWelbelioODHL,
                        Settings.programIdWelbelioOInPost,
                        Settings.programIdWelbelioODPD  ,
                        Settings.programWelbelioWorkflowWorkerO
                    },
                     HASPKeyNumber = "5000031614",
                     Name = "ClientKT",
                     superUser = false
                 });
            // This is the widest ClientKT list. The other ClientKT keys grant subsets of it.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programWelbelioODHL,
                        Settings.programIdWelbelioOInPost,
                        Settings.programWelbelioWorkflowWorkerO
                        ,
                        Settings.programWelbelioWorkflowWorkerOPrinter
                        ,
                        Settings.programIdWelbelioODPD  ,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                        Settings.programIdFuturityERPStocktaking

                    },
                     HASPKeyNumber = Settings.haspId_5000014196,
                     Name = "ClientKT",
                     superUser = false
                 });

            // A trailing comma after the last item is allowed in a collection initializer and adds
            // nothing.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                         Settings.programWelbelioWorkflowWorkerO
                        ,
                        Settings.programWelbelioWorkflowWorkerOPrinter
                        ,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                        
                    },
                    HASPKeyNumber = Settings.haspId_5000070478,
                    Name = "ClientKT",
                    superUser = false
                });


            // Second entry for "1349305307". Combined with the first, this key is named in both a
            // DPD/DHL list and this InPost list.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOInPost   ,
                        Settings.programWelbelioWorkflowWorkerO
                    },
                    HASPKeyNumber = "1349305307",
                    Name = "ClientKT",
                    superUser = false
                });


            // The key and holder name come from Settings. The row grants one copy-tool program id.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOUMWCopy
                    },
                    HASPKeyNumber = Settings.haspId_5000010909,
                    Name = Settings.userId_JOBSPLUS,
                    superUser = false
                });

            // A literal name with a key from Settings, which is the reverse of the Norvodex
            // pattern. Only the key is shared with Settings.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOImporterKP },
                    HASPKeyNumber = Settings.haspId_1928949639,
                    Name = "ClientMT",
                    superUser = false
                });

            // Four ids, with the blank line between HASPKeyNumber and Name having no effect. Items
            // on the same line as the opening brace count like any others.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOArticleExcelToFTPZennoZa,
                        Settings.programIDWelbelioWorkflowOAllegro,
                    Settings.programWelbelioOZennoZaImporter,
                    Settings.programWelbelioWorkflowWorkerO },
                    HASPKeyNumber = "5000009084",
                
                    Name = "ClientOT",
                    superUser = false
                });

            // Two ids, both on one line. This key and the next carry the same pair.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIDWelbelioWorkflowOAllegro, Settings.programWelbelioOBratevikImporter },
                    HASPKeyNumber = "1096020110",
                    Name = "ClientAK",
                    superUser = false
                });


            // The second ClientAK key with the same two ids. Each key needs its own row, because
            // matching is by key text.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIDWelbelioWorkflowOAllegro, Settings.programWelbelioOBratevikImporter },
                    HASPKeyNumber = "5000028807",
                    Name = "ClientAK",
                    superUser = false
                });


            // A single-id row. The second ClientQW key below grants this id and six more.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIDWelbelioWorkflowOAllegro },
                    HASPKeyNumber = "6422507813",
                    Name = "ClientQW",
                    superUser = false
                });
            // Seven ids for the second ClientQW key. The space before the comma after the key
            // literal is ignored, so the key text is exactly "5000015989".
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programWelbelioWorkflowWorkerOPrinter,
                        Settings.programIdWelbelioOAllegro,
                        Settings.programIdWelbelioOInPost ,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programIdWelbelioWorkflowOShoper,
                        Settings.programIdWelbelioOShoper
                    },
                    HASPKeyNumber = "5000015989" , 
                    Name = "ClientQW",
                    superUser = false
                });



            // "5000059512" is added again later under the name "ClientIt" with an extra WMS tool.
            ZenneRelSecurityList.Add(
              new ZenneRelSecurity {
                  ProgramList = new List<string> {
                      Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA,
                     
                  },
                  HASPKeyNumber = "5000059511" ,
                  Name = "ClientIT",
                  superUser = false
              });


            // The space before the comma after the key literal is outside the string, so the key
            // is exactly "5000059512". The trailing comma leaves the list with one item.
            ZenneRelSecurityList.Add(
             new ZenneRelSecurity {
                 ProgramList = new List<string> { Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA,
                     
                 },
                 HASPKeyNumber = "5000059512" ,
                 Name = "ClientIT",
                 superUser = false
             });

            // A single-id row for ClientKO. Its key is one apart from the next row's, and the two
            // are matched as separate texts.
            ZenneRelSecurityList.Add(
              new ZenneRelSecurity {
                  ProgramList = new List<string> { Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA },
                  HASPKeyNumber = "5000059483" ,
                  Name = "ClientKO",
                  superUser = false
              });

            // The second ClientKO key with the same single id. The extra spaces before the comma
            // are outside the literal.
            ZenneRelSecurityList.Add(
             new ZenneRelSecurity {
                 ProgramList = new List<string> { Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA },
                 HASPKeyNumber = "5000059484"  ,
                 Name = "ClientKO",
                 superUser = false
             });

            // This ClientGM key gets one WMS id. The later ClientGM rows grant two, so the
            // holder's keys differ in access.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA },
                    HASPKeyNumber = "1828582517",
                    Name = "ClientGM",
                    superUser = false
                });


            // A single WMS id for one literal key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA },
                    HASPKeyNumber = "1275216796",
                    Name = "ClientZT",
                    superUser = false
                });


            // "5000055024" is added again later under the name "ClientGd" with the WMS XL tool as
            // well.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA },
                    HASPKeyNumber = "5000055024",
                    Name = "ClientGD",
                    superUser = false
                });

            // One program for one key, with no other row for either.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOFidelioImporter },
                    HASPKeyNumber = "5000010292",
                    Name = "ClientHH",
                    superUser = false
                });







            // The same Settings key is used again below for a different holder (Obtanix). A lookup
            // by this key can therefore return either name.
            ZenneRelSecurityList.Add(
              new ZenneRelSecurity {
                  ProgramList = new List<string> { Settings.programIdWelbelioODecreesImporter },
                  HASPKeyNumber = Settings.haspId_5000136155,
                  Name = Settings.userId_Daltavex,
                  superUser = false
              });


            // This row and the next carry the same four ids in the same order. Only their keys
            // differ. The trailing comma after the fourth id adds nothing.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOImporterIPK,
                        Settings.programIdWelbelioOOvertimeImporter,
                        Settings.programIdTalderixOImporterDodatkowKadrowych,
                        Settings.programIdWelbelioODecreesImporter,
                    },
                    HASPKeyNumber = Settings.haspId_5000194369,
                    Name = Settings.userId_Obtanix,
                    superUser = false
                });

            // This repeats the Settings key of the Daltavex entry above, with a different holder
            // and a longer program list.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOImporterIPK,
                        Settings.programIdWelbelioOOvertimeImporter,
                        Settings.programIdTalderixOImporterDodatkowKadrowych,
                        Settings.programIdWelbelioODecreesImporter
                    },
                    HASPKeyNumber = Settings.haspId_5000136155,
                    Name = Settings.userId_Obtanix,
                    superUser = false
                });

            // The key comes from Settings and the name is a literal. The row grants one
            // orders-importer id.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdBritelioOrdersImporter
                    },
                    HASPKeyNumber = Settings.haspId_5000130729,
                    Name = "ClientMK",
                    superUser = false
                });


            // The id member is spelled programID... with a capital D, a different Settings member
            // from any programId... member.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioOTimeParticipation
                    },
                    HASPKeyNumber = Settings.haspId_746552361,
                    Name = Settings.userId_ECS,
                    superUser = false
                });

            // The second ECS key with the same single id.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioOTimeParticipation
                    },
                    HASPKeyNumber = Settings.haspId_5000227366,
                    Name = Settings.userId_ECS,
                    superUser = false
                });

            // This entry and the next use the same key, name and program list, so the second adds
            // a duplicate row with no new access.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        
                        Settings.programIDWelbelioWorkflowOPrestaShop,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programWelbelioWorkflowWorkerOPrinter,
                        Settings.programIdWelbelioODPD,
                        Settings.programIdWelbelioOInPost,
                        Settings.programIDWelbelioWorkflowDPDO,
                        Settings.programIdWelbelioOAllegro,
                        Settings.programIDWelbelioWorkflowOAllegro,
                    },
                    HASPKeyNumber = Settings.haspId_1642253770 , 
                    Name = Settings.userId_ELVETO  , 
                    superUser = false
                });



            // Because this row repeats the previous key, a first-match search stops at the row
            // above, and a search over all matches returns two rows with equal lists. Either way,
            // the key's access is the same eight ids.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                         Settings.programIDWelbelioWorkflowOPrestaShop,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programWelbelioWorkflowWorkerOPrinter,
                        Settings.programIdWelbelioODPD,
                        Settings.programIdWelbelioOInPost,
                        Settings.programIDWelbelioWorkflowDPDO,
                        Settings.programIdWelbelioOAllegro,
                        Settings.programIDWelbelioWorkflowOAllegro,
                    },
                    HASPKeyNumber = Settings.haspId_1642253770 , 
                    Name = Settings.userId_ELVETO  , 
                    superUser = false
                });




            // A single Allegro workflow id. The extra spaces around the comma after each Settings
            // member are ignored.
            ZenneRelSecurityList.Add(
              new ZenneRelSecurity {
                  ProgramList = new List<string> { Settings.programIDWelbelioWorkflowOAllegro },
                  HASPKeyNumber = Settings.haspId_5000007266 , 
                  Name = Settings.userId_SELBENIX  , 
                  superUser = false
              });


            // The second SELBENIX key with the same single id.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIDWelbelioWorkflowOAllegro },
                    HASPKeyNumber = Settings.haspId_5000014864 , 
                    Name = Settings.userId_SELBENIX  , 
                    superUser = false
                });


            // One FZ importer id for the first Bratalix key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programWelbelioOImporterFZ },
                    HASPKeyNumber = Settings.haspId_5000007067 , 
                    Name = Settings.userId_Bratalix  , 
                    superUser = false
                });


            // The second Bratalix key with the same one-id list.
            ZenneRelSecurityList.Add(
              new ZenneRelSecurity {
                  ProgramList = new List<string> { Settings.programWelbelioOImporterFZ },
                  HASPKeyNumber = Settings.haspId_5000013148 , 
                  Name = Settings.userId_Bratalix  , 
                  superUser = false
              });


            // The third Bratalix key. Its Settings member name ends one digit below the previous
            // row's, but the key text is whatever Settings holds.
            ZenneRelSecurityList.Add(
              new ZenneRelSecurity {
                  ProgramList = new List<string> { Settings.programWelbelioOImporterFZ },
                  HASPKeyNumber = Settings.haspId_5000013147 , 
                  Name = Settings.userId_Bratalix  , 
                  superUser = false
              });

            // Four ids. The closing brace of the list is indented with the items, which makes no
            // difference.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programWelbelioWorkflowJWBO,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programWelbelioWorkflowWorkerOPrinter,
                        Settings.programWelbelioODHL
                        },
                    HASPKeyNumber = Settings.haspId_5000012756,
                    Name = Settings.userId_LORROTO,
                    superUser = false
                });



            // This entry and the next are identical.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro
                        },
                    HASPKeyNumber = Settings.haspId_5000015831,
                    Name = Settings.userId_TalneVan, 
                    superUser = false
                });

            // Both TalneVan rows use the same Settings key. A lookup over all matches returns two
            // rows, and a first-match lookup returns the one above.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                    Settings.programIDWelbelioWorkflowOAllegro
                },
                    HASPKeyNumber = Settings.haspId_5000015831,
                    Name = Settings.userId_TalneVan , 
                    superUser = false
                });




            // A single-id row for the first Lynx key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro
                        },
                    HASPKeyNumber = Settings.haspId_5000011423,
                    Name = Settings.userId_Lynx, 
                    superUser = false
                });


            // The second Lynx key. The blank line inside the list adds nothing, so the list has
            // one id.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro

                    },
                    HASPKeyNumber = Settings.haspId_5000019095,
                    Name = Settings.userId_Lynx, 
                    superUser = false
                });


            // The trailing "; ;" is an empty statement and has no effect.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA,
                        

                    },
                    HASPKeyNumber = Settings.haspId_607086119 ,
                    Name = Settings.userId_Ralrario, 
                    superUser = false
                }); ;


            // The same three ids as the previous Ralrario row, without the trailing comma. The two
            // lists are equal.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                         Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA

                },
                    HASPKeyNumber = Settings.haspId_5000057347 ,
                    Name = Settings.userId_Ralrario, 
                    superUser = false
                });

            // This Ralrario key gets only the two WMS ids and not the Allegro workflow id that the
            // other two Ralrario keys have.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                         Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA

                },
                    HASPKeyNumber = Settings.haspId_2040758648 , 
                    Name = Settings.userId_Ralrario, 
                    superUser = false
                }); 


            // The two WMS ids again. This row's closing brace sits under the list, which has no
            // effect on the values.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                         Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA

                },
                    HASPKeyNumber = Settings.haspId_5000056777 , 
                    Name = Settings.userId_Welnolix, 
                    superUser = false
                }); 


            // The second Welnolix key with the same WMS pair.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                         Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA

                },
                    HASPKeyNumber = Settings.haspId_5000059938 , 
                    Name = Settings.userId_Welnolix, 
                    superUser = false
                });


            // The same two WMS ids in reverse order. Order does not matter for membership.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                         Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPXL

                },
                    HASPKeyNumber = Settings.haspId_5000057228 , 
                    Name = Settings.userId_BGS, 
                    superUser = false
                }); 


            // The second BGS key adds a worker id to the WMS pair, so the two BGS keys differ by
            // one tool.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                         Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                        Settings.programWelbelioWorkflowWorkerO
                    },
                    HASPKeyNumber = Settings.haspId_5000064857 , 
                    Name = Settings.userId_BGS, 
                    superUser = false
                });


            // Four ids. The first of three Braverix rows, all with the same list, and the other
            // two follow further down.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                         Settings.programIDWelbelioWorkflowOAllegro,
                         Settings.programIdWelbelioOShoper,
                         Settings.programWelbelioWorkflowWorkerO,
                          Settings.programIdWelbelioWorkflowOShoper
        
                    },
                    HASPKeyNumber = Settings.haspId_5000013319 , 
                    Name = Settings.userId_Braverix, 
                    superUser = false
                });


            // Four ids. The blank lines before the closing brace add nothing.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioODPD,
                        Settings.programIDWelbelioWorkflowDPDO,
                        Settings.programWelbelioWorkflowWorkerOPrinter,
                        Settings.programWelbelioWorkflowWorkerO
                   

                },
                    HASPKeyNumber = Settings.haspId_5000016843 , 
                    Name = Settings.userId_Obmerex, 
                    superUser = false
                });

            // One id with a trailing comma. The holder constant here is userId_Ralvirix, and a
            // differently cased member is used further down.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdTalderixOVatRegisterImporter,
                    },
                    HASPKeyNumber = Settings.haspId_10833624555,
                    Name = Settings.userId_Ralvirix,
                    superUser = false
                });

            // The second Obmerex key with the same four ids as the first.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                        Settings.programIdWelbelioODPD,
                        Settings.programIDWelbelioWorkflowDPDO,
                        Settings.programWelbelioWorkflowWorkerOPrinter,
                        Settings.programWelbelioWorkflowWorkerO

                },
                   HASPKeyNumber = Settings.haspId_5000035002 , 
                   Name = Settings.userId_Obmerex, 
                   superUser = false
               });


            // The same four ids as the Obmerex rows, with the last two in swapped order. The
            // access is identical.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWelbelioODPD,
                        Settings.programIDWelbelioWorkflowDPDO,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programWelbelioWorkflowWorkerOPrinter

                },
                    HASPKeyNumber = Settings.haspId_959924887 , 
                    Name = Settings.userId_Magnat, 
                    superUser = false
                });

            // These two keys are superUser = true even though they sit among client entries and
            // also list programs.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioWorkflowWorker,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                        
                    },
                    HASPKeyNumber = Settings.haspId_5000040756 ,
                    Name = Settings.userId_Renladex, 
                    superUser = true
                });

            // Identical to the row above apart from the key. Its ProgramList sits alongside
            // superUser = true, so which of the two governs depends on whatever reads the row.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioWorkflowWorker,
                        Settings.programIdWorkflowWorkerWelbelioWMSERPXL,

                    },
                    HASPKeyNumber = Settings.haspId_6831841544,
                    Name = Settings.userId_Renladex,
                    superUser = true
                });

            // Two ids. The blank line before the closing brace has no effect.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programIdWelbelioOAllegro

                    },
                    HASPKeyNumber = Settings.haspId_1986225936 , 
                    Name = Settings.userId_Aldaro, 
                    superUser = false
                });

            // Five ids for the holder named by Settings.userId_AP.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programIdWelbelioOInPost,
                        Settings.programIdWelbelioOAllegro,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programWelbelioWorkflowWorkerOPrinter

                    },
                    HASPKeyNumber = Settings.haspId_1307667690 , 
                    Name = Settings.userId_AP, 
                    superUser = false
                }); 


            // Eight ids, the widest courier and marketplace mix so far.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioODPD,
                        Settings.programIdWelbelioOInPost ,
                        Settings.programIDWelbelioWorkflowDPDO,
                        Settings.programIdWelbelioOAllegro ,
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programIdWelbelioOLanriBex,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programWelbelioWorkflowWorkerOPrinter
                    },
                    HASPKeyNumber = Settings.haspId_5000034480 , 
                    Name = Settings.userId_NordeDor, 
                    superUser = false
                });

            // Six ids. The first five match the row above, and the sixth is unique to this holder.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioODPD,
                        Settings.programIdWelbelioOInPost ,
                        Settings.programIDWelbelioWorkflowDPDO,
                        Settings.programIdWelbelioOAllegro ,
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programIdTalderixOWZConfirmation
                    },
                    HASPKeyNumber = Settings.haspId_5000036967 , 
                    Name = Settings.userId_MelriLix, 
                    superUser = false
                });
            // programWelbelioWorkflowWorkerO appears twice in this list. The list keeps both
            // copies, and a Contains check is unaffected.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOAllegro,
                        Settings.programIDWelbelioWorkflowOAllegro ,
                        Settings.programWelbelioWorkflowWorkerO ,
                        Settings.programWelbelioODHL ,
                        Settings.programIdWelbelioOInPost,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programWelbelioWorkflowWorkerOPrinter
                    },
                    HASPKeyNumber = Settings.haspId_1416737739,
                    Name = Settings.userId_JalraNix,
                    superUser = false
                });

            // programWelbelioWorkflowWorkerO is also listed twice here.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOAllegro,
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programWelbelioWorkflowWorkerO ,
                        Settings.programWelbelioODHL ,
                        Settings.programIdWelbelioOInPost,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programWelbelioWorkflowWorkerOPrinter,
                        Settings.programIdFuturityERPStocktaking,
                        Settings.programIdWelbelioOFileImport
                    },
                    HASPKeyNumber = Settings.haspId_5000065880,
                    Name = Settings.userId_JalraNix,
                    superUser = false
                });


            // Four ids, two workers and two shop ids.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programWelbelioWorkflowWorkerO ,
                        Settings.programWelbelioWorkflowWorkerOPrinter,
                        Settings.programIdWelbelioWorkflowOShoper,
                        Settings.programIdWelbelioOShoper
                    },
                    HASPKeyNumber = Settings.haspId_5000001579,
                    Name = Settings.userId_BMS,
                    superUser = false
                });

            // Three ids. The first item shares the line with the opening brace, which changes
            // nothing.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programWelbelioWorkflowWorkerO ,
                    Settings.programWelbelioWorkflowWorkerOPrinter,
                   Settings.programIdWelbelioGLS
                    },
                    HASPKeyNumber = Settings.haspId_5000035438,
                    Name = Settings.userId_Synovel ,
                    superUser = false
                });

            // Two shop ids for one Settings key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOShoper,
                        Settings.programIdWelbelioWorkflowOShoper
                    },
                    HASPKeyNumber = Settings.haspId_5000002511,
                    Name = Settings.userId_CAMP_AND_TRAILER,
                    superUser = false
                });

            // Two worker ids and an XML loader id.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programWelbelioWorkflowWorkerO ,
                        Settings.programWelbelioWorkflowWorkerOPrinter,
                      Settings.programIdWelbelioOAtomStoreXmlLoaderWorker
                    },
                    HASPKeyNumber = Settings.haspId_5000034156,
                    Name = Settings.userId_Dranelio,
                    superUser = false
                });

            // Nine ids. The blank line in the middle of the list adds nothing.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                       Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programIdWelbelioOShoper,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programIdWelbelioWorkflowOShoper,
                       Settings.programIDWelbelioWorkflowDPDO,
                       Settings.programIdWelbelioODPD,
                       Settings.programIdWelbelioOInPost,
                   
                       Settings.programIdWelbelioOAllegro,
                       Settings.programIDWelbelioWorkflowOPrestaShop
                    },
                    HASPKeyNumber = Settings.haspId_5000028957 , 
                    Name = Settings.userId_Galretix,
                    superUser = false
                });

            // Two shop ids with a trailing comma and a blank line, so the list holds two items.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                         Settings.programIdWelbelioOShoper,
                        Settings.programIdWelbelioWorkflowOShoper,

                    },
                    HASPKeyNumber = Settings.haspId_5000031886 , 
                    Name = Settings.userId_Multi_Gastro,
                    superUser = false
                });



            // Four ids, including a workflow id specific to this holder.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                        Settings.programWelbelioWorkflowWorkerO ,
                        Settings.programWelbelioWorkflowWorkerOPrinter,
                        Settings.programIDWelbelioWorkflowDPDO,
                        Settings.programWelbelioWorkflowOBridebex
                    },
                   HASPKeyNumber = Settings.haspId_5000020254 , 
                   Name = Settings.userId_Bridebex,
                   superUser = false
               });

            // A single VAT importer id with a trailing comma.
            ZenneRelSecurityList.Add(
              new ZenneRelSecurity {
                  ProgramList = new List<string> {
                    Settings.programWelbelioOXmlVatImporter,
                    },
                  HASPKeyNumber = Settings.haspId_1472504910 , 
                  Name = Settings.userId_Ixtaza,
                  superUser = false
              });

            // A single Allegro workflow id.
            ZenneRelSecurityList.Add(
              new ZenneRelSecurity {
                  ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro
                   },
                  HASPKeyNumber = Settings.haspId_5000026854 , 
                  Name = Settings.userId_VelnoVio,
                  superUser = false
              });


            // A single Allegro workflow id for another Settings key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro
                    },
                    HASPKeyNumber = Settings.haspId_512554720 , 
                    Name = Settings.userId_Fenriria,
                    superUser = false
                });

            // Two ids. The next row gives the same pair to the second Belvelia key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programWelbelioWorkflowWorkerO
                    },
                    HASPKeyNumber = Settings.haspId_5000027486 , 
                    Name = Settings.userId_Belvelia,
                    superUser = false
                });

            // The second Belvelia key, with a list equal to the row above.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programWelbelioWorkflowWorkerO
                    },
                    HASPKeyNumber = Settings.haspId_1014979731 , 
                    Name = Settings.userId_Belvelia,
                    superUser = false
                });



            // Four ids, with the PrestaShop workflow id listed first.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOPrestaShop,
                        Settings.programIdWelbelioOShoper,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programIdWelbelioWorkflowOShoper
                    },
                    HASPKeyNumber = Settings.haspId_415855552,
                    Name = Settings.userId_Welnevik, 
                    superUser = false
                });



            // A single file integrator id, which the BRIBELOR and TALRATOR rows also grant.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                       Settings.programWelbelioORabenFileIntegrator
                   },
                   HASPKeyNumber = Settings.haspId_5000025967 , 
                   Name = Settings.userId_Treader,
                   superUser = false
               });


            // A single Allegro workflow id.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro
                    },
                    HASPKeyNumber = Settings.haspId_1293477536 , 
                    Name = Settings.userId_Rowerek, 
                    superUser = false
                });


            // Four ids, including the cash-on-delivery settlements id that the TALRATOR rows also
            // grant.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                       Settings.programIDWelbelioWorkflowOAllegro,
                       Settings.programWelbelioWorkflowWorkerO,
                       Settings.programIdWelbelioOInPost,
                       Settings.programWelbelioCouriersCodSettlements
                   },
                   HASPKeyNumber = Settings.haspId_2007315961,
                   Name = Settings.userId_Zalleto, 
                   superUser = false
               });



            // A single migrator id with a trailing comma.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOAssecoMigrator,
                    },
                    HASPKeyNumber = Settings.haspId_5000023277 , 
                    Name = Settings.userId_Zenveren , 
                    superUser = false
                });


            // Five ids. The two rows after this one use the same five for other holders.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioWorkflowOMelteRia,
                        Settings.programIdWelbelioOShoper,
                        Settings.programIdWelbelioWorkflowOShoper,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programWelbelioWorkflowWorkerOPrinter
                    },
                    HASPKeyNumber = Settings.haspId_5000023146,
                    Name = Settings.userId_MelteRia , 
                    superUser = false
                });


            // The same five ids as the MelteRia row, under another holder name.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioWorkflowOMelteRia,
                        Settings.programIdWelbelioOShoper,
                        Settings.programIdWelbelioWorkflowOShoper,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programWelbelioWorkflowWorkerOPrinter
                    },
                    HASPKeyNumber = Settings.haspId_5000186116 , 
                    Name = Settings.userId_OBDEMEX, 
                    superUser = false
                });


            // The third row with this five-id list. Each row owns its own list.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                       Settings.programIdWelbelioWorkflowOMelteRia,
                       Settings.programIdWelbelioOShoper,
                       Settings.programIdWelbelioWorkflowOShoper,
                       Settings.programWelbelioWorkflowWorkerO,
                       Settings.programWelbelioWorkflowWorkerOPrinter
                    },
                   HASPKeyNumber = Settings.haspId_5000186118 , 
                   Name = Settings.userId_CYSATIA, 
                   superUser = false
               });

            // A single DPD id with a trailing comma.
            ZenneRelSecurityList.Add(
              new ZenneRelSecurity {
                  ProgramList = new List<string> {
                     Settings.programIdWelbelioODPD,
                    },
                  HASPKeyNumber = Settings.haspId_1530380684,
                  Name = Settings.userId_Dis_Pack, 
                  superUser = false
              });

            // Two ids with a trailing comma.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                     Settings.programIDWelbelioWorkflowOAllegro,
                     Settings.programIdWelbelioOAllegro,
                    },
                    HASPKeyNumber = Settings.haspId_1381310036 , 
                    Name = Settings.userId_Nygus, 
                    superUser = false
                });

            // Note userId_RALVIRIX here and userId_Ralvirix above. These are different Settings
            // members that differ only in letter case.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                     Settings.programIDWelbelioWorkflowOAllegro,
                     Settings.programIdWelbelioOAllegro,
                    },
                   HASPKeyNumber = Settings.haspId_5000009640,
                   Name = Settings.userId_RALVIRIX, 
                   superUser = false
               });

            // A single Allegro workflow id.
            ZenneRelSecurityList.Add(
              new ZenneRelSecurity {
                  ProgramList = new List<string> {
                     Settings.programIDWelbelioWorkflowOAllegro,
                    },
                  HASPKeyNumber = Settings.haspId_885797461,
                  Name = Settings.userId_Perfect, 
                  superUser = false
              });

            // Two ids, the same pair as the Nygus and RALVIRIX rows.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                     Settings.programIDWelbelioWorkflowOAllegro,
                     Settings.programIdWelbelioOAllegro,
                    },
                    HASPKeyNumber = Settings.haspId_5000021918,
                    Name = Settings.userId_Syrotra, 
                    superUser = false
                });


            // The blank line before the only item adds nothing. The list has one id.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {

                        Settings.programIdWelbelioODocument2Customer
                    },
                    HASPKeyNumber = Settings.haspId_1059709595,
                    Name = Settings.userId_MelsaTra,
                    superUser = false
                });

            // Nine ids, including an Excel article exporter id that no other row grants.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOAllegro,
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programIdWelbelioGLS,
                        Settings.programIdWelbelioOShoper,
                        Settings.programIdWelbelioWorkflowOShoper,
                        Settings.programIdWelbelioOInPost,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programWelbelioWorkflowWorkerOPrinter,
                        Settings.programWelbelioOptimaExcelArticleExporter
                    },
                    HASPKeyNumber = Settings.haspId_5000022801 , 
                    Name = Settings.userId_OBTAVEL,
                    superUser = false
                });


            // The second Braverix key with the same four ids as the first.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programIdWelbelioOShoper,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programIdWelbelioWorkflowOShoper
                    },
                    HASPKeyNumber = Settings.haspId_1822824408 , 
                    Name = Settings.userId_Braverix, 
                    superUser = false
                });


            // The third Braverix key. Each of the three holds its own copy of the four-id list.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIDWelbelioWorkflowOAllegro,
                        Settings.programIdWelbelioOShoper,
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programIdWelbelioWorkflowOShoper
                    },
                    HASPKeyNumber = Settings.haspId_5000041529 , 
                    Name = Settings.userId_Braverix, 
                    superUser = false
                });


            // Two shop ids.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programIdWelbelioOShoper,
                        Settings.programIdWelbelioWorkflowOShoper
                    },
                    HASPKeyNumber = Settings.haspId_5000031746 , 
                    Name = Settings.userId_Torx,
                    superUser = false
                });



            // A single importer id.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {Settings.programIdWelbelioORiderImporter},
                    HASPKeyNumber = Settings.haspId_1348203358,
                    Name = Settings.userId_Rider ,
                    superUser = false
                });

            // A single id for one Settings key.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> { Settings.programIdWelbelioOTBA },
                   HASPKeyNumber = Settings.haspId_1586340786 ,
                   Name = Settings.userId_Goliat, 
                   superUser = false
               });


            // A single GLS id. The next row grants the same id to the second SolroTro key.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> { Settings.programIdWelbelioGLS },
                   HASPKeyNumber = Settings.haspId_848434615 , 
                   Name = Settings.userId_SolroTro,
                   superUser = false
               });


            // The second SolroTro key with the same single id.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> { Settings.programIdWelbelioGLS },
                   HASPKeyNumber = Settings.haspId_5000011180 , 
                   Name = Settings.userId_SolroTro,
                   superUser = false
               });

            // Two ids on one line.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programIdWelbelioOBrivirioImporterRO, Settings.programIDWelbelioWorkflowOPrestaShop },
                    HASPKeyNumber = Settings.haspId_5000019363 , 
                    Name = Settings.userId_Brivirio,
                    superUser = false
                });


            // Eight ids, ending with two ids specific to this holder.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                        Settings.programWelbelioWorkflowWorkerO,
                        Settings.programWelbelioWorkflowWorkerOPrinter,
                        Settings.programIdWelbelioODPD,
                        Settings.programIdWelbelioOInPost,
                        Settings.programIDWelbelioWorkflowDPDO,
                        Settings.programIDWelbelioWorkflowOPrestaShop,
                        Settings.programWelbelioOGPExport,
                        Settings.programWelbelioWorkflowGreenpointO
                        },
                    HASPKeyNumber = Settings.haspId_809890882 , 
                    Name = Settings.userId_GreenPoint, 
                    superUser = false
                });

            // A single PZ importer id. This holder has two more keys below.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> { Settings.programWelbelioOLorsatiaPzImporter },
                    HASPKeyNumber = Settings.haspId_5000013764 , 
                    Name = Settings.userId_AG, 
                    superUser = false
                });

            // The second AG key with the same single id.
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> { Settings.programWelbelioOLorsatiaPzImporter },
                     HASPKeyNumber = Settings.haspId_5000013765 , 
                     Name = Settings.userId_AG, 
                     superUser = false
                 });


            // The third AG key.
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> { Settings.programWelbelioOLorsatiaPzImporter },
                     HASPKeyNumber = Settings.haspId_1407086681,
                     Name = Settings.userId_AG ,
                     superUser = false
                 });


            // An Alpo-family id named program... rather than programId.... It is a separate
            // Settings member.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> { Settings.programAlpoOWorkTimeImporter },
                   HASPKeyNumber = Settings.haspId_1240817128 , 
                   Name = Settings.userId_Meritum,
                   superUser = false
               });


            // Four ids. The blank line after the first item adds nothing.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA,
                          
                        Settings.programIdWelbelioOAtomStoreXmlLoaderWorker,
                        Settings.programIdFuturityERPStocktaking,
                        Settings.programWelbelioWorkflowWorkerO
                   },
                   HASPKeyNumber = Settings.haspId_5000063355,
                   Name = Settings.userId_SportService ,
                   superUser = false
               });

            // The second SportService key with the same four ids.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA,
                          
                        Settings.programIdWelbelioOAtomStoreXmlLoaderWorker,
                        Settings.programIdFuturityERPStocktaking,
                        Settings.programWelbelioWorkflowWorkerO
                   },
                   HASPKeyNumber = Settings.haspId_5000059697,
                   Name = Settings.userId_SportService ,
                   superUser = false
               });


            // Two ids, the first two of the SportService list.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA,
                          
                        Settings.programIdWelbelioOAtomStoreXmlLoaderWorker
                   },
                   HASPKeyNumber = Settings.haspId_5000061590,
                   Name = Settings.userId_Renraria,
                   superUser = false
               });

            // The WMS pair for one Settings key.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL
                   },
                   HASPKeyNumber = Settings.haspId_5000064904 , 
                   Name = Settings.userId_RENMETO, 
                   superUser = false
               });



            // A single GLS id. This holder has three keys, each with this one-id list.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWelbelioGLS
                   },
                    HASPKeyNumber = Settings.haspId_5000053805 , 
                    Name = Settings.userId_JaldaLix,
                    superUser = false
                });




            // The second JaldaLix key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWelbelioGLS
                   },
                    HASPKeyNumber = Settings.haspId_5000041345 , 
                    Name = Settings.userId_JaldaLix,
                    superUser = false
                });


            // The third JaldaLix key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWelbelioGLS
                   },
                    HASPKeyNumber = Settings.haspId_354046841 , 
                    Name = Settings.userId_JaldaLix,
                    superUser = false
                });




            // From here, literal keys and names return. Most rows carry the same two WMS ids.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                    HASPKeyNumber = "1188928929" , 
                    Name = "ClientOP",
                    superUser = false
                });


            // The WMS pair again. The spaces before the comma after the literal are not part of
            // the key.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                   HASPKeyNumber = "1137280348"  , 
                   Name = "ClientAB",
                   superUser = false
               });

            // The first ClientCE key.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                   HASPKeyNumber = "1643888784"  , 
                   Name = "ClientCE",
                   superUser = false
               });

            // The second ClientCE key with the same pair.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                   HASPKeyNumber = "1208958872"  , 
                   Name = "ClientCE",
                   superUser = false
               });
            // A nine-digit key with no padded twin.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                   HASPKeyNumber = "829041675"  , 
                   Name = "ClientCC",
                   superUser = false
               });
            // A literal "ClientAP" name. Whether it equals the text of Settings.userId_AP is up to
            // Settings.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                   HASPKeyNumber = "745643122" , 
                   Name = "ClientAP",
                   superUser = false
               });

            // The second ClientAP key.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                   HASPKeyNumber = "1328381411" , 
                   Name = "ClientAP",
                   superUser = false
               });


            // A nine-digit key with no padded twin.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                   HASPKeyNumber = "120850965"  , 
                   Name = "ClientEC",
                   superUser = false
               });


            // A zero-padded key. Its unpadded twin follows, so both spellings map to ClientGM.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                   HASPKeyNumber = "0695285959"  , 
                   Name = "ClientGM",
                   superUser = false
               });


            // The unpadded twin of "0695285959", with an equal list.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                   HASPKeyNumber = "695285959"  , 
                   Name = "ClientGM",
                   superUser = false
               });


            // A third ClientGM key with the WMS pair. The earlier ClientGM key had one id.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                   HASPKeyNumber = "1215367581"  , 
                   Name = "ClientGM",
                   superUser = false
               });
            // Name is "?" for this key and its unpadded twin below. Only the key and the program
            // list identify the entry.
            ZenneRelSecurityList.Add(
              new ZenneRelSecurity {
                  ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                  HASPKeyNumber = "0782006130"  ,
                  Name = "?",
                  superUser = false
              });


            // The unpadded twin of "0782006130". It also has the name "?".
            ZenneRelSecurityList.Add(
              new ZenneRelSecurity {
                  ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                  HASPKeyNumber = "782006130"  ,
                  Name = "?",
                  superUser = false
              });


            // The first ClientNX key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                    HASPKeyNumber = "621922628"  , 
                    Name = "ClientNX",
                    superUser = false
                });

            // This literal has eleven digits, so it matches only a key whose text is exactly this
            // string.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                   HASPKeyNumber = "50000006629"  , 
                   Name = "ClientNX",
                   superUser = false
               });



            // The third ClientNX key, with nine digits and no padded twin.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                    HASPKeyNumber = "555680737"  , 
                    Name = "ClientNX",
                    superUser = false
                });



            // The fourth ClientNX key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                    HASPKeyNumber = "426698986"  , 
                    Name = "ClientNX",
                    superUser = false
                });


            // Duplicate of key "5000055024" above (name "ClientGD"). This entry adds the WMS XL
            // tool.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                    HASPKeyNumber = "5000055024",
                    Name = "ClientGd",
                    superUser = false
                });

            // The WMS pair for ClientMP.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                    HASPKeyNumber = "5000010259" , 
                    Name = "ClientMP",
                    superUser = false
                });


            // The first ClientWL key.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                    HASPKeyNumber = "2072447240"  , 
                    Name = "ClientWL",
                    superUser = false
                });

            // The second ClientWL key, with nine digits.
            ZenneRelSecurityList.Add(
               new ZenneRelSecurity {
                   ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                   HASPKeyNumber = "101277012"  , 
                   Name = "ClientWL",
                   superUser = false
               });

            // A nine-digit key with the WMS pair.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                    HASPKeyNumber = "667156571"  , 
                    Name = "ClientIN",
                    superUser = false
                });


            // An eight-character key. Only this exact text matches.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                    HASPKeyNumber = "37300891" , 
                    Name = "ClientIM",
                    superUser = false
                });

            // Duplicate of key "5000059512" above (name "ClientIT"). This entry adds the WMS XL
            // tool.
            ZenneRelSecurityList.Add(
                new ZenneRelSecurity {
                    ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                    HASPKeyNumber = "5000059512",
                    Name = "ClientIt",
                    superUser = false
                });

            // The last registry row. Rows added after it go to the end of the list.
            ZenneRelSecurityList.Add(
                 new ZenneRelSecurity {
                     ProgramList = new List<string> {
                          Settings.programIdWorkflowWorkerWelbelioWMSERPXL,
                          Settings.programIdWorkflowWorkerWelbelioWMSERPOPTIMA
                   },
                     HASPKeyNumber = "1025187492"  , 
                     Name = "ClientPT",
                     superUser = false
                 });

            // Dictionary.Add throws ArgumentException if a document type is added twice, so each
            // AocsDocument.DocumentTypes value may appear only once below. Several types share an
            // ERP code and symbol, so a reverse lookup by code or symbol cannot tell them apart.
            AocsDocumentTypeDic = new Dictionary<AocsDocument.DocumentTypes, AocsDocumentTypeRules>();

            // Per-document-type rules. Customer1/2/3 mark which parties the document requires, and
            // Warehouse1/2 mark the source and target warehouse. OptimaDocumentType is the ERP
            // class, and OptimaKind is that class times 1000 plus a variant, e.g. 301 → 301000 for
            // the base document and 301002 for the value correction.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.WZ,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = true,
                    Description = "Wydanie zewnętrzne",
                    OptimaDocumentType = 306,
                    OptimaKind = 306000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "WZ"
                });
            // Reservation: 308 × 1000 + 0 = 308000.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.RO,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = true,
                    Description = "Rezerwacja odbiorcy",
                    OptimaDocumentType = 308,
                    OptimaKind = 308000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "RO"
                });
            // MM is the only type with Warehouse2 = true, since a transfer needs a target
            // warehouse. It has no customers.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.MM,
                new AocsDocumentTypeRules {
                    Customer1 = false,
                    Customer2 = false,
                    Description = "Przesuniecie MM",
                    OptimaDocumentType = 312,
                    OptimaKind = 312000,
                    Warehouse1 = true,
                    Warehouse2 = true,
                    Symbol = "MM"
                });
            // External receipt: 307 → 307000.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.PZ,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = true,
                    Description = "Przyjęcie zewnętrzne",
                    OptimaDocumentType = 307,
                    OptimaKind = 307000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "PZ"
                });
            // Internal product receipt. It needs no customers and one warehouse.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.PWP,
                new AocsDocumentTypeRules {
                    Customer1 = false,
                    Customer2 = false,
                    Description = "Przyjęcie wewnętrzne produktów",
                    OptimaDocumentType = 317,
                    OptimaKind = 317000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "PWP"
                });
            // Purchase invoice, the base of the 301 family: 301 × 1000 + 0.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.FZ,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = true,
                    Description = "Faktura zakupu",
                    OptimaDocumentType = 301,
                    OptimaKind = 301000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "FZ"
                });
            // The three purchase-invoice corrections share class 301 and differ only by variant 1,
            // 2 and 3 in OptimaKind.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.FZKI,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = true,
                    Description = "Korekta ilościowa faktury zakupu",
                    OptimaDocumentType = 301,
                    OptimaKind = 301001,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "FZKI"
                });
            // Value correction: variant 2 gives 301002.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.FZKW,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = true,
                    Description = "Korekta wartościowa faktury zakupu",
                    OptimaDocumentType = 301,
                    OptimaKind = 301002,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "FZKW"
                });
            // VAT-rate correction: variant 3 gives 301003.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.FZKV,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = true,
                    Description = "Korekta stawki vat faktury zakupu",
                    OptimaDocumentType = 301,
                    OptimaKind = 301003,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "FZKV"
                });
            // Only this type and FakturaMarza set Customer3. The other types leave it at its
            // default.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.FS,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = true,
                    Customer3 = true,
                    Description = "Faktura sprzedaży",
                    OptimaDocumentType = 302,
                    OptimaKind = 302000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "FS"
                });
            // Same symbol "FS" as the plain sales invoice. Variant 007 in the kind is what
            // separates it.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.FS_fromPA,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = true,
                    Description = "Faktura sprzedaży z paragonu",
                    OptimaDocumentType = 302,
                    OptimaKind = 302007,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "FS"
                });
            // Inventory sheet. It needs no customers.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.AI,
                new AocsDocumentTypeRules {
                    Customer1 = false,
                    Customer2 = false,
                    Description = "Podkładka inwentaryzacyjna",
                    OptimaDocumentType = 311,
                    OptimaKind = 311000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "AI"
                });
            // External issue and receipt require one customer only (Customer2 = false).
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.RW,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = false,
                    Description = "Rozchód zewnętrzny",
                    OptimaDocumentType = 304,
                    OptimaKind = 304000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "RW"
                });
            // Class 303 gives 303000. It needs one customer.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.PW,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = false,
                    Description = "Przychód zewnętrzny",
                    OptimaDocumentType = 303,
                    OptimaKind = 303000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "PW"
                });
            // Supplier order: 309 → 309000.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.ZD,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = false,
                    Description = "Zamówienie dostawcy",
                    OptimaDocumentType = 309,
                    OptimaKind = 309000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "ZD"
                });
            // Opening balance. The symbol "BOM" differs from the enum name BO.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.BO,
                new AocsDocumentTypeRules {
                    Customer1 = false,
                    Customer2 = false,
                    Description = "Bilans otwarcia",
                    OptimaDocumentType = 310,
                    OptimaKind = 310000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "BOM"
                });
            // Receipt: 305 × 1000 = 305000.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.PA,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = true,
                    Description = "Paragon",
                    OptimaDocumentType = 305,
                    OptimaKind = 305000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "PA"
                });
            // Pro-forma: 320 → 320000.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.FPF,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = true,
                    Description = "Faktura Pro-Forma",
                    OptimaDocumentType = 320,
                    OptimaKind = 320000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "FPF"
                });
            // The margin invoice uses exactly the same class, kind and symbol as FakturaSprzedazy,
            // so the ERP codes cannot tell the two apart. Only the enum key and Description
            // differ.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.FSM,
                new AocsDocumentTypeRules {
                    Customer1 = true,
                    Customer2 = true,
                    Customer3 = true,
                    Description = "Faktura marża",
                    OptimaDocumentType = 302,
                    OptimaKind = 302000,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "FS"
                });
            // Sales-invoice corrections set no required customers, unlike the purchase
            // corrections, which require two.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.FAKI,
                new AocsDocumentTypeRules {
                    Customer1 = false,
                    Customer2 = false,
                    Description = "Korekta ilościowa faktury sprzedaży",
                    OptimaDocumentType = 302,
                    OptimaKind = 302001,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "FAKI"
                });
            // Sales value correction: 302002.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.FAKW,
                new AocsDocumentTypeRules {
                    Customer1 = false,
                    Customer2 = false,
                    Description = "Korekta wartościowa faktury sprzedaży",
                    OptimaDocumentType = 302,
                    OptimaKind = 302002,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "FAKW"
                });
            // Sales VAT correction: 302003.
            AocsDocumentTypeDic.Add(AocsDocument.DocumentTypes.FAKV,
                new AocsDocumentTypeRules {
                    Customer1 = false,
                    Customer2 = false,
                    Description = "Korekta stawiki vat faktury sprzedaży",
                    OptimaDocumentType = 302,
                    OptimaKind = 302003,
                    Warehouse1 = true,
                    Warehouse2 = false,
                    Symbol = "FAKV"
                });
        }
    }
}
