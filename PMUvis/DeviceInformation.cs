/*
 * Fetches the device's FWP and firmware versions, device type, serial number and MAC address off
 * the UI thread and shows them in labels. The constructor sets a wait cursor and starts the
 * worker. DoWork stores the values in private fields, and RunWorkerCompleted, on the UI thread,
 * copies them into labels and restores the cursor. The fields are the only hand-off between the
 * two handlers.
 */
namespace PMUvis
{
    using System;
    using System.Windows.Forms;

    using TitanConnection;
    using TitanConnection.USS;
    using PMUvis.GlobalResources;

    /// <summary>
    /// The device information window.
    /// </summary>
    public partial class DeviceInformation : Form
    {
        /// <summary>
        /// Written by DoWork and read by RunWorkerCompleted; they stay null until the worker has
        /// run.
        /// </summary>
        private string fwpVersion;
        private string srVersion;
        private string deviceTyp;
        private string serialNumber;
        private string macAddress;

        /// <summary>
        /// Initializes a new instance of the DeviceInformation class.
        /// </summary>
        public DeviceInformation()
        {
            InitializeComponent();
            this.LoadLocalizedResources();

            this.Cursor = Cursors.WaitCursor;
            this.backgroundWorker.RunWorkerAsync();
        }

        private void LoadLocalizedResources()
        {
            this.lbl_Serial.Text = Resources.SerialNumber;
            this.lbl_MacAddress.Text = Resources.MacAddress;
        }

        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.fwpVersion = Device.Instance.FWPVersion;
            this.srVersion = Device.Instance.FirmwareVersion;
            this.deviceTyp = Device.Instance.DeviceType;
            this.serialNumber = Device.Instance.SerialNumber;

            // Only the MAC read has a fallback: if it throws, the label shows a fixed text
            // instead.
            try
            {
                this.macAddress = Device.Instance.Server.I2C5200_EEPROM_GetMacAddress();
            }
            catch (Exception)
            {
                this.macAddress = "[!!!] Not Available";
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.l_VersionFWP.Text = this.fwpVersion;
            this.l_VersionSRFW.Text = this.srVersion;
            this.la_DeviceTyp.Text = this.deviceTyp;
            this.la_SerialNumber.Text = this.serialNumber;
            this.la_MacAddress.Text = this.macAddress;

            this.Cursor = Cursors.Default;
        }
    }
}
