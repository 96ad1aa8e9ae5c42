/*
 * Exception that AocsCOMExceptionInfo throws when a COM error message matches its stock-limit
 * phrase. It adds no members of its own.
 */
using System;

namespace ZenneRel.AocsException
{
    public class AocsOutOfStockException : Exception
    {
        public AocsOutOfStockException(string message) : base(message)
        {
        }

        public AocsOutOfStockException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
