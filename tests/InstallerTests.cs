/*
 * Tests option parsing, a real install into a fresh temp folder with its uninstall entry in the
 * current user's registry, and the window's failure path.
 */
using System;
using System.IO;
using Microsoft.Win32;
using NUnit.Framework;

namespace TabBestExplorerInstaller {
    public class InstallerTests {
        [Test]
        public void UnknownOptionIsRefused() {
            Assert.Throws<ArgumentException>(() => Program.Options.Parse(new[] { "/Bogus" }));
        }

        [Test]
        public void InstallUnpacksTheAppAndRegistersUninstall() {
            var folder = Path.GetTempPath() + Guid.NewGuid();
            Program.Installer.Install(folder, true, false, false, false, true);
            Assert.IsTrue(File.Exists(Path.Combine(folder, "TabBestExplorer.exe")));
            // InstallLocation holds the full path, and it matches because GetTempPath already
            // returns one.
            Assert.AreEqual(folder, Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Uninstall\TabBestExplorer", "InstallLocation", null));
        }

        [Test]
        public void FailedInstallIsShownAndWindowStaysOpen() {
            // An empty install directory makes Path.GetFullPath throw ArgumentException, which the
            // click handler catches and reports.
            var form = new Program.InstallerForm(Program.Options.Parse(new[] { "/InstallDirectory", "" }));
            form.Show();
            form.AcceptButton.PerformClick();
            StringAssert.StartsWith(InstallerText.InstallFailed, form.status.Text);
            Assert.IsTrue(form.Visible);
        }
    }
}
