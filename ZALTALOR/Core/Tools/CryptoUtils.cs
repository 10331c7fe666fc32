/*
 * Turns strings into AES ciphertext and back, in two separate pairs that share one KEY and IV.
 * Encrypt and Decrypt use KEY as it is and carry the ciphertext as uppercase hex. Encrypt64 and
 * Decrypt64 use the SHA-256 hash of KEY and carry it as Base64. Because the keys differ, text from
 * one pair cannot be read by the other. Every method swallows all exceptions and returns an empty
 * string on failure.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ZALTALOR.Core.Tools
{
    public static class CryptoUtils
    {
        /// <summary>
        /// Aes accepts only 16, 24 or 32-byte keys, so the ASCII length of this text decides
        /// whether Encrypt and Decrypt can run; a rejected key throws inside the try and yields an
        /// empty result.
        /// </summary>
        static readonly byte[] KEY = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_");
        /// <summary>
        /// Must be 16 bytes, the AES block size; it is the same on every call, so a given string
        /// always encrypts to the same output.
        /// </summary>
        static readonly byte[] IV = Encoding.ASCII.GetBytes("IV_PLACEHOLDER__");

        public static String Encrypt(String str)
        {
            String result = "";
            try
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Key = KEY;
                    aes.IV = IV;

                    // Encryption
                    using (var msEncrypt = new MemoryStream())
                    {
                        // Aes.Create defaults to CBC with PKCS7 padding, so the ciphertext is the
                        // UTF-8 plaintext length rounded up to a multiple of 16, plus a full extra
                        // block when it already is one.
                        using (var encryptor = aes.CreateEncryptor(aes.Key, aes.IV))
                        using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        using (var swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(str);
                        }
                        // The buffer is read only after the writer block has disposed the
                        // CryptoStream, because disposal writes the final padded block. Each byte
                        // becomes two uppercase hex digits, e.g. 10 becomes "0A".
                        foreach (byte b in msEncrypt.ToArray())
                        {
                            result += b.ToString("X2");
                        }
                    }
                }
            }
            catch
            { }

            return result;
        }

        public static String Decrypt(String str)
        {
            string plaintext = "";
            try
            {
                 using (Aes aes = Aes.Create())
                {
                    aes.Key = KEY;
                    aes.IV = IV;

                    // Decrypt
                    byte[] bytes = new byte[str.Length / 2];
                    string hex = "0123456789ABCDEF";
                    for (int i = 0; i < str.Length / 2; i++)
                    {
                        // Each character pair is looked up in the uppercase digit table, as
                        // Encrypt produces it, so "4F" gives 4*16+15 = 79; the integer division
                        // drops an odd final character.
                        bytes[i] = (byte)(hex.IndexOf(str[i * 2]) * 16 + hex.IndexOf(str[(i * 2) + 1]));
                    }
                    using (MemoryStream msDecrypt = new MemoryStream(bytes))
                    {
                        using (var decryptor = aes.CreateDecryptor(aes.Key, aes.IV))
                        using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        using (var srDecrypt = new StreamReader(csDecrypt))
                        {
                            // A wrong key, truncated data or bad padding throws here and the catch
                            // returns the empty string, the same result as for an empty plaintext.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
            catch
            { }
            return plaintext;
        }

        public static String Encrypt64(String str)
        {
            String result = "";
            try
            {
                using (Aes aes = Aes.Create())
                {
                    SHA256 sha256 = SHA256.Create();
                    // Hashing always yields 32 bytes, so this pair uses AES-256 whatever the
                    // length of KEY.
                    aes.Key = sha256.ComputeHash(KEY);
                    aes.IV = IV;

                    // Encryption
                    using (var msEncrypt = new MemoryStream())
                    {
                        using (var encryptor = aes.CreateEncryptor(aes.Key, aes.IV))
                        using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        using (var swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(str);
                        }
                        byte[] results = msEncrypt.ToArray();
                        result = Convert.ToBase64String(results, 0, results.Length);
                    }
                }
            }
            catch
            { }

            return result;
        }

        public static String Decrypt64(String str)
        {
            string plaintext = "";
            try
            {
                using (Aes aes = Aes.Create())
                {
                    SHA256 sha256 = SHA256.Create();
                    aes.Key = sha256.ComputeHash(KEY);
                    aes.IV = IV;

                    // Input that is not valid Base64 throws FormatException here, which the catch
                    // turns into an empty string.
                    using (MemoryStream msDecrypt = new MemoryStream(Convert.FromBase64String(str)))
                    {
                        using (var decryptor = aes.CreateDecryptor(aes.Key, aes.IV))
                        using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        using (var srDecrypt = new StreamReader(csDecrypt))
                        {
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
            catch
            { }
            return plaintext;
        }


    }
}
