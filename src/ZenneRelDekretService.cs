/*
 * Wraps a ZenneRelService, held in aocs, for saving AocsDecret records under AocsDecretRules. Both
 * public save methods call the SaveDekret overload with an out document number: one returns its
 * bool and the other the number. GetJournalIdByCode resolves a journal symbol to its Dzi_DziId.
 */
using System.Collections.Generic;
using System.Data;

namespace ZenneRel
{
    public partial class ZenneRelDekretService
    {
        /// <summary>
        /// Set once by a constructor; the parameterless one creates its own ZenneRelService.
        /// </summary>
        readonly ZenneRelService aocs;


        public ZenneRelDekretService()
        {
            aocs = new ZenneRelService();
        }

        public ZenneRelDekretService(ZenneRelService optimaService)
        {
            aocs = optimaService;
        }
        
        public bool SaveDekret(AocsDecret aocsDecret, AocsDecretRules rules)
        {
            string docNumber;
            return SaveDekret(aocsDecret, rules, out docNumber);
        }

        public string SaveDekretReturnDocNo(AocsDecret aocsDecret, AocsDecretRules rules)
        {
            string docNumber;
            SaveDekret(aocsDecret, rules, out docNumber);
            return docNumber;
        }

        #region private methods & properties

        private CDNBase.AdoSession SesjaAddDecret;

        /// <summary>
        /// Returns null for a blank code or an unmatched symbol, otherwise the first Dzi_DziId; it
        /// queries through a new ZenneRelService rather than aocs.
        /// </summary>
        public int? GetJournalIdByCode(string journalCode)
        {
            if (string.IsNullOrWhiteSpace(journalCode)) return null;
            const string query = @"Select top 1
                         Dzi_DziId From CDN.Dzienniki
                         WHERE
                         Dzi_Symbol = @JournalCode";

            var service = new ZenneRelService();
            var parameters = new List<System.Data.SqlClient.SqlParameter>();
            parameters.Add(new System.Data.SqlClient.SqlParameter("@JournalCode", journalCode));
            var dt = service.sqlQuery2(query, parameters);

            if (dt == null || dt.Rows.Count == 0)
                return null;
            return dt.Rows[0].Field<int>("Dzi_DziId");
        }
        #endregion private methods & properties
    }
}
