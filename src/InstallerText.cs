/*
 * Supplies the installer's user-facing text in Japanese or English. Every property re-runs the
 * language check each time it is read, so the text follows the current UI culture at that moment
 * and nothing is cached. Properties read before and after a culture change can therefore come back
 * in different languages.
 */
using System.Globalization;

namespace TabBestExplorerInstaller {
    internal static class InstallerText {
        /// <summary>
        /// Compares the two-letter language code with "ja", ignoring case. Any other culture falls
        /// back to English, including the invariant culture, whose code is "iv".
        /// </summary>
        private static bool IsJapanese { get { return string.Equals(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, "ja", System.StringComparison.OrdinalIgnoreCase); } }
        public static string WindowTitle { get { return IsJapanese ? "TaBest Explorer セットアップ" : "TaBest Explorer Setup"; } }
        public static string Title { get { return IsJapanese ? "TaBest Explorer をインストール" : "Install TaBest Explorer"; } }
        public static string CurrentUserNote { get { return IsJapanese ? "現在の Windows ユーザーにインストールします。管理者権限は不要です。" : "Installs for the current Windows user. No administrator rights are required."; } }
        /// <summary>
        /// The trial length and price are written out in both languages, so a change to either
        /// value must be made in both strings.
        /// </summary>
        public static string LicenseNote { get { return IsJapanese ? "30日無料トライアル付きです。継続利用には年額 $5 のライセンスが必要です。" : "Includes a 30-day free trial. Continued use requires the annual $5 license."; } }
        public static string InstallLocation { get { return IsJapanese ? "インストール先" : "Install location"; } }
        public static string ExplorerIntegration { get { return IsJapanese ? "フォルダーとドライブの右クリックメニューに追加" : "Add Explorer context-menu integration for folders and drives"; } }
        public static string DesktopShortcut { get { return IsJapanese ? "デスクトップ ショートカットを作成" : "Create a desktop shortcut"; } }
        public static string LaunchAfterInstall { get { return IsJapanese ? "インストール後に TaBest Explorer を起動" : "Launch TaBest Explorer after installation"; } }
        public static string Ready { get { return IsJapanese ? "インストール準備ができました。" : "Ready to install."; } }
        public static string Installing { get { return IsJapanese ? "インストールしています..." : "Installing..."; } }
        public static string Installed { get { return IsJapanese ? "インストールが完了しました。" : "Installed successfully."; } }
        public static string InstallFailed { get { return IsJapanese ? "インストールに失敗しました。" : "Install failed."; } }
        public static string InstallButton { get { return IsJapanese ? "インストール" : "Install"; } }
        public static string CancelButton { get { return IsJapanese ? "キャンセル" : "Cancel"; } }
        /// <summary>
        /// Longer counterpart of Installed that also names the product and the per-user scope.
        /// </summary>
        public static string InstalledMessage { get { return IsJapanese ? "TaBest Explorer を現在のユーザー用にインストールしました。" : "TaBest Explorer was installed for the current user."; } }
    }
}
