/*
 * Encrypts and decrypts strings with Triple DES, using a key and IV stored as Base64 constants,
 * and carries ciphertext as Base64 text. The two internal wrappers pass those constants to private
 * helpers that run the bytes through a CryptoStream over a MemoryStream. CheckString builds on
 * both: it re-encrypts a plaintext, compares the result, and decrypts to confirm the round trip.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace SetConnString
{
    class GetSet3DES
    {
        private static readonly string _SKEY = "iXmY+xjkraAmsu1CLlXDClfjioomd0wa";
        private static readonly string _SIV = "9D/Sk4eTfVU=";
        /// <summary>
        /// The key is fixed and ECB mode is used, so equal plaintexts always give equal
        /// ciphertexts, and a direct string comparison works. Decryption runs only after the
        /// ciphertexts match, so a non-matching malformed input returns false without being
        /// decoded.
        /// </summary>
        internal static bool CheckString(string value, string encryptedValue)
        {
            string expectedEncrypted = GetEncryptString(value);
            string decryptedValue = expectedEncrypted == encryptedValue ? GetDecryptString(encryptedValue) : null;

            if(expectedEncrypted == encryptedValue && decryptedValue == value)
            {
                return true;
            }
            return false;
        }
        internal static string GetEncryptString(string Value)
        {
            return encryptString(Value, _SKEY, _SIV);
            
        }

        internal static string GetDecryptString(string Value)
        {
            return decryptString(Value, _SKEY, _SIV);
        }


        /// <summary>
        /// UTF-8 bytes are PKCS7-padded to a multiple of 8 bytes: a 5-byte string becomes 8 bytes,
        /// and an 8-byte string becomes 16 bytes, which is 24 Base64 characters.
        /// </summary>
        private static string encryptString(string Value, string sKey, string sIV)
        {
            SymmetricAlgorithm tc;
            tc = new TripleDESCryptoServiceProvider();
            tc.Key = Convert.FromBase64String(sKey);
            tc.IV = Convert.FromBase64String(sIV);
            tc.Mode = CipherMode.ECB;
            tc.Padding = PaddingMode.PKCS7;

            ICryptoTransform transform;
            transform = tc.CreateEncryptor(tc.Key, tc.IV);

            MemoryStream Mstrm;
            CryptoStream Cstrm;
            byte[] plaintxt;

            plaintxt = System.Text.Encoding.UTF8.GetBytes(Value);

            Mstrm = new MemoryStream();
            Cstrm = new CryptoStream(Mstrm, transform, CryptoStreamMode.Write);

            // write the entire block to the crypto stream and close it
            Cstrm.Write(plaintxt, 0, plaintxt.Length);
            // Writes the padded last block; without it, the final block never reaches Mstrm.
            Cstrm.FlushFinalBlock();
            Cstrm.Close();

            // MemoryStream.ToArray still returns the data after the stream is closed.
            return Convert.ToBase64String(Mstrm.ToArray());
        }

        private static string decryptString(string Value, string sKey, string sIV)
        {
            SymmetricAlgorithm tc;
            tc = new TripleDESCryptoServiceProvider();
            tc.Key = Convert.FromBase64String(sKey);
            tc.IV = Convert.FromBase64String(sIV);

            tc.Mode = CipherMode.ECB;
            tc.Padding = PaddingMode.PKCS7;

            ICryptoTransform transform;

            transform = tc.CreateDecryptor(tc.Key, tc.IV);

            MemoryStream Mstrm;
            CryptoStream Cstrm;
            byte[] ciphertxt;

            // Invalid Base64 throws FormatException here; a wrong length or bad padding throws
            // CryptographicException at FlushFinalBlock.
            ciphertxt = Convert.FromBase64String(Value);

            Mstrm = new MemoryStream();
            Cstrm = new CryptoStream(Mstrm, transform, CryptoStreamMode.Write);

            // write the entire block to the crypto stream and close it
            Cstrm.Write(ciphertxt, 0, ciphertxt.Length);
            // Strips the PKCS7 padding before the bytes are decoded as UTF-8.
            Cstrm.FlushFinalBlock();
            Cstrm.Close();

            return System.Text.Encoding.UTF8.GetString(Mstrm.ToArray());
        }
    }
}
