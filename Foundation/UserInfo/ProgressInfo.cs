using System.Drawing;
using System.Windows.Forms;

namespace SELDAZO.UserInfo
{
    /// <summary>
    /// A small window with a text and a progress bar, for one long task at a time.
    /// </summary>
    public static class ProgressInfo
    {
        private static Form window;
        private static ProgressBar progressBar;

        public static void Show(string title, string text)
        {
            Close();
            window = new Form
            {
                Text = title,
                ClientSize = new Size(320, 64),
                FormBorderStyle = FormBorderStyle.FixedDialog,
                ControlBox = false,
                StartPosition = FormStartPosition.CenterScreen
            };
            progressBar = new ProgressBar { Location = new Point(12, 34), Size = new Size(296, 18) };
            window.Controls.Add(new Label { Text = text, Location = new Point(12, 10), AutoSize = true });
            window.Controls.Add(progressBar);
            window.Show();
            Application.DoEvents();
        }

        public static int Maximum
        {
            get { return progressBar.Maximum; }
            set { progressBar.Maximum = value; }
        }

        public static bool StayOnTop
        {
            get { return window.TopMost; }
            set { window.TopMost = value; }
        }

        /// <summary>
        /// One step further.
        /// </summary>
        public static void Next()
        {
            if (progressBar.Value < progressBar.Maximum)
                progressBar.Value++;
            Application.DoEvents();
        }

        /// <summary>
        /// Closes the window; closing it again does nothing.
        /// </summary>
        public static void Close()
        {
            if (window == null)
                return;
            window.Close();
            window = null;
        }
    }
}
