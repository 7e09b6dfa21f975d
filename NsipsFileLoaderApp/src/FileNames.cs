using System;

namespace NsipsFileLoaderApp
{
    /// <summary>
    /// 全体で使う名称を集約させる。
    /// </summary>
    class FileNames
    {
        /// <summary>
        /// NSIPSローダ用のiniファイル
        /// </summary>
        public const String IniFile = "NsipsFileLoaderApp.ini";
    }
}
