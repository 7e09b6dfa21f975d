/*
 * Builds an encrypted container from one input file. Create reads the file and draws 16 random
 * bytes. It RSA-encrypts those bytes with the public key named in LoaderOptions and hashes them
 * into 32 bytes that give both the AES IV and the AES key. It then encrypts the file with
 * AES-128-CBC and assembles into FFileBody a version byte, big-endian lengths, both ciphertexts
 * and a SHA-256 digest. Save writes FFileBody to disk. Create only appends, so Flush must empty
 * the instance before it builds a second file. Create and Save return 0 on success and -1 on any
 * exception.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace NsipsFileLoader
{
    /// <summary>
    /// NSIPS暗号化ファイル生成クラス
    /// </summary>
    internal class NsipsEncryptedFile
    {
        /// <summary>
        /// 固定AES鍵生成用シード
        /// </summary>
        private const string AES_KEY_SEED = "NSIPS File Uploader v1.00";

        /// <summary>
        /// フォーマットバージョン
        /// </summary>
        private const Byte FORMAT_VERSION = 0x10;

        /// <summary>
        /// フォーマットバージョン
        /// </summary>
        private Byte FFormatVersion;

        /// <summary>
        /// ペイロード長
        /// </summary>
        private UInt32 FPayloadLength;

        /// <summary>
        /// EncryptedAESKeyBase長
        /// </summary>
        private UInt16 FEncryptedAESKeyBaseLength;

        /// <summary>
        /// EncryptedAESKeyBase
        /// </summary>
        private Byte[] FEncryptedAESKeyBase;

        /// <summary>
        /// EncryptedFile長
        /// </summary>
        private UInt32 FFileDataLength;

        /// <summary>
        /// ファイルデータ
        /// </summary>
        private Byte[] FFileData;

        /// <summary>
        /// MAC
        /// </summary>
        private Byte[] FMac;

        /// <summary>
        /// RSA鍵情報
        /// </summary>
        private RSAKey FRsaKey = new RSAKey();
        
        /// <summary>
        /// ファイル生成データ
        /// </summary>
        private List<Byte> FFileBody = new List<Byte>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NsipsEncryptedFile()
        {
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~NsipsEncryptedFile()
        {
            if (FFileBody != null)
            {
                FFileBody = null;
            }
        }

        /// <summary>
        /// byt配列を取得
        /// </summary>
        /// <param name="value">2byte値</param>
        /// <returns>byt配列</returns>
        private Byte[] GetByteArray(UInt16 value)
        {
            // BitConverter yields host byte order, and the array is reversed on little-endian
            // hosts so the field is always big-endian: 0x0102 is written as {0x01, 0x02}.
            Byte[] bytes = BitConverter.GetBytes(value);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            return bytes;
        }

        /// <summary>
        /// byt配列を取得
        /// </summary>
        /// <param name="value">4byte値</param>
        /// <returns>byt配列</returns>
        private Byte[] GetByteArray(UInt32 value)
        {
            // Works like the 2-byte form, so 406 (0x00000196) is written as {0x00, 0x00, 0x01,
            // 0x96}.
            Byte[] bytes = BitConverter.GetBytes(value);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            return bytes;
        }
        
        /// <summary>
        /// データフラッシュ処理
        /// </summary>
        public void Flush()
        {
            // Resets everything Create fills except FFormatVersion, which Create sets to the same
            // constant again. Clearing FFileBody matters most, because Create appends to it.
            FPayloadLength = 0;
            FEncryptedAESKeyBaseLength = 0;
            FEncryptedAESKeyBase = null;
            FFileDataLength = 0;
            FFileData = null;
            FMac = null;
            FFileBody.Clear();
        }

        /// <summary>
        /// 暗号化ファイル生成処理
        /// </summary>
        /// <returns></returns>
        public int Create(FileInfo base_file)
        {
            int RC = 0;
            byte[] BufFileSrc;
            string src_path = base_file.DirectoryName + "\\" + base_file.Name;
            try {
                // With FileShare.None the open fails while another handle holds the file, and
                // Create then returns -1.
                using (FileStream fs = new FileStream(src_path, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    long FileSize = base_file.Length;
                    BufFileSrc = new byte[FileSize];
                    // The whole file is loaded into memory at once, and the byte count comes from
                    // base_file.Length cast to int.
                    fs.Read(BufFileSrc, 0, (int)FileSize);
                }

                // 128bitランダムバイト
                byte[] RandomByte = new byte[16];
                // These 16 bytes are the only per-file secret. They go into the header
                // RSA-encrypted and are also hashed into the IV and key, so the private key alone
                // is enough to rebuild both through RsaDecrypt and AesDecrypt.
                RNGCryptoServiceProvider RNG = new RNGCryptoServiceProvider();
                RNG.GetBytes(RandomByte);

                // Formatバージョン
                FFormatVersion = FORMAT_VERSION;

                // AES鍵生成
                string target_path = LoaderOptions.GetInstance().RsaPublicKey;
                // A relative key path is joined to the DLL directory, and a rooted or empty path
                // is used unchanged. An empty path makes RSAKey's StreamReader throw, so Create
                // returns -1.
                if ((target_path.Length > 0) && (!Path.IsPathRooted(target_path)))
                {
                    target_path = string.Format("{0}\\{1}", LoaderTools.GetDllFilePath(), target_path);
                }
                RSAKey RsaKey = new RSAKey(target_path);
                // The RSA ciphertext is as long as the key modulus, for example 256 bytes for a
                // 2048-bit key, which fits the 2-byte length field.
                FEncryptedAESKeyBase = this.RsaEncrypt(RsaKey.RsaKeyXmlString, RandomByte);
                FEncryptedAESKeyBaseLength = (UInt16)FEncryptedAESKeyBase.Length;

                byte[] GenAesKey = this.GenerateAesKey(RandomByte);

                // ファイルデータ暗号化（AES）
                FFileData = this.AesEncrypt(BufFileSrc, GenAesKey);
                // PKCS7 always adds 1 to 16 bytes of padding, so a 100-byte file gives 112 bytes
                // and an empty file gives 16.
                FFileDataLength = (UInt32)FFileData.Length;

                // MAC計算（SHA-256）
                List<Byte> body = new List<Byte>();
                // The body is a 2-byte key length, the encrypted key, a 4-byte data length and the
                // encrypted data, and the digest covers exactly these bytes.
                body.AddRange(GetByteArray(FEncryptedAESKeyBaseLength));
                body.AddRange(FEncryptedAESKeyBase);
                body.AddRange(GetByteArray(FFileDataLength));
                body.AddRange(FFileData);

                byte[] tmp_array = body.ToArray();
                SHA256 Sha256 = new SHA256CryptoServiceProvider();
                // FMac is the 32-byte SHA-256 digest of the body and is computed without any key.
                FMac = Sha256.ComputeHash(tmp_array);

                // ペイロード長
                FPayloadLength = (UInt32)(tmp_array.Length + FMac.Length);

                // 本体ファイル内容
                FFileBody.Add(FFormatVersion);
                // The payload length counts the body plus the digest, not the version byte or this
                // field itself. For a 256-byte RSA block and a 100-byte file, the body is
                // 2+256+4+112 = 374, the payload is 374+32 = 406 and the file is 1+4+406 = 411
                // bytes.
                FFileBody.AddRange(GetByteArray(FPayloadLength));
                FFileBody.AddRange(tmp_array);
                FFileBody.AddRange(FMac);
            } catch {
                // Any failure while reading the file, loading the key or encrypting lands here.
                // Fields assigned before the failure keep their values until Flush.
                RC = -1;
            }

            return RC;
        }

        /// <summary>
        /// 暗号化ファイル保存処理
        /// </summary>
        /// <returns></returns>
        public int Save(string file_name)
        {
            try
            {
                // FileMode.Create truncates an existing file. If no successful Create preceded
                // Save, FFileBody is written as it stands: empty, or an earlier file's bytes when
                // Flush was skipped.
                using (FileStream fs = new FileStream(file_name, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    fs.Write(FFileBody.ToArray(), 0, FFileBody.Count);
                }
            }
            catch
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// AES鍵生成
        /// </summary>
        /// <returns>AES鍵バイト列</returns>
        private Byte[] GenerateAesKey(Byte[] randomBytes)
        {
            // The result is SHA-256(random bytes || SHA-256(ASCII of AES_KEY_SEED)), 32 bytes
            // long. The inner hash is the same for every file, so only the random bytes make the
            // result differ.
            List<byte> Buffer = new List<byte>();

            Buffer.AddRange(randomBytes);

            SHA256 Sha256 = new SHA256CryptoServiceProvider();
            Byte[] Sha256Key = Sha256.ComputeHash(System.Text.Encoding.ASCII.GetBytes(AES_KEY_SEED));
            Buffer.AddRange(Sha256Key);
            byte[] Sha256Data1 = Sha256.ComputeHash(Buffer.ToArray());

            return Sha256Data1;
        }
        
        /// <summary>
        /// AES暗号化
        /// </summary>
        /// <param name="src">AES暗号化対象データ</param>
        /// <param name="nsips_aes_key">NSIPS AES鍵</param>
        /// <returns>AES暗号文</returns>
        private Byte[] AesEncrypt(Byte[] src, Byte[] nsips_aes_key)
        {
            Byte[] iv = new Byte[16];
            Byte[] key = new Byte[16];
            // The first 16 bytes of the hash become the IV and the last 16 become the AES-128 key.
            // nsips_aes_key must hold at least 32 bytes, or Array.Copy throws.
            Array.Copy(nsips_aes_key, 0, iv, 0, iv.Length);
            Array.Copy(nsips_aes_key, 16, key, 0, key.Length);
            return (this.AesEncrypt(src, iv, key));
        }

        /// <summary>
        /// AES復号化
        /// </summary>
        /// <param name="src">AES復号化対象データ</param>
        /// <param name="nsips_aes_key">NSIPS AES鍵</param>
        /// <returns>AES復号化文</returns>
        private Byte[] AesDecrypt(Byte[] src, Byte[] nsips_aes_key)
        {
            Byte[] iv = new Byte[16];
            Byte[] key = new Byte[16];
            // Uses the same split as the encrypting overload, so the same 32 bytes reproduce the
            // same IV and key.
            Array.Copy(nsips_aes_key, 0, iv, 0, iv.Length);
            Array.Copy(nsips_aes_key, 16, key, 0, key.Length);
            return (this.AesDecrypt(src, iv, key));
        }

        /// <summary>
        /// AES暗号化
        /// </summary>
        /// <param name="src">AES暗号化対象データ</param>
        /// <param name="iv">AES暗号化用IV</param>
        /// <param name="key">AES暗号化用鍵</param>
        /// <returns>AES暗号文</returns>
        private Byte[] AesEncrypt(Byte[] src, Byte[] iv, Byte[] key)
        {
            AesCryptoServiceProvider agent = new AesCryptoServiceProvider();
            // The 128-bit block and key sizes match the 16-byte arrays, and assigning a key of any
            // other length throws.
            agent.BlockSize = 128;
            agent.KeySize = 128;
            agent.IV = iv;
            agent.Key = key;
            agent.Mode = CipherMode.CBC;
            agent.Padding = PaddingMode.PKCS7;

            using (ICryptoTransform encryptor = agent.CreateEncryptor())
            {
                // TransformFinalBlock encrypts the whole input in one call and appends PKCS7
                // padding.
                return encryptor.TransformFinalBlock(src, 0, src.Length);
            }
        }

        /// <summary>
        /// AES復号化
        /// </summary>
        /// <param name="src">AES復号化対象データ</param>
        /// <param name="iv">AES暗号化用IV</param>
        /// <param name="key">AES暗号化用鍵</param>
        /// <returns>AES復号文</returns>
        private Byte[] AesDecrypt(Byte[] src, Byte[] iv, Byte[] key)
        {
            AesCryptoServiceProvider agent = new AesCryptoServiceProvider();
            agent.BlockSize = 128;
            agent.KeySize = 128;
            agent.IV = iv;
            agent.Key = key;
            agent.Mode = CipherMode.CBC;
            agent.Padding = PaddingMode.PKCS7;

            using (ICryptoTransform decryptor = agent.CreateDecryptor())
            {
                // Throws CryptographicException when the padding does not check out, for example
                // with a wrong key or altered data.
                return decryptor.TransformFinalBlock(src, 0, src.Length);
            }
        }

        /// <summary>
        /// RSA暗号化
        /// </summary>
        /// <param name="modulus">RSA暗号化用モジュラス（Byte)</param>
        /// <param name="exponent">RSA暗号化用指数（Byte)</param>
        /// <param name="src">RSA暗号化対象データ</param>
        /// <returns>RSA暗号文</returns>
        private Byte[] RsaEncrypt(Byte[] modulus, Byte[] exponent, Byte[] src)
        {
            RSACryptoServiceProvider agent = new RSACryptoServiceProvider();
            RSAParameters param = new RSAParameters();
            // RSAParameters takes modulus and exponent as big-endian bytes. Encrypt with false
            // uses PKCS#1 v1.5 padding, so src must be at least 11 bytes shorter than the modulus.
            param.Modulus = modulus;
            param.Exponent = exponent;
            agent.ImportParameters(param);
            return agent.Encrypt(src, false);
        }
        
        /// <summary>
        /// RSA暗号化
        /// </summary>
        /// <param name="src">RSA暗号化対象データ</param>
        /// <returns>RSA暗号文</returns>
        private Byte[] RsaEncrypt(String rsa_key_xml_string, Byte[] src)
        {
            RSACryptoServiceProvider agent = new RSACryptoServiceProvider();
            // XML holding only the public parameters is enough for Encrypt.
            agent.FromXmlString(rsa_key_xml_string);
            return agent.Encrypt(src, false);
        }

        /// <summary>
        /// RSA復号化
        /// </summary>
        /// <param name="src">RSA復号化対象データ</param>
        /// <returns>RSA復号文</returns>
        private Byte[] RsaDecrypt(String rsa_key_xml_string, Byte[] src)
        {
            RSACryptoServiceProvider agent = new RSACryptoServiceProvider();
            agent.FromXmlString(rsa_key_xml_string);
            // Decrypt needs the private parameters in the XML and throws without them.
            return agent.Decrypt(src, false);
        }

    }

}
