/*
 * Wraps the Win32 profile-file functions from KERNEL32 for reading strings and integers and
 * writing values in ini files. These functions are protected, so only derived classes call them. A
 * derived class pairs them with GetIniFilePath to act on the application's own ini file.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NsipsFileLoaderApp
{
    /// <summary>
    /// Holds no state, and its constructor does nothing, so derived classes can be created freely.
    /// </summary>
    class Inifile
    {
        /// <summary>
        /// 読み出し(文字列)
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        protected static extern uint GetPrivateProfileString(
           string lpAppName,
           string lpKeyName,
           string lpDefault,
           StringBuilder lpReturnString,
           uint nSize,
           string lpFileName);

        /// <summary>
        /// 読み出し(整数)
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        protected static extern uint GetPrivateProfileInt(
          string lpAppName,
          string lpKeyName,
          Int32 nDefault,
          string lpFileName);

        /// <summary>
        /// 書き出し(整数・文字列共に)
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        protected static extern uint WritePrivateProfileString(
          string lpAppName,
          string lpKeyName,
          string lpString,
          string lpFileName);

        /// <summary>
        /// 初期化処理
        /// </summary>
        public Inifile()
        {
        }
        /// <summary>
        /// iniファイルのパスを得ます。 
        /// </summary>
        protected string GetIniFilePath()
        {
            // The executable directory and the ini file name are joined with a single backslash,
            // for example C:\App gives C:\App\NsipsFileLoaderApp.ini.
            return AppInfo.ExcecuteDir + "\\" + FileNames.IniFile;
        }
    }
}
