/*
 * Tracks a send by polling the server on a background worker and colouring a fixed 32-row grid.
 * Every 4 seconds the worker fetches the sending result and passes the raw answer to
 * ResponseWorker_ProgressChanged on the UI thread. That handler parses the answer, colours each
 * row's two bus cells and sets the progress bar. Polling stops once an answer no longer contains
 * "255" or after 120 seconds. The timeout and sendingCompleted flags carry the outcome to the
 * completion and closing handlers.
 */
namespace PMUvis
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using System.Threading;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.Text.RegularExpressions;
    using GlobalResources;
    public partial class SendingState : Form
    {
        private BackgroundWorker responseWorker = new BackgroundWorker();
        /// <summary>
        /// Set only when polling ends without error, cancellation or timeout; FormClosing reads it
        /// to decide whether to warn.
        /// </summary>
        private bool sendingCompleted;
        /// <summary>
        /// Written on the worker thread once 120 seconds have passed, and read by the completion
        /// handler after the worker finishes.
        /// </summary>
        private bool timeout;
        public SendingState()
        {
            // The culture is set before InitializeComponent so that ApplyResources loads texts for
            // the configured culture.
            SetCulture();
            this.InitializeComponent();
            this.responseWorker.WorkerSupportsCancellation = true;
            this.responseWorker.WorkerReportsProgress = true;
            this.responseWorker.DoWork += new DoWorkEventHandler(this.ResponseWorker_DoWork);
            this.responseWorker.ProgressChanged += new ProgressChangedEventHandler(this.ResponseWorker_ProgressChanged);
            this.responseWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ResponseWorker_RunWorkerCompleted);
            this.StartRefreshingData();
        }

        private void StartRefreshingData()
        {
            this.ClearGrid();
            this.responseWorker.RunWorkerAsync();
        }

        private void ClearGrid()
        {
            this.dgvResponses.Rows.Clear();
            // Column 0 holds the row index; the bus cells start empty and only change colour
            // through progress reports.
            for (int i = 0; i < 32; i++)
            {
                this.dgvResponses.Rows.Add(i.ToString(), string.Empty, string.Empty);
            }
        }

        private void ResponseWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string answer;
            DateTime startTime = DateTime.Now;
            do
            {
                // Cancellation is checked only here, so after CancelAsync the worker may still
                // finish one sleep and one server call.
                if (this.responseWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                Thread.Sleep(4000);
                answer = TitanConnection.USS.Device.Instance.Server.intern_directcall("DORBETEC.PMU_SendingResult\n");
                this.responseWorker.ReportProgress(0, answer);
                DateTime curTime = DateTime.Now;
                // Elapsed time is checked after the report, so the answer that crosses 120 seconds
                // is still shown before the loop ends.
                if (((curTime - startTime).TotalSeconds) > 120)
                {
                    this.timeout = true;
                }
            }
            while (this.PendingResponse(answer) && !this.timeout);
        }

        private bool PendingResponse(string answer)
        {
            // This is a substring test on the raw text: any "255" keeps polling going.
            return answer.Contains("255");
        }

        private void ResponseWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Reports already queued before CancelAsync can still arrive; they are dropped.
            if (this.responseWorker.CancellationPending)
            {
                return;
            }
            string progress = (string)e.UserState;
            // Rows 0 to 31 are indexed below, so the answer must parse into at least 32 entries.
            uint[][] parse = ParseResult(progress);
            double percentage = this.CalculateSendingProgress(parse);
            this.pbSendingState.Value = Convert.ToInt32(percentage);
            for (int i = 0; i < 32; i++)
            {
                for (int j = 1; j <= 2; j++)
                {
                    // Entry j maps to grid column j (1 is bus A, 2 is bus B). Values other than 0,
                    // 1, 2 and 255 leave the cell colour unchanged.
                    switch (parse[i][j])
                    {
                        case 0:
                            this.dgvResponses[j, i].Style.BackColor = Color.White;
                            continue;
                        case 1:
                            this.dgvResponses[j, i].Style.BackColor = Color.Green;
                            continue;
                        case 2:
                            this.dgvResponses[j, i].Style.BackColor = Color.Red;
                            continue;
                        case 255:
                            this.dgvResponses[j, i].Style.BackColor = Color.Black;
                            break;
                    }
                }
            }
            this.dgvResponses.Invalidate();
        }

        private double CalculateSendingProgress(uint[][] data)
        {
            int noticed = 0;
            for (int i = 0; i < 32; i++)
            {
                if (this.Noticed(data[i]))
                {
                    noticed++;
                }
            }
            // For example, 8 rows with an answer on either bus give 8 / 32 * 100 = 25.
            return (double)noticed / 32 * 100;
        }

        private bool Noticed(uint[] busses)
        {
            return (busses[1] != 255u) || (busses[2] != 255u);
        }

        private static uint[][] ParseResult(string rawData)
        {
            // For example, {{0,1,255},{1,2,1}} loses its outer braces, splits on "},{" into
            // "0,1,255" and "1,2,1", and becomes {0,1,255} and {1,2,1}. The first value of each
            // entry is not used for colouring.
            string data = rawData;
            data = data.Replace("{{", string.Empty);
            data = data.Replace("}}", string.Empty);
            string[] allBusResponses = Regex.Split(data, "},{");
            uint[][] response = new uint[allBusResponses.Length][];
            int i = 0;
            foreach (var busResponse in allBusResponses)
            {
                string[] eachElement = busResponse.Split(',');
                uint[] deviceResult = new uint[3];
                deviceResult[0] = Convert.ToUInt16(eachElement[0]);
                deviceResult[1] = Convert.ToUInt16(eachElement[1]);
                deviceResult[2] = Convert.ToUInt16(eachElement[2]);
                response[i++] = deviceResult;
            }
            return response;
        }

        private void ResponseWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // An exception from the server call lands here. Closing the form also triggers the
                // closing warning, because sendingCompleted is still false.
                MessageBox.Show(this, e.Error.Message, BrandingResources.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }
            if (e.Cancelled)
            {
                return;
            }
            if (this.timeout)
            {
                MessageBox.Show(this, Resources.TimeoutSendingData, BrandingResources.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.tsSending.Text = Resources.TimeoutSendingData;
                return;
            }
            this.tsSending.Text = Resources.SendingDataCompleted;
            this.sendingCompleted = true;
        }

        private void SendingState_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing does not wait for the worker; it only requests cancellation, which DoWork
            // notices on its next pass.
            this.responseWorker.CancelAsync();
            if (!this.sendingCompleted)
            {
                MessageBox.Show(this, Resources.CloseSendingState, BrandingResources.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        private static void SetCulture()
        {
            string culture = Properties.Settings.Default.Culture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture);
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(culture);
        }
    }
}
