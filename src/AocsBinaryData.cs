using System;
using System.Collections.Generic;

namespace ZenneRel
{
    /// <summary>
    /// File stored in the ERP's binary data, taken from FilePath or, without one, from
    /// BinnaryDataArray. Id is set once it is saved; LinkList links it to articles.
    /// </summary>
    public class AocsBinaryData
    {
        #region Public Variables

        public int? Id { get; set; }
        public string Name { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public byte[] BinnaryDataArray { get; set; }
        public DateTime Version { get; set; }
        public List<AocsBinaryDataLink> LinkList { get; set; }

        #endregion
    }
}
