/*
 * Scans one directory for files whose names and first CSV header line mark them as eligible,
 * encrypts each eligible file into a local .bin copy, uploads that copy over SCP through WinSCP,
 * and deletes the source, or moves it into a per-run timestamped subfolder when any step fails.
 * Loader drives the work: UpdateNsipsFiles builds the TargetFile list, then PutNsipsFiles runs the
 * transfer either on the caller's thread or on a BackgroundWorker that routes progress through
 * ReportProgress to the Nortify delegates. Settings come from the LoaderOptions singleton, and
 * every outcome is appended to the shared FResult.Details, which each run clears first. While a
 * run lasts, a fixed-name file in the scanned directory is held open with FileShare.None and is
 * deleted afterwards. LoaderTools provides AES and machine-scoped DPAPI string protection, and
 * LoaderLog appends timestamped Shift-JIS lines.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;

namespace NsipsFileLoader
{
    /// <summary>
    /// Static helpers with no state: string encryption and decryption to and from Base64, and the
    /// folder of the running assembly.
    /// </summary>
    public class LoaderTools
    {
        /// <summary>
        /// Encrypts with AES-128 in CBC mode with PKCS7 padding. The key and IV are the UTF-8 bytes
        /// of the given strings, so each must encode to 16 bytes, for example 16 ASCII characters.
        /// For example, "abc" becomes 6 UTF-16 bytes, is padded to one 16-byte block and comes out
        /// as 24 Base64 characters.
        /// </summary>
        public static string ToBase64StringWithAesEncrypt(string src_str, string str_key, string str_iv)
        {
            AesCryptoServiceProvider aes_service_provider = new AesCryptoServiceProvider();
            aes_service_provider.BlockSize = 128;
            aes_service_provider.KeySize = 128;
            aes_service_provider.IV = Encoding.UTF8.GetBytes(str_iv);
            aes_service_provider.Key = Encoding.UTF8.GetBytes(str_key);
            aes_service_provider.Mode = CipherMode.CBC;
            aes_service_provider.Padding = PaddingMode.PKCS7;
            // The plaintext is encoded as UTF-16 (Encoding.Unicode), not UTF-8, so the decrypting
            // side must decode with Encoding.Unicode as well.
            byte[] clear_byte_array = Encoding.Unicode.GetBytes(src_str);
            using (ICryptoTransform encryptor = aes_service_provider.CreateEncryptor())
            {
                byte[] enc_byte_array = encryptor.TransformFinalBlock(clear_byte_array, 0, clear_byte_array.Length);
                return Convert.ToBase64String(enc_byte_array);
            }
        }

        /// <summary>
        /// Reverses ToBase64StringWithAesEncrypt with the same key, IV, mode and padding. The key
        /// and IV are assigned before the try, so a key or IV of the wrong length throws to the
        /// caller. Bad Base64, a wrong key or bad padding inside the try all return an empty
        /// string.
        /// </summary>
        public static string FromBase64StringWithAesDecrypt(string dst_str, string str_key, string str_iv)
        {
            AesCryptoServiceProvider aes_service_provider = new AesCryptoServiceProvider();
            aes_service_provider.BlockSize = 128;
            aes_service_provider.KeySize = 128;
            aes_service_provider.IV = Encoding.UTF8.GetBytes(str_iv);
            aes_service_provider.Key = Encoding.UTF8.GetBytes(str_key);
            aes_service_provider.Mode = CipherMode.CBC;
            aes_service_provider.Padding = PaddingMode.PKCS7;
            try
            {
                byte[] fromBaseStringArray = Convert.FromBase64String(dst_str);
                using (ICryptoTransform decryptor = aes_service_provider.CreateDecryptor())
                {
                    byte[] dec_byte_array = decryptor.TransformFinalBlock(fromBaseStringArray, 0, fromBaseStringArray.Length);
                    return Encoding.Unicode.GetString(dec_byte_array);
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Encrypts with Windows DPAPI in LocalMachine scope and no extra entropy. Any account on
        /// the same machine can unprotect the result, but it cannot be unprotected on another
        /// machine.
        /// </summary>
        public static string ToBase64StringWithProtect(string src_str)
        {
            byte[] clear_byte_array = Encoding.Unicode.GetBytes(src_str);
            return Convert.ToBase64String(ProtectedData.Protect(clear_byte_array, null, DataProtectionScope.LocalMachine));
        }

        /// <summary>
        /// Tries DPAPI first. The key and IV are used only when Unprotect or the Base64 decode
        /// throws. If the AES fallback also fails, the result is the empty string that
        /// FromBase64StringWithAesDecrypt returns.
        /// </summary>
        public static string FromBase64StringWithUnprotect(string dst_str, string str_key, string str_iv)
        {
            try
            {
                byte[] dec_byte_array = ProtectedData.Unprotect(Convert.FromBase64String(dst_str), null, DataProtectionScope.LocalMachine);
                return Encoding.Unicode.GetString(dec_byte_array);
            }
            catch
            {
                // A value saved before with the key and IV still reads.
                return FromBase64StringWithAesDecrypt(dst_str, str_key, str_iv);
            }
        }

        /// <summary>
        /// Used by Loader to resolve a relative tunnel key path and to find a helper executable
        /// placed next to this assembly.
        /// </summary>
        public static string GetDllFilePath()
        {
            string fullFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            return System.IO.Path.GetDirectoryName(fullFilePath);
        }
    }

    /// <summary>
    /// Appends one line per call to a log file and does nothing when it is disabled or given an
    /// empty file name.
    /// </summary>
    public class LoaderLog
    {
        bool FLogEnabled;
        string FLogFileName;

        public LoaderLog(string log_file_path, bool log_enabled)
        {
            FLogFileName = log_file_path;
            FLogEnabled = log_enabled;
        }

        ~LoaderLog()
        {
            FLogFileName = "";
        }

        /// <summary>
        /// Writes a line of the form "&lt;fixed label&gt;,&lt;FileName&gt;,&lt;Message&gt;". With a
        /// null FileName, string.Format leaves that field empty.
        /// </summary>
        public void Write(LoaderEventArgs e)
        {
            if (false == FLogEnabled)
            {
                return;
            }
            string log_str = string.Format("{0},{1},{2}", "転送実施", e.FileName, e.Message) + Environment.NewLine;
            Write(log_str);
        }

        public void Write(string log_str)
        {
            if (false == FLogEnabled)
            {
                return;
            }
            // An empty file name turns logging off even when logging is enabled.
            if (0 == FLogFileName.Length)
            {
                return;
            }
            try
            {
                // The file is opened in append mode and closed on every call, so no handle stays
                // open between writes. Any I/O failure is swallowed, so logging never interrupts a
                // transfer.
                using (StreamWriter LogWriter = new StreamWriter(FLogFileName, true, System.Text.Encoding.GetEncoding("Shift-JIS")))
                {
                    // Each line starts with the local time as "yyyy/MM/dd HH:mm:ss" followed by a
                    // comma. The caller supplies the trailing newline.
                    LogWriter.Write(string.Format("{0},{1}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),log_str));
                }
            }
            catch
            {
            }
        }
    }

    public class Constants
    {
        /// <summary>
        /// "*.*" matches every file in the folder, so selection happens afterwards through the name
        /// regex and the header check in TargetFile.
        /// </summary>
        public const string DEFAULT_SEARCH_PATTERN = "*.*";
        public const string DEFAULT_USERNAME = "SCP_USERNAME";
        public const string DEFAULT_PASSWORD = "SCP_PASSWORD";
        public const string DEFAULT_HOSTNAME = "203.0.113.10";
        public const int DEFAULT_PORT_NUMBER = 22;
        public const string DEFAULT_REMOTE_DIRECTORY_BASE = "/data/nsips";
        public const string DEFAULT_SESSION_HOST_KEY_FINGERPRINT = "ssh-rsa 2048 f8:96:59:cd:3d:3b:54:65:c4:40:5c:56:f3:cd:34:b7";
        public const string DEFAULT_PUBLIC_KEY = "nsips_file_id_rsa.pub.xml";
        public const int DEFAULT_SESSION_TIMEOUT = 15;
        public const string IniFile = "NsipsFileLoader.ini";
        public const string AesKey = "AES_KEY_16_CHARS";
        public const string AesIv = "AES_IV_16_CHARS_";
    }
    /// <summary>
    /// Marker file with a fixed name inside the scanned directory. During an upload run it is
    /// opened exclusively and deleted at the end. UpdateNsipsFiles also deletes any leftover copy
    /// before scanning.
    /// </summary>
    class TransferInformationFile : IDisposable
    {
        private const string TransferInformaionFile = "NsipsFileLoaderTif.000";
        private FileStream FStream;
        private string FFileName;
        private string FFilePath;

        public string FilePath
        {
            set
            {
                this.FFilePath = value;
            }
            get
            {
                return this.FFilePath;
            }
        }

        public TransferInformationFile()
        {
        }

        /// <summary>
        /// Joins the folder and the fixed name with a backslash. An empty path leaves a bare file
        /// name, which resolves against the current working directory.
        /// </summary>
        public TransferInformationFile(string file_path)
        {
            this.FFilePath = file_path;
            this.FFileName = TransferInformaionFile;
            if (this.FFilePath.Length > 0)
            {
                this.FFileName = this.FFilePath + "\\" + this.FFileName;
            }
        }

        /// <summary>
        /// OpenOrCreate with FileShare.None makes any other open of the marker fail while this
        /// stream is held. On failure it returns false and FStream stays null.
        /// </summary>
        public bool OpenFile()
        {
            try
            {
                this.FStream = new FileStream(this.FFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
                return true;
            }
            catch
            {
                this.FStream = null;
            }
            return false;
        }

        /// <summary>
        /// If OpenFile failed, FStream is null, the resulting exception is caught, and the method
        /// returns false.
        /// </summary>
        public bool CloseFile()
        {
            try
            {
                this.FStream.Close();
                this.FStream = null;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// File.Delete does not throw when the file is absent. Because the name is cleared after a
        /// delete, a second call passes an empty path, which throws and returns false.
        /// </summary>
        public bool DeleteFile()
        {
            try
            {
                File.Delete(this.FFileName);
                this.FFileName = "";
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Dispose releases nothing, so callers must call CloseFile themselves to release the
        /// stream.
        /// </summary>
        public void Dispose()
        {
        }
    }
    /// <summary>
    /// Coordinates one directory's scan and upload run and reports progress through public delegate
    /// fields rather than events.
    /// </summary>
    public class Loader : IDisposable
    {

        public delegate void LoaderProgressEventHandler(object sender, LoaderEventArgs e);
        /// <summary>
        /// These are plain delegate fields, so assigning one replaces any earlier handler. Begin
        /// and End are always invoked with null arguments.
        /// </summary>
        public LoaderProgressEventHandler NortifyFilePutBegin;
        public LoaderProgressEventHandler NortifyFilePutEnd;
        public LoaderProgressEventHandler NortifyFilePutStart;
        public LoaderProgressEventHandler NortifyFilePutFinish;
        public LoaderProgressEventHandler NortifyFilePutCancel;

        private LoaderResult FResult;
        /// <summary>
        /// Set by Cancel from any thread. It is read before each session-open attempt and once per
        /// file, and each run resets it at its start.
        /// </summary>
        private bool FCancelFlag;
        private string FNsipsDirectory;
        private TargetFile[] FNsipsFiles;
        private bool FIsUploading;

        /// <summary>
        /// Tags the state passed through ReportProgress so ProgressChanged knows which delegate to
        /// call. Only Start, Cancel and Finish travel this way; Begin and End are raised directly.
        /// </summary>
        private enum LoaderEventStatusID : int
        {
            FilePutBegin = 0,
            FilePutStart = 1,
            FilePutCancel = 2,
            FilePutFinish = 3,
            FilePutEnd = 4
        }

        /// <summary>
        /// True only while backGroundWorker_DoWork is running, on either the synchronous or the
        /// background path.
        /// </summary>
        public bool IsUploading { get { return FIsUploading; } }
        public string NsipsDirectory => this.FNsipsDirectory;
        public LoaderResult Result { get { return FResult; } }

        public Loader() : this(null)
        {
        }

        /// <summary>
        /// The directory defaults to CommonApplicationData until UpdateNsipsFiles replaces it. The
        /// file list stays null until then, so GetNsipsFileNameList returns null.
        /// </summary>
        public Loader(LoaderOptions options)
        {
            this.FResult = new LoaderResult();
            this.FCancelFlag = false;
            this.FNsipsDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            FNsipsFiles = null;
            FIsUploading = false;
        }
        public void Dispose()
        {
        }
        /// <summary>
        /// Only sets a flag. A transfer stops at the next check, and a call made before a run
        /// starts is discarded because PutNsipsFiles resets the flag.
        /// </summary>
        public void Cancel()
        {
            this.FCancelFlag = true;
        }

        /// <summary>
        /// Concatenates the physical address bytes of every network interface in enumeration order
        /// and hashes them with SHA-256, giving a 64-character per-machine folder name. The name
        /// stays the same as long as the set and order of interfaces do not change. Interfaces with
        /// no address add no bytes.
        /// </summary>
        private string CreateRemoteDirectoryName()
        {
            List<byte> list = new List<byte>();
            NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
            for (int i=0; i < nis.Length; i++)
            {
                list.AddRange(nis[i].GetPhysicalAddress().GetAddressBytes());
            }
            SHA256 sha256 = new SHA256CryptoServiceProvider();
            byte[] hash = sha256.ComputeHash(list.ToArray());
            return ToHexString(hash);
        }

        /// <summary>
        /// Renders each byte as two lowercase hex digits, so {0x0A, 0xFF} becomes "0aff" and a
        /// 32-byte hash becomes 64 characters.
        /// </summary>
        private string ToHexString(byte[] bytes)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                s.AppendFormat("{0:x2}", bytes[i]);
            }
            return s.ToString();
        }

        private bool CheckNsipsFileName(string file_name)
        {
            return CheckNsipsItemFormat(file_name, TargetFile.NSIPS_FILENAME_FORMAT);
        }
        private bool CheckNsipsEventNo(string evno)
        {
            return CheckNsipsItemFormat(evno, TargetFile.NSIPS_EVNO_FORMAT);
        }

        /// <summary>
        /// An empty value returns false before any regex runs. The match is case-insensitive and
        /// unanchored unless the pattern anchors itself, so the EvNo pattern is found anywhere
        /// within the header field.
        /// </summary>
        private bool CheckNsipsItemFormat(string value, string format)
        {
            if (0 == value.Length)
            {
                return false;
            }
            Regex rg = new Regex(format, RegexOptions.IgnoreCase);
            Match ma = rg.Match(value);
            return ma.Success;
        }

        /// <summary>
        /// Returns null for a missing directory, otherwise one entry per top-level file, including
        /// files that are not targets. Each TargetFile constructor opens its file to read the
        /// header, so every file in the folder is read once here.
        /// </summary>
        private TargetFile[] CreateNsipsFileList(string baseDirectory)
        {
            if (!Directory.Exists(baseDirectory))
            {
                return null;
            }
            List<TargetFile> result = new List<TargetFile>();
            DirectoryInfo di = new DirectoryInfo(baseDirectory);
            FileInfo[] files = di.GetFiles(Constants.DEFAULT_SEARCH_PATTERN);
            Dictionary<string, TargetFile> tfs = new Dictionary<string, TargetFile>();
            foreach (FileInfo fi in files)
            {
                // The dictionary is keyed by file name, which is unique within one folder, so Add
                // does not collide.
                tfs.Add(fi.Name, new TargetFile(fi));
            }
            foreach (KeyValuePair<string, TargetFile> kvp in tfs)
            {
                TargetFile target = kvp.Value;
                switch (target.Type)
                {
                    case TargetFile.TYPE_ADD:
                    case TargetFile.TYPE_DELETE:
                    case TargetFile.TYPE_UPDATE:
                    case TargetFile.TYPE_BATCH:
                        // This replaces the constructor's "EventId is not empty" test with a
                        // stricter one: the header field must contain "EvNo" followed by 16
                        // digits. Any other type, including a lowercase letter kept from the
                        // case-insensitive name match, becomes a non-target.
                        target.IsTarget = CheckNsipsEventNo(target.EventId);
                        break;
                    default:
                        target.IsTarget = false;
                        break;
                }
                result.Add(target);
            }
            return result.ToArray();
        }
        /// <summary>
        /// Returns null for both a null and an empty array; otherwise returns the names in array
        /// order.
        /// </summary>
        public string[] GetNsipsFileNameList(TargetFile[] file_list)
        {
            if (null == file_list)
            {
                return null;
            }
            if (0 == file_list.Length)
            {
                return null;
            }
            List<string> list = new List<string>();
            for (int i = 0; i < file_list.Length; i++)
            {
                list.Add(file_list[i].Info.Name);
            }
            return list.ToArray();
        }
        /// <summary>
        /// Runs one transfer. With a null sender it calls the Nortify delegates directly; otherwise
        /// sender must be the BackgroundWorker, and notifications go through ReportProgress. A
        /// setup failure adds one entry with null names and returns at once, while per-file
        /// outcomes add one entry each.
        /// </summary>
        private LoaderResult PutNsipsFiles(object sender, TargetFile[] file_list)
        {
            string tunnelPrivateKey = "";
            LoaderEventArgs.ReasonID reason = LoaderEventArgs.ReasonID.Success;
            LoaderEventArgs evntArgs = null;
            Process pageantProcess = null;
            DateTime now = DateTime.Now;
            // One 14-digit timestamp ties this run's artifacts together: the log file names, the
            // local staging folder, the remote folder, and the subfolder that receives failed
            // files.
            string currentTimeStamp = now.ToString("yyyyMMddHHmmss");
            // LogFile is treated as a folder, so the log path becomes
            // "<LogFile>\<timestamp>_Loader_dll.log".
            LoaderLog logger =
                new LoaderLog(string.Format("{0}\\{1}{2}{3}", LoaderOptions.GetInstance().LogFile, currentTimeStamp, "_Loader_dll", ".log"),
                              LoaderOptions.GetInstance().LogEnabled);

            // Clears the previous run's details, because FResult is reused across runs and
            // returned to callers.
            FResult.Details.Clear();
            FCancelFlag = false;
            if (null == file_list)
            {
                evntArgs = new LoaderEventArgs(null, null, 0, 0, (int)LoaderEventArgs.ReasonID.IlleagalFileName);
                FResult.Details.Add(evntArgs);
                logger.Write(evntArgs);
                return FResult;
            }
            if (0 == file_list.Length)
            {
                evntArgs = new LoaderEventArgs(null, null, 0, 0, (int)LoaderEventArgs.ReasonID.IlleagalFileName);
                FResult.Details.Add(evntArgs);
                logger.Write(evntArgs);
                return FResult;
            }
            // An exception while filling in the session options is reported as IlegalSessionParam,
            // with no connection attempted. The timeout is built from a whole number of seconds.
            WinSCP.SessionOptions sessionOption = new WinSCP.SessionOptions();
            try
            {
                sessionOption.Protocol = WinSCP.Protocol.Scp;
                sessionOption.HostName = LoaderOptions.GetInstance().HostName;
                sessionOption.PortNumber = LoaderOptions.GetInstance().PortNumber;
                sessionOption.UserName = LoaderOptions.GetInstance().UserName;
                sessionOption.Password = LoaderOptions.GetInstance().Password;
                sessionOption.SshHostKeyFingerprint = LoaderOptions.GetInstance().SessionHostKeyFingerprint;
                sessionOption.Timeout = new System.TimeSpan(0, 0, LoaderOptions.GetInstance().SessionTimeout);
                if (true == LoaderOptions.GetInstance().TunnelEnabled)
                {
                    tunnelPrivateKey = LoaderOptions.GetInstance().TunnelPrivateKey;
                    // A relative key path is resolved against the assembly's folder, and an
                    // absolute one is kept as is. An empty path stays empty, which later also
                    // skips the helper process and the retry loop.
                    if ((0 < tunnelPrivateKey.Length) && (!System.IO.Path.IsPathRooted(tunnelPrivateKey)))
                    {
                        tunnelPrivateKey = string.Format("{0}\\{1}", LoaderTools.GetDllFilePath(), tunnelPrivateKey);
                    }
                    sessionOption.AddRawSettings("Tunnel", "1");
                    sessionOption.AddRawSettings("TunnelHostName", LoaderOptions.GetInstance().TunnelHostName);
                    sessionOption.AddRawSettings("TunnelPortNumber", LoaderOptions.GetInstance().TunnelPortNumber.ToString());
                    sessionOption.AddRawSettings("TunnelUserName", LoaderOptions.GetInstance().TunnelUserName);
                    sessionOption.AddRawSettings("TunnelPasswordPlain", LoaderOptions.GetInstance().TunnelPassword);
                    sessionOption.AddRawSettings("TunnelHostKey", LoaderOptions.GetInstance().TunnelHostKey);
                    sessionOption.AddRawSettings("TunnelPublicKeyFile", tunnelPrivateKey);

                }
                if (true == LoaderOptions.GetInstance().ProxyEnabled)
                {
                    sessionOption.AddRawSettings("ProxyMethod", LoaderOptions.GetInstance().ProxyMethod.ToString());
                    sessionOption.AddRawSettings("ProxyHost", LoaderOptions.GetInstance().ProxyHostName);
                    sessionOption.AddRawSettings("ProxyPort", LoaderOptions.GetInstance().ProxyPortNumber.ToString());
                    sessionOption.AddRawSettings("ProxyUsername", LoaderOptions.GetInstance().ProxyUserName);
                    sessionOption.AddRawSettings("ProxyPassword", LoaderOptions.GetInstance().ProxyPassword);
                    sessionOption.AddRawSettings("ProxyDNS", "3");
                    sessionOption.AddRawSettings("ProxyLocalhost", "0");
                }
            }
            catch
            {
                evntArgs = new LoaderEventArgs(null, null, 0, 0, (int)LoaderEventArgs.ReasonID.IlegalSessionParam);
                FResult.Details.Add(evntArgs);
                logger.Write(evntArgs);
                return FResult;
            }

            // The remote target becomes "<HostDirectoryBase>/<machine hash>/<timestamp>", and the
            // local staging folder mirrors it below a fixed folder under the user's roaming
            // ApplicationData.
            string remoteDirectory = CreateRemoteDirectoryName();
            string remoteDirectoryPath = LoaderOptions.GetInstance().HostDirectoryBase;
            string localBaseDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            localBaseDirectory = string.Format("{0}\\Sony Corporation\\TEMP", localBaseDirectory);
            try
            {
                // Directory.CreateDirectory creates every missing parent, so one call builds the
                // whole "<base>\<hash>\<timestamp>" staging path.
                Directory.CreateDirectory(string.Format("{0}\\{1}\\{2}", localBaseDirectory, remoteDirectory, currentTimeStamp));
            }
            catch
            {
                evntArgs = new LoaderEventArgs(null, null, 0, 0, (int)LoaderEventArgs.ReasonID.FileAccessFailed);
                FResult.Details.Add(evntArgs);
                logger.Write(evntArgs);
                return FResult;
            }

            WinSCP.Session session = new WinSCP.Session();
            try
            {
                NsipsEncryptedFile encryptedFile = new NsipsEncryptedFile();
                // The session log is written only when logging is enabled, to
                // "<LogFile>\<timestamp>_scp_session.log", and its folder is created on demand.
                session.SessionLogPath = null;
                if (LoaderOptions.GetInstance().LogEnabled == true)
                {
                    if (!Directory.Exists(LoaderOptions.GetInstance().LogFile))
                    {
                        Directory.CreateDirectory(LoaderOptions.GetInstance().LogFile);
                    }
                    session.SessionLogPath = string.Format("{0}\\{1}{2}{3}", LoaderOptions.GetInstance().LogFile, currentTimeStamp, "_scp_session", ".log");
                }
                // When a tunnel with a key file is configured, the helper executable from the
                // assembly's folder starts with the key path as its argument. It is killed once
                // the open attempts finish, whether or not they succeeded.
                if ((0 < tunnelPrivateKey.Length) && (LoaderOptions.GetInstance().TunnelEnabled == true))
                {
                    pageantProcess = new System.Diagnostics.Process();
                    pageantProcess.StartInfo.FileName = string.Format("{0}\\{1}", LoaderTools.GetDllFilePath(), "pageant.exe");
                    pageantProcess.StartInfo.Arguments = tunnelPrivateKey;
                    pageantProcess.StartInfo.CreateNoWindow = true;
                    pageantProcess.Start();
                }
                // Without a tunnel key the loop makes exactly one attempt. With one, it retries up
                // to TunnelNumSessionOpenRetry times: with a setting of 3, three failures raise
                // retrytimes to 3 and the loop stops, and with a setting of 0 there is still one
                // attempt. Cancel is checked before every attempt.
                int retrytimes = 0;
                do
                {
                    if (FCancelFlag)
                    {
                        reason = LoaderEventArgs.ReasonID.TransferCanceled;
                        break;
                    }
                    try
                    {
                        // The reason is reset before each attempt, so a success after earlier
                        // failures clears SessionOpenFailed.
                        reason = LoaderEventArgs.ReasonID.Success;
                        session.Open(sessionOption);
                        break;
                    }
                    catch
                    {
                        reason = LoaderEventArgs.ReasonID.SessionOpenFailed;
                        retrytimes++;
                    }
                } while ((0<tunnelPrivateKey.Length) &&
                         (LoaderOptions.GetInstance().TunnelEnabled == true) &&
                         (retrytimes < LoaderOptions.GetInstance().TunnelNumSessionOpenRetry));
                if (null != pageantProcess)
                {
                    pageantProcess.Kill();
                    pageantProcess.Close();
                }
                // A cancel or an open failure records a single entry and returns. The finally
                // block still disposes the session.
                if (reason != LoaderEventArgs.ReasonID.Success)
                {
                    evntArgs = new LoaderEventArgs(null, null, 0, 0, (int)reason);
                    FResult.Details.Add(evntArgs);
                    logger.Write(evntArgs);
                    return FResult;
                }
                try
                {
                    // Remote-mode synchronization without file removal copies the local staging
                    // tree onto the remote base, so the remote "<hash>/<timestamp>" folder exists
                    // before PutFiles writes into it.
                    session.SynchronizeDirectories(WinSCP.SynchronizationMode.Remote, localBaseDirectory, remoteDirectoryPath, false);
                }
                catch
                {
                    evntArgs = new LoaderEventArgs(null, null, 0, 0, (int)LoaderEventArgs.ReasonID.CreateRemoteDirFailed);
                    FResult.Details.Add(evntArgs);
                    logger.Write(evntArgs);
                    return FResult;
                }

                // Start is reported before the cancel check, so a file canceled at this point gets
                // Start and Cancel but no Finish. The remaining files are left untouched in place.
                for (int i = 0; i < file_list.Length; i++)
                {
                    TargetFile cNsips = file_list[i];
                    evntArgs = new LoaderEventArgs(cNsips.Info.Name, cNsips.Info.DirectoryName, i, file_list.Length, (int)LoaderEventArgs.ReasonID.TransferStart);
                    if (sender == null)
                    {
                        CallNortifyFilePutStart(evntArgs);
                    }
                    else
                    {
                        ((BackgroundWorker)sender).ReportProgress(0, new BackgroundWorkerUserState(LoaderEventStatusID.FilePutStart, evntArgs));
                    }
                    if (true == FCancelFlag)
                    {
                        evntArgs = new LoaderEventArgs(cNsips.Info.Name, cNsips.Info.DirectoryName, i, file_list.Length, (int)LoaderEventArgs.ReasonID.TransferCanceled);
                        if (sender == null)
                        {
                            CallNortifyFilePutCancel(evntArgs);
                        }
                        else
                        {
                            ((BackgroundWorker)sender).ReportProgress(0, new BackgroundWorkerUserState(LoaderEventStatusID.FilePutCancel, evntArgs));
                        }
                        FResult.Details.Add(evntArgs);
                        logger.Write(evntArgs);
                        break;
                    }
                    // ConvertToReason decides eligibility. A non-eligible file skips encryption
                    // and upload but still enters the move branch below.
                    reason = ConvertToReason(cNsips);
                    if (reason == LoaderEventArgs.ReasonID.Success)
                    {
                        // encryptedFile is one instance reused across the loop, and Flush is
                        // called before each new Create.
                        encryptedFile.Flush();

                        string remoteFile = cNsips.Info.Name;
                        // The extension is replaced by ".bin". For example,
                        // "A12345678901234567890.txt" is uploaded as
                        // "<base>/<hash>/<timestamp>/A12345678901234567890.bin", with the same
                        // name in the local staging folder.
                        remoteFile = string.Format("{0}/{1}/{2}/{3}{4}", remoteDirectoryPath, remoteDirectory, currentTimeStamp, remoteFile.Remove(remoteFile.LastIndexOf(".")), ".bin");
                        string localFile = cNsips.Info.Name;
                        localFile = string.Format("{0}\\{1}\\{2}\\{3}{4}", localBaseDirectory, remoteDirectory, currentTimeStamp, localFile.Remove(localFile.LastIndexOf(".")), ".bin");

                        // Create and Save signal failure with a negative return; zero or more lets
                        // the next step run.
                        if (0 > encryptedFile.Create(cNsips.Info))
                        {
                            reason = LoaderEventArgs.ReasonID.EncryptFailed;
                        }
                        else if (0 > encryptedFile.Save(localFile))
                        {
                            reason = LoaderEventArgs.ReasonID.FileAccessFailed;
                        }
                        else
                        {
                            try
                            {
                                // Check() throws when WinSCP reports any transfer error. Because
                                // remove is false, the staged copy stays until the whole staging
                                // base is deleted after the loop.
                                session.PutFiles(localFile, remoteFile, false).Check();
                            }
                            catch
                            {
                                reason = LoaderEventArgs.ReasonID.TransferFailed;
                            }
                            if (reason == LoaderEventArgs.ReasonID.Success)
                            {
                                try
                                {
                                    // The source is deleted only after a successful upload. If the
                                    // delete fails, the reason becomes FileDeleteFailed, which
                                    // also sends the file to the move branch.
                                    File.Delete(cNsips.Info.FullName);
                                }
                                catch
                                {
                                    reason = LoaderEventArgs.ReasonID.FileDeleteFailed;
                                }
                            }
                        }
                    }
                    // Any non-success result moves the source into "<source folder>\<timestamp>\".
                    // GetFiles scans only the top folder, so moved files are left out of the next
                    // run's list. A failed move replaces the reason with FileMoveFailed.
                    if (reason != LoaderEventArgs.ReasonID.Success)
                    {
                        try
                        {
                            string movefile = string.Format("{0}\\{1}\\", cNsips.Info.DirectoryName, currentTimeStamp);
                            if (!Directory.Exists(movefile))
                            {
                                Directory.CreateDirectory(movefile);
                            }
                            File.Move(cNsips.Info.FullName, movefile + cNsips.Info.Name);
                        }
                        catch
                        {
                            reason = LoaderEventArgs.ReasonID.FileMoveFailed;
                        }
                    }
                    // The Finish entry carries the final reason. Progress is the integer value
                    // (i+1)*100/n, so three files report 33, 66 and 100.
                    evntArgs = new LoaderEventArgs(cNsips.Info.Name, cNsips.Info.DirectoryName, i, file_list.Length, (int)reason);
                    if (sender == null)
                    {
                        CallNortifyFilePutFinish(evntArgs);
                    }
                    else
                    {
                        ((BackgroundWorker)sender).ReportProgress((i + 1) * 100 / file_list.Length,
                                                                  new BackgroundWorkerUserState(LoaderEventStatusID.FilePutFinish, evntArgs));
                    }
                    FResult.Details.Add(evntArgs);
                    logger.Write(evntArgs);
                }
                try
                {
                    // Recursively deletes the whole staging base, including every machine-hash
                    // folder under it. A failure is recorded as one DeleteDirFailed entry with the
                    // index set to the file count.
                    Directory.Delete(localBaseDirectory, true);
                }
                catch
                {
                    evntArgs = new LoaderEventArgs(null, null, file_list.Length, file_list.Length, (int)LoaderEventArgs.ReasonID.DeleteDirFailed);
                    FResult.Details.Add(evntArgs);
                    logger.Write(evntArgs);
                }
            }
            finally
            {
                if (null != session)
                {
                    session.Dispose();
                }
            }
            return FResult;
        }

        /// <summary>
        /// The leftover marker is deleted before scanning to keep it out of FNsipsFiles. Otherwise,
        /// with its non-matching name, it would be listed as a non-target and moved aside during
        /// the upload.
        /// </summary>
        public void UpdateNsipsFiles(string baseDirectory)
        {
            this.FNsipsDirectory = baseDirectory;
            TransferInformationFile f = new TransferInformationFile(this.FNsipsDirectory);
            f.DeleteFile();
            FNsipsFiles = CreateNsipsFileList(this.FNsipsDirectory);
        }

        /// <summary>
        /// Returns the names from the most recent UpdateNsipsFiles scan, or null if no scan has run
        /// or the folder held no files.
        /// </summary>
        public string[] GetNsipsFileNameList()
        {
            if (null == FNsipsFiles || 0 == FNsipsFiles.Length)
            {
                return null;
            }
            return GetNsipsFileNameList(FNsipsFiles);
        }
        /// <summary>
        /// Begin is raised on the caller's thread, and the method returns as soon as the worker
        /// starts. ProgressChanged and RunWorkerCompleted run on the caller's
        /// SynchronizationContext if it has one, and Result is complete once End fires.
        /// UpdateNsipsFiles must run first, or the null list yields one IlleagalFileName entry.
        /// </summary>
        public void PutNsipsFiles()
        {
            BackgroundWorker backGround = new BackgroundWorker();
            backGround.WorkerReportsProgress = true;
            backGround.DoWork += new DoWorkEventHandler(this.backGroundWorker_DoWork);
            backGround.ProgressChanged += new ProgressChangedEventHandler(this.backGroundWorker_ProgressChanged);
            backGround.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backGroundWorker_RunWorkCompleted);
            CallNortifyFilePutBegin();
            backGround.RunWorkerAsync();
        }

        /// <summary>
        /// Also called directly with null arguments by the synchronous PutNsipsFiles. An exception
        /// escaping the transfer is recorded as an Unknown entry carrying the exception message,
        /// and the marker is closed and deleted in either case.
        /// </summary>
        private void backGroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            FIsUploading = true;
            using (TransferInformationFile transferInformationFile = new TransferInformationFile(this.FNsipsDirectory))
            {
                transferInformationFile.OpenFile();
                try
                {
                    FResult = PutNsipsFiles(sender, FNsipsFiles);
                }
                catch (Exception exception)
                {
                    LoaderEventArgs evntArgs = new LoaderEventArgs(null, null, 0, 0, (int)LoaderEventArgs.ReasonID.Unknown);
                    evntArgs.Message = exception.Message;
                    FResult.Details.Add(evntArgs);
                }
                transferInformationFile.CloseFile();
                transferInformationFile.DeleteFile();
            }
            FIsUploading = false;
        }

        /// <summary>
        /// Unpacks the state posted by ReportProgress and invokes the matching delegate. Begin and
        /// End never arrive through here.
        /// </summary>
        private void backGroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorkerUserState userState = (BackgroundWorkerUserState)e.UserState;
            switch (userState.Status)
            {
                case LoaderEventStatusID.FilePutStart:
                    CallNortifyFilePutStart(userState.EventArgs);
                    break;
                case LoaderEventStatusID.FilePutCancel:
                    CallNortifyFilePutCancel(userState.EventArgs);
                    break;
                case LoaderEventStatusID.FilePutFinish:
                    CallNortifyFilePutFinish(userState.EventArgs);
                    break;
            }
        }

        /// <summary>
        /// RunWorkerCompleted fires even when DoWork throws, so End is raised on every background
        /// run.
        /// </summary>
        private void backGroundWorker_RunWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CallNortifyFilePutEnd();
        }

        /// <summary>
        /// The checks run in priority order: an unparsable name gives IlleagalFileName, a header
        /// without a valid event number gives IllegalEventNumber, and a file not marked as a target
        /// gives NotTargetFile.
        /// </summary>
        private LoaderEventArgs.ReasonID ConvertToReason(TargetFile target)
        {
            LoaderEventArgs.ReasonID reason = LoaderEventArgs.ReasonID.Success;
            if (TargetFile.TYPE_UNKNOWN == target.Type)
            {
                reason = LoaderEventArgs.ReasonID.IlleagalFileName;
            }
            else if (!CheckNsipsEventNo(target.EventId))
            {
                reason = LoaderEventArgs.ReasonID.IllegalEventNumber;
            }
            else if (!target.IsTarget)
            {
                reason = LoaderEventArgs.ReasonID.NotTargetFile;
            }
            return reason;
        }

        /// <summary>
        /// Each of these helpers invokes its delegate only when one is assigned, so running without
        /// handlers is allowed.
        /// </summary>
        private void CallNortifyFilePutBegin()
        {
            if (null != NortifyFilePutBegin)
            {
                NortifyFilePutBegin(this, null);
            }
        }

        private void CallNortifyFilePutStart(LoaderEventArgs args)
        {
            if (null != NortifyFilePutStart)
            {
                NortifyFilePutStart(this, args);
            }
        }

        private void CallNortifyFilePutCancel(LoaderEventArgs args)
        {
            if (null != NortifyFilePutCancel)
            {
                NortifyFilePutCancel(this, args);
            }
        }

        private void CallNortifyFilePutFinish(LoaderEventArgs args)
        {
            if (null != NortifyFilePutFinish)
            {
                NortifyFilePutFinish(this, args);
            }
        }

        private void CallNortifyFilePutEnd()
        {
            if (null != NortifyFilePutEnd)
            {
                NortifyFilePutEnd(this, null);
            }
        }

        /// <summary>
        /// Runs the whole sequence on the caller's thread: rescan, Begin, transfer with a null
        /// sender so the delegates are called directly, End, then return the accumulated result.
        /// </summary>
        public LoaderResult PutNsipsFiles(string baseDirectory)
        {
            UpdateNsipsFiles(baseDirectory);
            CallNortifyFilePutBegin();
            backGroundWorker_DoWork(null, null);
            CallNortifyFilePutEnd();
            return FResult;
        }

        /// <summary>
        /// Carries a status tag and its event arguments through ReportProgress from the worker
        /// thread to the ProgressChanged handler.
        /// </summary>
        private class BackgroundWorkerUserState
        {
            public Loader.LoaderEventStatusID Status { get; private set; }
            public LoaderEventArgs EventArgs { get; private set; }
            public BackgroundWorkerUserState(LoaderEventStatusID status, LoaderEventArgs args)
            {
                Status = status;
                EventArgs = args;
            }
        }

        /// <summary>
        /// Parses one file's name into a type letter and a 20-digit identifier, and reads two
        /// fields from the file's first non-blank CSV line.
        /// </summary>
        public class TargetFile
        {
            public const string TYPE_UNKNOWN = "";
            public const string TYPE_ADD = "A";
            public const string TYPE_DELETE = "D";
            public const string TYPE_UPDATE = "U";
            public const string TYPE_BATCH = "B";
            /// <summary>
            /// The dot is not escaped, so any single character may stand before "txt". IgnoreCase
            /// also lets a lowercase type letter match, and Type keeps the letter as it was
            /// written.
            /// </summary>
            public const string NSIPS_FILENAME_FORMAT = "^([ADUB])(\\d{20}).txt$";
            public const string NSIPS_EVNO_FORMAT = "EvNo(\\d{16})";

            /// <summary>
            /// A header needs at least this many comma-separated fields, or every lookup returns an
            /// empty string.
            /// </summary>
            private const int MAX_HEADER_COLUMN = 12;
            public FileInfo Info { get; private set; }
            public string Type { get; private set; }
            public string PrescriptionId { get; private set; }
            public string EventId { get; private set; }
            public string OldFilename { get; private set; }
            public bool IsTarget { get; set; }

            public TargetFile(FileInfo info)
            {
                this.Info = info;
                Regex nsipsFileNameRegex = new Regex(NSIPS_FILENAME_FORMAT, RegexOptions.IgnoreCase);
                Match m = nsipsFileNameRegex.Match(info.Name);
                if (m.Success)
                {
                    this.Type = m.Groups[1].Value;
                    this.PrescriptionId = m.Groups[2].Value;
                    // Columns are zero-based, so 2 is the third field and 11 is the twelfth. Each
                    // lookup reopens and rereads the file.
                    this.EventId = FindStringInHeader(info.FullName, 2, null);
                    this.OldFilename = FindStringInHeader(info.FullName, 11, null);
                    // This initial value is overwritten by CreateNsipsFileList for list-built
                    // entries.
                    this.IsTarget = (this.EventId != string.Empty);
                }
                else
                {
                    this.Type = TYPE_UNKNOWN;
                    this.PrescriptionId = string.Empty;
                    this.EventId = string.Empty;
                    this.OldFilename = string.Empty;
                    this.IsTarget = false;
                }
            }
            /// <summary>
            /// Reads the file as Shift_JIS, takes the first line that is not blank after trimming,
            /// and splits it on commas with no quote handling. For example, a 12-field header
            /// "a,b,EvNo1234567890123456,..." yields "EvNo1234567890123456" for column 2. When a
            /// regex is given, its group 1 replaces the value, or the value becomes empty on no
            /// match. Any exception yields an empty string.
            /// </summary>
            private string FindStringInHeader(string filename, int column, Regex r)
            {
                string result = string.Empty;
                try
                {
                    Encoding enc = Encoding.GetEncoding("Shift_JIS");
                    using (StreamReader sr = new StreamReader(filename, enc))
                    {
                        string header = string.Empty;
                        // Blank and whitespace-only lines are skipped. If every line is blank, the
                        // header ends up empty and splits into one field, giving an empty result.
                        // An empty file leaves the header null, and the resulting exception is
                        // caught.
                        do
                        {
                            header = sr.ReadLine();
                            if (null != header)
                            {
                                header = header.Trim();
                                if (0 != header.Length)
                                {
                                    break;
                                }
                            }
                        } while (sr.EndOfStream == false);
                        string[] csv = header.Split(new char[] { ',' });
                        if ((csv != null) && (csv.Length >= MAX_HEADER_COLUMN))
                        {
                            result = csv[column].Trim();
                            if (r != null)
                            {
                                Match ma = r.Match(result);
                                if (ma.Success)
                                {
                                    result = ma.Groups[1].Value;
                                }
                                else
                                {
                                    result = string.Empty;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                    result = string.Empty;
                }
                return result;
            }
        }
    }
}
