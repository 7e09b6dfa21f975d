/*
 * Sends one NSIPS file through an SSH tunnel or a SOCKS proxy and checks the reason in its single
 * result detail. Send configures fresh settings, lets the test change them, then puts the manual
 * folder. Tunnel points the tunnel at the same host and login as the SCP server.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static NsipsFileLoader.Tests.TestServer;

namespace NsipsFileLoader.Tests
{
    public class TunnelProxyTests
    {
        /// <summary>Sends one NSIPS file with the settings that change gives: its one detail.</summary>
        private static LoaderEventArgs Send(Action<LoaderOptions> change)
        {
            LoaderOptions options = Configure();
            change(options);
            NsipsFile(options.NsipsFilePath, NsipsName('A', 7));
            return Assert.Single(new Loader().PutNsipsFiles(options.NsipsFilePath).Details);
        }

        private static void Tunnel(LoaderOptions options, string privateKey)
        {
            options.TunnelEnabled = true;
            options.TunnelHostName = Settings["SCP_HOST_NAME"];
            options.TunnelPortNumber = int.Parse(Settings["SCP_PORT_NUMBER"]);
            options.TunnelUserName = Settings["LOGIN_USER_NAME"];
            // The password is used only when no private key file is given; with a key the password
            // is left empty.
            options.TunnelPassword = privateKey.Length == 0 ? Settings["LOGIN_PASSWORD"] : "";
            options.TunnelHostKey = Settings["SCP_HOST_KEY"];
            options.TunnelPrivateKey = privateKey;
        }

        private static bool PageantRuns()
        {
            // Looks through /proc for a process whose command line names pageant.exe; a process
            // that exits mid-scan throws IOException and is skipped.
            return Directory.GetDirectories("/proc").Where(dir => File.Exists(Path.Combine(dir, "cmdline")))
                .Any(dir => { try { return File.ReadAllText(Path.Combine(dir, "cmdline")).Contains("pageant.exe"); } catch (IOException) { return false; } });
        }

        [Fact]
        public void ATransferGoesThroughATunnelLoggedInWithThePassword()
        {
            // Reason 0 is Success, the first reason.
            Assert.Equal(0, Send(options => Tunnel(options, "")).Reason);
            Assert.Single(Arrived());
        }

        [Fact]
        public void ATransferGoesThroughATunnelLoggedInWithAKeyFileAndPageantIsGoneAfterwards()
        {
            string key = Path.Combine(BinDir, "tunnel_key.ppk");
            // The key is copied beside the binaries, and only its file name goes into the
            // settings.
            File.Copy(Settings["TUNNEL_PRIVATE_KEY"], key, true);

            Assert.Equal(0, Send(options => Tunnel(options, "tunnel_key.ppk")).Reason);
            Assert.Single(Arrived());
            // No pageant.exe may still be running once the transfer is done.
            Assert.False(PageantRuns());
        }

        [Fact]
        public void ATunnelHostKeyThatDoesNotMatchFailsToOpenTheSession()
        {
            LoaderEventArgs detail = Send(options =>
            {
                Tunnel(options, "");
                options.TunnelHostKey = "ssh-rsa 2048 f8:96:59:cd:3d:3b:54:65:c4:40:5c:56:f3:cd:34:b7";
            });
            Assert.Equal((int)LoaderEventArgs.ReasonID.SessionOpenFailed, detail.Reason);
            Assert.Empty(Arrived());
        }

        [Fact]
        public void ATransferGoesThroughASocksProxy()
        {
            Assert.Equal(0, Send(options =>
            {
                options.ProxyEnabled = true;
                // Method 2 is the value the settings dialog stores for SOCKS5.
                options.ProxyMethod = 2;
                options.ProxyHostName = "127.0.0.1";
                options.ProxyPortNumber = int.Parse(Settings["PROXY_PORT_NUMBER"]);
            }).Reason);
            Assert.Single(Arrived());
        }
    }
}
