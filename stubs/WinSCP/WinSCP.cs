// Stand-in for the WinSCP .NET assembly (WinSCPnet.dll, namespace WinSCP), which no registry here
// serves and whose program runs on Windows only. It holds just the members NsipsFileLoader calls and
// hands the SCP work on to SSH.NET, through the SSH tunnel and the proxy of the raw settings.
using System;
using System.Collections.Generic;
using System.IO;
using Renci.SshNet;

namespace WinSCP
{
    /// <summary>
    /// Opens an SCP session with SSH.NET, first through an SSH tunnel with a forwarded local port
    /// when the raw Tunnel setting is "1", then uploads files or folder trees over it and logs each
    /// step to SessionLogPath. Unlike WinSCP, only the Scp protocol exists here.
    /// </summary>
    public enum Protocol
    {
        Scp
    }

    public enum SynchronizationMode
    {
        Remote
    }

    public sealed class SessionOptions
    {
        private readonly Dictionary<string, string> FRawSettings = new Dictionary<string, string>();

        public Protocol Protocol { get; set; }
        public string HostName { get; set; }
        public int PortNumber { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string SshHostKeyFingerprint { get; set; }
        public TimeSpan Timeout { get; set; }

        public void AddRawSettings(string setting, string value)
        {
            FRawSettings[setting] = value;
        }

        internal string RawSetting(string setting)
        {
            string value;
            return FRawSettings.TryGetValue(setting, out value) ? value ?? "" : "";
        }
    }

    public sealed class TransferOperationResult
    {
        private readonly Exception FError;

        internal TransferOperationResult(Exception error)
        {
            FError = error;
        }

        /// <summary>Throws when the transfer failed.</summary>
        public void Check()
        {
            if (FError != null)
            {
                // WinSCP throws a SessionRemoteException here; this stub throws an
                // InvalidOperationException that wraps the SSH.NET error.
                throw new InvalidOperationException(FError.Message, FError);
            }
        }
    }

    public sealed class Session : IDisposable
    {
        private SshClient FTunnel;
        private ScpClient FScp;

        /// <summary>The session log file; null writes none.</summary>
        public string SessionLogPath { get; set; }

        /// <summary>
        /// Logs in with the password, through the tunnel when Tunnel=1, and refuses a host whose
        /// key doesn't match its fingerprint. Throws when the session can't be opened.
        /// </summary>
        public void Open(SessionOptions options)
        {
            try
            {
                string host = options.HostName;
                int port = options.PortNumber;
                bool tunnel = options.RawSetting("Tunnel") == "1";
                if (tunnel)
                {
                    string user = options.RawSetting("TunnelUserName");
                    string keyFile = options.RawSetting("TunnelPublicKeyFile");
                    AuthenticationMethod login = keyFile.Length > 0
                        ? new PrivateKeyAuthenticationMethod(user, new PrivateKeyFile(keyFile))
                        : (AuthenticationMethod)new PasswordAuthenticationMethod(user, options.RawSetting("TunnelPasswordPlain"));
                    FTunnel = new SshClient(Connection(options, true, options.RawSetting("TunnelHostName"),
                                                       int.Parse(options.RawSetting("TunnelPortNumber")), login));
                    Connect(FTunnel, options.RawSetting("TunnelHostKey"));
                    ForwardedPortLocal forward = new ForwardedPortLocal("127.0.0.1", host, (uint)port);
                    FTunnel.AddForwardedPort(forward);
                    forward.Start();
                    Log("Tunnel through {0}: 127.0.0.1:{1} to {2}:{3}", options.RawSetting("TunnelHostName"), forward.BoundPort, host, port);
                    host = "127.0.0.1";
                    port = (int)forward.BoundPort;
                }
                FScp = new ScpClient(Connection(options, !tunnel, host, port,
                                                new PasswordAuthenticationMethod(options.UserName, options.Password)),
                                     RemotePathTransformation.ShellQuote);
                Connect(FScp, options.SshHostKeyFingerprint);
                Log("Opened {0}@{1}:{2}", options.UserName, options.HostName, options.PortNumber);
            }
            catch (Exception e)
            {
                Log("Open failed: {0}", e.Message);
                Dispose();
                throw;
            }
        }

        /// <summary>Copies the local tree, folders included, into the remote folder; deletes nothing.</summary>
        public void SynchronizeDirectories(SynchronizationMode mode, string localPath, string remotePath, bool removeFiles)
        {
            // WinSCP uploads only new or changed files, and deletes remote files missing locally
            // when removeFiles is set; this stub ignores mode and removeFiles and uploads the
            // whole tree each time.
            Transfer(localPath, remotePath, () => FScp.Upload(new DirectoryInfo(localPath), remotePath));
        }

        /// <summary>Copies the local file to the remote path.</summary>
        public TransferOperationResult PutFiles(string localPath, string remotePath, bool remove)
        {
            try
            {
                // The remove argument is ignored, whereas WinSCP deletes the local source after a
                // successful transfer when it is true.
                Transfer(localPath, remotePath, () => FScp.Upload(new FileInfo(localPath), remotePath));
                return new TransferOperationResult(null);
            }
            catch (Exception e)
            {
                return new TransferOperationResult(e);
            }
        }

        public void Dispose()
        {
            if (FScp != null)
            {
                FScp.Dispose();
                FScp = null;
                Log("Closed");
            }
            if (FTunnel != null)
            {
                FTunnel.Dispose();
                FTunnel = null;
            }
        }

        /// <summary>Reaches the host within the options' timeout, and through their proxy when viaProxy.</summary>
        private static ConnectionInfo Connection(SessionOptions options, bool viaProxy, string host, int port, AuthenticationMethod login)
        {
            ProxyTypes proxy = ProxyTypes.None;
            int proxyPort = 0;
            if (viaProxy)
            {
                switch (options.RawSetting("ProxyMethod"))
                {
                    case "1": proxy = ProxyTypes.Socks4; break;
                    case "2": proxy = ProxyTypes.Socks5; break;
                    case "3": proxy = ProxyTypes.Http; break;
                }
                int.TryParse(options.RawSetting("ProxyPort"), out proxyPort);
            }
            ConnectionInfo info = new ConnectionInfo(host, port, login.Username, proxy, options.RawSetting("ProxyHost"), proxyPort,
                                                     options.RawSetting("ProxyUsername"), options.RawSetting("ProxyPassword"), login);
            if (options.Timeout > TimeSpan.Zero)
            {
                info.Timeout = options.Timeout;
            }
            return info;
        }

        /// <summary>
        /// Connects, trusting only the host key of the fingerprint: "ssh-rsa 2048 xx:xx:…" (MD5), or
        /// the key's SHA-256 in base64 as its last word.
        /// </summary>
        private static void Connect(BaseClient client, string fingerprint)
        {
            string expected = (fingerprint ?? "").Trim();
            expected = expected.Substring(expected.LastIndexOf(' ') + 1);
            client.HostKeyReceived += (sender, e) => e.CanTrust = expected.Length > 0 &&
                (string.Equals(e.FingerPrintMD5, expected, StringComparison.OrdinalIgnoreCase) ||
                 e.FingerPrintSHA256.TrimEnd('=') == expected.TrimEnd('='));
            client.Connect();
        }

        private void Transfer(string localPath, string remotePath, Action upload)
        {
            try
            {
                upload();
                Log("Copied {0} to {1}", localPath, remotePath);
            }
            catch (Exception e)
            {
                Log("Copy of {0} to {1} failed: {2}", localPath, remotePath, e.Message);
                throw;
            }
        }

        private void Log(string format, params object[] args)
        {
            if (!string.IsNullOrEmpty(SessionLogPath))
            {
                File.AppendAllText(SessionLogPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + string.Format(format, args) + Environment.NewLine);
            }
        }
    }
}
