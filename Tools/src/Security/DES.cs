/*
 * Encrypts and decrypts strings with DES, turning UTF-8 text into Base64 ciphertext and back. The
 * key string's ASCII bytes serve as both key and IV, so both methods must receive the same key
 * string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Tools.Security
{
    public class DES
    {
        public static string DefaultKey = "CHANGEME";
        /// <summary>
        /// DES keys are 8 bytes and the provider rejects other lengths, so sKey must give exactly 8
        /// ASCII bytes. Non-ASCII characters encode as question marks.
        /// </summary>
        public static string Encrypt(string pToEncrypt, string sKey)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] inputByteArray = Encoding.UTF8.GetBytes(pToEncrypt);
                des.Key = Encoding.ASCII.GetBytes(sKey);
                des.IV = Encoding.ASCII.GetBytes(sKey);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    // FlushFinalBlock writes the padded last block; without it, the tail of the
                    // input would be missing from ms.
                    cs.FlushFinalBlock();
                    cs.Close();
                }
                string str = Convert.ToBase64String(ms.ToArray());
                ms.Close();
                return str;
            }



        }
        /// <summary>
        /// Invalid Base64, a wrong key or bad padding all return an empty string, which callers
        /// cannot tell apart from an encrypted empty string.
        /// </summary>
        public static string Decrypt(string pToDecrypt, string sKey)
        {
            try
            {
                byte[] inputByteArray = Convert.FromBase64String(pToDecrypt);
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                {
                    des.Key = Encoding.ASCII.GetBytes(sKey);
                    des.IV = Encoding.ASCII.GetBytes(sKey);
                    System.IO.MemoryStream ms = new System.IO.MemoryStream();
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        cs.FlushFinalBlock();
                        cs.Close();
                    }
                    string str = Encoding.UTF8.GetString(ms.ToArray());
                    ms.Close();
                    return str;
                }
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }
    }
}
