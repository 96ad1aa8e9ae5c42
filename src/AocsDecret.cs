/*
 * Plain data holders for a posting record. AocsDecret carries header dates, amounts and
 * identifiers, plus a list of AocsDecretElement lines, each with its own amount, account pair,
 * currency and rate values. Neither class validates or computes anything.
 */
using System;
using System.Collections.Generic;

namespace ZenneRel
{
    #region AocsDecret

    public class AocsDecret
    {
        public int DeN_DeNId { get; set; }
        public int DeN_Typ { get; set; }
        public DateTime DataKsiegowania { get; set; }
        public int Typ { get; set; }
        public string Kategoria { get; set; }
        public int DziennikId { get; set; }
        public string DziennikNazwa { get; set; }
        public int NrKsiegi { get; set; }
        public string IdentKsieg { get; set; }
        public DateTime DataDok { get; set; }
        public DateTime DataWys { get; set; }
        public DateTime DataOpe { get; set; }
        /// <summary>
        /// This is the only nullable header value, so null stays distinct from 0.
        /// </summary>
        public int? NrDziennika { get; set; }
        public string Dokument { get; set; }
        public decimal KwotaWn { get; set; }
        public decimal KwotaMa { get; set; }
        public int Zrodlo { get; set; }
        public string Opis { get; set; }
        public List<AocsDecretElement> elementy { get; set; }

        /// <summary>
        /// Starts elementy as an empty list so lines can be added straight away; the public setter
        /// can still replace it with null.
        /// </summary>
        public AocsDecret()
        {
            elementy = new List<AocsDecretElement>();
        }
    }

    public class AocsDecretElement
    {
        public string Opis { get; set; }
        public decimal Kwota { get; set; }
        public string KontoWn { get; set; }
        public string KontoMa { get; set; }
        public int DeNId { get; set; }
        public int Lp { get; set; }
        /// <summary>
        /// None of the DateTime members here is nullable, so any date never assigned reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DataWys { get; set; }
        public DateTime DataOpe { get; set; }
        public string Dokument { get; set; }
        public DateTime DataKur { get; set; }
        public string Kategoria { get; set; }
        public decimal KwotaWal { get; set; }
        public string Waluta { get; set; }
        public int KursNumer { get; set; }
        public int Platnosci { get; set; }
        public decimal KursL { get; set; }
        public decimal KursM { get; set; }
    }

    #endregion

}
