/*
 * Runs the main window in a Windows Forms message loop on an STA thread, with visual styles and
 * GDI text rendering enabled first.
 */
using System;
using System.Windows.Forms;

namespace NsipsFileLoaderApp
{
    /// <summary>
    /// アプリケーションの開始
    /// </summary>
    static class Program
    {
        /// <summary>
        /// メインフォームを実行します。/auto はメインフォームが読み取ります。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
