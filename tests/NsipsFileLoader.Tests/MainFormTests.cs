/*
 * Drives the main window on the UI thread. Transfer shows a MainForm, clicks its transfer button
 * and pumps messages until the button is enabled again, and Rows reads the file list back as text.
 * The tests check the rows and the result label after a normal transfer, a cancel, a refused close
 * and a wrong password. Two tests start the real program, once through its entry point and once as
 * a separate process with /auto.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NsipsFileLoaderApp;
using Xunit;
using static NsipsFileLoader.Tests.TestServer;

namespace NsipsFileLoader.Tests
{
    public class MainFormTests
    {
        /// <summary>Shows the main window, clicks 転送 and handles its messages until the transfer ends.</summary>
        private static MainForm Transfer(Action<MainForm> during = null)
        {
            MainForm form = new MainForm();
            form.Show();
            Field<Button>(form, "buttonUploadExec").PerformClick();
            // during runs right after the click, while the transfer may still be going, so a test
            // can cancel or close mid-transfer.
            during?.Invoke(form);
            // The transfer button being enabled again is taken as the end of the transfer.
            PumpUntil(() => Field<Button>(form, "buttonUploadExec").Enabled);
            return form;
        }

        /// <summary>The manual folder of fresh settings, with that many NSIPS files.</summary>
        private static string ManualFolderWith(int files)
        {
            string folder = Configure().NsipsFilePath;
            for (int i = 0; i < files; i++)
            {
                NsipsFile(folder, NsipsName('A', i));
            }
            return folder;
        }

        /// <summary>Each row of the list: its file, then its result and message where it has them.</summary>
        private static string[] Rows(MainForm form)
        {
            // Subitem texts are joined with spaces, for example the name, ○ and 転送成功 for a sent
            // file, or just the name for a file not yet handled.
            return Field<ListView>(form, "listViewUploadFileList").Items.Cast<ListViewItem>()
                .Select(item => string.Join(" ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text))).ToArray();
        }

        [Fact]
        public void TheProgramStartsWithTheMainWindowOnTheManualFolder()
        {
            string folder = Configure().NsipsFilePath;
            string title = null, shown = null;
            OnUiThread(() =>
            {
                EventHandler idle = null;
                // The handler waits for the MainForm to appear, unhooks itself, and records the
                // title and folder label. It then closes the window so that Application.Run inside
                // Main returns.
                idle = (sender, e) =>
                {
                    Form main = Application.OpenForms.Cast<Form>().OfType<MainForm>().FirstOrDefault();
                    if (main == null) return;
                    Application.Idle -= idle;
                    title = main.Text;
                    shown = Field<Label>(main, "labelNsipsFilePath").Text;
                    main.Close();
                };
                Application.Idle += idle;
                // Invoking the entry point runs Main itself and blocks here until the window
                // closes.
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
            });
            Assert.Equal("NSIPSファイルアップローダー Ver 1.0.0.0", title);
            Assert.Equal(folder, shown);
        }

        [Fact]
        public void TransferMarksEachFileOfTheManualFolder()
        {
            string folder = Configure().NsipsFilePath;
            NsipsFile(folder, NsipsName('A', 1));
            NsipsFile(folder, NsipsName('B', 2));
            File.WriteAllText(Path.Combine(folder, "memo.txt"), "memo");

            OnUiThread(() =>
            {
                using (MainForm form = Transfer())
                {
                    Assert.Equal(new[] { NsipsName('A', 1) + " ○ 転送成功", NsipsName('B', 2) + " ○ 転送成功", "memo.txt × 不正なファイル名です。" },
                                 Rows(form).OrderBy(row => row));
                    Assert.Equal("", Field<Label>(form, "labelResult").Text);
                }
            });
            Assert.Equal(2, Arrived().Count);
        }

        [Fact]
        public void TransferShowsWhyNothingWasSentUnderTheList()
        {
            LoaderOptions options = Configure();
            OnUiThread(() =>
            {
                using (MainForm form = Transfer())
                {
                    Assert.Empty(Rows(form));
                    Assert.Equal("転送対象となるファイルはありません。", Field<Label>(form, "labelResult").Text);
                }
                // The changed password is expected to reach the next transfer; because the session
                // then fails, the file is listed without a result mark and the reason goes to the
                // label.
                options.Password = "wrong";
                NsipsFile(options.NsipsFilePath, NsipsName('A', 1));
                using (MainForm form = Transfer())
                {
                    Assert.Equal(new[] { NsipsName('A', 1) }, Rows(form));
                    Assert.Equal("セッションのオープンに失敗しました。", Field<Label>(form, "labelResult").Text);
                }
            });
        }

        [Fact]
        public void CancelStopsAtTheNextFileAndLeavesItAndTheRestInTheFolder()
        {
            string folder = ManualFolderWith(40);

            OnUiThread(() =>
            {
                using (MainForm form = Transfer(running =>
                {
                    // Cancel is pressed only once some file has succeeded, so the stopped row is
                    // at index 1 or later.
                    PumpUntil(() => Rows(running).Any(row => row.Contains("○")));
                    Field<Button>(running, "buttonUploadCancel").PerformClick();
                }))
                {
                    string[] rows = Rows(form);
                    int stop = Array.FindIndex(rows, row => row.EndsWith(" × 転送が中断されました。"));
                    Assert.InRange(stop, 1, rows.Length - 1);
                    for (int i = 0; i < rows.Length; i++)
                    {
                        string name = rows[i].Split(' ')[0];
                        // Rows before the stop were sent and removed from the folder; the stopped
                        // row and all rows after it keep their files and carry no success mark.
                        Assert.Equal(i >= stop, File.Exists(Path.Combine(folder, name)));
                        Assert.Equal(i < stop, rows[i].EndsWith(" ○ 転送成功"));
                    }
                    Assert.Equal(stop, Arrived().Count);
                }
            });
        }

        [Fact]
        public void TheWindowDoesNotCloseDuringATransfer()
        {
            string folder = ManualFolderWith(10);

            OnUiThread(() =>
            {
                MainForm form = Transfer(running =>
                {
                    // Close is tried only once the loader reports it is uploading; the form must
                    // refuse, stay undisposed and say why.
                    PumpUntil(() => Field<Loader>(running, "FNsipsFileLoader").IsUploading);
                    running.Close();
                    Assert.False(running.IsDisposed);
                    Assert.Equal("転送中は終了できません。", Field<Label>(running, "labelResult").Text);
                });
                // After the transfer a close succeeds, and closing a window opened with Show
                // disposes it.
                form.Close();
                Assert.True(form.IsDisposed);
            });
            Assert.Equal(10, Arrived().Count);
        }

        /// <summary>Starts the program with /auto and waits for it to close by itself.</summary>
        private static void Auto()
        {
            using (Process app = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(BinDir, "NsipsFileLoaderApp.exe") + "\" /auto")
            {
                UseShellExecute = false
            }))
            {
                // Waits at most 60 seconds, and a program that hangs is killed before the
                // assertion fails.
                bool closed = app.WaitForExit(60000);
                if (!closed) app.Kill();
                Assert.True(closed);
            }
        }

        [Fact]
        public void AutoTransfersTheAutomaticFolderAndCloses()
        {
            LoaderOptions options = Configure();
            NsipsFile(options.NsipsFilePath, NsipsName('A', 6));
            // A file only in the manual folder is not sent by /auto.
            Auto();
            Assert.Empty(Arrived());

            string file = NsipsFile(options.NsipsFilePathAuto, NsipsName('D', 5));
            // A file in the automatic folder is uploaded and then deleted, and the program closes
            // on its own.
            Auto();

            Assert.EndsWith(NsipsName('D', 5).Replace(".txt", ".bin"), Arrived().Keys.Single());
            Assert.False(File.Exists(file));
        }
    }
}
