/*
 * Encrypts and decrypts text with RijndaelManaged at its default 256-bit key and 128-bit block,
 * taking both key and IV from an Rfc2898DeriveBytes stream over the shared secret and the fixed
 * _salt. The derivation is deterministic, so the same secret always yields the same key and IV.
 * Output from EncryptStringAES therefore decrypts only with DecryptStringAES and that same secret,
 * and equal plaintexts give equal Base64 ciphertexts.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RalmeDor
{
    public static class Crypt
    {
        /// <summary>
        /// Shared by both methods; any change to these bytes makes earlier ciphertexts
        /// undecryptable.
        /// </summary>
        static byte[] _salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

        public static string EncryptStringAES(string plainText, string sharedSecret)
        {
            if (string.IsNullOrEmpty(plainText))
                throw new ArgumentNullException("plainText");
            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");

            string outStr = null; 
            RijndaelManaged aesAlg = null; 

            try
            {
                var key = new Rfc2898DeriveBytes(sharedSecret, _salt);

                aesAlg = new RijndaelManaged();
                // The key must be read before the IV because both come from one derived byte
                // stream: the first 32 bytes form the key and the next 16 the IV. The decrypt side
                // reads them in the same order.
                aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                aesAlg.IV = key.GetBytes(aesAlg.BlockSize / 8);

                var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                    // Read only after the CryptoStream is disposed, which flushes the last padded
                    // block; a 5-character ASCII string thus gives one 16-byte block, which is 24
                    // Base64 characters.
                    outStr = Convert.ToBase64String(msEncrypt.ToArray());
                }
            }
            finally
            {
                if (aesAlg != null)
                    aesAlg.Clear();
            }

            return outStr;
        }

        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            if (string.IsNullOrEmpty(cipherText))
                throw new ArgumentNullException("cipherText");
            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");

            RijndaelManaged aesAlg = null;

            string plaintext = null;

            try
            {
                var key = new Rfc2898DeriveBytes(sharedSecret, _salt);

                aesAlg = new RijndaelManaged();
                aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                aesAlg.IV = key.GetBytes(aesAlg.BlockSize / 8);

                var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                // Non-Base64 input fails here with FormatException; a wrong secret usually fails
                // on padding during ReadToEnd.
                using (MemoryStream msDecrypt = new MemoryStream(Convert.FromBase64String(cipherText)))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            plaintext = srDecrypt.ReadToEnd();
                        }
                }
            }
            finally
            {
                if (aesAlg != null)
                    aesAlg.Clear();
            }

            return plaintext;
        }
    }
}
