using System.Windows.Forms;

namespace NsipsFileLoaderApp
{
    /// <summary>
    /// Outcome of one file transfer; only Success means the load completed.
    /// </summary>
    internal enum TransferStatus
    {
        Success, //正常終了
        IlleagalFileName, //不正なファイル名
        NoEventNumber, //イベント番号が無い場合にエラー
        FileDeleteFailed, //ファイル削除失敗
        NoFile, //ファイルがない場合
        NoTargetFile, //対象ファイルがない場合
    }
}
