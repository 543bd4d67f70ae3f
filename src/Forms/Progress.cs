using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
    /// <summary>
    /// Progress of a build, shown on its own thread while the main window works.
    /// </summary>
    public class Progress : Form
    {
        private ProgressBar mProgressBar;
        private Button mCancelButton;
        private int mMax = 100;

        /// <summary>
        /// Handle of the main window the dialog is centred on.
        /// </summary>
        public IntPtr mThisHandel = IntPtr.Zero;

        /// <summary>
        /// Whether the user asked to stop.
        /// </summary>
        public bool Cancelled { get; private set; }

        public Progress()
        {
            mProgressBar = new ProgressBar { Location = new Point(12, 12), Size = new Size(360, 23) };
            mCancelButton = new Button { Text = "Cancel", Location = new Point(297, 45), Size = new Size(75, 25) };
            mCancelButton.Click += (sender, e) => { Cancelled = true; mCancelButton.Enabled = false; };
            Controls.Add(mProgressBar);
            Controls.Add(mCancelButton);
            ClientSize = new Size(384, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Building...";
        }

        /// <summary>
        /// Number of steps of the work.
        /// </summary>
        public int Max
        {
            get { return mMax; }
            set { mMax = value; mProgressBar.Maximum = Math.Max(1, value); }
        }

        /// <summary>
        /// Shows the number of steps done; callable from any thread.
        /// </summary>
        public void SetValue(int value)
        {
            RunOnDialogThread(() => mProgressBar.Value = Math.Min(mProgressBar.Maximum, Math.Max(0, value)));
        }

        /// <summary>
        /// Closes the dialog and returns once it is closed; callable from any thread.
        /// </summary>
        public void Done()
        {
            RunOnDialogThread(Close, true);
        }

        private void RunOnDialogThread(Action action, bool wait = false)
        {
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }
            if (InvokeRequired && wait)
            {
                Invoke(action);
            }
            else if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
