/*
 * Reads the loader's settings from one INI file into fields once, when GetInstance first creates
 * the shared instance. Most changes are then written straight back to the file. Each setting has a
 * private reader that asks the profile API for a value with a fallback default, and most have a
 * private writer. A public property returns the cached field and, on set, updates the field and
 * then calls the writer. The settings fall into four sections: paths and logging, SFTP login,
 * tunnel host, and proxy. Passwords go through LoaderTools both when read and when written, so
 * memory holds plain text while the file holds an encoded form.
 */
using System;
using System.Text;

namespace NsipsFileLoader
{
    /// <summary>
    /// コンフィギュレーション(INIファイル)クラス
    /// </summary>
    public class LoaderOptions : Inifile
    {
        #region [パス設定]
        /// <summary>
        /// These section and key names are the exact text in the INI file. Renaming one makes
        /// existing files silently fall back to the defaults in the readers.
        /// </summary>
        private const string Section_NsipsfileLoaderPath = "NSIPSFILE_LOADER_PATH"; // セクション: Logファイル出力
        private const string Key_LogEnabled = "LOG_ENABLED";                        // 項目: ログ出力 有効／無効
        private const string Key_LogFile = "LOG_FILE";                              // 項目: LOGファイルパス
        private const string Key_NsipsFile = "NSIPS_FILE";                          // 項目: NSIPS受付ファイルパス
        private const string Key_NsipsFile_Auto = "NSIPS_FILE_AUTO";                // 項目: NSIPS受付ファイルパス(AUTO)

        /// <summary>
        /// The shared instance, created lazily by GetInstance. It is never replaced or reloaded, so
        /// changes that another program makes to the INI are not seen by this process.
        /// </summary>
        private static LoaderOptions _instance = null;
        /// <summary>
        /// The full path of the INI file. Every reader and writer passes it to the profile API, so
        /// the constructor sets it before any of them runs.
        /// </summary>
        private string FIniFileName;
        // [パス設定]
        private bool FLogEnabled;
        private String FNsipsFilePath;
        private String FNsipsFilePathAuto;
        private String FLogFile;

        /// <summary>
        /// As in the other write-through properties, the field is updated before the write. The
        /// write's result is not checked, so the getter shows the new value even if the file did
        /// not change.
        /// </summary>
        public String NsipsFilePath
        {
            get
            {
                return FNsipsFilePath;
            }
            set
            {
                FNsipsFilePath = value;
                this.SetNsipsFilePath(value);
            }
        }
        public String NsipsFilePathAuto
        {
            get
            {
                return FNsipsFilePathAuto;
            }
            set
            {
                FNsipsFilePathAuto = value;
                this.SetNsipsFilePathAuto(value);
            }
        }

        public String LogFile
        {
            get
            {
                return FLogFile;
            }
            set
            {
                FLogFile = value;
                this.SetLogFilePath(value);
            }
        }

        /// <summary>
        /// Assigning false writes "False". GetLogEnabled compares with "true" case-insensitively,
        /// so the value reads back correctly at the next start.
        /// </summary>
        public bool LogEnabled
        {
            get
            {
                return FLogEnabled;
            }
            set
            {
                FLogEnabled = value;
                this.SetLogEnabled(value);
            }
        }
        #endregion

        #region [認証設定]
        /// <summary>
        /// The NSIPS_LOADER section holds the SFTP connection settings. Passwords in it are stored
        /// as Base64 of text protected for this machine (DPAPI), never as plain text.
        /// </summary>
        private const string Section_NsipsLoader = "NSIPS_LOADER";                      // セクション: NSIPSFILE_LOADER設定
        private const string Key_NsipsLoaderConfigEnabled = "NSIPS_LOADER_CONFIG_ENABLED";  // 項目: NSIPS_LOADER_CONFIG有効化フラグ
        private const string Key_RsaPublicKey = "RSA_PUBLIC_KEY";                           // 項目: RSA PUBLIC KEYファイル
        private const string Key_LoginPassword = "LOGIN_PASSWORD";                          // 項目: SFTPログインパスワード
        private const string Key_LoginUserName = "LOGIN_USER_NAME";                         // 項目: SFTPユーザ名
        private const string Key_ScpHostName = "SCP_HOST_NAME";                             // 項目: SFTPホスト名
        private const string Key_ScpPortNumber = "SCP_PORT_NUMBER";                         // 項目: SFTPポート番号
        private const string Key_ScpHostDirectoryBase = "SCP_HOST_DIRECTORY_BASE";          // 項目: SFTPホストディレクトリパス
        private const string Key_ScpHostKey = "SCP_HOST_KEY";                               // 項目: SFTSサーバーキー
        private const string Key_ScpTimeout = "SCP_TIMEOUT";                                // 項目: SFTPタイムアウト(秒)
        // [認証設定]
        private bool FNsipsLoaderConfigEnabled;
        private string FRsaPublicKey;
        private string FUserName;
        private string FPassword;
        private string FHostName;
        private int FPortNumber;
        private string FSessionHostKeyFingerprint;
        private int FSessionTimeout;
        private string FHostDirectoryBase;
        /// <summary>
        /// Read-only. This flag comes only from the INI, and this class has no writer for it.
        /// </summary>
        public bool NsipsLoaderConfigEnabled
        {
            get
            {
                return FNsipsLoaderConfigEnabled;
            }
        }
        public String RsaPublicKey
        {
            get
            {
                return FRsaPublicKey;
            }
            set
            {
                FRsaPublicKey = value;
                this.SetRsaPublicKeyFile(value);
            }
        }
        public String UserName
        {
            get
            {
                return FUserName;
            }
            set
            {
                FUserName = value;
                this.SetUserName(value);
            }
        }
        /// <summary>
        /// Holds the plain password. The constructor stores what GetPassword decoded, and the
        /// setter stores the caller's text. Only the encoded form from SetPassword reaches the
        /// file.
        /// </summary>
        public String Password
        {
            get
            {
                return FPassword;
            }
            set
            {
                FPassword = value;
                this.SetPassword(value);
            }
        }
        public String HostName
        {
            get
            {
                return FHostName;
            }
            set
            {
                FHostName = value;
                this.SetHostName(value);
            }
        }
        /// <summary>
        /// The setter writes the number as decimal text, which GetPortNumber parses back.
        /// </summary>
        public int PortNumber
        {
            get
            {
                return FPortNumber;
            }
            set
            {
                FPortNumber = value;
                this.SetPortNumber(value);
            }
        }
        public String SessionHostKeyFingerprint
        {
            get
            {
                return FSessionHostKeyFingerprint;
            }
            set
            {
                FSessionHostKeyFingerprint = value;
                this.SetSessionHostKeyFingerprint(value);
            }
        }
        /// <summary>
        /// Unlike its neighbours, this setter only changes the cached value and writes nothing. A
        /// new timeout therefore lasts only until the process ends, and the next start reads the
        /// INI value again.
        /// </summary>
        public int SessionTimeout
        {
            get
            {
                return FSessionTimeout;
            }
            set
            {
                FSessionTimeout = value;
            }
        }
        public String HostDirectoryBase
        {
            get
            {
                return FHostDirectoryBase;
            }
            set
            {
                FHostDirectoryBase = value;
                this.SetHostDirectoryBase(value);
            }
        }
        #endregion

        #region [トンネル認証設定]
        private const string Section_NsipsTunnel = "NSIPS_TUNNEL";                      // セクション: NSIPS TUNNEL設定
        private const string Key_NsipsTunnelConfigEnabled = "NSIPS_TUNNEL_CONFIG_ENABLED";  // 項目: NSIPS_TUNNEL_CONFIG有効化フラグ
        private const string Key_TunnelEnabled = "TUNNEL_ENABLED";                          // 項目: TUNNEL有効化フラグ
        private const string Key_TunnelHostName = "TUNNEL_HOST_NAME";                       // 項目: DMZホスト名
        private const string Key_TunnelPortNumber = "TUNNEL_PORT_NUMBER";                   // 項目: DMZホストポート番号
        private const string Key_TunnelUserName = "TUNNEL_USER_NAME";                       // 項目: DMZホストポートユーザ名
        private const string Key_TunnelPassword = "TUNNEL_PASSWORD";                        // 項目: DMZホストポートパスワード
        private const string Key_TunnelHostKey = "TUNNEL_HOST_KEY";                         // 項目: DMZホスト公開鍵フィンガープリント
        private const string Key_TunnelPrivateKey = "TUNNEL_PRIVATE_KEY";                   // 項目: DMZホスト秘密鍵ファイル
        private const string Key_TunnelNumSessionOpenRetry = "TUNNEL_NUM_SESSION_OPEN_RETRY";  // 項目: セッション確立リトライ回数
        
        // [トンネル認証設定]
        private bool FNsipsTunnelConfigEnabled;
        private bool FTunnelEnabled;
        private String FTunnelHostName;
        private int FTunnelPortNumber;
        private String FTunnelUserName;
        private String FTunnelPassword;
        private String FTunnelHostKey;
        private String FTunnelPrivateKey;
        private int FTunnelNumSessionOpenRetry;
        public bool NsipsTunnelConfigEnabled
        {
            get
            {
                return FNsipsTunnelConfigEnabled;
            }
        }
        /// <summary>
        /// Passes the bool's text, "True" or "False", to the writer. GetTunnelEnabled accepts
        /// either spelling because it ignores case.
        /// </summary>
        public bool TunnelEnabled
        {
            get
            {
                return FTunnelEnabled;
            }
            set
            {
                FTunnelEnabled = value;
                this.SetTunnelEnabled(value.ToString());
            }
        }
        public String TunnelHostName
        {
            get
            {
                return FTunnelHostName;
            }
            set
            {
                FTunnelHostName = value;
                this.SetTunnelHostName(value);
            }
        }
        public int TunnelPortNumber
        {
            get
            {
                return FTunnelPortNumber;
            }
            set
            {
                FTunnelPortNumber = value;
                this.SetTunnelPortNumber(value);
            }
        }
        public String TunnelUserName
        {
            get
            {
                return FTunnelUserName;
            }
            set
            {
                FTunnelUserName = value;
                this.SetTunnelUserName(value);
            }
        }
        public String TunnelPassword
        {
            get
            {
                return FTunnelPassword;
            }
            set
            {
                FTunnelPassword = value;
                this.SetTunnelPassword(value);
            }
        }
        public String TunnelHostKey
        {
            get
            {
                return FTunnelHostKey;
            }
            set
            {
                FTunnelHostKey = value;
                this.SetTunnelHostKey(value);
            }
        }
        public String TunnelPrivateKey
        {
            get
            {
                return FTunnelPrivateKey;
            }
            set
            {
                FTunnelPrivateKey = value;
                this.SetTunnelPrivateKey(value);
            }
        }
        /// <summary>
        /// Read-only. The retry count comes only from the INI and falls back to 15 when the key is
        /// missing or not an integer.
        /// </summary>
        public int TunnelNumSessionOpenRetry
        {
            get
            {
                return FTunnelNumSessionOpenRetry;
            }
        }

        #endregion

        #region [プロキシ設定]
        private const string Section_NsipsProxy = "NSIPS_PROXY";                            // セクション: NSIPS PROXY設定
        private const string Key_NsipsProxyConfigEnabled = "NSIPS_PROXY_CONFIG_ENABLED";      // 項目: NSIPS_PROXY_CONFIG有効化フラグ
        private const string Key_ProxyEnabled = "PROXY_ENABLED";                              // 項目: PROXY有効化フラグ
        private const string Key_ProxyMethod = "PROXY_METHOD";                                // 項目: 使用プロキシ
        private const string Key_ProxyHostName = "PROXY_HOST_NAME";                           // 項目: プロキシホスト名
        private const string Key_ProxyPortNumber = "PROXY_PORT_NUMBER";                       // 項目: プロキシホストポート番号
        private const string Key_ProxyUserName = "PROXY_USER_NAME";                           // 項目: プロキシホストポートユーザ名
        private const string Key_ProxyPassword = "PROXY_PASSWORD";                            // 項目: プロキシホストポートパスワード
        // [プロキシ設定]
         private bool FNsipsProxyConfigEnabled;
        private bool FProxyEnabled;
        private int FProxyMethod;
        private String FProxyHostName;
        private int FProxyPortNumber;
        private String FProxyUserName;
        private String FProxyPassword;
        public bool NsipsProxyConfigEnabled
        {
            get
            {
                return FNsipsProxyConfigEnabled;
            }
        }

        /// <summary>
        /// Written as "True" or "False" text, just as TunnelEnabled is, and read back
        /// case-insensitively by GetProxyEnabled.
        /// </summary>
        public bool ProxyEnabled
        {
            get
            {
                return FProxyEnabled;
            }
            set
            {
                FProxyEnabled = value;
                this.SetProxyEnabled(value.ToString());
            }
        }

        /// <summary>
        /// The number is stored and returned unchanged, with no check against a set of allowed
        /// values. GetProxyMethod returns 3 when the key is missing or unparsable.
        /// </summary>
        public int ProxyMethod
        {
            get
            {
                return FProxyMethod;
            }
            set
            {
                FProxyMethod = value;
                this.SetProxyMethod(value);
            }
        }

        public String ProxyHostName
        {
            get
            {
                return FProxyHostName;
            }
            set
            {
                FProxyHostName = value;
                this.SetProxyHostName(value);
            }
        }

        public int ProxyPortNumber
        {
            get
            {
                return FProxyPortNumber;
            }
            set
            {
                FProxyPortNumber = value;
                this.SetProxyPortNumber(value);
            }
        }

        public String ProxyUserName
        {
            get
            {
                return FProxyUserName;
            }
            set
            {
                FProxyUserName = value;
                this.SetProxyUserName(value);
            }
        }

        public String ProxyPassword
        {
            get
            {
                return FProxyPassword;
            }
            set
            {
                FProxyPassword = value;
                this.SetProxyPassword(value);
            }
        }
        #endregion
        
        // デフォルトコンストラクタ(シングルトン)
        public static LoaderOptions GetInstance()
        {
            //排他制御をすると時間がかかってしまい表示でタイマーが発生してきてしまう
            {
                // If the constructor throws, for example on a non-boolean config-enabled flag, the
                // assignment never happens and _instance stays null. The next call then tries
                // again from scratch.
                if (_instance == null)
                {
                    _instance = new LoaderOptions();
                }
            }
            // Every caller after the first gets this same object, so a change made through one
            // reference is seen through all of them.
            return _instance;
        }
        // コンストラクタ(iniファイルから設定値を読み込む)
        private LoaderOptions()
        {
            // This must come before every reader call below, because each one reads from this
            // path.
            FIniFileName = this.GetIniFilePath() + @"\" + Constants.IniFile;

            #region iniファイルから設定値を読み込む

            // [LOG設定]
            FLogEnabled = this.GetLogEnabled();
            // Each field is filled by its own reader, once at start-up. A missing key takes the
            // reader's default, which is not written back to the file.
            FNsipsFilePath = this.GetNsipsFilePath();
            FNsipsFilePathAuto = this.GetNsipsFilePathAuto();
            FLogFile = this.GetLogFilePath();
            // The three config-enabled readers use bool.Parse. Text other than true or false in
            // some letter case, such as "yes", throws here and aborts construction.
            FNsipsLoaderConfigEnabled = this.GetNsipsLoaderConfigEnabled();
            FRsaPublicKey = this.GetRsaPublicKeyFile();
            FUserName = this.GetUserName();
            // The password is decoded here once, so the Password property can return plain text
            // without going back to the file.
            FPassword = this.GetPassword();
            FHostName = this.GetHostName();
            FPortNumber = this.GetPortNumber();
            FSessionHostKeyFingerprint = this.GetSessionHostKeyFingerprint();
            FSessionTimeout = this.GetSessionTimeout();
            FHostDirectoryBase = this.GetHostDirectoryBase();
            FNsipsTunnelConfigEnabled = this.GetNsipsTunnelConfigEnabled();
            FTunnelEnabled = this.GetTunnelEnabled();
            FTunnelHostName = this.GetTunnelHostName();
            FTunnelPortNumber = this.GetTunnelPortNumber();
            FTunnelUserName = this.GetTunnelUserName();
            FTunnelPassword = this.GetTunnelPassword();
            FTunnelHostKey = this.GetTunnelHostKey();
            FTunnelPrivateKey = this.GetTunnelPrivateKey();
            FTunnelNumSessionOpenRetry = this.GetTunnelNumSessionOpenRetry();
            FNsipsProxyConfigEnabled = this.GetNsipsProxyConfigEnabled();
            FProxyEnabled = this.GetProxyEnabled();
            FProxyMethod = this.GetProxyMethod();
            FProxyHostName = this.GetProxyHostName();
            FProxyPortNumber = this.GetProxyPortNumber();
            FProxyUserName = this.GetProxyUserName();
            FProxyPassword = this.GetProxyPassword();
            #endregion
        }

        #region [パス設定]メソッド
        //Logファイルを作る
        private bool GetLogEnabled()
        {
            // 1024 is passed as the buffer limit, so a longer stored value comes back cut short.
            StringBuilder temp = new StringBuilder(1024);
            // The default is "true", so logging is on when the key is missing.
            GetPrivateProfileString(Section_NsipsfileLoaderPath, Key_LogEnabled, "true", temp, (uint)temp.Capacity, FIniFileName);
            // Any text other than "true" in some letter case reads as false, including "1" and
            // "yes".
            return temp.ToString().Equals("true", StringComparison.CurrentCultureIgnoreCase);
        }

        private void SetLogEnabled(bool value_bool)
        {
            // bool.ToString writes "True" or "False", which GetLogEnabled reads back correctly.
            WritePrivateProfileString(Section_NsipsfileLoaderPath, Key_LogEnabled, value_bool.ToString(), FIniFileName);
        }
        private void SetLogFilePath(string file_path)
        {
            WritePrivateProfileString(Section_NsipsfileLoaderPath, Key_LogFile, file_path, FIniFileName);
        }

        private String GetLogFilePath()
        {
            StringBuilder temp = new StringBuilder(1024);
            // The path readers fall back to C:\ when their key is missing.
            GetPrivateProfileString(Section_NsipsfileLoaderPath, Key_LogFile, @"C:\", temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        private void SetNsipsFilePath(string file_path)
        {
            WritePrivateProfileString(Section_NsipsfileLoaderPath, Key_NsipsFile, file_path, FIniFileName);
        }

        private String GetNsipsFilePath()
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsfileLoaderPath, Key_NsipsFile, @"C:\", temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        private void SetNsipsFilePathAuto(string file_path)
        {
            WritePrivateProfileString(Section_NsipsfileLoaderPath, Key_NsipsFile_Auto, file_path, FIniFileName);
        }

        private String GetNsipsFilePathAuto()
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsfileLoaderPath, Key_NsipsFile_Auto, @"C:\", temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        #endregion

        #region  [認証設定]メソッド
        private bool GetNsipsLoaderConfigEnabled()
        {
            StringBuilder temp = new StringBuilder(1024);
            // The default here is false. The tunnel and proxy config-enabled flags default to true
            // instead.
            GetPrivateProfileString(Section_NsipsLoader, Key_NsipsLoaderConfigEnabled, "false", temp, (uint)temp.Capacity, FIniFileName);
            // bool.Parse accepts "True" or "false" in any case, with surrounding spaces. Any other
            // text throws FormatException instead of falling back to a default.
            return bool.Parse(temp.ToString());
        }
        private String GetRsaPublicKeyFile()
        {
            StringBuilder temp = new StringBuilder(1024);
            // The default is a bare file name, which NsipsEncryptedFile.Create looks for beside the
            // dll.
            GetPrivateProfileString(Section_NsipsLoader, Key_RsaPublicKey, Constants.DEFAULT_PUBLIC_KEY, temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        void SetRsaPublicKeyFile(string value_string)
        {
            WritePrivateProfileString(Section_NsipsLoader, Key_RsaPublicKey, value_string, FIniFileName);
        }
        private String GetUserName()
        {
            StringBuilder temp = new StringBuilder(1024);
            // When the key is missing, the fixed user name nsipsscp is returned.
            GetPrivateProfileString(Section_NsipsLoader, Key_LoginUserName, "nsipsscp", temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        void SetUserName(string value_string)
        {
            WritePrivateProfileString(Section_NsipsLoader, Key_LoginUserName, value_string, FIniFileName);
        }
        private String GetPassword()
        {
            // A missing key decrypts to an empty password: there is no built-in one.
            String base64default = LoaderTools.ToBase64StringWithAesEncrypt(string.Empty, @"AES_KEY_PLACEHLD", @"AES_IV_PLACEHOLD");
            StringBuilder temp = new StringBuilder(1024);
            // The stored value must be Base64 of text protected as in SetPassword, or of text
            // encrypted with the key and IV below by an earlier version. Hand-entering a plain
            // password here will not round-trip.
            GetPrivateProfileString(Section_NsipsLoader, Key_LoginPassword, base64default, temp, (uint)temp.Capacity, FIniFileName);
            // The key and IV strings passed here must match those used to build the default above;
            // otherwise the missing-key default would not decode.
            return LoaderTools.FromBase64StringWithUnprotect(temp.ToString(), @"AES_KEY_PLACEHLD", @"AES_IV_PLACEHOLD");
        }
        void SetPassword(string value_string)
        {
            // Protects for this machine, which GetPassword unprotects.
            String base64encrypt = LoaderTools.ToBase64StringWithProtect(value_string);
            WritePrivateProfileString(Section_NsipsLoader, Key_LoginPassword, base64encrypt, FIniFileName);
        }
        private String GetHostName()
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsLoader, Key_ScpHostName, Constants.DEFAULT_HOSTNAME, temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        void SetHostName(string value_string)
        {
            WritePrivateProfileString(Section_NsipsLoader, Key_ScpHostName, value_string, FIniFileName);
        }
        private int GetPortNumber()
        {
            StringBuilder temp = new StringBuilder(1024);
            // The default is passed as text and then parsed like a stored value, so a missing key
            // yields Constants.DEFAULT_PORT_NUMBER through the normal path.
            GetPrivateProfileString(Section_NsipsLoader, Key_ScpPortNumber, Constants.DEFAULT_PORT_NUMBER.ToString(), temp, (uint)temp.Capacity, FIniFileName);
            try
            {
                // There is no range check, so a stored 70000 parses and is returned as it is. Text
                // beyond the Int32 range throws OverflowException, which is caught below.
                return int.Parse(temp.ToString());
            }
            catch
            {
                // Any parse failure gives the default instead of throwing. Examples are "abc", or
                // a key present with an empty value, which the profile API returns as "" and not
                // as the default.
                return Constants.DEFAULT_PORT_NUMBER;
            }
        }
        void SetPortNumber(int value_int)
        {
            WritePrivateProfileString(Section_NsipsLoader, Key_ScpPortNumber, value_int.ToString(), FIniFileName);
        }
        private String GetHostDirectoryBase()
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsLoader, Key_ScpHostDirectoryBase, Constants.DEFAULT_REMOTE_DIRECTORY_BASE, temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        void SetHostDirectoryBase(string value_string)
        {
            WritePrivateProfileString(Section_NsipsLoader, Key_ScpHostDirectoryBase, value_string, FIniFileName);
        }
        /// <summary>
        /// This reader has no matching writer, which is why the SessionTimeout setter persists
        /// nothing.
        /// </summary>
        private int GetSessionTimeout()
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsLoader, Key_ScpTimeout, Constants.DEFAULT_SESSION_TIMEOUT.ToString(), temp, (uint)temp.Capacity, FIniFileName);
            try
            {
                return int.Parse(temp.ToString());
            }
            catch
            {
                // Non-numeric or empty text falls back to Constants.DEFAULT_SESSION_TIMEOUT,
                // exactly as the port reader does.
                return Constants.DEFAULT_SESSION_TIMEOUT;
            }
        }
        private String GetSessionHostKeyFingerprint()
        {
            StringBuilder temp = new StringBuilder(1024);
            // When the key is missing, the fingerprint default comes from Constants. The text is
            // returned exactly as stored, with no check of its format.
            GetPrivateProfileString(Section_NsipsLoader, Key_ScpHostKey, Constants.DEFAULT_SESSION_HOST_KEY_FINGERPRINT, temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        void SetSessionHostKeyFingerprint(string value_string)
        {
            WritePrivateProfileString(Section_NsipsLoader, Key_ScpHostKey, value_string, FIniFileName);
        }
        #endregion        
        
        #region [トンネル認証設定]メソッド
        private bool GetNsipsTunnelConfigEnabled()
        {
            StringBuilder temp = new StringBuilder(1024);
            // A missing key reads as true. A malformed value throws through bool.Parse, as in
            // GetNsipsLoaderConfigEnabled.
            GetPrivateProfileString(Section_NsipsTunnel, Key_NsipsTunnelConfigEnabled, "true", temp, (uint)temp.Capacity, FIniFileName);
            return bool.Parse(temp.ToString());
        }
        private bool GetTunnelEnabled()
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsTunnel, Key_TunnelEnabled, "false", temp, (uint)temp.Capacity, FIniFileName);
            // A missing key means the tunnel is off. Like the other Enabled flags, anything other
            // than "true" in some letter case reads as false.
            return temp.ToString().Equals("true", StringComparison.CurrentCultureIgnoreCase);
        }
        void SetTunnelEnabled(string enable_string)
        {
            WritePrivateProfileString(Section_NsipsTunnel, Key_TunnelEnabled, enable_string, FIniFileName);
        }
        private String GetTunnelHostName()
        {
            StringBuilder temp = new StringBuilder(1024);
            // The tunnel host, user, host key and private-key readers all default to an empty
            // string, so callers must treat "" as "not configured".
            GetPrivateProfileString(Section_NsipsTunnel, Key_TunnelHostName, @"", temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        void SetTunnelHostName(string value_string)
        {
            WritePrivateProfileString(Section_NsipsTunnel, Key_TunnelHostName, value_string, FIniFileName);
        }
        private int GetTunnelPortNumber()
        {
            StringBuilder temp = new StringBuilder(1024);
            // Here both the default and the parse fallback are 22. This is independent of the SFTP
            // port default in Constants.
            GetPrivateProfileString(Section_NsipsTunnel, Key_TunnelPortNumber, @"22", temp, (uint)temp.Capacity, FIniFileName);
            try
            {
                return int.Parse(temp.ToString());
            }
            catch
            {
                return 22;
            }
        }
        void SetTunnelPortNumber(int value_int)
        {
            WritePrivateProfileString(Section_NsipsTunnel, Key_TunnelPortNumber, value_int.ToString(), FIniFileName);
        }
        private String GetTunnelUserName()
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsTunnel, Key_TunnelUserName, @"", temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        void SetTunnelUserName(string value_string)
        {
            WritePrivateProfileString(Section_NsipsTunnel, Key_TunnelUserName, value_string, FIniFileName);
        }
        private String GetTunnelPassword()
        {
            // Uses the same default-and-decode scheme as GetPassword, with the same key and IV
            // strings, so a missing key gives an empty password.
            String base64default = LoaderTools.ToBase64StringWithAesEncrypt(string.Empty, @"AES_KEY_PLACEHLD", @"AES_IV_PLACEHOLD");
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsTunnel, Key_TunnelPassword, base64default, temp, (uint)temp.Capacity, FIniFileName);
            return LoaderTools.FromBase64StringWithUnprotect(temp.ToString(), @"AES_KEY_PLACEHLD", @"AES_IV_PLACEHOLD");
        }
        void SetTunnelPassword(string value_string)
        {
            // Protects for this machine, so GetTunnelPassword reads the stored value back.
            string base64encrypt = LoaderTools.ToBase64StringWithProtect(value_string);
            WritePrivateProfileString(Section_NsipsTunnel, Key_TunnelPassword, base64encrypt, FIniFileName);
        }
        private String GetTunnelHostKey()
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsTunnel, Key_TunnelHostKey, @"", temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        void SetTunnelHostKey(string value_string)
        {
            WritePrivateProfileString(Section_NsipsTunnel, Key_TunnelHostKey, value_string, FIniFileName);
        }
        private String GetTunnelPrivateKey()
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsTunnel, Key_TunnelPrivateKey, @"", temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        void SetTunnelPrivateKey(string value_string)
        {
            WritePrivateProfileString(Section_NsipsTunnel, Key_TunnelPrivateKey, value_string, FIniFileName);
        }
        private int GetTunnelNumSessionOpenRetry()
        {
            StringBuilder temp = new StringBuilder(1024);
            // A missing or non-numeric value gives 15. Negative numbers parse and are returned
            // unchanged.
            GetPrivateProfileString(Section_NsipsTunnel, Key_TunnelNumSessionOpenRetry, @"15", temp, (uint)temp.Capacity, FIniFileName);
            try
            {
                return int.Parse(temp.ToString());
            }
            catch
            {
                return 15;
            }
        }
        #endregion
        
        #region [プロキシ認証設定]メソッド
        private bool GetNsipsProxyConfigEnabled()
        {
            StringBuilder temp = new StringBuilder(1024);
            // bool.Parse again: a malformed value throws during construction and not later.
            GetPrivateProfileString(Section_NsipsProxy, Key_NsipsProxyConfigEnabled, "true", temp, (uint)temp.Capacity, FIniFileName);
            return bool.Parse(temp.ToString());
        }
        private bool GetProxyEnabled()
        {
            StringBuilder temp = new StringBuilder(1024);
            // The default is false, so the proxy is off when the key is missing. Only "true" in
            // some letter case turns it on.
            GetPrivateProfileString(Section_NsipsProxy, Key_ProxyEnabled, "false", temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString().Equals("true", StringComparison.CurrentCultureIgnoreCase);
        }
        void SetProxyEnabled(string enable_string)
        {
            WritePrivateProfileString(Section_NsipsProxy, Key_ProxyEnabled, enable_string, FIniFileName);
        }
        private int GetProxyMethod()
        {
            StringBuilder temp = new StringBuilder(1024);
            // The default and the parse fallback are both 3.
            GetPrivateProfileString(Section_NsipsProxy, Key_ProxyMethod, @"3", temp, (uint)temp.Capacity, FIniFileName);
            try
            {
                return int.Parse(temp.ToString());
            }
            catch
            {
                return 3;
            }
        }
        void SetProxyMethod(int value_int)
        {
            WritePrivateProfileString(Section_NsipsProxy, Key_ProxyMethod, value_int.ToString(), FIniFileName);
        }
        private String GetProxyHostName()
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsProxy, Key_ProxyHostName, @"", temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        void SetProxyHostName(string value_string)
        {
            WritePrivateProfileString(Section_NsipsProxy, Key_ProxyHostName, value_string, FIniFileName);
        }
        private int GetProxyPortNumber()
        {
            StringBuilder temp = new StringBuilder(1024);
            // The proxy port also falls back to 22, on missing or unparsable text.
            GetPrivateProfileString(Section_NsipsProxy, Key_ProxyPortNumber, @"22", temp, (uint)temp.Capacity, FIniFileName);
            try
            {
                return int.Parse(temp.ToString());
            }
            catch
            {
                return 22;
            }
        }
        void SetProxyPortNumber(int value_int)
        {
            WritePrivateProfileString(Section_NsipsProxy, Key_ProxyPortNumber, value_int.ToString(), FIniFileName);
        }
        private String GetProxyUserName()
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsProxy, Key_ProxyUserName, @"", temp, (uint)temp.Capacity, FIniFileName);
            return temp.ToString();
        }
        void SetProxyUserName(string value_string)
        {
            WritePrivateProfileString(Section_NsipsProxy, Key_ProxyUserName, value_string, FIniFileName);
        }
        private String GetProxyPassword()
        {
            // Uses the same default-and-decode scheme as GetPassword, so a missing key gives an
            // empty proxy password.
            String base64default = LoaderTools.ToBase64StringWithAesEncrypt(string.Empty, @"AES_KEY_PLACEHLD", @"AES_IV_PLACEHOLD");
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section_NsipsProxy, Key_ProxyPassword, base64default, temp, (uint)temp.Capacity, FIniFileName);
            return LoaderTools.FromBase64StringWithUnprotect(temp.ToString(), @"AES_KEY_PLACEHLD", @"AES_IV_PLACEHOLD");
        }
        void SetProxyPassword(string value_string)
        {
            // Protects for this machine, as SetPassword does.
            String base64encrypt = LoaderTools.ToBase64StringWithProtect(value_string);
            WritePrivateProfileString(Section_NsipsProxy, Key_ProxyPassword, base64encrypt, FIniFileName);
        }
        #endregion
    }
}
