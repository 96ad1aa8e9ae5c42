/*
 * Exception for a document item whose VAT rate could not be resolved. Outside code creates it only
 * through ForDocumentItem or through deserialization, because the plain constructor is private.
 */
using System;
using System.Runtime.Serialization;

namespace ZenneRel.AocsException
{
    [Serializable]
    public class VatRateNotDefinedException : Exception
    {
        private VatRateNotDefinedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected VatRateNotDefinedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static VatRateNotDefinedException ForDocumentItem(AocsDocumentElement item, string countryCode, Exception innerException)
        {
            // innerException must not be null, since its Message is read. With inner message "X",
            // ArticleId 5, Kod "A1" and country "PL", the message becomes "X TowarId=5,
            // TowarKod=A1, KrajKod=PL".
            return new VatRateNotDefinedException(string.Format("{0} TowarId={1}, TowarKod={2}, KrajKod={3}" , innerException.Message, item.ArticleId , item.Kod , countryCode), innerException);
        }
    }
}
