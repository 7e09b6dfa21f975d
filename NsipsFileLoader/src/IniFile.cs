/*
 * Declares protected static imports of the Windows kernel32 profile functions, so classes derived
 * from Inifile can read strings and integers from an INI file and write strings back to it. No
 * DllImport sets a CharSet, so strings are marshalled as ANSI and the A variants of the functions
 * are bound. GetIniFilePath supplies the location that derived classes pass as lpFileName. The
 * class holds no state, so the constructor does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NsipsFileLoader
{
    /// <summary>
    /// iniファイル処理クラス
    /// </summary>
    public class Inifile
    {
        /// <summary>GetPrivateProfileStringのインポート</summary>
        /// <param name="lpAppName">セクション名</param>
        /// <param name="lpKeyName">キー名</param>
        /// <param name="lpDefault">デフォルト値</param>
        /// <param name="lpReturnString">取得した値を格納するバッファ</param>
        /// <param name="nSize">バッファサイズ</param>
        /// <param name="lpFileName">iniファイルのパス</param>
        /// <returns>取得した文字数</returns>
        /**
         * 
         * GetPrivateProfileString()で出来る事
         *  指定したキーにて指定した文字を返す
         *
         */
        [DllImport("KERNEL32.DLL")]
        protected static extern uint GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnString,
            uint nSize,
            string lpFileName);

        /// <summary>int型情報を取得</summary>
        /// <param name="lpAppName">セクション名</param>
        /// <param name="lpKeyName">キー名</param>
        /// <param name="nDefault">デフォルト値</param>
        /// <param name="lpFileName">iniファイルのパス</param>
        /// <returns>取得したint値</returns>
        /**
         * 
         * GetPrivateProfileInt()で出来る事
         *  指定したキーにて指定した値を返す
         *  
         */
        [DllImport("KERNEL32.DLL")]
        protected static extern uint GetPrivateProfileInt(
            string lpAppName,
            string lpKeyName,
            int nDefault,
            string lpFileName);

        /// <summary>WritePrivateProfileStringのインポート</summary>
        /// <param name="lpAppName">セクション名</param>
        /// <param name="lpKeyName">キー名</param>
        /// <param name="lpString">設定する値</param>
        /// <param name="lpFileName">ファイルのパス</param>
        /// <returns>設定が出来ればゼロ以外、失敗すると0</returns>
        [DllImport("KERNEL32.DLL")]
        protected static extern uint WritePrivateProfileString(
            string lpAppName, 
            string lpKeyName, 
            string lpString, 
            string lpFileName);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Inifile()
        {

        }

        /// <summary>
        /// IniFileパス取得
        /// </summary>
        /// <returns>IniFile取得パス</returns>
        protected string GetIniFilePath()
        {
            // NsipsEncryptedFile.Create uses the same call as a directory and appends "\\" plus a
            // file name to it. Callers here therefore receive that directory prefix and must add a
            // file name themselves.
            return LoaderTools.GetDllFilePath();
        }
    }
}
