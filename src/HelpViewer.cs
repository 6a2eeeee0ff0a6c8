using System.Drawing;
using System.Windows.Forms;

namespace PowerAmpDemoNS
{
    /// <summary>
    /// Shows the user guide file in a browser control.
    /// </summary>
    public class HelpViewer : System.Windows.Forms.Form
    {
        private WebBrowser helpBrowser = new WebBrowser();

        public HelpViewer(string helpFile)
        {
            this.Text = "Users Guide";
            this.ClientSize = new Size(800, 600);
            helpBrowser.Dock = DockStyle.Fill;
            this.Controls.Add(helpBrowser);
            helpBrowser.Navigate(helpFile);
        }
    }
}
