using System.Drawing;
using System.Windows.Forms;

namespace DownloadCfdi.UserInterface
{
    /// <summary>
    /// Progress window shown while a long step runs on the window's thread.
    /// </summary>
    public class WaitForm : Form
    {
        public Label lblTitle;
        private readonly ProgressBar _progress;

        public WaitForm()
        {
            Text = "Por favor espere";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 80);
            lblTitle = new Label { Location = new Point(12, 12), Size = new Size(396, 24) };
            _progress = new ProgressBar { Location = new Point(12, 44), Size = new Size(396, 22) };
            Controls.Add(lblTitle);
            Controls.Add(_progress);
        }

        /// <summary>
        /// Shows the window with a bar of max steps.
        /// </summary>
        public void ShowProgress(int max)
        {
            _progress.Maximum = max;
            _progress.Value = 0;
            Show();
            Refresh();
        }

        /// <summary>
        /// Moves the bar one step on; steps past the end keep it full.
        /// </summary>
        public void Step()
        {
            if (_progress.Value < _progress.Maximum)
                _progress.Value++;
            Refresh();
            Application.DoEvents();
        }
    }
}
