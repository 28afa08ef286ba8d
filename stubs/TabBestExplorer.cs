// Stand-in for the TaBest Explorer app.
using System.Windows.Forms;

static class TabBestExplorer {
    static void Main(string[] args) {
        MessageBox.Show("TaBest Explorer " + string.Join(" ", args));
    }
}
