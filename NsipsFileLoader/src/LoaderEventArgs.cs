/*
 * Carries one status report about a file being processed: its name, local directory, a count
 * against a total, and a numeric reason code. The constructor turns the code into a message by
 * looking it up in a table ordered like ReasonID. IsSystemError then sorts each code into one of
 * two kinds: an outcome for a single file, or any other code, which counts as a system error.
 * Reason is kept as a plain int, so codes that ReasonID does not define are still accepted.
 */
using System;

namespace NsipsFileLoader
{
    /// <summary>
    /// 状態を伝えるイベント引数
    /// </summary>
    public class LoaderEventArgs
    {
        /// <summary>
        /// 処理状態のID
        /// </summary>
        public enum ReasonID
        {
            /// <summary>
            /// Each value is also the position of its message in the array built by
            /// GetResultMessage, so the values must stay consecutive from 0. Adding a value here
            /// without adding its message at the same position moves every later message onto the
            /// wrong code.
            /// </summary>
            Success = 0,
            IlleagalFileName = 1,
            IllegalEventNumber = 2,
            FileDeleteFailed = 3,
            FileMoveFailed = 4,
            FileNotExist = 5,
            NotTargetFile = 6,
            CreateDirFailed = 7,
            DeleteDirFailed = 8,
            EncryptFailed = 9,
            CreateRemoteDirFailed = 10,
            TransferFailed = 11,
            FileAccessFailed = 12,
            TransferCanceled = 13,
            IlegalSessionParam = 14,
            SessionOpenFailed = 15,
            TransferStart = 16,
            Unknown = 17
        }

        /// <summary>
        /// Holds the text for each reason. Only GetResultMessage reads these, through an array in
        /// ReasonID order; the constant names do not all match the enum names.
        /// </summary>
        private class Messages
        {
            public const string TransferStatus_Success = "転送成功";
            public const string TransferStatus_IlleagalFileName = "不正なファイル名です。";
            public const string TransferStatus_NoEventNumber = "ファイルのイベント番号が不正です。";
            public const string TransferStatus_FileDeleteFailed = "ファイルの削除に失敗しました。";
            public const string TransferStatus_FileMoveFailed = "ファイルの移動に失敗しました。";
            public const string TransferStatus_FileNotExist = "ファイルがありません。";
            public const string TransferStatus_NotTargetFile = "転送対象のファイルではありません。";
            public const string TransferStatus_CreateDirFailed = "暗号化ファイルディレクトリが作成できません。";
            public const string TransferStatus_DeleteDirFailed = "暗号化ファイルディレクトリが削除できません。";
            public const string TransferStatus_EncryptFailed = "ファイルの暗号化に失敗しました。";
            public const string TransferStatus_CreateRemoteDirFailed = "リモードディレクトリの作成に失敗しました。";
            public const string TransferStatus_TransferFailed = "転送中にエラーが発生しました。";
            public const string TransferStatus_FileAccessFailed = "暗号化ファイルの保存中にファイルアクセスエラーが発生しました。";
            public const string TransferStatus_TransferCanceled = "転送が中断されました。";
            public const string TransferStatus_IlegalSessionParam = "セッションオプションに不正なパラメータが設定されています。";
            public const string TransferStatus_SessionOpenFailed = "セッションのオープンに失敗しました。";
            public const string TransferStatus_TransferStart = "転送を開始しました。";
            public const string TransferStatus_Unknown = "不明なエラーです。";
        }

        /// <summary>
        /// 処理対象のファイル名
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// 処理対象のディレクトリ
        /// </summary>
        public string LocalDirectory { get; private set; }

        /// <summary>
        /// 現在のファイル数
        /// </summary>
        public int FileCount { get; private set; }

        /// <summary>
        /// ファイル総数
        /// </summary>
        public int TotalFileCount { get; private set; }

        /// <summary>
        /// 原因
        /// <see cref="LoaderEventArgs.ReasonID"/>
        /// </summary>
        public int Reason { get; private set; }

        /// <summary>
        /// メッセージ
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">処理対象のファイル名</param>
        /// <param name="localDirectory">処理対象のローカルディレクトリ</param>
        /// <param name="fileCount">ファイル数</param>
        /// <param name="totalFileCount">ファイル総数</param>
        /// <param name="reason">原因</param>
        public LoaderEventArgs(string fileName, string localDirectory, int fileCount, int totalFileCount, int reason)
        {
            this.FileName = fileName;
            this.LocalDirectory = localDirectory;
            this.FileCount = fileCount;
            this.TotalFileCount = totalFileCount;
            this.Reason = reason;
            // The message is fixed once here from the reason. Message has a public setter, so a
            // caller can replace the text later and Reason stays unchanged.
            this.Message = GetResultMessage(reason);
        } 

        /// <summary>
        /// 状態メッセージを取得する
        /// </summary>
        /// <param name="result_no"></param>
        /// <returns></returns>
        private string GetResultMessage(int result_no)
        {
            // An entry's position equals its ReasonID value. For example, reason 15 selects the
            // sixteenth entry, the session-open message, and 17 selects the last entry.
            string[] results = {
                Messages.TransferStatus_Success,
                Messages.TransferStatus_IlleagalFileName,
                Messages.TransferStatus_NoEventNumber,
                Messages.TransferStatus_FileDeleteFailed,
                Messages.TransferStatus_FileMoveFailed,
                Messages.TransferStatus_FileNotExist,
                Messages.TransferStatus_NotTargetFile,
                Messages.TransferStatus_CreateDirFailed,
                Messages.TransferStatus_DeleteDirFailed,
                Messages.TransferStatus_EncryptFailed,
                Messages.TransferStatus_CreateRemoteDirFailed,
                Messages.TransferStatus_TransferFailed,
                Messages.TransferStatus_FileAccessFailed,
                Messages.TransferStatus_TransferCanceled,
                Messages.TransferStatus_IlegalSessionParam,
                Messages.TransferStatus_SessionOpenFailed,
                Messages.TransferStatus_TransferStart,
                Messages.TransferStatus_Unknown
            };
            string defMes = Messages.TransferStatus_Unknown;
            // The array holds 18 entries, so valid codes run from 0 to 17. A code such as -1 or 18
            // gets the unknown-reason text instead of an index exception.
            if (result_no<0 || result_no>=results.Length)
            {
                return defMes;
            }
            return results[result_no];
        }

        /// <summary>
        /// システムエラーかどうかを判定します
        /// </summary>
        /// <returns>システムエラー：true</returns>
        public bool IsSystemError()
        {
            // These are the reasons that concern one file. Any reason outside this list, such as
            // SessionOpenFailed or TransferCanceled, makes the method return true.
            LoaderEventArgs.ReasonID[] perFileReasons = 
            {
                LoaderEventArgs.ReasonID.Success,
                LoaderEventArgs.ReasonID.EncryptFailed,
                LoaderEventArgs.ReasonID.FileAccessFailed,
                LoaderEventArgs.ReasonID.TransferFailed,
                LoaderEventArgs.ReasonID.FileDeleteFailed,
                LoaderEventArgs.ReasonID.IlleagalFileName,
                LoaderEventArgs.ReasonID.IllegalEventNumber,
                LoaderEventArgs.ReasonID.NotTargetFile
            };

            // The int is cast without a range check. An undefined code such as 99 cannot be found,
            // so IndexOf returns -1 and the result is true.
            if (Array.IndexOf(perFileReasons, (LoaderEventArgs.ReasonID)this.Reason) < 0)
            {
                return true;
             }
             else
             {
                 return false;
             }
        }
    }
}
