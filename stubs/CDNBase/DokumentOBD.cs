// Stand-in for the ERP's API (CDNBase), written from this library's calls: an entry of the
// document store (OBD) linked to a document. The library's code names no ERP object for it, so
// this plain one is named after the library's model (AocsDocumentOBD) and keeps what it is given.
using System.Collections.Generic;

namespace CDNBase
{
    public class DokumentOBD : Obiekt
    {
        public int DocumentODBType { get; set; }
        public int PodmiotType { get; set; }
        public int? PodmiotId { get; set; }
        public string CustomerCode { get; set; }
        public int? CatalogId { get; set; }
        public string SchemaName { get; set; }
        public string DocumentSymbol { get; set; }
        public string ForeignNumber { get; set; }
        public string Title { get; set; }
        public string RefersTo { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public List<string> FilePathList { get; set; }
        public Dictionary<string, string> FilePathDictionary { get; set; }
        public int? RealatedDocumentTypeId { get; set; }
        public int? RealatedDocumentId { get; set; }
    }
}
