/*
 * Reports the running assembly's version as text and the folder holding its file, both read afresh
 * from the executing assembly on every property access.
 */
using System.IO;
using System.Reflection;

namespace NsipsFileLoaderApp
{
    /// <summary>
    /// アプリケーション情報
    /// </summary>
    static class AppInfo
    {
        /// <summary>
        /// バージョン
        /// </summary>
        public static string AppVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// 実行ファイルのフォルダ
        /// </summary>
        public static string ExcecuteDir
        {
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
        }
    }
}
