/*
 * Runs the long product-map build on a background thread behind a small fixed dialog. Progress
 * reaches the UI through BeginInvoke, and the dialog closes through Invoke once the build returns.
 * Cancellation is cooperative: Stop only sets a flag, which the progress callback turns into an
 * exception, so the build ends at its next progress report. While the build is running, a close
 * request becomes a stop request and the dialog stays open.
 */
using BaselinkerHTTP.Baselinker;
using System;
using System.Threading;
using System.Windows.Forms;

namespace BaselinkerHTTP.Config
{
    /// <summary>
    /// Builds the product map through the API (one request per product) off the UI thread, showing its progress.
    /// OK with map set when done; Cancel with error set when it failed or was stopped.
    /// </summary>
    public class CreateProductMapForm : Form
    {
        public Baselinker.Types.ProductMapXml.products map;
        public Exception error;

        readonly BaselinkerHTTPClient client;
        readonly ProgressBar progressBar = new ProgressBar { Left = 12, Top = 12, Width = 360, Maximum = 100 };
        readonly Label labelProgress = new Label { Left = 12, Top = 42, Width = 360, Text = "Tworzenie mapy produktów..." };
        readonly Button buttonCancel = new Button { Left = 297, Top = 68, Text = "Przerwij" };
        /// <summary>
        /// Written on the UI thread and read on the worker inside the progress callback; volatile
        /// makes the UI thread's write visible to the worker.
        /// </summary>
        volatile bool cancelled;
        bool running;

        public CreateProductMapForm(BaselinkerHTTPClient client)
        {
            this.client = client;
            Text = "Mapa produktów";
            ClientSize = new System.Drawing.Size(384, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Controls.AddRange(new Control[] { progressBar, labelProgress, buttonCancel });
            buttonCancel.Click += (s, e) => Stop();
            Shown += (s, e) => Start();
            // Closing while the worker still runs would leave its Invoke calls aimed at a closed
            // form, so closing asks for a stop instead and waits for the worker's own close.
            FormClosing += (s, e) => { if (running) { Stop(); e.Cancel = true; } };
        }

        void Stop()
        {
            cancelled = true;
            buttonCancel.Enabled = false;
        }

        void Start()
        {
            running = true;
            new Thread(() =>
            {
                try
                {
                    map = client.CreateProductMap(p =>
                    {
                        if (cancelled) throw new OperationCanceledException("Operacja przerwana");
                        // Clamps the percentage to the bar's 0–100 range: 130 shows as 100 and -5
                        // as 0. BeginInvoke does not make the worker wait for the UI.
                        BeginInvoke(new Action(() => { progressBar.Value = Math.Max(0, Math.Min(100, p.Item1)); labelProgress.Text = p.Item2; }));
                    });
                }
                catch (Exception e)
                {
                    map = null;
                    error = e;
                }
                // Invoke runs this on the UI thread. running is cleared before DialogResult is
                // set, so the FormClosing handler lets the dialog close; a stop ends as Cancel
                // because its exception is stored in error.
                Invoke(new Action(() => { running = false; DialogResult = error == null ? DialogResult.OK : DialogResult.Cancel; }));
            }) { IsBackground = true }.Start();
        }
    }
}
