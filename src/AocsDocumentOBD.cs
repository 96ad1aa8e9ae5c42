/*
 * Carries the descriptive data for one document as plain mutable properties, with no validation or
 * logic of its own. Callers fill an instance in and read it back, and nothing here checks that the
 * fields agree with one another. DocumentODBType starts as Firmowy because its backing field has
 * an initializer. PodmiotType starts at its enum's zero value. Every string, nullable id, list and
 * dictionary starts as null.
 */
using System.Collections.Generic;

namespace ZenneRel
{
    public class AocsDocumentOBD
    {
        #region Private Nullable

        private AocsDocumentODBPodmiotTypes _podmiotType;

        private string _foreignNumber;
        private int? _podmiotId;
        private string _customerCode;
        private string _title;
        private string _refersTo;
        private string _filePath;
        private string _fileName;
        /// <summary>
        /// Neither collection is created by this class, so readers must handle null before
        /// enumerating or adding entries.
        /// </summary>
        private List<string> _filePathList;
        private Dictionary<string, string> _filePathDictionary;

        /// <summary>
        /// A null id means nothing was assigned; zero is a separate, real value and is not treated
        /// as absent.
        /// </summary>
        private int? _realatedDocumentTypeId;
        private int? _realatedDocumentId;

        #endregion

        #region Pulic Nullable

        /// <summary>
        /// Backed by a field declared at the end of the class; that field's initializer supplies
        /// the starting value.
        /// </summary>
        public AocsDocumentODBTypes DocumentODBType
        {
            get { return _documentODBType; }
            set { _documentODBType = value; }
        }

        public AocsDocumentODBPodmiotTypes PodmiotType
        {
            get { return _podmiotType; }
            set { _podmiotType = value; }
        }

        public int? CatalogId { get; set; }

        public string SchemaName { get; set; }

        public string DocumentSymbol { get; set; }

        public string ForeignNumber
        {
            get { return _foreignNumber; }
            set { _foreignNumber = value; }
        }

        public int? PodmiotId
        {
            get { return _podmiotId; }
            set { _podmiotId = value; }
        }

        public string CustomerCode
        {
            get { return _customerCode; }
            set { _customerCode = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string RefersTo
        {
            get { return _refersTo; }
            set { _refersTo = value; }
        }

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public List<string> FilePathList
        {
            get { return _filePathList; }
            set { _filePathList = value; }
        }

        public Dictionary<string,string> FilePathDictionary
        {
            get { return _filePathDictionary; }
            set { _filePathDictionary = value; }
        }

        public int? RealatedDocumentTypeId
        {
            get { return _realatedDocumentTypeId; }
            set { _realatedDocumentTypeId = value; }
        }

        public int? RealatedDocumentId
        {
            get { return _realatedDocumentId; }
            set { _realatedDocumentId = value; }
        }

        #endregion

        #region Default Values

        /// <summary>
        /// Field initializers run before any constructor body, so each new instance reports Firmowy
        /// until a caller assigns another type.
        /// </summary>
        private AocsDocumentODBTypes _documentODBType = AocsDocumentODBTypes.Firmowy;

        #endregion
    }
}
