namespace ZenneRel.LoginServices
{
    /// <summary>
    /// The 15 modules passed to the subscription login, in the order of its parameters.
    /// </summary>
    public class SubscriptionLoginModules
    {
        public bool ModulPodstawowy { get; set; }
        public bool ModulFinanseBasic { get; set; }
        public bool ModulFinansePro { get; set; }
        public bool ModulLogistykaBasic { get; set; }
        public bool ModulLogistykaPro { get; set; }
        public bool ModulRetailBasic { get; set; }
        public bool ModulRetailPro { get; set; }
        public bool ModulHrBasic { get; set; }
        public bool ModulHrPro { get; set; }
        public bool ModulDodatkowyFa { get; set; }
        public bool ModulDodatkowyCrm { get; set; }
        public bool ModulDodatkowyKh { get; set; }
        public bool ModulDodatkowyObd { get; set; }
        public bool ModulDodatkowyOw { get; set; }
        public bool ModulDodatkowySt { get; set; }

        public bool HasAnyModule
        {
            get
            {
                return ModulPodstawowy || ModulFinanseBasic || ModulFinansePro || ModulLogistykaBasic || ModulLogistykaPro ||
                    ModulRetailBasic || ModulRetailPro || ModulHrBasic || ModulHrPro || ModulDodatkowyFa || ModulDodatkowyCrm ||
                    ModulDodatkowyKh || ModulDodatkowyObd || ModulDodatkowyOw || ModulDodatkowySt;
            }
        }
    }

    public static class SubscriptionLoginModuleResolver
    {
        /// <summary>
        /// Takes the 17 standard module flags and the 15 subscription flags. Subscription flags are used
        /// as given when any of them is set. Otherwise each standard module is translated to the
        /// subscription module of its area: the tax book and cash/bank to Finanse, their "Plus" variants
        /// to Finanse Pro, trade to Logistyka (Handel Plus to Pro), retail to Retail, payroll to HR (XL to
        /// Pro), and the modules of the same name to the additional ones (FA, CRM, KH, OBD, ST). Analyses,
        /// the accounting office and service (ANL, BIU, SRW) have no subscription counterpart.
        /// </summary>
        public static SubscriptionLoginModules Resolve(bool kp, bool kh, bool khp, bool st, bool fa, bool magHandel, bool pk, bool pkxl,
            bool crm, bool anl, bool det, bool biu, bool srw, bool odb, bool kb, bool kbp, bool hap,
            bool podstawowy, bool finanseBasic, bool finansePro, bool logistykaBasic, bool logistykaPro, bool retailBasic, bool retailPro,
            bool hrBasic, bool hrPro, bool dodatkowyFa, bool dodatkowyCrm, bool dodatkowyKh, bool dodatkowyObd, bool dodatkowyOw, bool dodatkowySt)
        {
            var subscriptionModules = new SubscriptionLoginModules
            {
                ModulPodstawowy = podstawowy,
                ModulFinanseBasic = finanseBasic,
                ModulFinansePro = finansePro,
                ModulLogistykaBasic = logistykaBasic,
                ModulLogistykaPro = logistykaPro,
                ModulRetailBasic = retailBasic,
                ModulRetailPro = retailPro,
                ModulHrBasic = hrBasic,
                ModulHrPro = hrPro,
                ModulDodatkowyFa = dodatkowyFa,
                ModulDodatkowyCrm = dodatkowyCrm,
                ModulDodatkowyKh = dodatkowyKh,
                ModulDodatkowyObd = dodatkowyObd,
                ModulDodatkowyOw = dodatkowyOw,
                ModulDodatkowySt = dodatkowySt
            };
            if (subscriptionModules.HasAnyModule)
                return subscriptionModules;

            return new SubscriptionLoginModules
            {
                ModulFinanseBasic = kp || kb,
                ModulFinansePro = khp || kbp,
                ModulLogistykaBasic = magHandel,
                ModulLogistykaPro = hap,
                ModulRetailBasic = det,
                ModulHrBasic = pk,
                ModulHrPro = pkxl,
                ModulDodatkowyFa = fa,
                ModulDodatkowyCrm = crm,
                ModulDodatkowyKh = kh,
                ModulDodatkowyObd = odb,
                ModulDodatkowySt = st
            };
        }
    }
}
