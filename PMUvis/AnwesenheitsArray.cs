/*
 * Shows one grid row for each index 0 to 31, filled from the device server. A background worker
 * reads two parameters for each index and reports each pair to the UI thread, which adds a row and
 * colours the second and third cells. The constructor wires the worker and starts the first read,
 * and the refresh button starts it again after clearing the grid. A disabled button and a wait
 * cursor mark a run in progress, and closing the form requests cancellation.
 */
namespace PMUvis
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using PMUvis.GlobalResources;
    using TitanConnection.USS;

    /// <summary>
    /// Class for AnwesenheitsArray.
    /// </summary>
    public partial class AnwesenheitsArray : Form
    {
        /// <summary>
        /// Scratch buffer the worker fills for each index: element 0 holds parameter 430 and
        /// element 1 holds parameter 432.
        /// </summary>
        private int[] dataPair = new int[2];

        private BackgroundWorker refreshingWorker = new BackgroundWorker();

        /// <summary>
        /// Initializes a new instance of the AnwesenheitsArray class.
        /// </summary>
        public AnwesenheitsArray()
        {
            this.InitializeComponent();

            this.refreshingWorker.WorkerSupportsCancellation = true;
            this.refreshingWorker.WorkerReportsProgress = true;

            this.refreshingWorker.DoWork += new DoWorkEventHandler(this.RefreshingWorker_DoWork);
            this.refreshingWorker.ProgressChanged += new ProgressChangedEventHandler(this.RefreshingWorker_ProgressChanged);
            this.refreshingWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RefreshingWorker_RunWorkerCompleted);

            // Starts the first read at once, so the grid fills as soon as the window is built.
            this.StartRefreshingData();
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            this.StartRefreshingData();
        }

        private void StartRefreshingData()
        {
            // Disabling the button keeps a second click from calling RunWorkerAsync while the
            // worker is busy, which BackgroundWorker rejects with InvalidOperationException; the
            // completion handler enables it again.
            this.refreshButton.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            // Rows are cleared here, on the UI thread, before the worker starts, so each run
            // rebuilds every row.
            this.dgv_AnwesenheitsArray.Rows.Clear();

            this.refreshingWorker.RunWorkerAsync();
        }

        private void RefreshingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread; cancellation is checked once per index, so a request
            // made during a read takes effect before the next index.
            for (UInt16 item = 0; item < 32; item++)
            {
                if (this.refreshingWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                this.dataPair[0] = Convert.ToInt32(Device.Instance.Server.GetParameter(430, item));
                this.dataPair[1] = Convert.ToInt32(Device.Instance.Server.GetParameter(432, item));

                // The index travels as the progress value. The pair is cloned because the next
                // iteration overwrites dataPair before the UI thread may have handled this report.
                this.refreshingWorker.ReportProgress(item, this.dataPair.Clone());
            }
        }

        private void RefreshingWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Once closing has requested cancellation, reports still queued are dropped instead of
            // being added to the closing form.
            if (this.refreshingWorker.CancellationPending)
            {
                return;
            }

            int index = e.ProgressPercentage;
            int[] dataPair = (int[])e.UserState;

            // The first column shows the index, and the returned row index is used to colour the
            // other two cells.
            int rowIndex = this.dgv_AnwesenheitsArray.Rows.Add(index.ToString(), string.Empty, string.Empty);

            // Value 1 colours the cell green and 2 colours it red; any other value keeps the
            // default colour. For example, the pair {1, 2} gives a green second cell and a red
            // third cell.
            switch (dataPair[0])
            {
                case 1:
                    this.dgv_AnwesenheitsArray[1, rowIndex].Style.BackColor = Color.Green;
                    break;
                case 2:
                    this.dgv_AnwesenheitsArray[1, rowIndex].Style.BackColor = Color.Red;
                    break;
            }

            switch (dataPair[1])
            {
                case 1:
                    this.dgv_AnwesenheitsArray[2, rowIndex].Style.BackColor = Color.Green;
                    break;
                case 2:
                    this.dgv_AnwesenheitsArray[2, rowIndex].Style.BackColor = Color.Red;
                    break;
            }
        }

        private void RefreshingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A read that throws ends DoWork and arrives here as e.Error; the message is shown and
            // the window closes without enabling the button again.
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }

            this.refreshButton.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        private void AnwesenheitsArray_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only requests cancellation; the worker stops at its next per-index check, and
            // closing is not delayed.
            this.refreshingWorker.CancelAsync();
        }
    }
}
