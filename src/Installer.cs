/*
 * Installs the app for the current user. Command-line switches or the window's controls choose a
 * folder and extras, then Installer.Install unpacks an embedded zip and optionally adds Explorer
 * menu keys, .url shortcuts, an uninstall entry and a launch. While it works it builds one cmd.exe
 * command that undoes those steps, so registration has to come after every step it undoes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TabBestExplorerInstaller {
    internal static partial class Program {
        /// <summary>
        /// Holds the parsed switches. Each public field's name with a leading slash is its switch,
        /// so renaming a field renames the switch.
        /// </summary>
        internal class Options {
            public bool Quiet, ExplorerIntegration, DesktopShortcut, NoStartMenuShortcut, NoLaunch, NoUninstallRegistration;
            public string InstallDirectory = DefaultInstallDirectory();

            public static Options Parse(string[] args) {
                var options = new Options();
                for (var i = 0; i < args.Length; i++) {
                    // Matching ignores case, so /quiet sets Quiet; any argument that names no
                    // field is refused with ArgumentException.
                    var field = Array.Find(typeof(Options).GetFields(), member => string.Equals("/" + member.Name, args[i], StringComparison.OrdinalIgnoreCase));
                    if (field == null) {
                        throw new ArgumentException(args[i]);
                    }
                    // A bool switch takes no value and becomes true. A string switch consumes the
                    // following argument, so "/InstallDirectory D:\Apps" sets InstallDirectory to
                    // D:\Apps and skips past it.
                    field.SetValue(options, field.FieldType == typeof(bool) ? (object)true : args[++i]);
                }
                return options;
            }
        }

        internal static class Installer {
            public static void Install(string installDirectory, bool explorerIntegration, bool desktopShortcut, bool startMenuShortcut, bool launch, bool registerUninstall) {
                var folder = Path.GetFullPath(installDirectory);
                var exe = Path.Combine(folder, "TabBestExplorer.exe");
                // Grows into one command that deletes every extracted file and then, joined by &,
                // each registry key added below; it is stored only if uninstall registration is
                // on.
                var uninstall = "cmd.exe /c del";
                // Entries are extracted in archive order with overwrite on, and each path is added
                // to the del command before its extraction is attempted.
                foreach (var entry in new ZipArchive(new MemoryStream(Convert.FromBase64String(string.Concat(PayloadChunks)))).Entries) {
                    var path = Path.Combine(folder, entry.FullName);
                    uninstall += " \"" + path + "\"";
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    entry.ExtractToFile(path, true);
                }
                if (explorerIntegration) {
                    foreach (var kind in new[] { "Directory", "Drive" }) {
                        // A shell verb under both Directory and Drive shows the entry when folders
                        // and drives are right-clicked, and %V passes the clicked path to the app.
                        var key = @"HKEY_CURRENT_USER\Software\Classes\" + kind + @"\shell\TabBestExplorer";
                        uninstall += " & reg delete \"" + key + "\" /f";
                        Registry.SetValue(key, "", ProductName);
                        Registry.SetValue(key + @"\command", "", "\"" + exe + "\" \"%V\"");
                    }
                }
                Action<Environment.SpecialFolder> writeShortcut = shortcutFolder => File.WriteAllText(Path.Combine(Environment.GetFolderPath(shortcutFolder), ProductName + ".url"), "[InternetShortcut]\r\nURL=" + new Uri(exe).AbsoluteUri);
                if (desktopShortcut) {
                    writeShortcut(Environment.SpecialFolder.DesktopDirectory);
                }
                if (startMenuShortcut) {
                    writeShortcut(Environment.SpecialFolder.Programs);
                }
                if (registerUninstall) {
                    using (var key = Registry.CurrentUser.CreateSubKey(UninstallKeyName)) {
                        key.SetValue("DisplayName", ProductName);
                        key.SetValue("DisplayVersion", Version);
                        key.SetValue("Publisher", Publisher);
                        key.SetValue("InstallLocation", folder);
                        // The stored command removes the files and keys, then the folder, then
                        // this entry itself.
                        key.SetValue("UninstallString", uninstall + " & rmdir \"" + folder + "\" & reg delete \"HKCU\\" + UninstallKeyName + "\" /f");
                    }
                }
                if (launch) {
                    Process.Start(exe);
                }
            }
        }

        internal class InstallerForm : Form {
            /// <summary>
            /// Internal so that tests can read the outcome text.
            /// </summary>
            internal Label status = new Label { Text = InstallerText.Ready };

            public InstallerForm(Options options) {
                var location = new TextBox { Text = options.InstallDirectory, Width = 400 };
                var explorerIntegration = new CheckBox { Text = InstallerText.ExplorerIntegration, Checked = options.ExplorerIntegration };
                var desktopShortcut = new CheckBox { Text = InstallerText.DesktopShortcut, Checked = options.DesktopShortcut };
                // The window offers only these choices; the Start-menu shortcut and uninstall
                // registration come straight from the parsed options.
                var launch = new CheckBox { Text = InstallerText.LaunchAfterInstall, Checked = !options.NoLaunch };
                var install = new Button { Text = InstallerText.InstallButton };
                var cancel = new Button { Text = InstallerText.CancelButton };
                var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Controls = {
                    new PictureBox { Image = Image.FromStream(new MemoryStream(Convert.FromBase64String(string.Concat(MascotImageChunks)))) },
                    new Label { Text = InstallerText.Title, Font = new Font(Font.FontFamily, 14) },
                    new Label { Text = InstallerText.CurrentUserNote },
                    new Label { Text = InstallerText.LicenseNote },
                    new Label { Text = InstallerText.InstallLocation },
                    location, explorerIntegration, desktopShortcut, launch, status, new FlowLayoutPanel { Controls = { install, cancel } } } };
                foreach (Control control in panel.Controls) {
                    control.AutoSize = true;
                }
                Controls.Add(panel);
                Text = InstallerText.WindowTitle;
                AutoSize = true;
                AcceptButton = install;
                CancelButton = cancel;
                cancel.Click += delegate { Close(); };
                // Install runs on the UI thread, so Refresh paints the Installing text before the
                // window blocks, and disabling the button stops a second click. On an exception
                // the message is shown, the button comes back and the window stays open.
                install.Click += delegate {
                    install.Enabled = false;
                    status.Text = InstallerText.Installing;
                    status.Refresh();
                    try {
                        Installer.Install(location.Text, explorerIntegration.Checked, desktopShortcut.Checked, !options.NoStartMenuShortcut, launch.Checked, !options.NoUninstallRegistration);
                        status.Text = InstallerText.Installed;
                        MessageBox.Show(InstallerText.InstalledMessage, InstallerText.WindowTitle);
                        Close();
                    } catch (Exception ex) {
                        status.Text = InstallerText.InstallFailed + " " + ex.Message;
                        install.Enabled = true;
                    }
                };
            }
        }
    }
}
