/*
 * Entry point that either installs silently or opens a windowed installer, depending on the parsed
 * command-line options. In quiet mode the options go straight to Installer.Install, with each
 * "No..." flag inverted into an enable flag; otherwise InstallerForm runs with the same options.
 * An exception that reaches Main is shown in an error message box, and Main then returns exit code
 * 1.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TabBestExplorerInstaller
{
    internal static partial class Program
    {
        private const string ProductName = "TaBest Explorer";
        private const string Version = "1.0.0";
        private const string Publisher = "TaBest Explorer";
        private const string UninstallKeyName = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\TabBestExplorer";
        private static readonly string[] PayloadChunks;

        private static readonly string[] MascotImageChunks;

        /// <summary>
        /// Windows Forms requires a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            try
            {
                var options = Options.Parse(args);
                if (options.Quiet)
                {
                    Installer.Install(
                        options.InstallDirectory,
                        options.ExplorerIntegration,
                        options.DesktopShortcut,
                        !options.NoStartMenuShortcut,
                        !options.NoLaunch,
                        !options.NoUninstallRegistration);
                    return 0;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new InstallerForm(options));
                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, InstallerText.WindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
        }

        private static string DefaultInstallDirectory()
        {
            // Builds a per-user path, such as LocalAppData\Programs\TaBest Explorer.
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "Programs",
                ProductName);
        }
    }
}
