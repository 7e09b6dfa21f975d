/*
 * Runs the loader end to end against the test server. NSIPS files are written into the configured
 * manual folder, and PutNsipsFiles sends them. Each test then checks the per-file reasons in the
 * result, the encrypted files that arrived, what was moved aside into a dated folder, and the
 * logs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using static NsipsFileLoader.LoaderEventArgs;
using static NsipsFileLoader.Tests.TestServer;

namespace NsipsFileLoader.Tests
{
    public class LoaderTests
    {
        private static Dictionary<string, ReasonID> Reasons(LoaderResult result)
        {
            // A detail without a file name is keyed by an empty string; ToDictionary throws if two
            // details share a name, so each file must be reported once.
            return result.Details.ToDictionary(detail => detail.FileName ?? "", detail => (ReasonID)detail.Reason);
        }

        /// <summary>The folder the refused files of a transfer went to: folder/yyyyMMddHHmmss.</summary>
        private static string DatedFolder(string folder)
        {
            // Single fails unless the transfer made exactly one dated folder.
            string dated = Directory.GetDirectories(folder).Single();
            Assert.Matches(@"^\d{14}$", Path.GetFileName(dated));
            return dated;
        }

        [Fact]
        public void PutNsipsFilesSendsTheNsipsFilesEncryptedLogsThemAndMovesTheOtherAside()
        {
            LoaderOptions options = Configure();
            string folder = options.NsipsFilePath;
            string add = NsipsFile(folder, NsipsName('A', 1));
            string batch = NsipsFile(folder, NsipsName('B', 2));
            File.WriteAllText(Path.Combine(folder, "memo.txt"), "memo");
            byte[] addBytes = File.ReadAllBytes(add), batchBytes = File.ReadAllBytes(batch);

            LoaderResult result = new Loader().PutNsipsFiles(folder);

            Assert.Equal(new Dictionary<string, ReasonID>
            {
                { Path.GetFileName(add), ReasonID.Success },
                { Path.GetFileName(batch), ReasonID.Success },
                { "memo.txt", ReasonID.IlleagalFileName }
            }, Reasons(result));
            Dictionary<string, byte[]> arrived = Arrived();
            Assert.Equal(2, arrived.Count);
            // Each upload path is a folder of 64 lowercase hex digits, then a 14-digit folder,
            // then the NSIPS name with .txt replaced by .bin.
            Assert.All(arrived.Keys, path => Assert.Matches(@"^[0-9a-f]{64}/\d{14}/[AB]\d{20}\.bin$", path));
            // Decrypting what arrived must give back the exact bytes of the source file.
            Assert.Equal(addBytes, Decrypt(arrived.Single(p => p.Key.EndsWith(NsipsName('A', 1).Replace(".txt", ".bin"))).Value));
            Assert.Equal(batchBytes, Decrypt(arrived.Single(p => p.Key.EndsWith(NsipsName('B', 2).Replace(".txt", ".bin"))).Value));
            Assert.Equal(new[] { "memo.txt" }, Directory.GetFiles(DatedFolder(folder)).Select(Path.GetFileName));
            // Sent files leave the folder and the refused one is moved, so nothing remains at its
            // top level.
            Assert.Empty(Directory.GetFiles(folder));

            // LogFile is used as a folder here; the loader's log is read as Shift JIS and holds
            // one line per file: time, 転送実施, file name, message.
            string log = Directory.GetFiles(options.LogFile, "*_Loader_dll.log").Single();
            string[] lines = File.ReadAllLines(log, ShiftJis);
            Assert.Equal(3, lines.Length);
            Assert.Matches(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d,転送実施,A\d{20}\.txt,転送成功$", lines.Single(l => l.Contains(",A0")));
            Assert.Contains(lines, line => line.EndsWith(",転送実施,memo.txt,不正なファイル名です。"));
            string sessionLog = File.ReadAllText(Directory.GetFiles(options.LogFile, "*_scp_session.log").Single());
            Assert.Contains("Opened", sessionLog);
            Assert.Contains(NsipsName('B', 2).Replace(".txt", ".bin"), sessionLog);
        }

        [Fact]
        public void PutNsipsFilesInTheBackgroundRaisesTheEventsOfEachFile()
        {
            string folder = Configure().NsipsFilePath;
            string[] names = { NsipsName('A', 1), NsipsName('U', 2) };
            foreach (string name in names)
            {
                NsipsFile(folder, name);
            }
            List<string> seen = new List<string>();
            Loader loader = new Loader();
            loader.NortifyFilePutBegin += (sender, e) => seen.Add("Begin");
            loader.NortifyFilePutStart += (sender, e) => seen.Add("Start " + e.FileName + " " + e.Message);
            loader.NortifyFilePutFinish += (sender, e) => seen.Add("Finish " + e.FileName + " " + e.Message);
            loader.NortifyFilePutEnd += (sender, e) => seen.Add("End");

            OnUiThread(() =>
            {
                // UpdateNsipsFiles lists the folder first, and PutNsipsFiles without an argument
                // then sends that list in the background. PumpUntil handles the UI thread's
                // messages until the End event has been seen.
                loader.UpdateNsipsFiles(folder);
                string[] listed = loader.GetNsipsFileNameList();
                loader.PutNsipsFiles();
                PumpUntil(() => seen.Contains("End"));
                Assert.Equal(names, listed.OrderBy(name => name));
            });

            List<string> expected = new List<string> { "Begin" };
            // The events must come as Begin, then Start and Finish for each file in the order of
            // the result details, then End.
            expected.AddRange(Reasons(loader.Result).Keys.SelectMany(name => new[] { "Start " + name + " 転送を開始しました。", "Finish " + name + " 転送成功" }));
            expected.Add("End");
            Assert.Equal(expected, seen);
            Assert.Equal(2, Arrived().Count);
        }

        [Fact]
        public void FilesWithABadNameOrEventNumberOrShortHeaderAreMovedAside()
        {
            string folder = Configure().NsipsFilePath;
            NsipsFile(folder, "A123.txt");
            NsipsFile(folder, NsipsName('U', 3), "EvNo123");
            // A header with 11 columns counts as an illegal event number, just like a wrong event
            // number.
            NsipsFile(folder, NsipsName('D', 4), columns: 11);

            LoaderResult result = new Loader().PutNsipsFiles(folder);

            Assert.Equal(new Dictionary<string, ReasonID>
            {
                { "A123.txt", ReasonID.IlleagalFileName },
                { NsipsName('U', 3), ReasonID.IllegalEventNumber },
                { NsipsName('D', 4), ReasonID.IllegalEventNumber }
            }, Reasons(result));
            // These per-file refusals are not system errors, and all three files are moved aside
            // unsent.
            Assert.All(result.Details, detail => Assert.False(detail.IsSystemError()));
            Assert.Equal(3, Directory.GetFiles(DatedFolder(folder)).Length);
            Assert.Empty(Directory.GetFiles(folder));
            Assert.Empty(Arrived());
        }

        [Fact]
        public void AWrongPasswordOrHostKeyFailsToOpenTheSessionAsASystemError()
        {
            Action<LoaderOptions>[] wrongs =
            {
                options => options.Password = "wrong",
                options => options.SessionHostKeyFingerprint = "ssh-rsa 2048 f8:96:59:cd:3d:3b:54:65:c4:40:5c:56:f3:cd:34:b7"
            };
            foreach (Action<LoaderOptions> wrong in wrongs)
            {
                LoaderOptions options = Configure();
                wrong(options);
                string file = NsipsFile(options.NsipsFilePath, NsipsName('A', 1));

                // The session fails to open before any file is handled, so the single detail
                // carries SessionOpenFailed as a system error and the file stays where it was.
                LoaderEventArgs detail = Assert.Single(new Loader().PutNsipsFiles(options.NsipsFilePath).Details);

                Assert.Equal(ReasonID.SessionOpenFailed, (ReasonID)detail.Reason);
                Assert.True(detail.IsSystemError());
                Assert.True(File.Exists(file));
            }
        }

        [Fact]
        public void AMissingPublicKeyFileFailsTheEncryptionOfTheFile()
        {
            LoaderOptions options = Configure();
            // A key file that cannot be found fails only this file's encryption: it is not a
            // system error, the file is moved aside and nothing is uploaded.
            options.RsaPublicKey = "missing.pub.xml";
            NsipsFile(options.NsipsFilePath, NsipsName('A', 1));

            LoaderEventArgs detail = Assert.Single(new Loader().PutNsipsFiles(options.NsipsFilePath).Details);

            Assert.Equal(ReasonID.EncryptFailed, (ReasonID)detail.Reason);
            Assert.False(detail.IsSystemError());
            Assert.Single(Directory.GetFiles(DatedFolder(options.NsipsFilePath)));
            Assert.Empty(Arrived());
        }

        [Fact]
        public void EachReasonHasItsMessageAndOnlyPerFileReasonsAreNoSystemErrors()
        {
            string[] messages =
            {
                "転送成功", "不正なファイル名です。", "ファイルのイベント番号が不正です。", "ファイルの削除に失敗しました。",
                "ファイルの移動に失敗しました。", "ファイルがありません。", "転送対象のファイルではありません。",
                "暗号化ファイルディレクトリが作成できません。", "暗号化ファイルディレクトリが削除できません。",
                "ファイルの暗号化に失敗しました。", "リモードディレクトリの作成に失敗しました。", "転送中にエラーが発生しました。",
                "暗号化ファイルの保存中にファイルアクセスエラーが発生しました。", "転送が中断されました。",
                "セッションオプションに不正なパラメータが設定されています。", "セッションのオープンに失敗しました。",
                "転送を開始しました。", "不明なエラーです。"
            };
            ReasonID[] perFile =
            {
                ReasonID.Success, ReasonID.EncryptFailed, ReasonID.FileAccessFailed, ReasonID.TransferFailed,
                ReasonID.FileDeleteFailed, ReasonID.IlleagalFileName, ReasonID.IllegalEventNumber, ReasonID.NotTargetFile
            };
            // The message array is indexed by each reason's integer value, so it must have exactly
            // one entry per enum member.
            Assert.Equal(messages.Length, Enum.GetValues(typeof(ReasonID)).Length);
            foreach (ReasonID reason in Enum.GetValues(typeof(ReasonID)))
            {
                // Only the fifth argument, the reason code, varies; the system-error flag must
                // hold exactly for reasons outside perFile.
                LoaderEventArgs args = new LoaderEventArgs("f", "d", 0, 1, (int)reason);
                Assert.Equal(messages[(int)reason], args.Message);
                Assert.Equal(!perFile.Contains(reason), args.IsSystemError());
            }
            // Codes below zero or past the last reason, such as -1, 18 and 99, give the
            // unknown-error message and count as system errors.
            foreach (int outside in new[] { -1, messages.Length, 99 })
            {
                LoaderEventArgs args = new LoaderEventArgs(null, null, 0, 0, outside);
                Assert.Equal("不明なエラーです。", args.Message);
                Assert.True(args.IsSystemError());
            }
        }
    }
}
