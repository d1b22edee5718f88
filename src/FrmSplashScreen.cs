using System.Drawing;
using System.Windows.Forms;

namespace UCBroadcastMessageTool
{
    /// <summary>
    /// A small borderless window with one line of text, shown while work runs.
    /// </summary>
    public class FrmSplashScreen : Form
    {
        private readonly Label _label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public FrmSplashScreen()
        {
            Controls.Add(_label);
            ClientSize = new Size(200, 60);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public string SplashLabelText
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }
    }
}
