namespace NsipsFileLoaderApp
{
    partial class AppSettingForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppSettingForm));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControlSetting = new System.Windows.Forms.TabControl();
            this.tabPageFilePath = new System.Windows.Forms.TabPage();
            this.checkBoxLogFilePath = new System.Windows.Forms.CheckBox();
            this.buttonNSipsFilePathAuto = new System.Windows.Forms.Button();
            this.textBoxNSipsFilePathAuto = new System.Windows.Forms.TextBox();
            this.labelNSipsFilePathAuto = new System.Windows.Forms.Label();
            this.buttonLogFilePath = new System.Windows.Forms.Button();
            this.buttonNSipsFilePath = new System.Windows.Forms.Button();
            this.textBoxLogFilePath = new System.Windows.Forms.TextBox();
            this.textBoxNSipsFilePath = new System.Windows.Forms.TextBox();
            this.labelLogFilePath = new System.Windows.Forms.Label();
            this.labelNSipsFolderPath = new System.Windows.Forms.Label();
            this.tabPageScp = new System.Windows.Forms.TabPage();
            this.groupBoxScp = new System.Windows.Forms.GroupBox();
            this.textBoxHostDirecoryBase = new System.Windows.Forms.TextBox();
            this.labelHostDirectoryBase = new System.Windows.Forms.Label();
            this.buttonRsaPublicKey = new System.Windows.Forms.Button();
            this.textBoxRsaPublicKey = new System.Windows.Forms.TextBox();
            this.labelRsaPublicKey = new System.Windows.Forms.Label();
            this.textBoxScpHostKey = new System.Windows.Forms.TextBox();
            this.labelScpHostKey = new System.Windows.Forms.Label();
            this.numericUpDownScpPortNumber = new System.Windows.Forms.NumericUpDown();
            this.textBoxScpPassword = new System.Windows.Forms.TextBox();
            this.textBoxScpUserName = new System.Windows.Forms.TextBox();
            this.textBoxScpHostName = new System.Windows.Forms.TextBox();
            this.labelScpPassword = new System.Windows.Forms.Label();
            this.labelScpUserName = new System.Windows.Forms.Label();
            this.labelScpPortNumber = new System.Windows.Forms.Label();
            this.labelScpHostName = new System.Windows.Forms.Label();
            this.tabPageTunnel = new System.Windows.Forms.TabPage();
            this.groupBoxTunnelSetting = new System.Windows.Forms.GroupBox();
            this.buttonTunnelPrivateKey = new System.Windows.Forms.Button();
            this.textBoxTunnelPrivateKey = new System.Windows.Forms.TextBox();
            this.labelTunnelPrivateKey = new System.Windows.Forms.Label();
            this.textBoxTunnelHostKey = new System.Windows.Forms.TextBox();
            this.labelTunnelHostKey = new System.Windows.Forms.Label();
            this.numericUpDownTunnelPortNumber = new System.Windows.Forms.NumericUpDown();
            this.textBoxTunnelPassword = new System.Windows.Forms.TextBox();
            this.textBoxTunnelUserName = new System.Windows.Forms.TextBox();
            this.textBoxTunnelHostName = new System.Windows.Forms.TextBox();
            this.labelTunnelPassword = new System.Windows.Forms.Label();
            this.labelTunnelUserName = new System.Windows.Forms.Label();
            this.labelTunnelPortNumber = new System.Windows.Forms.Label();
            this.labelTunnelHostName = new System.Windows.Forms.Label();
            this.checkBoxTunnel = new System.Windows.Forms.CheckBox();
            this.tabPageProxy = new System.Windows.Forms.TabPage();
            this.groupBoxProxySetting = new System.Windows.Forms.GroupBox();
            this.textBoxProxyPassword = new System.Windows.Forms.TextBox();
            this.textBoxProxyUserName = new System.Windows.Forms.TextBox();
            this.numericUpDownProxyPortNumber = new System.Windows.Forms.NumericUpDown();
            this.textBoxProxyHostName = new System.Windows.Forms.TextBox();
            this.labelProxyPassword = new System.Windows.Forms.Label();
            this.labelProxyUserName = new System.Windows.Forms.Label();
            this.labelProxyPortNumber = new System.Windows.Forms.Label();
            this.labelProxyHostName = new System.Windows.Forms.Label();
            this.comboBoxProxyMethod = new System.Windows.Forms.ComboBox();
            this.labelProxyMethod = new System.Windows.Forms.Label();
            this.checkBoxProxy = new System.Windows.Forms.CheckBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabControlSetting.SuspendLayout();
            this.tabPageFilePath.SuspendLayout();
            this.tabPageScp.SuspendLayout();
            this.groupBoxScp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScpPortNumber)).BeginInit();
            this.tabPageTunnel.SuspendLayout();
            this.groupBoxTunnelSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTunnelPortNumber)).BeginInit();
            this.tabPageProxy.SuspendLayout();
            this.groupBoxProxySetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProxyPortNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(148, 344);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(306, 344);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tabControlSetting
            // 
            this.tabControlSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlSetting.Controls.Add(this.tabPageFilePath);
            this.tabControlSetting.Controls.Add(this.tabPageScp);
            this.tabControlSetting.Controls.Add(this.tabPageTunnel);
            this.tabControlSetting.Controls.Add(this.tabPageProxy);
            this.tabControlSetting.Location = new System.Drawing.Point(1, 12);
            this.tabControlSetting.Name = "tabControlSetting";
            this.tabControlSetting.SelectedIndex = 0;
            this.tabControlSetting.Size = new System.Drawing.Size(390, 321);
            this.tabControlSetting.TabIndex = 13;
            // 
            // tabPageFilePath
            // 
            this.tabPageFilePath.BackColor = System.Drawing.Color.Transparent;
            this.tabPageFilePath.Controls.Add(this.checkBoxLogFilePath);
            this.tabPageFilePath.Controls.Add(this.buttonNSipsFilePathAuto);
            this.tabPageFilePath.Controls.Add(this.textBoxNSipsFilePathAuto);
            this.tabPageFilePath.Controls.Add(this.labelNSipsFilePathAuto);
            this.tabPageFilePath.Controls.Add(this.buttonLogFilePath);
            this.tabPageFilePath.Controls.Add(this.buttonNSipsFilePath);
            this.tabPageFilePath.Controls.Add(this.textBoxLogFilePath);
            this.tabPageFilePath.Controls.Add(this.textBoxNSipsFilePath);
            this.tabPageFilePath.Controls.Add(this.labelLogFilePath);
            this.tabPageFilePath.Controls.Add(this.labelNSipsFolderPath);
            this.tabPageFilePath.Location = new System.Drawing.Point(4, 22);
            this.tabPageFilePath.Name = "tabPageFilePath";
            this.tabPageFilePath.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFilePath.Size = new System.Drawing.Size(382, 295);
            this.tabPageFilePath.TabIndex = 0;
            this.tabPageFilePath.Text = "パス設定";
            this.tabPageFilePath.UseVisualStyleBackColor = true;
            // 
            // checkBoxLogFilePath
            // 
            this.checkBoxLogFilePath.AutoSize = true;
            this.checkBoxLogFilePath.Location = new System.Drawing.Point(208, 107);
            this.checkBoxLogFilePath.Name = "checkBoxLogFilePath";
            this.checkBoxLogFilePath.Size = new System.Drawing.Size(127, 16);
            this.checkBoxLogFilePath.TabIndex = 8;
            this.checkBoxLogFilePath.Text = "ログ取得を有効にする";
            this.checkBoxLogFilePath.UseVisualStyleBackColor = true;
            this.checkBoxLogFilePath.CheckedChanged += new System.EventHandler(this.checkBoxLogFilePath_CheckedChanged);
            // 
            // buttonNSipsFilePathAuto
            // 
            this.buttonNSipsFilePathAuto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNSipsFilePathAuto.Location = new System.Drawing.Point(344, 80);
            this.buttonNSipsFilePathAuto.Name = "buttonNSipsFilePathAuto";
            this.buttonNSipsFilePathAuto.Size = new System.Drawing.Size(31, 19);
            this.buttonNSipsFilePathAuto.TabIndex = 6;
            this.buttonNSipsFilePathAuto.Text = "...";
            this.buttonNSipsFilePathAuto.UseVisualStyleBackColor = true;
            this.buttonNSipsFilePathAuto.Click += new System.EventHandler(this.buttonNSipsFilePathAuto_Click);
            // 
            // textBoxNSipsFilePathAuto
            // 
            this.textBoxNSipsFilePathAuto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNSipsFilePathAuto.Location = new System.Drawing.Point(8, 80);
            this.textBoxNSipsFilePathAuto.Name = "textBoxNSipsFilePathAuto";
            this.textBoxNSipsFilePathAuto.Size = new System.Drawing.Size(328, 19);
            this.textBoxNSipsFilePathAuto.TabIndex = 5;
            this.textBoxNSipsFilePathAuto.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // labelNSipsFilePathAuto
            // 
            this.labelNSipsFilePathAuto.AutoSize = true;
            this.labelNSipsFilePathAuto.Location = new System.Drawing.Point(6, 62);
            this.labelNSipsFilePathAuto.Name = "labelNSipsFilePathAuto";
            this.labelNSipsFilePathAuto.Size = new System.Drawing.Size(164, 12);
            this.labelNSipsFilePathAuto.TabIndex = 4;
            this.labelNSipsFilePathAuto.Text = "NSIPSファイル 自動転送フォルダ：";
            // 
            // buttonLogFilePath
            // 
            this.buttonLogFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLogFilePath.Location = new System.Drawing.Point(344, 129);
            this.buttonLogFilePath.Name = "buttonLogFilePath";
            this.buttonLogFilePath.Size = new System.Drawing.Size(31, 19);
            this.buttonLogFilePath.TabIndex = 10;
            this.buttonLogFilePath.Text = "...";
            this.buttonLogFilePath.UseVisualStyleBackColor = true;
            this.buttonLogFilePath.Click += new System.EventHandler(this.buttonLogFilePath_Click);
            // 
            // buttonNSipsFilePath
            // 
            this.buttonNSipsFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNSipsFilePath.Location = new System.Drawing.Point(344, 31);
            this.buttonNSipsFilePath.Name = "buttonNSipsFilePath";
            this.buttonNSipsFilePath.Size = new System.Drawing.Size(31, 19);
            this.buttonNSipsFilePath.TabIndex = 3;
            this.buttonNSipsFilePath.Text = "...";
            this.buttonNSipsFilePath.UseVisualStyleBackColor = true;
            this.buttonNSipsFilePath.Click += new System.EventHandler(this.buttonNSipsFilePath_Click);
            // 
            // textBoxLogFilePath
            // 
            this.textBoxLogFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLogFilePath.Location = new System.Drawing.Point(7, 129);
            this.textBoxLogFilePath.Name = "textBoxLogFilePath";
            this.textBoxLogFilePath.Size = new System.Drawing.Size(328, 19);
            this.textBoxLogFilePath.TabIndex = 9;
            this.textBoxLogFilePath.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // textBoxNSipsFilePath
            // 
            this.textBoxNSipsFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNSipsFilePath.Location = new System.Drawing.Point(8, 31);
            this.textBoxNSipsFilePath.Name = "textBoxNSipsFilePath";
            this.textBoxNSipsFilePath.Size = new System.Drawing.Size(328, 19);
            this.textBoxNSipsFilePath.TabIndex = 2;
            this.textBoxNSipsFilePath.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // labelLogFilePath
            // 
            this.labelLogFilePath.AutoSize = true;
            this.labelLogFilePath.Location = new System.Drawing.Point(6, 108);
            this.labelLogFilePath.Name = "labelLogFilePath";
            this.labelLogFilePath.Size = new System.Drawing.Size(134, 12);
            this.labelLogFilePath.TabIndex = 7;
            this.labelLogFilePath.Text = "ログファイル保存先フォルダ：";
            // 
            // labelNSipsFolderPath
            // 
            this.labelNSipsFolderPath.AutoSize = true;
            this.labelNSipsFolderPath.Location = new System.Drawing.Point(6, 16);
            this.labelNSipsFolderPath.Name = "labelNSipsFolderPath";
            this.labelNSipsFolderPath.Size = new System.Drawing.Size(176, 12);
            this.labelNSipsFolderPath.TabIndex = 1;
            this.labelNSipsFolderPath.Text = "NSIPSファイル 手動転送元フォルダ：";
            // 
            // tabPageScp
            // 
            this.tabPageScp.Controls.Add(this.groupBoxScp);
            this.tabPageScp.Location = new System.Drawing.Point(4, 22);
            this.tabPageScp.Name = "tabPageScp";
            this.tabPageScp.Size = new System.Drawing.Size(382, 295);
            this.tabPageScp.TabIndex = 3;
            this.tabPageScp.Text = "転送先設定";
            this.tabPageScp.UseVisualStyleBackColor = true;
            // 
            // groupBoxScp
            // 
            this.groupBoxScp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxScp.Controls.Add(this.textBoxHostDirecoryBase);
            this.groupBoxScp.Controls.Add(this.labelHostDirectoryBase);
            this.groupBoxScp.Controls.Add(this.buttonRsaPublicKey);
            this.groupBoxScp.Controls.Add(this.textBoxRsaPublicKey);
            this.groupBoxScp.Controls.Add(this.labelRsaPublicKey);
            this.groupBoxScp.Controls.Add(this.textBoxScpHostKey);
            this.groupBoxScp.Controls.Add(this.labelScpHostKey);
            this.groupBoxScp.Controls.Add(this.numericUpDownScpPortNumber);
            this.groupBoxScp.Controls.Add(this.textBoxScpPassword);
            this.groupBoxScp.Controls.Add(this.textBoxScpUserName);
            this.groupBoxScp.Controls.Add(this.textBoxScpHostName);
            this.groupBoxScp.Controls.Add(this.labelScpPassword);
            this.groupBoxScp.Controls.Add(this.labelScpUserName);
            this.groupBoxScp.Controls.Add(this.labelScpPortNumber);
            this.groupBoxScp.Controls.Add(this.labelScpHostName);
            this.groupBoxScp.Location = new System.Drawing.Point(6, 19);
            this.groupBoxScp.Name = "groupBoxScp";
            this.groupBoxScp.Size = new System.Drawing.Size(369, 273);
            this.groupBoxScp.TabIndex = 14;
            this.groupBoxScp.TabStop = false;
            // 
            // textBoxHostDirecoryBase
            // 
            this.textBoxHostDirecoryBase.Location = new System.Drawing.Point(8, 248);
            this.textBoxHostDirecoryBase.Name = "textBoxHostDirecoryBase";
            this.textBoxHostDirecoryBase.Size = new System.Drawing.Size(352, 19);
            this.textBoxHostDirecoryBase.TabIndex = 15;
            this.textBoxHostDirecoryBase.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // labelHostDirectoryBase
            // 
            this.labelHostDirectoryBase.AutoSize = true;
            this.labelHostDirectoryBase.Location = new System.Drawing.Point(6, 233);
            this.labelHostDirectoryBase.Name = "labelHostDirectoryBase";
            this.labelHostDirectoryBase.Size = new System.Drawing.Size(94, 12);
            this.labelHostDirectoryBase.TabIndex = 14;
            this.labelHostDirectoryBase.Text = "リモートディレクトリ：";
            // 
            // buttonRsaPublicKey
            // 
            this.buttonRsaPublicKey.Location = new System.Drawing.Point(328, 28);
            this.buttonRsaPublicKey.Name = "buttonRsaPublicKey";
            this.buttonRsaPublicKey.Size = new System.Drawing.Size(32, 23);
            this.buttonRsaPublicKey.TabIndex = 3;
            this.buttonRsaPublicKey.Text = "...";
            this.buttonRsaPublicKey.UseVisualStyleBackColor = true;
            this.buttonRsaPublicKey.Click += new System.EventHandler(this.buttonRsaPublicKey_Click);
            // 
            // textBoxRsaPublicKey
            // 
            this.textBoxRsaPublicKey.Location = new System.Drawing.Point(8, 33);
            this.textBoxRsaPublicKey.Name = "textBoxRsaPublicKey";
            this.textBoxRsaPublicKey.Size = new System.Drawing.Size(314, 19);
            this.textBoxRsaPublicKey.TabIndex = 2;
            this.textBoxRsaPublicKey.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // labelRsaPublicKey
            // 
            this.labelRsaPublicKey.AutoSize = true;
            this.labelRsaPublicKey.Location = new System.Drawing.Point(6, 18);
            this.labelRsaPublicKey.Name = "labelRsaPublicKey";
            this.labelRsaPublicKey.Size = new System.Drawing.Size(93, 12);
            this.labelRsaPublicKey.TabIndex = 1;
            this.labelRsaPublicKey.Text = "公開鍵ファイル名：";
            // 
            // textBoxScpHostKey
            // 
            this.textBoxScpHostKey.Location = new System.Drawing.Point(8, 205);
            this.textBoxScpHostKey.Name = "textBoxScpHostKey";
            this.textBoxScpHostKey.Size = new System.Drawing.Size(352, 19);
            this.textBoxScpHostKey.TabIndex = 13;
            this.textBoxScpHostKey.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // labelScpHostKey
            // 
            this.labelScpHostKey.AutoSize = true;
            this.labelScpHostKey.Location = new System.Drawing.Point(6, 190);
            this.labelScpHostKey.Name = "labelScpHostKey";
            this.labelScpHostKey.Size = new System.Drawing.Size(58, 12);
            this.labelScpHostKey.TabIndex = 12;
            this.labelScpHostKey.Text = "ホストキー：";
            // 
            // numericUpDownScpPortNumber
            // 
            this.numericUpDownScpPortNumber.Location = new System.Drawing.Point(270, 76);
            this.numericUpDownScpPortNumber.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownScpPortNumber.Name = "numericUpDownScpPortNumber";
            this.numericUpDownScpPortNumber.Size = new System.Drawing.Size(90, 19);
            this.numericUpDownScpPortNumber.TabIndex = 7;
            this.numericUpDownScpPortNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownScpPortNumber.Value = new decimal(new int[] {
            22,
            0,
            0,
            0});
            this.numericUpDownScpPortNumber.ValueChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // textBoxScpPassword
            // 
            this.textBoxScpPassword.Location = new System.Drawing.Point(8, 162);
            this.textBoxScpPassword.Name = "textBoxScpPassword";
            this.textBoxScpPassword.PasswordChar = '*';
            this.textBoxScpPassword.Size = new System.Drawing.Size(352, 19);
            this.textBoxScpPassword.TabIndex = 11;
            this.textBoxScpPassword.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // textBoxScpUserName
            // 
            this.textBoxScpUserName.Location = new System.Drawing.Point(8, 119);
            this.textBoxScpUserName.Name = "textBoxScpUserName";
            this.textBoxScpUserName.Size = new System.Drawing.Size(352, 19);
            this.textBoxScpUserName.TabIndex = 9;
            this.textBoxScpUserName.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // textBoxScpHostName
            // 
            this.textBoxScpHostName.Location = new System.Drawing.Point(8, 76);
            this.textBoxScpHostName.Name = "textBoxScpHostName";
            this.textBoxScpHostName.Size = new System.Drawing.Size(256, 19);
            this.textBoxScpHostName.TabIndex = 5;
            this.textBoxScpHostName.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // labelScpPassword
            // 
            this.labelScpPassword.AutoSize = true;
            this.labelScpPassword.Location = new System.Drawing.Point(6, 147);
            this.labelScpPassword.Name = "labelScpPassword";
            this.labelScpPassword.Size = new System.Drawing.Size(58, 12);
            this.labelScpPassword.TabIndex = 10;
            this.labelScpPassword.Text = "パスワード：";
            // 
            // labelScpUserName
            // 
            this.labelScpUserName.AutoSize = true;
            this.labelScpUserName.Location = new System.Drawing.Point(6, 104);
            this.labelScpUserName.Name = "labelScpUserName";
            this.labelScpUserName.Size = new System.Drawing.Size(63, 12);
            this.labelScpUserName.TabIndex = 8;
            this.labelScpUserName.Text = "ユーザー名：";
            // 
            // labelScpPortNumber
            // 
            this.labelScpPortNumber.AutoSize = true;
            this.labelScpPortNumber.Location = new System.Drawing.Point(267, 61);
            this.labelScpPortNumber.Name = "labelScpPortNumber";
            this.labelScpPortNumber.Size = new System.Drawing.Size(63, 12);
            this.labelScpPortNumber.TabIndex = 6;
            this.labelScpPortNumber.Text = "ポート番号：";
            // 
            // labelScpHostName
            // 
            this.labelScpHostName.AutoSize = true;
            this.labelScpHostName.Location = new System.Drawing.Point(6, 61);
            this.labelScpHostName.Name = "labelScpHostName";
            this.labelScpHostName.Size = new System.Drawing.Size(50, 12);
            this.labelScpHostName.TabIndex = 4;
            this.labelScpHostName.Text = "ホスト名：";
            // 
            // tabPageTunnel
            // 
            this.tabPageTunnel.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTunnel.Controls.Add(this.groupBoxTunnelSetting);
            this.tabPageTunnel.Controls.Add(this.checkBoxTunnel);
            this.tabPageTunnel.Location = new System.Drawing.Point(4, 22);
            this.tabPageTunnel.Name = "tabPageTunnel";
            this.tabPageTunnel.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTunnel.Size = new System.Drawing.Size(382, 295);
            this.tabPageTunnel.TabIndex = 1;
            this.tabPageTunnel.Text = "Tunnel経由";
            this.tabPageTunnel.UseVisualStyleBackColor = true;
            // 
            // groupBoxTunnelSetting
            // 
            this.groupBoxTunnelSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTunnelSetting.Controls.Add(this.buttonTunnelPrivateKey);
            this.groupBoxTunnelSetting.Controls.Add(this.textBoxTunnelPrivateKey);
            this.groupBoxTunnelSetting.Controls.Add(this.labelTunnelPrivateKey);
            this.groupBoxTunnelSetting.Controls.Add(this.textBoxTunnelHostKey);
            this.groupBoxTunnelSetting.Controls.Add(this.labelTunnelHostKey);
            this.groupBoxTunnelSetting.Controls.Add(this.numericUpDownTunnelPortNumber);
            this.groupBoxTunnelSetting.Controls.Add(this.textBoxTunnelPassword);
            this.groupBoxTunnelSetting.Controls.Add(this.textBoxTunnelUserName);
            this.groupBoxTunnelSetting.Controls.Add(this.textBoxTunnelHostName);
            this.groupBoxTunnelSetting.Controls.Add(this.labelTunnelPassword);
            this.groupBoxTunnelSetting.Controls.Add(this.labelTunnelUserName);
            this.groupBoxTunnelSetting.Controls.Add(this.labelTunnelPortNumber);
            this.groupBoxTunnelSetting.Controls.Add(this.labelTunnelHostName);
            this.groupBoxTunnelSetting.Location = new System.Drawing.Point(6, 34);
            this.groupBoxTunnelSetting.Name = "groupBoxTunnelSetting";
            this.groupBoxTunnelSetting.Size = new System.Drawing.Size(369, 245);
            this.groupBoxTunnelSetting.TabIndex = 13;
            this.groupBoxTunnelSetting.TabStop = false;
            // 
            // buttonTunnelPrivateKey
            // 
            this.buttonTunnelPrivateKey.Location = new System.Drawing.Point(331, 30);
            this.buttonTunnelPrivateKey.Name = "buttonTunnelPrivateKey";
            this.buttonTunnelPrivateKey.Size = new System.Drawing.Size(32, 23);
            this.buttonTunnelPrivateKey.TabIndex = 14;
            this.buttonTunnelPrivateKey.Text = "...";
            this.buttonTunnelPrivateKey.UseVisualStyleBackColor = true;
            this.buttonTunnelPrivateKey.Click += new System.EventHandler(this.buttonTunnelPrivateKey_Click);
            // 
            // textBoxTunnelPrivateKey
            // 
            this.textBoxTunnelPrivateKey.Location = new System.Drawing.Point(8, 30);
            this.textBoxTunnelPrivateKey.Name = "textBoxTunnelPrivateKey";
            this.textBoxTunnelPrivateKey.Size = new System.Drawing.Size(314, 19);
            this.textBoxTunnelPrivateKey.TabIndex = 13;
            this.textBoxTunnelPrivateKey.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // labelTunnelPrivateKey
            // 
            this.labelTunnelPrivateKey.AutoSize = true;
            this.labelTunnelPrivateKey.Location = new System.Drawing.Point(6, 15);
            this.labelTunnelPrivateKey.Name = "labelTunnelPrivateKey";
            this.labelTunnelPrivateKey.Size = new System.Drawing.Size(93, 12);
            this.labelTunnelPrivateKey.TabIndex = 12;
            this.labelTunnelPrivateKey.Text = "秘密鍵ファイル名：";
            // 
            // textBoxTunnelHostKey
            // 
            this.textBoxTunnelHostKey.Location = new System.Drawing.Point(8, 211);
            this.textBoxTunnelHostKey.Name = "textBoxTunnelHostKey";
            this.textBoxTunnelHostKey.Size = new System.Drawing.Size(352, 19);
            this.textBoxTunnelHostKey.TabIndex = 11;
            this.textBoxTunnelHostKey.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // labelTunnelHostKey
            // 
            this.labelTunnelHostKey.AutoSize = true;
            this.labelTunnelHostKey.Location = new System.Drawing.Point(6, 196);
            this.labelTunnelHostKey.Name = "labelTunnelHostKey";
            this.labelTunnelHostKey.Size = new System.Drawing.Size(58, 12);
            this.labelTunnelHostKey.TabIndex = 10;
            this.labelTunnelHostKey.Text = "ホストキー：";
            // 
            // numericUpDownTunnelPortNumber
            // 
            this.numericUpDownTunnelPortNumber.Location = new System.Drawing.Point(269, 73);
            this.numericUpDownTunnelPortNumber.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownTunnelPortNumber.Name = "numericUpDownTunnelPortNumber";
            this.numericUpDownTunnelPortNumber.Size = new System.Drawing.Size(90, 19);
            this.numericUpDownTunnelPortNumber.TabIndex = 5;
            this.numericUpDownTunnelPortNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownTunnelPortNumber.Value = new decimal(new int[] {
            22,
            0,
            0,
            0});
            this.numericUpDownTunnelPortNumber.ValueChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // textBoxTunnelPassword
            // 
            this.textBoxTunnelPassword.Location = new System.Drawing.Point(8, 165);
            this.textBoxTunnelPassword.Name = "textBoxTunnelPassword";
            this.textBoxTunnelPassword.PasswordChar = '*';
            this.textBoxTunnelPassword.Size = new System.Drawing.Size(352, 19);
            this.textBoxTunnelPassword.TabIndex = 9;
            this.textBoxTunnelPassword.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // textBoxTunnelUserName
            // 
            this.textBoxTunnelUserName.Location = new System.Drawing.Point(8, 119);
            this.textBoxTunnelUserName.Name = "textBoxTunnelUserName";
            this.textBoxTunnelUserName.Size = new System.Drawing.Size(352, 19);
            this.textBoxTunnelUserName.TabIndex = 7;
            this.textBoxTunnelUserName.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // textBoxTunnelHostName
            // 
            this.textBoxTunnelHostName.Location = new System.Drawing.Point(8, 73);
            this.textBoxTunnelHostName.Name = "textBoxTunnelHostName";
            this.textBoxTunnelHostName.Size = new System.Drawing.Size(255, 19);
            this.textBoxTunnelHostName.TabIndex = 3;
            this.textBoxTunnelHostName.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // labelTunnelPassword
            // 
            this.labelTunnelPassword.AutoSize = true;
            this.labelTunnelPassword.Location = new System.Drawing.Point(6, 149);
            this.labelTunnelPassword.Name = "labelTunnelPassword";
            this.labelTunnelPassword.Size = new System.Drawing.Size(58, 12);
            this.labelTunnelPassword.TabIndex = 8;
            this.labelTunnelPassword.Text = "パスワード：";
            // 
            // labelTunnelUserName
            // 
            this.labelTunnelUserName.AutoSize = true;
            this.labelTunnelUserName.Location = new System.Drawing.Point(6, 103);
            this.labelTunnelUserName.Name = "labelTunnelUserName";
            this.labelTunnelUserName.Size = new System.Drawing.Size(63, 12);
            this.labelTunnelUserName.TabIndex = 6;
            this.labelTunnelUserName.Text = "ユーザー名：";
            // 
            // labelTunnelPortNumber
            // 
            this.labelTunnelPortNumber.AutoSize = true;
            this.labelTunnelPortNumber.Location = new System.Drawing.Point(269, 58);
            this.labelTunnelPortNumber.Name = "labelTunnelPortNumber";
            this.labelTunnelPortNumber.Size = new System.Drawing.Size(63, 12);
            this.labelTunnelPortNumber.TabIndex = 4;
            this.labelTunnelPortNumber.Text = "ポート番号：";
            // 
            // labelTunnelHostName
            // 
            this.labelTunnelHostName.AutoSize = true;
            this.labelTunnelHostName.Location = new System.Drawing.Point(6, 58);
            this.labelTunnelHostName.Name = "labelTunnelHostName";
            this.labelTunnelHostName.Size = new System.Drawing.Size(50, 12);
            this.labelTunnelHostName.TabIndex = 2;
            this.labelTunnelHostName.Text = "ホスト名：";
            // 
            // checkBoxTunnel
            // 
            this.checkBoxTunnel.AutoSize = true;
            this.checkBoxTunnel.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxTunnel.Location = new System.Drawing.Point(7, 18);
            this.checkBoxTunnel.Name = "checkBoxTunnel";
            this.checkBoxTunnel.Size = new System.Drawing.Size(177, 16);
            this.checkBoxTunnel.TabIndex = 1;
            this.checkBoxTunnel.Text = "Tunnel経由の転送を有効にする";
            this.checkBoxTunnel.UseVisualStyleBackColor = false;
            this.checkBoxTunnel.CheckedChanged += new System.EventHandler(this.checkBoxTunnel_CheckedChanged);
            // 
            // tabPageProxy
            // 
            this.tabPageProxy.BackColor = System.Drawing.Color.Transparent;
            this.tabPageProxy.Controls.Add(this.groupBoxProxySetting);
            this.tabPageProxy.Controls.Add(this.checkBoxProxy);
            this.tabPageProxy.Location = new System.Drawing.Point(4, 22);
            this.tabPageProxy.Name = "tabPageProxy";
            this.tabPageProxy.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProxy.Size = new System.Drawing.Size(382, 295);
            this.tabPageProxy.TabIndex = 2;
            this.tabPageProxy.Text = "Proxy経由";
            this.tabPageProxy.UseVisualStyleBackColor = true;
            // 
            // groupBoxProxySetting
            // 
            this.groupBoxProxySetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxProxySetting.Controls.Add(this.textBoxProxyPassword);
            this.groupBoxProxySetting.Controls.Add(this.textBoxProxyUserName);
            this.groupBoxProxySetting.Controls.Add(this.numericUpDownProxyPortNumber);
            this.groupBoxProxySetting.Controls.Add(this.textBoxProxyHostName);
            this.groupBoxProxySetting.Controls.Add(this.labelProxyPassword);
            this.groupBoxProxySetting.Controls.Add(this.labelProxyUserName);
            this.groupBoxProxySetting.Controls.Add(this.labelProxyPortNumber);
            this.groupBoxProxySetting.Controls.Add(this.labelProxyHostName);
            this.groupBoxProxySetting.Controls.Add(this.comboBoxProxyMethod);
            this.groupBoxProxySetting.Controls.Add(this.labelProxyMethod);
            this.groupBoxProxySetting.Location = new System.Drawing.Point(7, 38);
            this.groupBoxProxySetting.Name = "groupBoxProxySetting";
            this.groupBoxProxySetting.Size = new System.Drawing.Size(372, 249);
            this.groupBoxProxySetting.TabIndex = 14;
            this.groupBoxProxySetting.TabStop = false;
            // 
            // textBoxProxyPassword
            // 
            this.textBoxProxyPassword.Location = new System.Drawing.Point(6, 195);
            this.textBoxProxyPassword.Name = "textBoxProxyPassword";
            this.textBoxProxyPassword.PasswordChar = '*';
            this.textBoxProxyPassword.Size = new System.Drawing.Size(360, 19);
            this.textBoxProxyPassword.TabIndex = 11;
            this.textBoxProxyPassword.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // textBoxProxyUserName
            // 
            this.textBoxProxyUserName.Location = new System.Drawing.Point(6, 139);
            this.textBoxProxyUserName.Name = "textBoxProxyUserName";
            this.textBoxProxyUserName.Size = new System.Drawing.Size(360, 19);
            this.textBoxProxyUserName.TabIndex = 9;
            this.textBoxProxyUserName.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // numericUpDownProxyPortNumber
            // 
            this.numericUpDownProxyPortNumber.Location = new System.Drawing.Point(282, 82);
            this.numericUpDownProxyPortNumber.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownProxyPortNumber.Name = "numericUpDownProxyPortNumber";
            this.numericUpDownProxyPortNumber.Size = new System.Drawing.Size(84, 19);
            this.numericUpDownProxyPortNumber.TabIndex = 7;
            this.numericUpDownProxyPortNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownProxyPortNumber.Value = new decimal(new int[] {
            22,
            0,
            0,
            0});
            this.numericUpDownProxyPortNumber.ValueChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // textBoxProxyHostName
            // 
            this.textBoxProxyHostName.Location = new System.Drawing.Point(6, 82);
            this.textBoxProxyHostName.Name = "textBoxProxyHostName";
            this.textBoxProxyHostName.Size = new System.Drawing.Size(270, 19);
            this.textBoxProxyHostName.TabIndex = 5;
            this.textBoxProxyHostName.TextChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // labelProxyPassword
            // 
            this.labelProxyPassword.AutoSize = true;
            this.labelProxyPassword.Location = new System.Drawing.Point(6, 180);
            this.labelProxyPassword.Name = "labelProxyPassword";
            this.labelProxyPassword.Size = new System.Drawing.Size(58, 12);
            this.labelProxyPassword.TabIndex = 10;
            this.labelProxyPassword.Text = "パスワード：";
            // 
            // labelProxyUserName
            // 
            this.labelProxyUserName.AutoSize = true;
            this.labelProxyUserName.Location = new System.Drawing.Point(6, 124);
            this.labelProxyUserName.Name = "labelProxyUserName";
            this.labelProxyUserName.Size = new System.Drawing.Size(63, 12);
            this.labelProxyUserName.TabIndex = 8;
            this.labelProxyUserName.Text = "ユーザー名：";
            // 
            // labelProxyPortNumber
            // 
            this.labelProxyPortNumber.AutoSize = true;
            this.labelProxyPortNumber.Location = new System.Drawing.Point(282, 67);
            this.labelProxyPortNumber.Name = "labelProxyPortNumber";
            this.labelProxyPortNumber.Size = new System.Drawing.Size(63, 12);
            this.labelProxyPortNumber.TabIndex = 6;
            this.labelProxyPortNumber.Text = "ポート番号：";
            // 
            // labelProxyHostName
            // 
            this.labelProxyHostName.AutoSize = true;
            this.labelProxyHostName.Location = new System.Drawing.Point(6, 67);
            this.labelProxyHostName.Name = "labelProxyHostName";
            this.labelProxyHostName.Size = new System.Drawing.Size(50, 12);
            this.labelProxyHostName.TabIndex = 4;
            this.labelProxyHostName.Text = "ホスト名：";
            // 
            // comboBoxProxyMethod
            // 
            this.comboBoxProxyMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProxyMethod.FormattingEnabled = true;
            this.comboBoxProxyMethod.Location = new System.Drawing.Point(8, 30);
            this.comboBoxProxyMethod.Name = "comboBoxProxyMethod";
            this.comboBoxProxyMethod.Size = new System.Drawing.Size(164, 20);
            this.comboBoxProxyMethod.TabIndex = 3;
            this.comboBoxProxyMethod.SelectedIndexChanged += new System.EventHandler(this.NSipsAppSettingChanged);
            // 
            // labelProxyMethod
            // 
            this.labelProxyMethod.AutoSize = true;
            this.labelProxyMethod.Location = new System.Drawing.Point(6, 15);
            this.labelProxyMethod.Name = "labelProxyMethod";
            this.labelProxyMethod.Size = new System.Drawing.Size(73, 12);
            this.labelProxyMethod.TabIndex = 2;
            this.labelProxyMethod.Text = "プロキシ形式：";
            // 
            // checkBoxProxy
            // 
            this.checkBoxProxy.AutoSize = true;
            this.checkBoxProxy.Location = new System.Drawing.Point(7, 18);
            this.checkBoxProxy.Name = "checkBoxProxy";
            this.checkBoxProxy.Size = new System.Drawing.Size(172, 16);
            this.checkBoxProxy.TabIndex = 1;
            this.checkBoxProxy.Text = "Proxy経由の転送を有効にする";
            this.checkBoxProxy.UseVisualStyleBackColor = true;
            this.checkBoxProxy.CheckedChanged += new System.EventHandler(this.checkBoxProxy_CheckedChanged);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Location = new System.Drawing.Point(229, 344);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 14;
            this.buttonApply.Text = "適用";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // AppSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 379);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.tabControlSetting);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppSettingForm";
            this.Text = "設定";
            this.Load += new System.EventHandler(this.AppSettingForm_Load);
            this.tabControlSetting.ResumeLayout(false);
            this.tabPageFilePath.ResumeLayout(false);
            this.tabPageFilePath.PerformLayout();
            this.tabPageScp.ResumeLayout(false);
            this.groupBoxScp.ResumeLayout(false);
            this.groupBoxScp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScpPortNumber)).EndInit();
            this.tabPageTunnel.ResumeLayout(false);
            this.tabPageTunnel.PerformLayout();
            this.groupBoxTunnelSetting.ResumeLayout(false);
            this.groupBoxTunnelSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTunnelPortNumber)).EndInit();
            this.tabPageProxy.ResumeLayout(false);
            this.tabPageProxy.PerformLayout();
            this.groupBoxProxySetting.ResumeLayout(false);
            this.groupBoxProxySetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProxyPortNumber)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TabControl tabControlSetting;
        private System.Windows.Forms.TabPage tabPageFilePath;
        private System.Windows.Forms.TabPage tabPageTunnel;
        private System.Windows.Forms.Button buttonNSipsFilePathAuto;
        private System.Windows.Forms.TextBox textBoxNSipsFilePathAuto;
        private System.Windows.Forms.Label labelNSipsFilePathAuto;
        private System.Windows.Forms.Button buttonLogFilePath;
        private System.Windows.Forms.Button buttonNSipsFilePath;
        private System.Windows.Forms.TextBox textBoxLogFilePath;
        private System.Windows.Forms.TextBox textBoxNSipsFilePath;
        private System.Windows.Forms.Label labelLogFilePath;
        private System.Windows.Forms.Label labelNSipsFolderPath;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.TabPage tabPageProxy;
        private System.Windows.Forms.CheckBox checkBoxProxy;
        private System.Windows.Forms.CheckBox checkBoxTunnel;
        private System.Windows.Forms.GroupBox groupBoxTunnelSetting;
        private System.Windows.Forms.Label labelTunnelPortNumber;
        private System.Windows.Forms.Label labelTunnelHostName;
        private System.Windows.Forms.Label labelTunnelPassword;
        private System.Windows.Forms.Label labelTunnelUserName;
        private System.Windows.Forms.TextBox textBoxTunnelPassword;
        private System.Windows.Forms.TextBox textBoxTunnelUserName;
        private System.Windows.Forms.TextBox textBoxTunnelHostName;
        private System.Windows.Forms.NumericUpDown numericUpDownTunnelPortNumber;
        private System.Windows.Forms.GroupBox groupBoxProxySetting;
        private System.Windows.Forms.Label labelProxyPortNumber;
        private System.Windows.Forms.Label labelProxyHostName;
        private System.Windows.Forms.ComboBox comboBoxProxyMethod;
        private System.Windows.Forms.Label labelProxyMethod;
        private System.Windows.Forms.Label labelProxyPassword;
        private System.Windows.Forms.Label labelProxyUserName;
        private System.Windows.Forms.TextBox textBoxProxyHostName;
        private System.Windows.Forms.TextBox textBoxProxyPassword;
        private System.Windows.Forms.TextBox textBoxProxyUserName;
        private System.Windows.Forms.NumericUpDown numericUpDownProxyPortNumber;
        private System.Windows.Forms.TextBox textBoxTunnelHostKey;
        private System.Windows.Forms.Label labelTunnelHostKey;
        private System.Windows.Forms.TabPage tabPageScp;
        private System.Windows.Forms.GroupBox groupBoxScp;
        private System.Windows.Forms.TextBox textBoxScpHostKey;
        private System.Windows.Forms.Label labelScpHostKey;
        private System.Windows.Forms.NumericUpDown numericUpDownScpPortNumber;
        private System.Windows.Forms.TextBox textBoxScpPassword;
        private System.Windows.Forms.TextBox textBoxScpUserName;
        private System.Windows.Forms.TextBox textBoxScpHostName;
        private System.Windows.Forms.Label labelScpPassword;
        private System.Windows.Forms.Label labelScpUserName;
        private System.Windows.Forms.Label labelScpPortNumber;
        private System.Windows.Forms.Label labelScpHostName;
        private System.Windows.Forms.TextBox textBoxRsaPublicKey;
        private System.Windows.Forms.Label labelRsaPublicKey;
        private System.Windows.Forms.Button buttonRsaPublicKey;
        private System.Windows.Forms.CheckBox checkBoxLogFilePath;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TextBox textBoxHostDirecoryBase;
        private System.Windows.Forms.Label labelHostDirectoryBase;
        private System.Windows.Forms.Button buttonTunnelPrivateKey;
        private System.Windows.Forms.TextBox textBoxTunnelPrivateKey;
        private System.Windows.Forms.Label labelTunnelPrivateKey;
    }
}
