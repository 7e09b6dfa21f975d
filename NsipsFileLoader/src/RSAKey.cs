/*
 * Holds the text of an RSA key XML file, read whole, which NsipsEncryptedFile passes to
 * FromXmlString. The parameterless constructor leaves the text null.
 */
using System;
using System.IO;

namespace NsipsFileLoader
{
    /// <summary>
    /// RSA鍵情報
    /// </summary>
    internal class RSAKey
    {
        /// <summary>
        /// RSA鍵情報XML文字列
        /// </summary>
        private String FRsaKeyXmlString;

        /// <summary>
        /// RSA鍵情報XML文字列
        /// </summary>
        public String RsaKeyXmlString
        {
            get
            {
                // Returns null for an instance built with the parameterless constructor.
                return FRsaKeyXmlString;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RSAKey()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="rsa_key_file">RSA鍵情報XMLファイル</param>
        public RSAKey(String rsa_key_file)
        {
            // Throws when the file is missing or the path is empty, and NsipsEncryptedFile.Create
            // turns that into -1.
            StreamReader reader = new StreamReader(rsa_key_file);
            FRsaKeyXmlString = reader.ReadToEnd();
            reader.Close();
        }

    }
}
