/*
 * Dialog for the inverter portal settings: it reads a reporting interval and, unless the firmware
 * is older than 4.0, a four-byte DNS server address from device parameters, lets the user edit
 * them and writes them back. Each device read or write runs on its own short-lived
 * BackgroundWorker, and that worker's completion handler, back on the UI thread, restores the
 * cursor, re-enables the controls and shows any error. The interval and dnsIp fields carry values
 * between the UI thread and these workers: they are set before a worker starts and read after it
 * completes. On newer firmware a long-running monitor polls the forwarding status every two
 * seconds until the form closes. The send button starts a forwarding by writing parameter 472,
 * while the portal test runs synchronously on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using TitanConnection.USS;

namespace PMUvis
{
    public partial class ConfigureInverterPortal : Form
    {
        /// <summary>
        /// Holds the raw value of parameter 1212 after ReadInterval, which is divided by 60 for the
        /// combo box; after StartSaving it holds the combo value, which SaveInterval multiplies by
        /// 60 again.
        /// </summary>
        private int interval;
        /// <summary>
        /// Dotted-quad text of the DNS address; it keeps its initial value on pre-4.0 firmware,
        /// because ReadDnsServer is skipped there.
        /// </summary>
        private string dnsIp = "0.0.0.0";
        /// <summary>
        /// Set once in the constructor and read by every step that touches the DNS address, the
        /// forwarding monitor or the send button.
        /// </summary>
        bool isFirmwarePre_4_0;
        /// <summary>
        /// Created and wired once in the constructor, started in Load only for newer firmware, and
        /// cancelled in FormClosing.
        /// </summary>
        BackgroundWorker configurationForwardMonitor;

        public ConfigureInverterPortal(bool isFirmwarePre_4_0)
        {
            InitializeComponent();
            LoadLocalizedResources();
            this.isFirmwarePre_4_0 = isFirmwarePre_4_0;

            configurationForwardMonitor = new BackgroundWorker();
            // Without this flag, the CancelAsync call in FormClosing would throw an
            // InvalidOperationException; with it, the call is harmless even when the monitor was
            // never started.
            configurationForwardMonitor.WorkerSupportsCancellation = true;
            // Required for the ReportProgress calls in the polling loop, which would otherwise
            // throw.
            configurationForwardMonitor.WorkerReportsProgress = true;
            configurationForwardMonitor.DoWork += new DoWorkEventHandler(configurationForwardMonitor_DoWork);
            configurationForwardMonitor.ProgressChanged += new ProgressChangedEventHandler(configurationForwardMonitor_ProgressChanged);
            configurationForwardMonitor.RunWorkerCompleted += new RunWorkerCompletedEventHandler(configurationForwardMonitor_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs after InitializeComponent so that these texts replace the ones the designer
        /// resources applied.
        /// </summary>
        private void LoadLocalizedResources()
        {
            lbl_Dns.Text = GlobalResources.Resources.DnsServerAddress;
            bu_SendConfig.Text = GlobalResources.Resources.SendConfiguration;
            lbl_forwardState.Text = GlobalResources.Resources.ForwardingState;
        }

        private void ConfigureInverterPortal_Load(object sender, EventArgs e)
        {
            // The controls stay disabled until loadingWorker_RunWorkerCompleted re-enables them,
            // so nothing can be saved before the device values have arrived.
            Cursor = Cursors.WaitCursor;
            SetEnabledState(false);
            # region Lesevorgang im Hintergrund starten
            BackgroundWorker loadingWorker = new BackgroundWorker();
            loadingWorker.DoWork += new DoWorkEventHandler(loadingWorker_DoWork);
            loadingWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                loadingWorker_RunWorkerCompleted);
            loadingWorker.RunWorkerAsync();
            #endregion

            // The monitor runs alongside the loading worker, so both can query the device at the
            // same time.
            if (!this.isFirmwarePre_4_0)
            {
                configurationForwardMonitor.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on a worker thread and touches no controls; any exception from a read ends up in
        /// e.Error of the completion handler.
        /// </summary>
        private void loadingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            #region Lesen des Intervalls
            ReadInterval();
            #endregion

            #region Lesen der Dns-Adresse
            if (!this.isFirmwarePre_4_0)
            {
                ReadDnsServer();
            }
            #endregion
        }

        private void loadingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            #region Falls ein Fehler aufgetreten ist
            // A failed read closes the dialog instead of showing default values, and closing also
            // cancels the monitor through FormClosing.
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, GlobalResources.Branding.ConfigurationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }
            #endregion

            // Integer division converts the raw value into a combo item string: 900 gives "15",
            // for instance. If no item matches, IndexOf returns -1 and the combo box is left with
            // no selection.
            cbInterval.SelectedIndex = cbInterval.Items.IndexOf((interval / 60).ToString());
            IPAF_DnsServer.Address = dnsIp;

            #region Initialisierung von Funktionen, die nur für eine bestimmte Firmware Version möglich sind
            // This adds nothing that SetEnabledState(true) below does not also apply, because both
            // consult isFirmwarePre_4_0.
            DoEnablings();
            #endregion

            Cursor = Cursors.Default;
            SetEnabledState(true);
        }

        private void DoEnablings()
        {
            IPAF_DnsServer.Enabled = !isFirmwarePre_4_0;
            bu_SendConfig.Enabled = !isFirmwarePre_4_0;
        }

        private void ReadInterval()
        {
            interval = Convert.ToInt32(Device.Instance.Server.GetParameter(1212,0));
        }
        
        /// <summary>
        /// Parameter 416 keeps one octet in each of the sub-indices 0 to 3. A value above 255 makes
        /// Convert.ToByte throw an OverflowException, and that exception fails the whole load.
        /// </summary>
        private void ReadDnsServer()
        {
            byte first = Convert.ToByte( Device.Instance.Server.GetParameter(416,0));
            byte second = Convert.ToByte(Device.Instance.Server.GetParameter(416,1));
            byte third = Convert.ToByte(Device.Instance.Server.GetParameter(416,2));
            byte fourth = Convert.ToByte(Device.Instance.Server.GetParameter(416,3));
            dnsIp = StringUtils.SafeFormat("{0}.{1}.{2}.{3}", first, second, third, fourth);
        }

        private void bu_Save_Click(object sender, EventArgs e)
        {
            StartSaving();
        }

        /// <summary>
        /// The values are copied from the controls into fields on the UI thread, because the saving
        /// worker only reads those fields and never touches a control.
        /// </summary>
        private void StartSaving()
        {
            #region Bedienelemente deaktivieren
            SetEnabledState(false);
            #endregion

            Cursor = Cursors.WaitCursor;

            // When nothing is selected, SelectedItem is null and Convert.ToInt32 yields 0.
            interval = Convert.ToInt32(cbInterval.SelectedItem);
            dnsIp = IPAF_DnsServer.Address;

            #region Schreibvorgang im Hintergrund starten
            BackgroundWorker savingWorker = new BackgroundWorker();
            savingWorker.DoWork += new DoWorkEventHandler(SavingWorker_DoWork);
            savingWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                SavingWorker_RunWorkerCompleted);
            savingWorker.RunWorkerAsync();
            #endregion
        }

        /// <summary>
        /// The interval is written first, so if that write throws, the DNS address is not written
        /// at all.
        /// </summary>
        private void SavingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            #region Speichern der Intervall-Länge
            SaveInterval();
            #endregion

            #region Speichern der Dns-Adresse
            if (!this.isFirmwarePre_4_0)
            {
                SaveDnsAddress();
            }
            #endregion
        }

        /// <summary>
        /// The controls are re-enabled before any message box is shown, whether the save succeeded
        /// or failed.
        /// </summary>
        private void SavingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            #region Bedienelemente aktivieren
            SetEnabledState(true);
            #endregion

            Cursor = Cursors.Default;

            #region Falls ein Fehler aufgetreten ist
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, GlobalResources.Branding.ConfigurationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            #endregion

            MessageBox.Show(this, GlobalResources.Resources.Successfully, GlobalResources.Branding.ConfigurationTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The DNS field and the send button stay disabled on pre-4.0 firmware whatever the value
        /// of enabled.
        /// </summary>
        private void SetEnabledState(bool enabled)
        {
            cbInterval.Enabled = enabled;
            bu_Save.Enabled = enabled;
            bu_PortalTest.Enabled = enabled;
            IPAF_DnsServer.Enabled = enabled && !isFirmwarePre_4_0;
            bu_SendConfig.Enabled = enabled && !isFirmwarePre_4_0;
        }

        private void configurationForwardMonitor_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sets the worker thread's culture from the Culture setting, so that resource lookups
            // on this thread, including the status texts it reports, follow the configured
            // language.
            SetCulture();

            // This flag is computed once and never cleared. If forwarding is still running when
            // the monitor starts, every poll reports the status; otherwise a report is only sent
            // when the text changes.
            bool sendInitialEvent = ReadConfigurationStatus() != GlobalResources.Resources.ForwardingComplete;
            string configStateText = ReadConfigurationStatus();
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            do
            {
                string statusText = ReadConfigurationStatus();
                if (sendInitialEvent || configStateText != statusText)
                {
                    backgroundWorker.ReportProgress(0, statusText);
                }
                configStateText = statusText;
                // Cancellation is only checked after this sleep, so the loop can run for up to two
                // more seconds after the form begins closing.
                Thread.Sleep(2000);
            }
            while (!backgroundWorker.CancellationPending);
        }

        /// <summary>
        /// Runs on the UI thread, which is why the status text can be set directly here.
        /// </summary>
        private void configurationForwardMonitor_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            tb_status.Text = (string)e.UserState;
        }

        /// <summary>
        /// A cancelled monitor finishes without an error; an exception from any status read ends
        /// the polling for good and is shown once.
        /// </summary>
        private void configurationForwardMonitor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, GlobalResources.Branding.ConfigurationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// A nonzero value at parameter 472, sub-index 0, counts as forwarding in progress; zero
        /// counts as complete.
        /// </summary>
        private string ReadConfigurationStatus()
        {
            byte value = Convert.ToByte(Device.Instance.Server.GetParameter(472, 0));
            if (value != 0)
            {
                return GlobalResources.Resources.ForwardingInProgress;
            }
            return GlobalResources.Resources.ForwardingComplete;
        }

        private void SaveDnsAddress()
        {
            bool success = true;
            List<string> ipString = new List<string>();
            // An address with fewer than four dot-separated parts makes the index in the loop
            // below throw, and that exception also surfaces as e.Error.
            ipString.AddRange(dnsIp.Split('.'));

            byte[] ip = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                if (!byte.TryParse(ipString[i], out ip[i]) || ip[i] < 0 || ip[i] > 255)
                {
                    success = false;
                    break;
                }
            }

            if (!success)
            {
                // shown by SavingWorker_RunWorkerCompleted as a warning, instead of the success message
                throw new FormatException(GlobalResources.Resources.InvalidIPAddressValue);
            }

            // All four octets go into one document, so they are written back with a single update
            // call.
            TitanConnection.Doc.ParamDoc doc = new TitanConnection.Doc.ParamDoc();
            doc.AddNewChannel(new TitanConnection.Doc.ParamKanal(416, 0, ip[0]));
            doc.AddNewChannel(new TitanConnection.Doc.ParamKanal(416, 1, ip[1]));
            doc.AddNewChannel(new TitanConnection.Doc.ParamKanal(416, 2, ip[2]));
            doc.AddNewChannel(new TitanConnection.Doc.ParamKanal(416, 3, ip[3]));
            Business.Instance.doParameterUpdate(doc, true, 72555);
        }

        /// <summary>
        /// Converts the minutes from the combo box back to the parameter value: 15 becomes 900.
        /// </summary>
        private void SaveInterval()
        {
            int intervalValue = interval * 60;
            TitanConnection.Doc.ParamDoc doc = new TitanConnection.Doc.ParamDoc();
            doc.AddNewChannel(new TitanConnection.Doc.ParamKanal(1212, 0, intervalValue));
            Business.Instance.doParameterUpdate(doc, true, 72555);
        }

        private void bu_PortalTest_Click(object sender, EventArgs e)
        {
            bool success = false;

            Cursor = Cursors.WaitCursor;
            // The call is synchronous on the UI thread, so the form does not respond until the
            // device replies.
            string retVal = Device.Instance.Server.intern_directcall(BrandingResources.PortalTestCommandName + "\n");
            // A reply without "<test>" leaves success at false and is reported as unsuccessful.
            if (retVal.Contains("<test>"))
            {
                // "NOK" must be checked first, because it also contains "OK".
                if (retVal.Contains("NOK"))
                {
                    success = false;
                }
                else if (retVal.Contains("OK"))
                {
                    success = true;
                }
            }
            Cursor = Cursors.Default;

            if (success)
            {
                MessageBox.Show(this, GlobalResources.Resources.Successfully, GlobalResources.Branding.ConfigurationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                MessageBox.Show(this, GlobalResources.Resources.NotSuccessfully,
                    GlobalResources.Branding.ConfigurationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void bu_SendConfig_Click(object sender, EventArgs e)
        {
            SetEnabledState(false);
            Cursor = Cursors.WaitCursor;
            // Clearing the text leaves the status box blank until the monitor's next report fills
            // it.
            tb_status.Text = "";
            # region Initiieren der Konfig-Übertragung im Hintergrund starten
            BackgroundWorker sendConfigWorker = new BackgroundWorker();
            sendConfigWorker.DoWork += new DoWorkEventHandler(sendConfigWorker_DoWork);
            sendConfigWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                sendConfigWorker_RunWorkerCompleted);
            sendConfigWorker.RunWorkerAsync();
            #endregion
        }

        private void sendConfigWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            #region Initiieren der Konfig-Übertragung
            SendConfiguration();
            #endregion
        }

        private void sendConfigWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor = Cursors.Default;
            SetEnabledState(true);
            DoEnablings();

            #region Falls ein Fehler aufgetreten ist
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, GlobalResources.Branding.ConfigurationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            #endregion
        }

        /// <summary>
        /// Writing 1 to parameter 472 makes ReadConfigurationStatus report forwarding in progress
        /// on later polls, until the device sets the value back to zero.
        /// </summary>
        private void SendConfiguration()
        {
            TitanConnection.Doc.ParamDoc doc = new TitanConnection.Doc.ParamDoc();
            doc.AddNewChannel(new TitanConnection.Doc.ParamKanal(472, 0, 1));
            Business.Instance.doParameterUpdate(doc, true, 72555);
        }

        private void ConfigureInverterPortal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only asks the loop to stop; the loop sees the request after its current sleep.
            configurationForwardMonitor.CancelAsync();
        }

        private static void SetCulture()
        {
            string culture = Properties.Settings.Default.Culture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture);
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(culture);
        }
    }
}
