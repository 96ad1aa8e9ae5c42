/*
 * Turns a COMException whose message contains " przekroczono stan o " (case-insensitive) into an
 * AocsOutOfStockException. Any other exception returns normally, so the caller must still rethrow
 * it.
 */
using System;
using System.Runtime.InteropServices;

namespace ZenneRel.AocsException
{
    public static class AocsCOMExceptionInfo
    {
        public static void CheckException(Exception ex)
        {
            var comError = ex as COMException;
            if (comError != null)
            {
                if (comError.Message.IndexOf(" przekroczono stan o ", StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    // Keeps the COM message but passes on the COM error's own inner exception, not
                    // the COMException itself.
                    throw new AocsOutOfStockException(comError.Message, comError.InnerException);
                }
            }
        }
    }
}
