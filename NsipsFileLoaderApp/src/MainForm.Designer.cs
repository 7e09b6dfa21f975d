namespace NsipsFileLoaderApp
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.labelNsipsFilePath = new System.Windows.Forms.Label();
            this.listViewUploadFileList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonUploadExec = new System.Windows.Forms.Button();
            this.buttonUploadCancel = new System.Windows.Forms.Button();
            this.timerStartTrigger = new System.Windows.Forms.Timer(this.components);
            this.labelResult = new System.Windows.Forms.Label();
            this.labelNsipsFilePathTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelNsipsFilePath
            // 
            this.labelNsipsFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNsipsFilePath.Location = new System.Drawing.Point(12, 32);
            this.labelNsipsFilePath.Name = "labelNsipsFilePath";
            this.labelNsipsFilePath.Size = new System.Drawing.Size(393, 18);
            this.labelNsipsFilePath.TabIndex = 0;
            this.labelNsipsFilePath.Text = "C:\\aaaa\\bbbb";
            // 
            // listViewUploadFileList
            // 
            this.listViewUploadFileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewUploadFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewUploadFileList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewUploadFileList.Location = new System.Drawing.Point(4, 55);
            this.listViewUploadFileList.MultiSelect = false;
            this.listViewUploadFileList.Name = "listViewUploadFileList";
            this.listViewUploadFileList.Size = new System.Drawing.Size(469, 385);
            this.listViewUploadFileList.TabIndex = 1;
            this.listViewUploadFileList.UseCompatibleStateImageBehavior = false;
            this.listViewUploadFileList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ファイル";
            this.columnHeader1.Width = 160;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "転送結果";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "状態";
            this.columnHeader3.Width = 240;
            // 
            // buttonSettings
            // 
            this.buttonSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSettings.Location = new System.Drawing.Point(411, 12);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(62, 39);
            this.buttonSettings.TabIndex = 2;
            this.buttonSettings.Text = "設定(&C)";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonUploadExec
            // 
            this.buttonUploadExec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUploadExec.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonUploadExec.Location = new System.Drawing.Point(255, 471);
            this.buttonUploadExec.Name = "buttonUploadExec";
            this.buttonUploadExec.Size = new System.Drawing.Size(103, 51);
            this.buttonUploadExec.TabIndex = 3;
            this.buttonUploadExec.Text = "転送(&S)";
            this.buttonUploadExec.UseVisualStyleBackColor = true;
            this.buttonUploadExec.Click += new System.EventHandler(this.buttonUploadExec_Click);
            // 
            // buttonUploadCancel
            // 
            this.buttonUploadCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUploadCancel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonUploadCancel.Location = new System.Drawing.Point(364, 471);
            this.buttonUploadCancel.Name = "buttonUploadCancel";
            this.buttonUploadCancel.Size = new System.Drawing.Size(109, 51);
            this.buttonUploadCancel.TabIndex = 4;
            this.buttonUploadCancel.Text = "中断(&A)";
            this.buttonUploadCancel.UseVisualStyleBackColor = true;
            this.buttonUploadCancel.Click += new System.EventHandler(this.buttonUploadCancel_Click);
            // 
            // timerStartTrigger
            // 
            this.timerStartTrigger.Interval = 500;
            this.timerStartTrigger.Tick += new System.EventHandler(this.timerStartTrigger_Tick);
            // 
            // labelResult
            // 
            this.labelResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelResult.ForeColor = System.Drawing.Color.Red;
            this.labelResult.Location = new System.Drawing.Point(4, 443);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(469, 21);
            this.labelResult.TabIndex = 5;
            this.labelResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNsipsFilePathTitle
            // 
            this.labelNsipsFilePathTitle.Location = new System.Drawing.Point(9, 13);
            this.labelNsipsFilePathTitle.Name = "labelNsipsFilePathTitle";
            this.labelNsipsFilePathTitle.Size = new System.Drawing.Size(96, 13);
            this.labelNsipsFilePathTitle.TabIndex = 6;
            this.labelNsipsFilePathTitle.Text = "手動転送フォルダ：";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 530);
            this.Controls.Add(this.labelNsipsFilePathTitle);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonUploadCancel);
            this.Controls.Add(this.buttonUploadExec);
            this.Controls.Add(this.buttonSettings);
            this.Controls.Add(this.listViewUploadFileList);
            this.Controls.Add(this.labelNsipsFilePath);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "Nsipsファイルローダー ";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelNsipsFilePath;
        private System.Windows.Forms.ListView listViewUploadFileList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Button buttonUploadExec;
        private System.Windows.Forms.Button buttonUploadCancel;
        private System.Windows.Forms.Timer timerStartTrigger;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Label labelNsipsFilePathTitle;
    }
}
