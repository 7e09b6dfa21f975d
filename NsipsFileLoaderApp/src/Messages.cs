/*
 * String constants for the user interface: folder-browser descriptions, the busy or access
 * message, the no-files notice, the Auto and Manual folder titles and the close refusal.
 */
namespace NsipsFileLoaderApp
{
    class Messages
    {
        public const string NSIPSFBDlgDescripsion = "手動転送するNSIPSファイルが存在するフォルダを選択します。";
        public const string NSIPSAutoFBDlgDescripsion = "自動転送の対象となるNSIPSファイルが存在するフォルダを選択します。";
        public const string LogFBdlgDescription = "ログ出力先フォルダを選択します。";
        public const string AnotherProcessExecuted =
            "他のアプリケーションが転送中、もしくは転送フォルダにアクセス権限がありません。";
        public const string NoNsipsFiles = "転送対象となるファイルはありません。";

        public const string NsipsFilePathTitle_Auto = "自動転送フォルダ：";
        public const string NsipsFilePathTitle_Manual = "手動転送フォルダ：";

        public const string CannotCloseApp = "転送中は終了できません。";
    }
}
