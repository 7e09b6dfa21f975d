/*
 * Lets the user edit the loader options in a tabbed dialog. On Load it fills the proxy combo from
 * the proxy type table, copies each value from the shared LoaderOptions instance into its control,
 * and removes tabs whose config flag is off. Every edit goes through a change handler that enables
 * the Apply button, and the check boxes also enable or disable the controls that depend on them.
 * OK and Apply both write all control values back into that same instance; OK then closes the
 * dialog through its DialogResult, while Apply keeps it open and disables itself. Proxy methods
 * are stored as a numeric identifier but shown by name, so the two GetProxyType lookups convert
 * between the two.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace NsipsFileLoaderApp
{
    public partial class AppSettingForm : Form
    {
        /// <summary>
        /// One proxy choice: the display name shown in the combo, whether the combo offers it, and
        /// the identifier saved in LoaderOptions.ProxyMethod.
        /// </summary>
        private class ProxyType
        {
            private string FName;
            private bool FEnabled;
            private int FIdentifier;
            public string Name { get { return FName; } }
            public bool Enabled { get { return FEnabled; } }
            public int Identifier { get { return FIdentifier; } }
            public ProxyType(string name, bool enabled, int identifier) { FName = name; FEnabled = enabled; FIdentifier = identifier; }
            public bool IsEqual(string name) { return FName == name; }
            public bool IsEqual(int identifier) { return FIdentifier == identifier; }
        }

        /// <summary>
        /// Only the entries with Enabled true reach the combo, so its items are SOCKS4, SOCKS5 and
        /// HTTP at indexes 0 to 2. The identifier, not the combo index, is what gets stored; SOCKS5
        /// is index 1 in the combo but is saved as 2.
        /// </summary>
        private ProxyType[] FProxyTypeList = 
        { 
            new ProxyType("None", false, 0),
            new ProxyType("SOCKS4", true, 1),
            new ProxyType("SOCKS5", true, 2),
            new ProxyType("HTTP", true, 3),
            new ProxyType("Telnet(SFTP/SCP)", false, 4),
            new ProxyType("Local(SFTP/SCP)", false, 5)
        };

        public AppSettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; returns null when no entry matches, and
        /// callers rely on the resulting exception to fall back.
        /// </summary>
        private ProxyType GetProxyType(string proxy_type_name, ProxyType[] proxy_type_list)
        {
            foreach (ProxyType proxy_type in proxy_type_list)
            {
                if (proxy_type.IsEqual(proxy_type_name)) return proxy_type;
            }
            return null;
        }


        /// <summary>
        /// Same search keyed on identifier; an identifier outside 0 to 5 yields null.
        /// </summary>
        private ProxyType GetProxyType(int proxy_type_indentier, ProxyType[] proxy_type_list)
        {
            foreach (ProxyType proxy_type in proxy_type_list)
            {
                if (proxy_type.IsEqual(proxy_type_indentier)) return proxy_type;
            }
            return null;
        }

        /// <summary>
        /// Setting Text, Value or Checked below raises the change handlers, which is why Apply is
        /// disabled again only at the very end.
        /// </summary>
        private void AppSettingForm_Load(object sender, EventArgs e)
        {
            foreach (ProxyType proxy_type in FProxyTypeList)
            {
                if (proxy_type.Enabled) comboBoxProxyMethod.Items.Add(proxy_type.Name);
            }

            // If the stored flag is true, the CheckedChanged handler enables the log controls. The
            // explicit disable below covers the false case, where the value doesn't change from
            // the default and so no event fires.
            checkBoxLogFilePath.Checked = NsipsFileLoader.LoaderOptions.GetInstance().LogEnabled;
            textBoxLogFilePath.Text = NsipsFileLoader.LoaderOptions.GetInstance().LogFile;
            if (!checkBoxLogFilePath.Checked)
            {
                textBoxLogFilePath.Enabled = false;
                buttonLogFilePath.Enabled = false;
            }
            textBoxNSipsFilePath.Text = NsipsFileLoader.LoaderOptions.GetInstance().NsipsFilePath;
            textBoxNSipsFilePathAuto.Text = NsipsFileLoader.LoaderOptions.GetInstance().NsipsFilePathAuto;
            textBoxRsaPublicKey.Text = NsipsFileLoader.LoaderOptions.GetInstance().RsaPublicKey;
            textBoxScpHostName.Text = NsipsFileLoader.LoaderOptions.GetInstance().HostName;
            // NumericUpDown throws if the stored port lies outside its 0 to 65535 range, so
            // out-of-range options stop Load here.
            numericUpDownScpPortNumber.Value = NsipsFileLoader.LoaderOptions.GetInstance().PortNumber;
            textBoxScpUserName.Text = NsipsFileLoader.LoaderOptions.GetInstance().UserName;
            textBoxScpPassword.Text = NsipsFileLoader.LoaderOptions.GetInstance().Password;
            textBoxScpHostKey.Text = NsipsFileLoader.LoaderOptions.GetInstance().SessionHostKeyFingerprint;

            textBoxHostDirecoryBase.Text = NsipsFileLoader.LoaderOptions.GetInstance().HostDirectoryBase;
  
            checkBoxTunnel.Checked = NsipsFileLoader.LoaderOptions.GetInstance().TunnelEnabled;
            // Synced directly because assigning Checked raises no event when the value is
            // unchanged.
            groupBoxTunnelSetting.Enabled = checkBoxTunnel.Checked;
            textBoxTunnelHostName.Text = NsipsFileLoader.LoaderOptions.GetInstance().TunnelHostName;
            numericUpDownTunnelPortNumber.Value = NsipsFileLoader.LoaderOptions.GetInstance().TunnelPortNumber;
            textBoxTunnelUserName.Text = NsipsFileLoader.LoaderOptions.GetInstance().TunnelUserName;
            textBoxTunnelPassword.Text = NsipsFileLoader.LoaderOptions.GetInstance().TunnelPassword;
            textBoxTunnelHostKey.Text = NsipsFileLoader.LoaderOptions.GetInstance().TunnelHostKey;
            textBoxTunnelPrivateKey.Text = NsipsFileLoader.LoaderOptions.GetInstance().TunnelPrivateKey;

            checkBoxProxy.Checked = NsipsFileLoader.LoaderOptions.GetInstance().ProxyEnabled;
            groupBoxProxySetting.Enabled = checkBoxProxy.Checked;
            textBoxProxyHostName.Text = NsipsFileLoader.LoaderOptions.GetInstance().ProxyHostName;
            numericUpDownProxyPortNumber.Value = NsipsFileLoader.LoaderOptions.GetInstance().ProxyPortNumber;
            textBoxProxyUserName.Text = NsipsFileLoader.LoaderOptions.GetInstance().ProxyUserName;
            textBoxProxyPassword.Text = NsipsFileLoader.LoaderOptions.GetInstance().ProxyPassword;
            
            // Stored 2 maps to "SOCKS5", FindString gives 1, and that item is selected. A stored 0
            // maps to "None", which isn't in the combo, so FindString gives -1 and nothing is
            // selected. An unknown identifier makes GetProxyType return null; .Name then throws,
            // and the catch selects SOCKS4.
            int proxy_method = NsipsFileLoader.LoaderOptions.GetInstance().ProxyMethod;
            try
            {
                comboBoxProxyMethod.SelectedIndex = comboBoxProxyMethod.FindString(GetProxyType(proxy_method, FProxyTypeList).Name);
            }
            catch
            {
                comboBoxProxyMethod.SelectedIndex = 0;
            }

            foreach (TabPage tabPage in this.tabControlSetting.TabPages)
            {
                // && binds tighter than ||, so each tab name is paired with its own flag: the
                // transfer, tunnel or proxy tab is removed when its flag is false.
                if (tabPage.Name == "tabPageScp"
                    && NsipsFileLoader.LoaderOptions.GetInstance().NsipsLoaderConfigEnabled == false
                    || tabPage.Name == "tabPageTunnel"
                    && NsipsFileLoader.LoaderOptions.GetInstance().NsipsTunnelConfigEnabled == false
                    || tabPage.Name == "tabPageProxy"
                    && NsipsFileLoader.LoaderOptions.GetInstance().NsipsProxyConfigEnabled == false)
                {
                    this.tabControlSetting.TabPages.Remove(tabPage);
                }
            }

            // Clears the Apply state that the assignments above switched on, so Apply lights only
            // after a real user edit.
            this.buttonApply.Enabled = false;
        }

        private void buttonNSipsFilePath_Click(object sender, EventArgs e)
        {
            // The dialog starts at the saved option, not the current text box value, so an
            // unapplied edit isn't used as the starting folder.
            folderBrowserDialog.SelectedPath = NsipsFileLoader.LoaderOptions.GetInstance().NsipsFilePath;
            folderBrowserDialog.Description = Messages.NSIPSFBDlgDescripsion;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxNSipsFilePath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void buttonNSipsFilePathAuto_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = NsipsFileLoader.LoaderOptions.GetInstance().NsipsFilePathAuto;
            folderBrowserDialog.Description = Messages.NSIPSAutoFBDlgDescripsion;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxNSipsFilePathAuto.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void buttonLogFilePath_Click(object sender, EventArgs e)
        {
            // The log setting holds a folder, so the chosen folder goes into LogFile as is.
            folderBrowserDialog.SelectedPath =NsipsFileLoader.LoaderOptions.GetInstance().LogFile;
            folderBrowserDialog.Description = Messages.LogFBdlgDescription;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxLogFilePath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {

            // Every control is copied, including those in disabled groups and on tabs removed in
            // Load. Those still hold the values loaded into them, so hidden settings are written
            // back unchanged.
            NsipsFileLoader.LoaderOptions.GetInstance().LogEnabled = checkBoxLogFilePath.Checked;
            NsipsFileLoader.LoaderOptions.GetInstance().LogFile = textBoxLogFilePath.Text;
            NsipsFileLoader.LoaderOptions.GetInstance().NsipsFilePath = textBoxNSipsFilePath.Text;
            NsipsFileLoader.LoaderOptions.GetInstance().NsipsFilePathAuto = textBoxNSipsFilePathAuto.Text;
            NsipsFileLoader.LoaderOptions.GetInstance().RsaPublicKey = textBoxRsaPublicKey.Text;
            NsipsFileLoader.LoaderOptions.GetInstance().HostName = textBoxScpHostName.Text;
            // The cast can't overflow because the control limits ports to 0 to 65535.
            NsipsFileLoader.LoaderOptions.GetInstance().PortNumber = (int)numericUpDownScpPortNumber.Value;
            NsipsFileLoader.LoaderOptions.GetInstance().UserName = textBoxScpUserName.Text;
            NsipsFileLoader.LoaderOptions.GetInstance().Password = textBoxScpPassword.Text;
            NsipsFileLoader.LoaderOptions.GetInstance().SessionHostKeyFingerprint = textBoxScpHostKey.Text;

            NsipsFileLoader.LoaderOptions.GetInstance().HostDirectoryBase= textBoxHostDirecoryBase.Text;
  
            NsipsFileLoader.LoaderOptions.GetInstance().TunnelEnabled = checkBoxTunnel.Checked;
            NsipsFileLoader.LoaderOptions.GetInstance().TunnelHostName = textBoxTunnelHostName.Text;
            NsipsFileLoader.LoaderOptions.GetInstance().TunnelPortNumber = (int)numericUpDownTunnelPortNumber.Value;
            NsipsFileLoader.LoaderOptions.GetInstance().TunnelUserName = textBoxTunnelUserName.Text;
            NsipsFileLoader.LoaderOptions.GetInstance().TunnelPassword = textBoxTunnelPassword.Text;
            NsipsFileLoader.LoaderOptions.GetInstance().TunnelHostKey = textBoxTunnelHostKey.Text;
            NsipsFileLoader.LoaderOptions.GetInstance().TunnelPrivateKey = textBoxTunnelPrivateKey.Text;

            NsipsFileLoader.LoaderOptions.GetInstance().ProxyEnabled = checkBoxProxy.Checked;
            NsipsFileLoader.LoaderOptions.GetInstance().ProxyHostName = textBoxProxyHostName.Text;
            NsipsFileLoader.LoaderOptions.GetInstance().ProxyPortNumber = (int)numericUpDownProxyPortNumber.Value;
            NsipsFileLoader.LoaderOptions.GetInstance().ProxyUserName = textBoxProxyUserName.Text;
            NsipsFileLoader.LoaderOptions.GetInstance().ProxyPassword = textBoxProxyPassword.Text;
            try
            {
                // With no selection, SelectedItem is null and ToString throws, so the catch keeps
                // the stored method, one that the combo doesn't offer.
                NsipsFileLoader.LoaderOptions.GetInstance().ProxyMethod = GetProxyType(
                    comboBoxProxyMethod.SelectedItem.ToString(), FProxyTypeList).Identifier;
            }
            catch
            {
                NsipsFileLoader.LoaderOptions.GetInstance().ProxyMethod = NsipsFileLoader.LoaderOptions.GetInstance().ProxyMethod;
            }            
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Reuses OK's write-back. Because buttonApply has no DialogResult, the form stays open
            // afterwards.
            buttonOK_Click(sender, e);
            this.buttonApply.Enabled = false;
        }

        private void checkBoxTunnel_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxTunnelSetting.Enabled = checkBoxTunnel.Checked;
            buttonApply.Enabled = true;
        }

        private void checkBoxProxy_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxProxySetting.Enabled = checkBoxProxy.Checked;
            buttonApply.Enabled = true;
        }

        /// <summary>
        /// Shared by every text box, port selector and the proxy combo; it only marks that there is
        /// something to apply.
        /// </summary>
        private void NSipsAppSettingChanged(object sender, EventArgs e)
        {
            buttonApply.Enabled = true;
        }

        private void checkBoxLogFilePath_CheckedChanged(object sender, EventArgs e)
        {
            textBoxLogFilePath.Enabled = checkBoxLogFilePath.Checked;
            buttonLogFilePath.Enabled = checkBoxLogFilePath.Checked;
            buttonApply.Enabled = true;
        }

        private void buttonRsaPublicKey_Click(object sender, EventArgs e)
        {
            // "C:\keys\pub.xml" becomes "C:\keys". A null path, an empty path, or a path with no
            // backslash makes Remove get -1, or throw on null, so "C:\" is used instead. A path
            // whose only backslash is at index 0 gives "", and the length check below then uses
            // the executable's folder.
            string dir = NsipsFileLoader.LoaderOptions.GetInstance().RsaPublicKey;
            try
            {
                dir = dir.Remove(dir.LastIndexOf("\\"));
            }
            catch
            {
                dir = @"C:\";
            }
            openFileDialog.Title = "公開鍵ファイルの選択";
            openFileDialog.Filter = "公開鍵ファイル (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
            if (dir.Length == 0)
            {
                dir = AppInfo.ExcecuteDir;
            }
            openFileDialog.InitialDirectory = dir;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxRsaPublicKey.Text = openFileDialog.FileName;
            }
        }

        private void buttonTunnelPrivateKey_Click(object sender, EventArgs e)
        {
            // Same folder derivation as the public-key picker, applied to the stored tunnel
            // private key path.
            string dir = NsipsFileLoader.LoaderOptions.GetInstance().TunnelPrivateKey;
            try
            {
                dir = dir.Remove(dir.LastIndexOf("\\"));
            }
            catch
            {
                dir = @"C:\";
            }
            openFileDialog.Title = "秘密鍵ファイルの選択";
            openFileDialog.Filter = "秘密鍵ファイル (*.ppk)|*.ppk|すべてのファイル (*.*)|*.*";
            if (dir.Length == 0)
            {
                dir = AppInfo.ExcecuteDir;
            }
            openFileDialog.InitialDirectory = dir;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxTunnelPrivateKey.Text = openFileDialog.FileName;
            }
        }
    }
}
