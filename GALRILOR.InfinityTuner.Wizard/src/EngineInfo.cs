/*
 * Turns a string into AES ciphertext and back, using key and IV bytes held in the class, with
 * GetEngineInfoBase64 accepting the ciphertext as Base64 text. SetEngineInfo and GetEngineInfo set
 * the same key and IV on an Aes.Create instance, so text written by one reads back through the
 * other.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace GALRILOR.InfinityTuner.Wizard
{
    internal static class EngineInfo
    {
        private static byte[] ENGINE_STRUCT = new byte[]
        {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        private static byte[] ENGINE_MASK = new byte[]
        {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        /// <summary>
        /// An empty string is rejected with the same ArgumentNullException as null.
        /// </summary>
        public static byte[] SetEngineInfo(string plainText )
        {
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");
            byte[] encrypted;

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = ENGINE_STRUCT;
                aesAlg.IV = ENGINE_MASK;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for encryption. 
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                        // ToArray runs only after the writer is disposed, which also closes the
                        // CryptoStream and writes its final padded block; read any earlier, the
                        // last block would be missing. MemoryStream.ToArray still works after the
                        // stream has been disposed.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }
            return encrypted;
        }

        /// <summary>
        /// Null or empty input throws before the try; any failure during decryption, such as bad
        /// padding from mismatched data, returns a fixed message instead of throwing.
        /// </summary>
        public static string GetEngineInfo(byte[] Text )
        {
            if (Text == null || Text.Length <= 0)
                throw new ArgumentNullException("Text");

            string contents = null;

            try
            {
                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = ENGINE_STRUCT;
                    aesAlg.IV = ENGINE_MASK;

                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                    using (MemoryStream msDecrypt = new MemoryStream(Text))
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            {
                                // Read the decrypted bytes from the decrypting stream and place them in a string.
                                contents = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                contents = "Invalid Engine Info...";
            }

            return contents;
        }

        /// <summary>
        /// Convert.FromBase64String throws FormatException on malformed text; an empty string
        /// decodes to no bytes, which GetEngineInfo then rejects.
        /// </summary>
        public static string GetEngineInfoBase64(String base64String)
        {
            var bytes = System.Convert.FromBase64String(base64String);
            return GetEngineInfo(bytes);
        }        
    }
}
