// Stand-in for the TaBest Explorer app (not in this repository): shows the folder it is given.
using System.Windows.Forms;

static class TabBestExplorer {
    static void Main(string[] args) {
        MessageBox.Show("TaBest Explorer " + string.Join(" ", args));
    }
}
