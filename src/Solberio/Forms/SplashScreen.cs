using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solberio.Forms
{
    /// <summary>
    /// The window shown while the main window loads. MainForm runs ShowSplashScreen on a background
    /// thread of its own, which keeps the splash's message loop; CloseSplashScreen may be called from
    /// any thread and any number of times.
    /// </summary>
    public class SplashScreen : Form
    {
        private static readonly object sync = new object();
        private static SplashScreen current;
        /// <summary>
        /// Set when a close comes before the splash thread has made its window, so that window is not
        /// shown at all.
        /// </summary>
        private static bool closeBeforeShow;
        private volatile bool closeRequested;

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.White;
            Size = new Size(420, 200);

            Label title = new Label
            {
                Text = "Solberio",
                Font = new Font("Arial", 28, FontStyle.Bold),
                ForeColor = Color.SteelBlue,
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Fill
            };
            Label loading = new Label
            {
                Text = "Loading...",
                Font = new Font("Arial", 10),
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Bottom,
                Height = 40
            };
            Controls.Add(title);
            Controls.Add(loading);
        }

        /// <summary>
        /// Shows the splash and runs its message loop until it is closed: a ThreadStart target.
        /// </summary>
        public static void ShowSplashScreen()
        {
            SplashScreen splash;
            lock (sync)
            {
                if (closeBeforeShow)
                {
                    closeBeforeShow = false;
                    return;
                }
                splash = current = new SplashScreen();
            }
            Application.Run(splash);
            lock (sync)
            {
                if (current == splash)
                    current = null;
            }
        }

        public static void CloseSplashScreen()
        {
            SplashScreen splash;
            lock (sync)
            {
                splash = current;
                current = null;
                if (splash == null)
                {
                    closeBeforeShow = true;
                    return;
                }
                splash.closeRequested = true;
            }
            // Without a handle yet, OnHandleCreated sees closeRequested and closes it.
            if (splash.IsHandleCreated)
            {
                try
                {
                    splash.BeginInvoke(new MethodInvoker(splash.Close));
                }
                catch (InvalidOperationException)
                {
                    // The window was destroyed meanwhile.
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (closeRequested)
                BeginInvoke(new MethodInvoker(Close));
        }
    }
}
