/*
 * A plain options object for copying a document. Flags choose which prices, warehouses and dates
 * are copied, while strings and a nullable number give output values. The bools default to false
 * and the rest to null.
 */
namespace ZenneRel.Rules
{
    public class CopyDocumentRules
    {
        public bool CopyPrices { get; set; }
        public bool CopyWarehouse1 { get; set; }
        public bool CopyWarehouse2 { get; set; }
        public bool CopyDateDok { get; set; }
        public bool CopyDateWyst { get; set; }
        public bool CopyDateSale { get; set; }
        public string OutputWarehouse1Code { get; set; }
        public string OutputWarehouse2Code { get; set; }
        public int? OutputPriceTypeLp { get; set; }
        public string AttributeCode_SourceDocumentNumber { get; set; }
        public string SeriaFormat { get; set; }
    }
}
