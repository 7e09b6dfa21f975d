using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NsipsFileLoader.Tests
{
    /// <summary>
    /// The SCP server that tests/scp-server.sh started, the settings that point at it, NSIPS files to
    /// send, what arrived on the server, and a UI thread for the windows.
    /// </summary>
    static class TestServer
    {
        public static readonly Dictionary<string, string> Settings =
            File.ReadAllLines(Path.Combine(Environment.GetEnvironmentVariable("NSIPS_SSHD_DIR") ?? "/tmp/nsips-sshd", "settings"))
                .Select(line => line.Split(new[] { '=' }, 2)).ToDictionary(pair => pair[0], pair => pair[1]);

        /// <summary>The key pair of RSA_PUBLIC_KEY: the loader gets the public half.</summary>
        public static readonly RSACryptoServiceProvider Rsa = new RSACryptoServiceProvider(2048);

        public static readonly Encoding ShiftJis = Encoding.GetEncoding("Shift_JIS");

        public static string BinDir => Path.GetDirectoryName(typeof(Loader).Assembly.Location);
        public static string IniFile => Path.Combine(BinDir, "NsipsFileLoader.ini");
        public static string RemoteBase => Settings["SCP_HOST_DIRECTORY_BASE"];

        /// <summary>LoaderOptions read afresh from NsipsFileLoader.ini, as at the program's start.</summary>
        public static LoaderOptions Reload()
        {
            typeof(LoaderOptions).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return LoaderOptions.GetInstance();
        }

        /// <summary>
        /// Writes NsipsFileLoader.ini afresh from iniText, then points it at the test server, with
        /// empty manual, automatic and log folders and the public key beside the dll; empties the
        /// server's folder.
        /// </summary>
        public static LoaderOptions Configure(string iniText = "")
        {
            File.WriteAllText(IniFile, iniText);
            File.WriteAllText(Path.Combine(BinDir, "nsips_file_id_rsa.pub.xml"), Rsa.ToXmlString(false));
            LoaderOptions options = Reload();
            string work = Path.Combine(Path.GetTempPath(), "nsips-test-" + Guid.NewGuid().ToString("N"));
            options.NsipsFilePath = Directory.CreateDirectory(Path.Combine(work, "manual")).FullName;
            options.NsipsFilePathAuto = Directory.CreateDirectory(Path.Combine(work, "auto")).FullName;
            options.LogEnabled = true;
            options.LogFile = Path.Combine(work, "log");
            options.HostName = Settings["SCP_HOST_NAME"];
            options.PortNumber = int.Parse(Settings["SCP_PORT_NUMBER"]);
            options.UserName = Settings["LOGIN_USER_NAME"];
            options.Password = Settings["LOGIN_PASSWORD"];
            options.SessionHostKeyFingerprint = Settings["SCP_HOST_KEY"];
            options.HostDirectoryBase = RemoteBase;
            foreach (string dir in Directory.GetDirectories(RemoteBase))
            {
                Directory.Delete(dir, true);
            }
            return options;
        }

        public static string NsipsName(char type, int number)
        {
            return type + number.ToString("D20") + ".txt";
        }

        /// <summary>Writes a file whose first non-empty line has the columns given, the event number third.</summary>
        public static string NsipsFile(string folder, string name, string eventNumber = "EvNo2026121400000001", int columns = 12)
        {
            string[] header = Enumerable.Range(0, columns).Select(i => "項目" + i).ToArray();
            header[2] = eventNumber;
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, "\r\n" + string.Join(",", header) + "\r\n1,調剤," + name + "\r\n", ShiftJis);
            return path;
        }

        /// <summary>The .bin files on the server, by their path under SCP_HOST_DIRECTORY_BASE.</summary>
        public static Dictionary<string, byte[]> Arrived()
        {
            return Directory.GetFiles(RemoteBase, "*.bin", SearchOption.AllDirectories)
                .ToDictionary(path => path.Substring(RemoteBase.Length + 1), File.ReadAllBytes);
        }

        /// <summary>
        /// Reads the NSIPS encrypted format: version, payload length, RSA-encrypted key seed, AES
        /// data and the SHA-256 MAC of what stands between; gives the original file's bytes.
        /// </summary>
        public static byte[] Decrypt(byte[] bin)
        {
            Assert.Equal(0x10, bin[0]);
            int payload = BigEndian(bin, 1, 4);
            Assert.Equal(bin.Length - 5, payload);
            int seedLength = BigEndian(bin, 5, 2);
            byte[] seed = Rsa.Decrypt(bin.Skip(7).Take(seedLength).ToArray(), false);
            int dataLength = BigEndian(bin, 7 + seedLength, 4);
            Assert.Equal(payload - 32, 2 + seedLength + 4 + dataLength);
            using (SHA256 sha = SHA256.Create())
            {
                Assert.Equal(sha.ComputeHash(bin, 5, payload - 32), bin.Skip(5 + payload - 32).ToArray());
                byte[] aesKey = sha.ComputeHash(seed.Concat(sha.ComputeHash(Encoding.ASCII.GetBytes("NSIPS File Uploader v1.00"))).ToArray());
                using (Aes aes = Aes.Create())
                {
                    aes.IV = aesKey.Take(16).ToArray();
                    aes.Key = aesKey.Skip(16).ToArray();
                    return aes.CreateDecryptor().TransformFinalBlock(bin, 11 + seedLength, dataLength);
                }
            }
        }

        private static int BigEndian(byte[] bytes, int at, int length)
        {
            return bytes.Skip(at).Take(length).Aggregate(0, (value, b) => value << 8 | b);
        }

        /// <summary>
        /// The one UI thread of the tests, as a Windows Forms program's main thread: Mono's
        /// WindowsFormsSynchronizationContext posts to the thread that first made one.
        /// </summary>
        private static readonly BlockingCollection<Action> UiWork = StartUiThread();

        private static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    // Application.Run leaves a plain context behind, which would post to the thread pool.
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        /// <summary>Runs the action on the UI thread.</summary>
        public static void OnUiThread(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                UiWork.Add(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>Handles the window messages until the condition holds, for a minute at most.</summary>
        public static void PumpUntil(Func<bool> condition)
        {
            DateTime until = DateTime.Now.AddMinutes(1);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        /// <summary>A private field of a window: its controls and its loader.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
