/*
 * A form that shows the power levels of the four relay inputs (parameter 446, indices 0..3) and
 * the current power limitation (parameter 447), and writes edited relay levels back. The
 * constructor starts a BackgroundWorker that reads the parameters from Device.Instance.Server into
 * fields. Its completion handler then copies them into the text boxes, or shows the error and
 * closes the form. Saving first validates the four texts with GetRelayLevelDocument and keeps the
 * result in a field. A second worker then hands that document to
 * Business.Instance.doParameterUpdate, and the form closes on success.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PMUvis.GlobalResources;
using TitanConnection.Doc;
using TitanConnection.USS;

namespace PMUvis
{
    public partial class PowerLimitationConfiguration : Form
    {
        /// <summary>
        /// When true, P447 is not read and the current limitation box shows Resources.NotAvailable
        /// instead.
        /// </summary>
        private readonly bool isFirmwarePre_3_5;
        /// <summary>
        /// When true, the relay boxes are read-only and Save stays disabled, so the form can only
        /// display values.
        /// </summary>
        private readonly bool isFirmwarePre_4_0;
        /// <summary>
        /// Filled by the init worker from P446[0..3] and copied to the text boxes in the same
        /// order, so its length must match the four entries of RelayTextBoxes.
        /// </summary>
        private readonly int[] relayLevels = new int[4];
        private int currentPowerLimitation;
        /// <summary>
        /// Set on the UI thread before the saving worker starts and read by that worker; it is not
        /// cleared afterwards.
        /// </summary>
        private ParamDoc document;
        private bool loading;

        public bool Loading
        {
            get { return loading; }
            set
            {
                loading = value;
                EnableFormControls(!value);
                lb_State.Text = value ? Resources.Loading : Resources.LoadingFinished;
            }
        }

        public PowerLimitationConfiguration(bool isFirmwarePre_3_5, bool isFirmwarePre_4_0)
        {
            this.isFirmwarePre_3_5 = isFirmwarePre_3_5;
            this.isFirmwarePre_4_0 = isFirmwarePre_4_0;
            // InitializeComponent must run before any control is touched, and the firmware fields
            // are set first because StartInit reaches EnableFormControls through Loading, which
            // reads them.
            InitializeComponent();
            lb_CurrentPowerLimitation.Text = Resources.CurrentPowerLimitation;
            foreach (TextBox tb in RelayTextBoxes)
            {
                tb.ReadOnly = isFirmwarePre_4_0;
            }
            StartInit();
        }

        private TextBox[] RelayTextBoxes
        {
            // Builds a new array on every read; position i belongs to relay level i and to
            // P446[i].
            get { return new[] { tb_Relay1, tb_Relay2, tb_Relay3, tb_Relay4 }; }
        }

        private void StartInit()
        {
            Loading = true;
            Cursor = Cursors.WaitCursor;
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(InitWorker_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InitWorker_RunWorkerCompleted);
            // DoWork runs on a pool thread, and any exception it throws arrives in
            // InitWorker_RunWorkerCompleted as e.Error instead of propagating.
            bw.RunWorkerAsync();
        }

        private void EnableFormControls(bool enable)
        {
            gbRelays.Enabled = enable;
            // Save also needs isFirmwarePre_4_0 to be false, so it stays disabled on such firmware
            // even after loading.
            bu_Save.Enabled = enable && !isFirmwarePre_4_0;
        }

        private void InitWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            for (ushort i = 0; i < relayLevels.Length; i++)
            {
                relayLevels[i] = Convert.ToInt32(Device.Instance.Server.GetParameter(446, i));
            }
            // Pre-3.5 devices are not asked for P447, so currentPowerLimitation stays 0 and is
            // never displayed.
            if (!isFirmwarePre_3_5)
            {
                currentPowerLimitation = Convert.ToInt32(Device.Instance.Server.GetParameter(447, 0));
            }
        }

        private void InitWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor = Cursors.Default;
            // A failed read, for example while not connected and Server is still null, closes the
            // form without showing any values.
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                Close();
                return;
            }
            for (int i = 0; i < relayLevels.Length; i++)
            {
                RelayTextBoxes[i].Text = relayLevels[i].ToString();
            }
            tb_CurrentPowerLimitation.Text = isFirmwarePre_3_5 ? Resources.NotAvailable : currentPowerLimitation.ToString();
            // The controls are re-enabled only here, so editing cannot start before the values
            // have arrived.
            Loading = false;
        }

        /// <summary>
        /// The document that writes the four relay levels (P446[0..3]); throws a FormatException with the
        /// message to show when a level is not a number or outside 0..100.
        /// </summary>
        public static ParamDoc GetRelayLevelDocument(string[] levels)
        {
            ParamDoc doc = new ParamDoc();
            for (int i = 0; i < levels.Length; i++)
            {
                int level;
                // A blank box fails here with NumericError; for example " 60 " gives 60 and "abc"
                // throws.
                if (!int.TryParse(levels[i].Trim(), out level))
                {
                    throw new FormatException(Resources.NumericError);
                }
                // For example "101" or "-5" parse but throw InvalidRelayConfigurationValue.
                if (level < 0 || level > 100)
                {
                    throw new FormatException(Resources.InvalidRelayConfigurationValue);
                }
                // Text i becomes index i, and the level is stored as a boxed int, which
                // ParamKanal.SetWert writes as Int32. A throw on any text discards the partly
                // built document.
                doc.AddNewChannel(new ParamKanal(446, (ushort)i, level));
            }
            return doc;
        }

        private void bu_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation runs on the UI thread before any worker starts, so invalid input
                // never reaches the device.
                document = GetRelayLevelDocument(Array.ConvertAll(RelayTextBoxes, tb => tb.Text));
            }
            catch (FormatException ex)
            {
                MessageBox.Show(this, ex.Message, Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            EnableFormControls(false);
            Cursor = Cursors.WaitCursor;
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(SavingWorker_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SavingWorker_RunWorkerCompleted);
            bw.RunWorkerAsync();
        }

        private void SavingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Business.Instance.doParameterUpdate(document, true, 72555);
        }

        private void SavingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor = Cursors.Default;
            // The controls come back before the error check, so after a failed write the user can
            // correct the values and save again.
            EnableFormControls(true);
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            Close();
        }
    }
}
