/*
 * Main window that lists files found in a folder, hands them to NsipsFileLoader.Loader for
 * transfer and shows each file's result. Load picks Manual mode by default, or Auto mode when the
 * /auto argument is present. Auto mode minimizes the window and arms a one-shot timer that starts
 * the send. SendNsipsFiles resolves the folder for the mode, refreshes the loader's list, fills
 * the list view keyed by file name and calls PutNsipsFiles. Loader events then toggle the buttons,
 * append result columns and show the last system error. In Auto mode the form closes after the
 * transfer ends or when no files are found, and closing is refused while the loader reports
 * IsUploading.
 */
using System;
using System.Windows.Forms;

namespace NsipsFileLoaderApp
{
    /// <summary>
    /// 実行モード
    /// </summary>
    public enum ExecuteMode
    {
        /// <summary>
        /// Selected only when the /auto command-line argument is found.
        /// </summary>
        Auto,   // 自動
        /// <summary>
        /// Default mode, used unless /auto is given.
        /// </summary>
        Manual, // 手動
    }

    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 実行モード
        /// </summary>
        private ExecuteMode ExecuteMode = ExecuteMode.Manual;

        /// <summary>
        /// NSipsFileLoaderのプロパティです
        /// </summary>
        private NsipsFileLoader.Loader FNsipsFileLoader = new NsipsFileLoader.Loader();

        /// <summary>
        /// 初期化
        /// </summary>
        public MainForm()
        {
            // Creates the controls and wires the Load, FormClosing, button and timer handlers, so
            // no control may be touched before this call.
            this.InitializeComponent();
        }

        /// <summary>
        /// フォームロード:
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // ボタン及びオプションを初期化
            this.buttonUploadExec.Enabled = true;
            // Cancel stays disabled until the loader raises its begin notification.
            this.buttonUploadCancel.Enabled = false;

            // Replaces the designer's title text at load time.
            this.Text = "NSIPSファイルアップローダー " + "Ver " + AppInfo.AppVersion;

            // FileLoaderのイベントハンドラ登録
            this.FNsipsFileLoader.NortifyFilePutBegin += 
                new NsipsFileLoader.Loader.LoaderProgressEventHandler(FileLoader_FilePutBegin);
            // Cancel and Finish share one handler, so cancelled files get the same two result
            // columns as finished ones.
            this.FNsipsFileLoader.NortifyFilePutCancel += 
                new NsipsFileLoader.Loader.LoaderProgressEventHandler(FileLoader_FilePutCancel);
            this.FNsipsFileLoader.NortifyFilePutFinish += 
                new NsipsFileLoader.Loader.LoaderProgressEventHandler(FileLoader_FilePutFinish);
            // The end notification restores the buttons, and in Auto mode it closes the form.
            this.FNsipsFileLoader.NortifyFilePutEnd += 
                new NsipsFileLoader.Loader.LoaderProgressEventHandler(FileLoader_FilePutEnd);

            // パラメータ処理
            string[] args = System.Environment.GetCommandLineArgs();
            // Manual is set before the arguments are scanned, so the label shows the manual folder
            // unless /auto is found.
            ExecuteMode = NsipsFileLoaderApp.ExecuteMode.Manual;

            // Title and folder are first set for Manual, and they are overwritten below when /auto
            // is present.
            this.labelNsipsFilePathTitle.Text = Messages.NsipsFilePathTitle_Manual;          // 手動モード
            this.labelNsipsFilePath.Text = this.GetNsipsFilePath(ExecuteMode);

            // コマンドラインパラメータ: 
            // /auto
            if (args.Length > 0)
            {
                // GetCommandLineArgs puts the program path first, so that element is compared too;
                // any argument other than /auto is ignored.
                foreach (string s in args)
                {
                    // Ordinal case-insensitive comparison, so /AUTO or /Auto also select Auto
                    // mode.
                    if (s.Equals("/auto", StringComparison.OrdinalIgnoreCase) == true)
                    {
                        // ウィンドウ最小化
                        this.WindowState = System.Windows.Forms.FormWindowState.Minimized;

                        // 自動モード
                        ExecuteMode = NsipsFileLoaderApp.ExecuteMode.Auto;

                        // タイマーを有効に
                        this.timerStartTrigger.Enabled = true;

                        // The send does not run inside Load; it starts on the first timer tick,
                        // about 500 ms later.
                        this.labelNsipsFilePathTitle.Text = Messages.NsipsFilePathTitle_Auto;  // 自動モード
                        this.labelNsipsFilePath.Text = this.GetNsipsFilePath(ExecuteMode);
                        
                        // Scanning stops at the first /auto, so repeating the argument has no
                        // further effect.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 設定ボタン押下
        /// </summary>
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            // After OK the folder label is re-read for the current mode; after any other result
            // the label is left unchanged.
            AppSettingForm app = new AppSettingForm();

            if (app.ShowDialog() == DialogResult.OK)
            {
                this.labelNsipsFilePath.Text = this.GetNsipsFilePath(ExecuteMode);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            app.Dispose();
        }

        /// <summary>
        /// 転送実行ボタン押下
        /// </summary>
        private void buttonUploadExec_Click(object sender, EventArgs e)
        {
            // The return value is ignored, since SendNsipsFiles always returns 0.
            this.SendNsipsFiles();
        }

        /// <summary>
        /// 中断ボタン押下
        /// </summary>
        private void buttonUploadCancel_Click(object sender, EventArgs e)
        {
            // The outcome of the cancel comes back through the loader's cancel and end
            // notifications.
            FNsipsFileLoader.Cancel();
        }

        /// <summary>
        /// アプリ起動用(強制起動式)タイマーからのイベントです
        /// </summary>
        private void timerStartTrigger_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the timer fire once; left enabled, it would start another send
            // every 500 ms.
            this.timerStartTrigger.Enabled = false;
            this.SendNsipsFiles();
        }

        /// <summary>
        /// 送信の開始を通知するイベントハンドラです。
        /// </summary>
        private void FileLoader_FilePutBegin(object sender, NsipsFileLoader.LoaderEventArgs e)
        {
            // While sending, Exec is off and Cancel is on; the previous error text is cleared.
            this.buttonUploadExec.Enabled = false;
            this.buttonUploadCancel.Enabled = !this.buttonUploadExec.Enabled;
            this.labelResult.Text = "";
        }

        /// <summary>
        /// 送信の終了を通知するイベントハンドラです
        /// </summary>
        private void FileLoader_FilePutEnd(object sender, NsipsFileLoader.LoaderEventArgs e)
        {
            // Buttons return to the idle state: Exec on, Cancel off.
            this.buttonUploadExec.Enabled = true;
            this.buttonUploadCancel.Enabled = !this.buttonUploadExec.Enabled;

            // エラーはシステムエラーの場合、該当の最後のエラーを表示。
            // 通信エラー・ファイル転送エラーはイベントハンドラで表示
            int index = FNsipsFileLoader.Result.Details.Count - 1;
            // Index is -1 when Details is empty, which the check guards. Only the last detail is
            // checked, and it is shown only if it is a system error.
            if (index >= 0 && FNsipsFileLoader.Result.Details[index].IsSystemError() == true)
            {
                this.labelResult.Text = FNsipsFileLoader.Result.Details[index].Message;
            }

            // 自動転送モードはFormを終了
            if (this.ExecuteMode == ExecuteMode.Auto)
            {
                // Auto mode exits after the transfer; FormClosing still cancels the close if the
                // loader reports IsUploading.
                this.Close();
            }
        }

        /// <summary>
        /// NSipsFileLoader 送信中断通知イベントハンドラです
        /// </summary>
        private void FileLoader_FilePutCancel(object sender, NsipsFileLoader.LoaderEventArgs e)
        {
            // Cancelled files are recorded exactly like finished ones.
            this.FileLoader_FilePutFinish(sender, e);
        }

        /// <summary>
        /// NSipsFileLoader 送信終了通知イベントハンドラです
        /// </summary>
        private void FileLoader_FilePutFinish(object sender, NsipsFileLoader.LoaderEventArgs e)
        {
            // Looks up the row by key, which DisplayNsipsFileList set to the file name; a name not
            // in the list returns null and is ignored.
            ListViewItem item = this.listViewUploadFileList.Items[e.FileName];
            if (item == null)
            {
                return;
            }

            string result;
            // Reason is an int and is compared with the Success member of ReasonID; any other
            // value counts as failure.
            if (e.Reason == (int)NsipsFileLoader.LoaderEventArgs.ReasonID.Success)
            {
                result = "○";
            }
            else
            {
                result = "×";
            }

            // The two added subitems fill the 転送結果 column (○ or ×) and the 状態 column (the
            // message).
            item.SubItems.Add(result);
            item.SubItems.Add(e.Message);
        }

        /// <summary>
        /// 処理モードから実行に必要なフォルダ名を取得します
        /// </summary>
        private string GetNsipsFilePath(ExecuteMode mode)
        {
            // Auto uses the automatic folder and Manual the manual folder, both read from the
            // object that LoaderOptions.GetInstance returns.
            string path = "";

            switch (mode)
            {
                case ExecuteMode.Auto:
                    path = NsipsFileLoader.LoaderOptions.GetInstance().NsipsFilePathAuto;
                    break;

                case ExecuteMode.Manual:
                    path = NsipsFileLoader.LoaderOptions.GetInstance().NsipsFilePath;
                    break;

                default:
                    // Only an undefined ExecuteMode value reaches here, and it falls back to the
                    // automatic folder.
                    path = NsipsFileLoader.LoaderOptions.GetInstance().NsipsFilePathAuto;
                    break;
            }

            return path;
        }

        /// <summary>
        /// NSipsファイル一覧をリストビューに表示します
        /// </summary>
        private void DisplayNsipsFileList(string[] file_list)
        {
            // The list is cleared even for null or empty input, so old rows never remain.
            this.listViewUploadFileList.Items.Clear();

            if (file_list == null) return;
            if (file_list.Length == 0) return;

            //
            // 表示エリアに転送対象ファイル情報を追加
            //
            for (int i = 0; i < file_list.Length; i++)
            {
                ListViewItem item = new ListViewItem();
                // Name is the lookup key used by FileLoader_FilePutFinish; Text shows the same
                // file name.
                item.Name = file_list[i];
                item.Text = item.Name;

                this.listViewUploadFileList.Items.Add(item);
            }
        }

        /// <summary>
        /// 待機中のNsipsファイルを送信します
        /// </summary>
        private int SendNsipsFiles()
        {
            // Nsipsファイルを検索する場所を決定
            string path = this.GetNsipsFilePath(ExecuteMode);
            
            // Nsipsファイルを中継サーバに転送します
            this.listViewUploadFileList.Items.Clear();

            // 待機中ファイル一覧を更新
            this.FNsipsFileLoader.UpdateNsipsFiles(path);

            // 転送対象ファイル名を取得
            string[] file_list = this.FNsipsFileLoader.GetNsipsFileNameList();
            // Only null is treated as no files; an empty array goes on through
            // DisplayNsipsFileList, which returns early, and then PutNsipsFiles.
            if (file_list == null)
            {
                this.labelResult.Text = Messages.NoNsipsFiles;

                // 自動転送モードはFormを終了
                if (this.ExecuteMode == ExecuteMode.Auto)
                {
                    // Auto mode exits at once when there is nothing to send.
                    this.Close();
                }
                return 0;
            }

            // 転送対象ファイル数分表示リストを作成
            this.DisplayNsipsFileList(file_list);

            // ファイル転送を開始
            this.FNsipsFileLoader.PutNsipsFiles();
            // Always 0, whether or not any files were found.
            return 0;
        }

        /// <summary>
        /// メインフォームを閉じる際、転送が行われていないことを確認
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is cancelled exactly while the loader reports IsUploading.
            if (this.FNsipsFileLoader != null)
            {
                e.Cancel = this.FNsipsFileLoader.IsUploading;
                // The message is written on every close attempt, even when the close goes ahead.
                labelResult.Text = Messages.CannotCloseApp;
            }
        }
    }
}
