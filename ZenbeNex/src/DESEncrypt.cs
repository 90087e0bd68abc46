using System;
using System.Security.Cryptography;
using System.Text;

namespace ZenbeNex
{
    /// <summary>
    /// DES (CBC, PKCS7) of UTF-8 text, written as upper-case hex so that it is safe in a URL and a
    /// form; every request to the web service and its encrypted fields use it. Key and IV are both
    /// the bytes of Key, which the server shares.
    /// </summary>
    class DESEncrypt
    {
        private const string Key = "ZenbeNex";

        /// <summary>
        /// 加密
        /// </summary>
        public static string Encrypt(string text)
        {
            using (DES des = Create())
            {
                return Convert.ToHexString(des.EncryptCbc(Encoding.UTF8.GetBytes(text), des.IV, PaddingMode.PKCS7));
            }
        }

        /// <summary>
        /// 解密; text that is not hex or not of this key throws
        /// </summary>
        public static string Decrypt(string text)
        {
            using (DES des = Create())
            {
                return Encoding.UTF8.GetString(des.DecryptCbc(Convert.FromHexString(text), des.IV, PaddingMode.PKCS7));
            }
        }

        private static DES Create()
        {
            DES des = DES.Create();
            des.Key = Encoding.ASCII.GetBytes(Key);
            des.IV = des.Key;
            return des;
        }
    }
}
