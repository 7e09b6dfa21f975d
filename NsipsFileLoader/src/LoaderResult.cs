/*
 * Collects LoaderEventArgs status records in one list. Details cannot be reassigned from outside,
 * but its contents can still be added to, and Reset empties it for reuse.
 */
using System.Collections.Generic;

namespace NsipsFileLoader
{
    /// <summary>
    /// ファイル転送結果を保持するクラス
    /// </summary>
    public class LoaderResult
    {
        public List<LoaderEventArgs> Details { get; private set; }

        /// <summary>
        /// NsipsFileLoaderResultのコンストラクタ
        /// </summary>
        public LoaderResult()
        {
            Details = new List<LoaderEventArgs>();
        }

        /// <summary>
        /// 状態を初期化する
        /// </summary>
        public void Reset()
        {
            Details.Clear();
        }
    }
}
