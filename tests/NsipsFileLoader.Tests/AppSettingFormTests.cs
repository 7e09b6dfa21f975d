/*
 * Drives the settings dialog on the UI thread and checks what it writes to the ini file. Each test
 * prepares settings with Configure, then opens the dialog through Settings. It reads or edits
 * controls by their field names and presses OK or Cancel. The ini text is then inspected directly,
 * and Reload reads it back, so both the stored form and the loaded values are checked.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NsipsFileLoaderApp;
using Xunit;
using static NsipsFileLoader.Tests.TestServer;

namespace NsipsFileLoader.Tests
{
    public class AppSettingFormTests
    {
        /// <summary>Opens the settings dialog, lets change edit it and clicks the button.</summary>
        private static void Settings(System.Action<AppSettingForm> change, string button)
        {
            OnUiThread(() =>
            {
                using (AppSettingForm dialog = new AppSettingForm())
                {
                    // Showing the dialog first creates it and raises Load, so the controls exist
                    // and are filled before change reads or edits them.
                    dialog.Show();
                    change(dialog);
                    // The click handler does the saving or discarding; the using block then
                    // disposes the dialog.
                    Field<Button>(dialog, button).PerformClick();
                }
            });
        }

        [Fact]
        public void OkWritesTheChangedValuesToTheIni()
        {
            LoaderOptions options = Configure("[NSIPS_LOADER]\r\nNSIPS_LOADER_CONFIG_ENABLED=true\r\n");

            Settings(dialog =>
            {
                // Before any edit the fields must show the values Configure returned.
                Assert.Equal(options.NsipsFilePath, Field<TextBox>(dialog, "textBoxNSipsFilePath").Text);
                Assert.Equal(options.Password, Field<TextBox>(dialog, "textBoxScpPassword").Text);
                Assert.Equal(options.SessionHostKeyFingerprint, Field<TextBox>(dialog, "textBoxScpHostKey").Text);
                Field<TextBox>(dialog, "textBoxNSipsFilePath").Text = "/srv/nsips/manual";
                Field<TextBox>(dialog, "textBoxScpPassword").Text = "new-secret";
                Field<CheckBox>(dialog, "checkBoxTunnel").Checked = true;
                Field<ComboBox>(dialog, "comboBoxProxyMethod").SelectedItem = "SOCKS5";
            }, "buttonOK");

            string ini = File.ReadAllText(IniFile);
            Assert.Contains("NSIPS_FILE=/srv/nsips/manual\r\n", ini);
            Assert.Contains("TUNNEL_ENABLED=True\r\n", ini);
            // The new password must not appear in plain text, nor be encrypted with the fixed key
            // and IV below, yet Reload must still yield it.
            Assert.DoesNotContain("new-secret", ini);
            // Substring(15) drops the 15-character prefix LOGIN_PASSWORD= and leaves only the
            // stored value.
            string stored = ini.Split(new[] { "\r\n" }, System.StringSplitOptions.None).Single(line => line.StartsWith("LOGIN_PASSWORD=")).Substring(15);
            Assert.NotEqual("new-secret", LoaderTools.FromBase64StringWithAesDecrypt(stored, "AES_KEY_PLACEHLD", "AES_IV_PLACEHOLD"));
            LoaderOptions saved = Reload();
            Assert.Equal("/srv/nsips/manual", saved.NsipsFilePath);
            Assert.Equal("new-secret", saved.Password);
            Assert.True(saved.TunnelEnabled);
            // Choosing SOCKS5 in the combo box is expected to store proxy method 2, and the
            // untouched host name keeps its value.
            Assert.Equal(2, saved.ProxyMethod);
            Assert.Equal(options.HostName, saved.HostName);
        }

        [Fact]
        public void ThePasswordsShowNoneBuiltInAndOneSavedWithTheFixedKeyOfBefore()
        {
            Configure();
            // Overwrites the ini with only a tunnel password encrypted by the fixed key and IV, so
            // the SCP password has no stored value at all.
            File.WriteAllText(IniFile, "[NSIPS_TUNNEL]\r\nTUNNEL_PASSWORD=" +
                              LoaderTools.ToBase64StringWithAesEncrypt("old-secret", "AES_KEY_PLACEHLD", "AES_IV_PLACEHOLD") + "\r\n");
            Reload();

            Settings(dialog =>
            {
                Assert.Equal("", Field<TextBox>(dialog, "textBoxScpPassword").Text);
                Assert.Equal("old-secret", Field<TextBox>(dialog, "textBoxTunnelPassword").Text);
            }, "buttonCancel");
        }

        [Fact]
        public void CancelSavesNothing()
        {
            Configure();
            string ini = File.ReadAllText(IniFile);

            Settings(dialog => Field<TextBox>(dialog, "textBoxNSipsFilePath").Text = "/srv/other", "buttonCancel");

            // The ini is compared as whole text, so even a rewrite with the same values would have
            // to match exactly.
            Assert.Equal(ini, File.ReadAllText(IniFile));
            Assert.NotEqual("/srv/other", Reload().NsipsFilePath);
        }

        [Fact]
        public void AConfigEnabledFalseHidesItsTab()
        {
            Configure("[NSIPS_PROXY]\r\nNSIPS_PROXY_CONFIG_ENABLED=false\r\n");
            string[] tabs = null;

            Settings(dialog => tabs = Field<TabControl>(dialog, "tabControlSetting").TabPages.Cast<TabPage>().Select(tab => tab.Name).ToArray(),
                     "buttonCancel");

            // With the proxy section disabled its tab is removed, leaving the file path and tunnel
            // tabs in this order.
            Assert.Equal(new[] { "tabPageFilePath", "tabPageTunnel" }, tabs);
        }
    }
}
