/*
 * Hosts the device configuration window: it connects to the device on a background thread, reads
 * the firmware version and a set of on/off parameters, and then lets the user toggle each
 * parameter. The constructor calls StartConnection. ConnectingWorker_DoWork probes or opens the
 * connection, checks the update-failure flag and parses the version in DoFirmwareChecks.
 * SetSwitches then stores the device values in private bool fields.
 * ConnectingWorker_RunWorkerCompleted runs on the UI thread and either closes the window with a
 * message or enables the controls, starts the status-bar thread and calls Init to copy those
 * fields into the controls. While initializing is true the CheckedChanged handlers ignore changes;
 * afterwards each change starts one BackgroundWorker that writes a single parameter, and a shared
 * completion handler re-enables input and reapplies UpdateUI.
 */
namespace PMUvis
{
    using PMUvis.Properties;
    using PMUvis.src.GUI;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Threading;

    public class MainWindow : Form
    {
        /// <summary>
        /// A version below 2.5 is rejected by VerifyFirmwareUnsupported, and the rejection message
        /// prints this pair as "2.5".
        /// </summary>
        private const int MinimumFirmwareVersionMajor = 2;
        private const int MinimumFirmwareVersionMinor = 5;

        /// <summary>
        /// Threshold for isFirmwarePre_3_5: below 3.5 the time sync checkbox and the reactive power
        /// interface, operating mode and characteristic curve menu items stay disabled.
        /// </summary>
        private const int CurrentSupportedFirmwareVersionMajor = 3;
        private const int CurrentSupportedFirmwareVersionMinor = 5;

        /// <summary>
        /// Written by DoFirmwareChecks on the worker thread and read afterwards in
        /// ConnectingWorker_RunWorkerCompleted, which closes the window when it is true.
        /// </summary>
        private bool firmwareUnsupported = false;
        private bool isFirmwarePre_3_5 = false;
        /// <summary>
        /// Only the major number is compared (see CheckFirmwarePre_4_0); when true, portal
        /// activation, AC power collection and the operating mode group are disabled, and their
        /// parameters are not read.
        /// </summary>
        private bool isFirmwarePre_4_0 = false;
        /// <summary>
        /// Set when parameter 803 reads non-zero or when the version string has too few '-'
        /// separated parts; either case ends in the update error message and Close.
        /// </summary>
        private bool firmwareUpdateFailed = false;

        /// <summary>
        /// Set in OnClosing; it stops the RefreshStatusBar loop and makes ShowConnectionState drop
        /// updates.
        /// </summary>
        private bool closing = false;
        /// <summary>
        /// True until the connection completes, so that Init can set the checkboxes from device
        /// values without the CheckedChanged handlers writing those values straight back to the
        /// device.
        /// </summary>
        private bool initializing = true;

        /// <summary>
        /// Set right after the outdated-firmware notice is queued, so the notice appears at most
        /// once for this window instance.
        /// </summary>
        public bool infoShown = false;

        /// <summary>
        /// Device values read by SetSwitches on the worker thread and applied to the controls later
        /// by Init on the UI thread. Any value whose parameter is skipped for older firmware stays
        /// false.
        /// </summary>
        private bool mainSwitchChecked;
        private bool powerLimitationChecked;
        private bool inverterPortalDataChecked;
        private bool cosPhiChecked;
        private bool portalActivationChecked;
        private bool timeSyncChecked;
        private bool acPowerCollectionChecked;
        private bool rbNormalChecked;

        /// <summary>
        /// Each BackgroundWorker is created once and reused for every toggle of its control. All
        /// eight share CheckboxWorker_RunWorkerCompleted. StartConnection comes last, so every
        /// control and worker exists before the connection begins.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            LoadLocalizedResources();

            // These branded texts are set after LoadLocalizedResources and after the designer code
            // has applied its resource texts, so they replace those texts.
            mainSwitchCheckBox.Text = GlobalResources.Branding.DeviceName + " " + GlobalResources.Resources.MainSwitch;
            DeviceMenuItem.Text = GlobalResources.Branding.DeviceName;
            this.Text = BrandingResources.ConfigurationTitle;

            mainSwitchWorker = new BackgroundWorker();
            mainSwitchWorker.DoWork += new DoWorkEventHandler(MainSwitchWorker_DoWork);
            mainSwitchWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CheckboxWorker_RunWorkerCompleted);

            powerLimitationWorker = new BackgroundWorker();
            powerLimitationWorker.DoWork += new DoWorkEventHandler(PowerLimitationWorker_DoWork);
            powerLimitationWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CheckboxWorker_RunWorkerCompleted);

            inverterPortalDataWorker = new BackgroundWorker();
            inverterPortalDataWorker.DoWork += new DoWorkEventHandler(InverterPortalDataWorker_DoWork);
            inverterPortalDataWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CheckboxWorker_RunWorkerCompleted);

            cosPhiWorker = new BackgroundWorker();
            cosPhiWorker.DoWork += new DoWorkEventHandler(CosPhiWorker_DoWork);
            cosPhiWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CheckboxWorker_RunWorkerCompleted);

            portalActivationWorker = new BackgroundWorker();
            portalActivationWorker.DoWork += new DoWorkEventHandler(PortalActivationWorker_DoWork);
            portalActivationWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CheckboxWorker_RunWorkerCompleted);

            timeSyncWorker = new BackgroundWorker();
            timeSyncWorker.DoWork += new DoWorkEventHandler(TimeSyncWorker_DoWork);
            timeSyncWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CheckboxWorker_RunWorkerCompleted);

            acPowerCollectionWorker = new BackgroundWorker();
            acPowerCollectionWorker.DoWork += new DoWorkEventHandler(AcPowerCollectionWorker_DoWork);
            acPowerCollectionWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CheckboxWorker_RunWorkerCompleted);

            operatingModeWorker = new BackgroundWorker();
            operatingModeWorker.DoWork += new DoWorkEventHandler(operatingModeWorker_DoWork);
            operatingModeWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CheckboxWorker_RunWorkerCompleted);

            StartConnection();
        }

        /// <summary>
        /// Fills the texts of the AC power collection checkbox and the operating mode group from
        /// the shared resource strings instead of the form's own resource file.
        /// </summary>
        private void LoadLocalizedResources()
        {
            cb_AcPowerCollection.Text = GlobalResources.Resources.AcPowerCollection;

            gb_OperatingMode.Text = GlobalResources.Resources.OperatingMode;
            rb_Normal.Text = GlobalResources.Resources.Normal;
            rb_RemoteControl.Text = GlobalResources.Resources.RemoteControl;
        }

        /// <summary>
        /// Set true by ChangeLanguage just before Close and reset to false by Init; it is public,
        /// so it can still be read after the window has closed.
        /// </summary>
        public bool LanguageChanged { get; set; }

        /// <summary>
        /// The flag is set after the base handler runs. RefreshStatusBar sees it within about one
        /// second because of its one-second sleep.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            this.closing = true;
        }

        /// <summary>
        /// Disables all input and shows the wait cursor until ConnectingWorker_RunWorkerCompleted
        /// decides whether to close the window or enable the controls. WorkerReportsProgress must
        /// be true, because DoWork calls ReportProgress once to change the status text.
        /// </summary>
        private void StartConnection()
        {
            Cursor = Cursors.WaitCursor;
            EnableControls(false);
            EnableMenuItems(false);

            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(ConnectingWorker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(ConnectingWorker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ConnectingWorker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Affects only these ten items. Exit, language, versions, about and the Anwesenheitsarray
        /// item are not touched here, although EnableControls disables the whole menu strip.
        /// </summary>
        private void EnableMenuItems(bool enabled)
        {
            powerLimitationToolStripMenuItem.Enabled = enabled;
            reactivePowerInterfaceToolStripMenuItem.Enabled = enabled;
            portalDataForwardingToolStripMenuItem.Enabled = enabled;
            dateTimeToolStripMenuItem.Enabled = enabled;
            ethernetToolStripMenuItem1.Enabled = enabled;
            rs485ToolStripMenuItem1.Enabled = enabled;

            operatingModeToolStripMenuItem.Enabled = enabled;
            staticCosPhiToolStripMenuItem.Enabled = enabled;
            powerCharacteristicCurveToolStripMenuItem.Enabled = enabled;
            voltageCharacteristicCurveToolStripMenuItem.Enabled = enabled;
        }

        /// <summary>
        /// Runs on the UI thread while initializing is still true, so assigning Checked here fires
        /// the CheckedChanged handlers without starting any worker.
        /// </summary>
        private void Init()
        {
            mainSwitchCheckBox.Checked = mainSwitchChecked;
            powerLimitationCheckBox.Checked = powerLimitationChecked;
            inverterPortalDataCheckBox.Checked = inverterPortalDataChecked;
            cosPhiCheckBox.Checked = cosPhiChecked;
            cbTimeSync.Checked = timeSyncChecked;
            portalActivationCheckbBox.Checked = portalActivationChecked;
            cb_AcPowerCollection.Checked = acPowerCollectionChecked;

            // For firmware below 4.0 neither radio button is set here, and the group is disabled
            // by UpdateUI.
            if (!isFirmwarePre_4_0)
            {
                if (rbNormalChecked)
                {
                    rb_Normal.Checked = true;
                }
                else
                {
                    rb_RemoteControl.Checked = true;
                }
            }

            // If the saved culture is neither "en" nor "de", both language items end up unchecked.
            englishToolStripMenuItem.Checked = Settings.Default.Culture == "en";
            germanToolStripMenuItem.Checked = Settings.Default.Culture == "de";
            LanguageChanged = false;

            UpdateUI();
        }

        /// <summary>
        /// Derives enablement from the main switch and the firmware flags. For example, with
        /// firmware 3.2 both flags are true, so with the main switch on only power limitation,
        /// inverter portal data and cos phi become enabled. This must run after any
        /// EnableControls(true), which enables everything unconditionally.
        /// </summary>
        private void UpdateUI()
        {
            powerLimitationCheckBox.Enabled = mainSwitchCheckBox.Checked;
            inverterPortalDataCheckBox.Enabled = mainSwitchCheckBox.Checked;
            cosPhiCheckBox.Enabled = mainSwitchCheckBox.Checked;
            cbTimeSync.Enabled = mainSwitchCheckBox.Checked && !isFirmwarePre_3_5;

            // The reactive power interface menu item follows the cos phi checkbox, not the main
            // switch.
            reactivePowerInterfaceToolStripMenuItem.Enabled = cosPhiCheckBox.Checked && !isFirmwarePre_3_5;

            portalActivationCheckbBox.Enabled = mainSwitchCheckBox.Checked && !isFirmwarePre_4_0;
            cb_AcPowerCollection.Enabled = mainSwitchCheckBox.Checked && !isFirmwarePre_4_0;
            // The operating mode group depends only on the firmware, not on the main switch.
            gb_OperatingMode.Enabled = !isFirmwarePre_4_0;
        }

        /// <summary>
        /// Runs on a pool thread. Reading parameter 0 probes the existing connection. A
        /// NullReferenceException is taken to mean that no connection exists yet, so a first
        /// connection is made. Any other exception, here or later, ends DoWork and reaches the
        /// completion handler as e.Error.
        /// </summary>
        private void ConnectingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                TitanConnection.USS.Device.Instance.Server.GetParameter(0, 0);
            }
            catch (NullReferenceException)
            {
                TitanConnection.USS.Device.Instance.ConnectTheFirstTime(false);
            }

            ((BackgroundWorker)sender).ReportProgress(1);

            // Checked before the version is read; if it is set, the version checks and the
            // parameter reads are skipped.
            firmwareUpdateFailed = TestFirmwareUpdateFailed();

            if (!firmwareUpdateFailed)
            {
                string firmware = TitanConnection.USS.Device.Instance.FWPVersion;
                // DoFirmwareChecks can itself set firmwareUpdateFailed when the version string is
                // too short, hence the second test.
                DoFirmwareChecks(firmware);

                if (!firmwareUpdateFailed)
                {
                    // Also runs when firmwareUnsupported is true; in that case the completion
                    // handler closes the window before Init applies the values.
                    SetSwitches();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. The progress value is ignored; the single report only swaps the
        /// status text.
        /// </summary>
        private void ConnectingWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            tssl_ConnectionState.Text = GlobalResources.Resources.ReadingDeviceData + "...";
        }

        /// <summary>
        /// Outcomes are checked in this order: exception, unsupported firmware, update failure,
        /// success. The three failure branches show a message and close the window, returning
        /// before the cursor and the initializing flag are reset.
        /// </summary>
        private void ConnectingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(
                    this,
                    e.Error.Message,
                    GlobalResources.Branding.ConfigurationTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                Close();
                return;
            }
            else
            {
                string title;
                string message;

                if (this.firmwareUnsupported)
                {
                    title = GlobalResources.Branding.ConfigurationTitle +
                            " " + GlobalResources.Resources.Warning;
                    // Produces the FirmwareUnsupported text followed by " 2.5".
                    message = string.Format(
                        "{0} {1}.{2}",
                        GlobalResources.Resources.FirmwareUnsupported,
                        MinimumFirmwareVersionMajor,
                        MinimumFirmwareVersionMinor);

                    MessageBox.Show(
                        message,
                        title,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    Close();
                    return;
                }

                if (this.firmwareUpdateFailed)
                {
                    MessageBox.Show(
                        this,
                        GlobalResources.Resources.UpdateError,
                        GlobalResources.Branding.ConfigurationTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    Close();
                    return;
                }
                else
                {
                    EnableControls(true);
                    EnableMenuItems(true);

                    // Takes back items that EnableMenuItems(true) has just enabled. cbTimeSync is
                    // set again by UpdateUI inside Init, with the same result.
                    if (isFirmwarePre_3_5)
                    {
                        operatingModeToolStripMenuItem.Enabled = false;
                        powerCharacteristicCurveToolStripMenuItem.Enabled = false;
                        voltageCharacteristicCurveToolStripMenuItem.Enabled = false;
                        reactivePowerInterfaceToolStripMenuItem.Enabled = false;
                        cbTimeSync.Enabled = false;
                    }

                    // Every version below 3.5 also has a major number below 4, so this condition
                    // is true exactly when isFirmwarePre_4_0 is true.
                    if (isFirmwarePre_3_5 || isFirmwarePre_4_0)
                    {
                        if (!infoShown)
                        {
                            // BeginInvoke queues the dialog until this handler returns, so Init
                            // and the cursor reset happen before the notice appears.
                            this.BeginInvoke(new Action(this.ShowOutdatedNotification));
                            infoShown = true;
                        }
                    }
                    // A plain Thread is a foreground thread by default, so it keeps running until
                    // closing is set. Copying the UI culture makes the Connected and NotConnected
                    // resource strings use the chosen language.
                    Thread StatusBarThread =
                        new Thread(new ThreadStart(this.RefreshStatusBar));

                    StatusBarThread.CurrentUICulture =
                        System.Threading.Thread.CurrentThread.CurrentUICulture;

                    StatusBarThread.Start();

                    // Init also calls UpdateUI, which narrows the blanket EnableControls(true)
                    // above to what the main switch and firmware allow.
                    this.Init();
                }
            }

            Cursor = Cursors.Default;
            // From here on, each CheckedChanged event writes to the device.
            initializing = false;
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. The FirmwareOutdated resource text is passed
        /// to StringUtils.SafeFormat together with five arguments, and the result is shown with
        /// this window as owner.
        /// </summary>
        private void ShowOutdatedNotification()
        {
            string message = GlobalResources.Resources.FirmwareOutdated;

            string message2 = StringUtils.SafeFormat(
            message,
            4,
            "x",
            GlobalResources.Branding.ConnectTitle,
            1,
            6);

            string title = GlobalResources.Branding.ConfigurationTitle;

            MessageBox.Show(
                this,
                message2,
                title,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// Writes 3 when checked and 0 when unchecked to parameter 405 at index 2. SetSwitches
        /// treats only 3 as on, so any other device value shows as unchecked. Every worker passes
        /// the same 72555 argument to doParameterUpdate. An exception becomes e.Error in the shared
        /// completion handler.
        /// </summary>
        private void MainSwitchWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TitanConnection.Doc.ParamDoc dbcParams = new TitanConnection.Doc.ParamDoc();

            dbcParams.AddNewChannel(new TitanConnection.Doc.ParamKanal(405, 2,
                    this.mainSwitchCheckBox.Checked ? 3 : 0));

            Business.Instance.doParameterUpdate(dbcParams, true, 72555);
        }

        /// <summary>
        /// Writes 1 or 0 to parameter 440, the same value that SetSwitches compares against.
        /// </summary>
        private void PowerLimitationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TitanConnection.Doc.ParamDoc dbcParams = new TitanConnection.Doc.ParamDoc();

            dbcParams.AddNewChannel(new TitanConnection.Doc.ParamKanal(440, 0,
                    this.powerLimitationCheckBox.Checked ? 1 : 0));

            Business.Instance.doParameterUpdate(dbcParams, true, 72555);
        }

        /// <summary>
        /// Writes 1 or 0 to parameter 441. The checkbox state also drives the reactive power
        /// interface menu item through UpdateUI.
        /// </summary>
        private void CosPhiWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TitanConnection.Doc.ParamDoc dbcParams = new TitanConnection.Doc.ParamDoc();

            dbcParams.AddNewChannel(new TitanConnection.Doc.ParamKanal(441, 0,
                    this.cosPhiCheckBox.Checked ? 1 : 0));

            Business.Instance.doParameterUpdate(dbcParams, true, 72555);
        }

        /// <summary>
        /// Writes 1 or 0 to parameter 473. The checkbox can only be enabled on firmware 4.0 or
        /// later.
        /// </summary>
        private void PortalActivationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TitanConnection.Doc.ParamDoc dbcParams = new TitanConnection.Doc.ParamDoc();

            dbcParams.AddNewChannel(new TitanConnection.Doc.ParamKanal(473, 0,
                    this.portalActivationCheckbBox.Checked ? 1 : 0));

            Business.Instance.doParameterUpdate(dbcParams, true, 72555);
        }

        /// <summary>
        /// Writes 1 or 0 to parameter 442, which SetSwitches reads back with the same comparison.
        /// </summary>
        private void InverterPortalDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TitanConnection.Doc.ParamDoc dbcParams = new TitanConnection.Doc.ParamDoc();

            dbcParams.AddNewChannel(new TitanConnection.Doc.ParamKanal(442, 0,
                    this.inverterPortalDataCheckBox.Checked ? 1 : 0));

            Business.Instance.doParameterUpdate(dbcParams, true, 72555);
        }

        /// <summary>
        /// Writes 1 or 0 to parameter 443. SetSwitches reads it back with Convert.ToByte rather
        /// than ToInt32.
        /// </summary>
        private void TimeSyncWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TitanConnection.Doc.ParamDoc dbcParams = new TitanConnection.Doc.ParamDoc();

            dbcParams.AddNewChannel(new TitanConnection.Doc.ParamKanal(443, 0,
                cbTimeSync.Checked ? 1 : 0));

            Business.Instance.doParameterUpdate(dbcParams, true, 72555);
        }

        /// <summary>
        /// Writes 1 or 0 to parameter 445, and only on firmware 4.0 or later, where the checkbox
        /// can be enabled.
        /// </summary>
        private void AcPowerCollectionWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TitanConnection.Doc.ParamDoc dbcParams = new TitanConnection.Doc.ParamDoc();

            dbcParams.AddNewChannel(new TitanConnection.Doc.ParamKanal(445, 0,
                cb_AcPowerCollection.Checked ? 1 : 0));

            Business.Instance.doParameterUpdate(dbcParams, true, 72555);
        }

        /// <summary>
        /// The encoding is inverted: Normal writes 0 and remote control writes 1, matching
        /// SetSwitches, which treats 0 as Normal.
        /// </summary>
        private void operatingModeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TitanConnection.Doc.ParamDoc dbcParams = new TitanConnection.Doc.ParamDoc();

            dbcParams.AddNewChannel(new TitanConnection.Doc.ParamKanal(444, 0,
                rb_Normal.Checked ? 0 : 1));

            Business.Instance.doParameterUpdate(dbcParams, true, 72555);
        }

        /// <summary>
        /// Shared by all eight setting workers. Controls are enabled unconditionally first. On
        /// success, UpdateUI reapplies the main switch and firmware gating. On error it is not
        /// called, and the control keeps the state the user selected.
        /// </summary>
        private void CheckboxWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EnableControls(true);
            Cursor = Cursors.Default;

            if (e.Error != null)
            {
                MessageBox.Show(
                    this,
                    e.Error.Message,
                    GlobalResources.Branding.ConfigurationTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
            else
            {
                this.UpdateUI();
            }
        }

        /// <summary>
        /// The firmware needs to have a minimum version, to support the parameters
        /// that should be configured here.
        /// </summary>
        /// <param name="firmwareVersion"></param>
        private void DoFirmwareChecks(string firmwareVersion)
        {
            // The major number is taken from the third '-' separated part and the minor from the
            // fourth. For example, a string of the form A-B-3-2 gives 3.2: unsupported false,
            // pre-3.5 true and pre-4.0 true. Fewer than four parts raises
            // IndexOutOfRangeException, which counts as an update failure. A non-numeric part
            // raises FormatException, which is not caught here and ends DoWork with an error.
            string[] splitted = firmwareVersion.Split('-');

            try
            {
                int majorVersion = Convert.ToInt32(splitted[2]);
                int minorVersion = Convert.ToInt32(splitted[3]);

                this.firmwareUnsupported = this.VerifyFirmwareUnsupported(majorVersion, minorVersion);
                this.isFirmwarePre_3_5 = this.CheckFirmwarePre_3_5(majorVersion, minorVersion);
                this.isFirmwarePre_4_0 = this.CheckFirmwarePre_4_0(majorVersion, minorVersion);
            }
            catch (IndexOutOfRangeException)
            {
                this.firmwareUpdateFailed = true;
            }
        }

        /// <summary>
        /// Only the major number counts: 3.9 gives true and 4.0 gives false. The minor parameter is
        /// not used.
        /// </summary>
        private bool CheckFirmwarePre_4_0(int firmwareVersionMajor, int firmwareVersionMinor)
        {
            return firmwareVersionMajor < 4;
        }

        /// <summary>
        /// The comparison is lexicographic on (major, minor). For example, 1.9 and 2.4 give true,
        /// while 2.5 and 3.0 give false.
        /// </summary>
        private bool VerifyFirmwareUnsupported(int firmwareVersionMajor, int firmwareVersionMinor)
        {
            return (firmwareVersionMajor < MinimumFirmwareVersionMajor)
                || ((firmwareVersionMajor == MinimumFirmwareVersionMajor)
                    && (firmwareVersionMinor < MinimumFirmwareVersionMinor));
        }

        /// <summary>
        /// The same comparison against 3.5: 2.9 and 3.4 give true, while 3.5 and 4.1 give false.
        /// </summary>
        private bool CheckFirmwarePre_3_5(int firmwareVersionMajor, int firmwareVersionMinor)
        {
            return (firmwareVersionMajor < CurrentSupportedFirmwareVersionMajor)
                || ((firmwareVersionMajor == CurrentSupportedFirmwareVersionMajor)
                    && (firmwareVersionMinor < CurrentSupportedFirmwareVersionMinor));
        }

        /// <summary>
        /// A non-zero parameter 803 means failure. Any exception, from the read or from converting
        /// a value outside the short range, returns false, so a failed read does not block startup.
        /// </summary>
        private bool TestFirmwareUpdateFailed()
        {
            try
            {
                return 0 != Convert.ToInt16(TitanConnection.USS.Device.Instance.Server.GetParameter(803, 0));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs on the connecting worker thread and only fills fields; the controls are updated
        /// later by Init on the UI thread. A conversion or read exception stops the remaining reads
        /// and ends DoWork with an error.
        /// </summary>
        private void SetSwitches()
        {
            this.mainSwitchChecked =
                    Convert.ToInt32(TitanConnection.USS.Device.Instance.Server.GetParameter(405, 2)) == 3;

            this.powerLimitationChecked =
                    Convert.ToInt32(TitanConnection.USS.Device.Instance.Server.GetParameter(440, 0)) == 1;

            this.inverterPortalDataChecked =
                    Convert.ToInt32(TitanConnection.USS.Device.Instance.Server.GetParameter(442, 0)) == 1;

            this.cosPhiChecked =
                    Convert.ToInt32(TitanConnection.USS.Device.Instance.Server.GetParameter(441, 0)) == 1;

            // Parameters that older firmware does not have are not read, so their fields stay
            // false.
            if (!this.isFirmwarePre_3_5)
            {
                this.timeSyncChecked =
                        Convert.ToByte(TitanConnection.USS.Device.Instance.Server.GetParameter(443, 0)) == 1;
            }

            if (!this.isFirmwarePre_4_0)
            {
                this.portalActivationChecked =
                    Convert.ToInt32(TitanConnection.USS.Device.Instance.Server.GetParameter(473, 0)) == 1;

                this.acPowerCollectionChecked =
                    Convert.ToInt32(TitanConnection.USS.Device.Instance.Server.GetParameter(445, 0)) == 1;

                this.rbNormalChecked =
                    Convert.ToInt32(TitanConnection.USS.Device.Instance.Server.GetParameter(444, 0)) == 0;
            }
        }

        /// <summary>
        /// Every CheckedChanged handler follows this pattern. Disabling all controls before
        /// RunWorkerAsync stops the user from toggling again while the worker is busy, and
        /// CheckboxWorker_RunWorkerCompleted re-enables them.
        /// </summary>
        private void MainSwitch_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.initializing)
            {
                this.Cursor = Cursors.WaitCursor;
                EnableControls(false);
                this.mainSwitchWorker.RunWorkerAsync();
            }
        }

        private void PowerLimitation_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.initializing)
            {
                this.Cursor = Cursors.WaitCursor;
                EnableControls(false);
                this.powerLimitationWorker.RunWorkerAsync();
            }
        }

        private void InverterPortalData_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.initializing)
            {
                this.Cursor = Cursors.WaitCursor;
                EnableControls(false);
                this.inverterPortalDataWorker.RunWorkerAsync();
            }
        }

        private void CosPhi_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.initializing)
            {
                this.Cursor = Cursors.WaitCursor;
                EnableControls(false);
                this.cosPhiWorker.RunWorkerAsync();
            }
        }

        private void PortalActivationCheckbBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.initializing)
            {
                this.Cursor = Cursors.WaitCursor;
                EnableControls(false);
                this.portalActivationWorker.RunWorkerAsync();
            }
        }

        private void cbTimeSync_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.initializing)
            {
                this.Cursor = Cursors.WaitCursor;
                EnableControls(false);
                this.timeSyncWorker.RunWorkerAsync();
            }
        }

        private void cb_AcPowerCollection_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.initializing)
            {
                this.Cursor = Cursors.WaitCursor;
                EnableControls(false);
                this.acPowerCollectionWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Only rb_Normal is wired. Choosing remote control unchecks Normal and fires this handler,
        /// so each switch between the two modes causes exactly one write.
        /// </summary>
        private void rb_Normal_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.initializing)
            {
                this.Cursor = Cursors.WaitCursor;
                EnableControls(false);
                this.operatingModeWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Probes the device once every five one-second cycles. Because cursor starts equal to
        /// cycleCount, the first probe happens at once and the next follow at about 5 s, 10 s and
        /// so on. Any exception during a probe shows NotConnected.
        /// </summary>
        private void RefreshStatusBar()
        {
            int cycleCount = 5;
            int cursor = cycleCount;

            while (!closing)
            {
                if (cursor == cycleCount)
                {
                    try
                    {
                        TitanConnection.USS.Device.Instance.Server.GetParameter(0, 0);

                        // Device description.
                        string result = GlobalResources.Resources.Connected + ": ";

                        // How are we connected: via RS-232 or TCP/IP?
                        if (TitanConnection.ConnectionManager.Instance.UseCom == 1)
                        {
                            // A UseCom value of 1 shows the serial port description; any other
                            // value shows address:port.
                            result += TitanConnection.ConnectionManager.Instance.ComPort.Description;
                        }
                        else
                        {
                            result = result +
                                TitanConnection.ConnectionManager.GetIPAddressString(
                                TitanConnection.ConnectionManager.Instance.IpAddress) + ":" +
                                TitanConnection.ConnectionManager.Instance.IpPort;
                        }

                        ShowConnectionState(result);
                    }
                    catch
                    {
                        ShowConnectionState(GlobalResources.Resources.NotConnected);
                    }

                    // Restarting the count at 0 means five more sleeps pass before cursor equals
                    // cycleCount again.
                    cursor = 0;
                }

                Thread.Sleep(1000);
                cursor++;
            }
        }

        // The status bar belongs to the UI thread; RefreshStatusBar runs on its own thread.
        private void ShowConnectionState(string text)
        {
            // Updates requested after closing is set are dropped instead of being posted to the
            // window.
            if (!closing)
            {
                BeginInvoke(new Action(() => tssl_ConnectionState.Text = text));
            }
        }

        /// <summary>
        /// A blanket switch with no firmware or main switch gating, so each path that enables
        /// controls then calls UpdateUI, through Init or the shared worker completion handler.
        /// </summary>
        private void EnableControls(bool enable)
        {
            this.menuStrip1.Enabled = enable;
            this.mainSwitchCheckBox.Enabled = enable;
            this.powerLimitationCheckBox.Enabled = enable;
            this.inverterPortalDataCheckBox.Enabled = enable;
            this.cosPhiCheckBox.Enabled = enable;
            this.cbTimeSync.Enabled = enable;
            this.portalActivationCheckbBox.Enabled = enable;
            this.cb_AcPowerCollection.Enabled = enable;
            this.gb_OperatingMode.Enabled = enable;
        }

        /// <summary>
        /// The firmware flags are passed into the dialogs so they can adjust themselves; this
        /// window does not read any result back from them.
        /// </summary>
        private void RS485ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Rs485Configuration(isFirmwarePre_3_5).ShowDialog();
        }

        private void EthernetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ConfigIP().ShowDialog();
        }

        private void BeendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The warning is informational only; the dialog opens whether or not power limitation is
        /// enabled.
        /// </summary>
        private void AnwesenheitsarrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Check if limitation checkbox is not active.
            if (!this.powerLimitationCheckBox.Checked)
            {
                string title = GlobalResources.Branding.ConfigurationTitle +
                       " " + GlobalResources.Resources.Warning;
                MessageBox.Show(
                    GlobalResources.Resources.WarningPowerLimitationNotEnabled,
                    title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }

            // init GUI
            new AnwesenheitsArray().ShowDialog();
        }

        private void PowerLimitationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new PowerLimitationConfiguration(isFirmwarePre_3_5, isFirmwarePre_4_0).ShowDialog();
        }

        /// <summary>
        /// Opens the same dialog as PortalDataForwardingToolStripMenuItem_Click.
        /// </summary>
        private void PortaldatenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ConfigureInverterPortal(isFirmwarePre_4_0).ShowDialog();
        }

        /// <summary>
        /// Opens the same dialog as ReactivePowerInterfaceToolStripMenuItem_Click.
        /// </summary>
        private void BlindleistungsvorgabeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ReactivePowerInterface().ShowDialog();
        }

        private void VersionenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new DeviceInformation().ShowDialog();
        }

        private void UberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new About().ShowDialog(this);
        }

        private void DateTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new SetTime().ShowDialog();
        }

        private void PortalDataForwardingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ConfigureInverterPortal(isFirmwarePre_4_0).ShowDialog();
        }

        private void ReactivePowerInterfaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ReactivePowerInterface().ShowDialog();
        }

        /// <summary>
        /// CheckOnClick toggles Checked before Click runs. Clicking English while it is already
        /// checked unchecks it, and the else branch restores it without changing the language.
        /// Otherwise German is unchecked and ChangeLanguage closes the window.
        /// </summary>
        private void EnglishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.englishToolStripMenuItem.Checked)
            {
                this.germanToolStripMenuItem.Checked = !this.englishToolStripMenuItem.Checked;

                ChangeLanguage("en");
            }
            else
            {
                this.englishToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// The mirror of EnglishToolStripMenuItem_Click: clicking the already checked German item
        /// only restores its check mark.
        /// </summary>
        private void GermanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.germanToolStripMenuItem.Checked)
            {
                this.englishToolStripMenuItem.Checked = !this.germanToolStripMenuItem.Checked;
                ChangeLanguage("de");
            }
            else
            {
                this.germanToolStripMenuItem.Checked = true;
            }
        }

        private void StaticCosPhiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new StaticCosPhi().ShowDialog(this);
        }

        private void PowerCharacteristicCurveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The eleven x values are 0, 10, 20, …, 100 (i * 10).
            int[] valuesX = new int[11];

            for (int i = 0; i <= 10; i++)
            {
                valuesX[i] = i * 10;
            }

            new CharacteristicCurve(
                GUIresources.PowerCharacteristicCurve,
                GUIresources.RatedPower,
                1168,
                valuesX,
                "DORBETEC.PMU_SendPhaseAngleOverPowerTable\n",
                "P/Pn",
                0,
                0.1).ShowDialog(this);
        }

        private void VoltageCharacteristicCurveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The eleven x values are 90, 92, 94, …, 110 (90 + i * 2).
            int[] valuesX = new int[11];

            for (int i = 0; i <= 10; i++)
            {
                valuesX[i] = 90 + i * 2;
            }

            new CharacteristicCurve(
                GUIresources.VoltageCharacteristicCurve,
                GUIresources.RatedVoltage,
                1169,
                valuesX,
                "DORBETEC.PMU_SendPhaseAngleOverVoltageTable\n",
                "U/Un",
                0.9,
                0.02).ShowDialog(this);
        }

        private void OperatingModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new OperatingMode().ShowDialog(this);
        }

        /// <summary>
        /// The window is not relocalized in place. The culture is saved, the flag is raised and the
        /// window closes, which also stops the status thread through OnClosing.
        /// </summary>
        private void ChangeLanguage(string culture)
        {
            Settings.Default.Culture = culture;
            Settings.Default.Save();
            LanguageChanged = true;
            Close();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_AcPowerCollection = new System.Windows.Forms.CheckBox();
            this.cbTimeSync = new System.Windows.Forms.CheckBox();
            this.portalActivationCheckbBox = new System.Windows.Forms.CheckBox();
            this.cosPhiCheckBox = new System.Windows.Forms.CheckBox();
            this.mainSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.inverterPortalDataCheckBox = new System.Windows.Forms.CheckBox();
            this.powerLimitationCheckBox = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.konfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeviceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.powerLimitationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reactivePowerInterfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.portalDataForwardingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ethernetToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.rs485ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dateTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InverterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reactivePowerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.operatingModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.staticCosPhiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.powerCharacteristicCurveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.voltageCharacteristicCurveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anwesenheitsarrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.überToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssl_ConnectionState = new System.Windows.Forms.ToolStripStatusLabel();
            this.gb_OperatingMode = new System.Windows.Forms.GroupBox();
            this.rb_RemoteControl = new System.Windows.Forms.RadioButton();
            this.rb_Normal = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.gb_OperatingMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cb_AcPowerCollection);
            this.groupBox1.Controls.Add(this.cbTimeSync);
            this.groupBox1.Controls.Add(this.portalActivationCheckbBox);
            this.groupBox1.Controls.Add(this.cosPhiCheckBox);
            this.groupBox1.Controls.Add(this.mainSwitchCheckBox);
            this.groupBox1.Controls.Add(this.inverterPortalDataCheckBox);
            this.groupBox1.Controls.Add(this.powerLimitationCheckBox);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cb_AcPowerCollection
            // 
            resources.ApplyResources(this.cb_AcPowerCollection, "cb_AcPowerCollection");
            this.cb_AcPowerCollection.Name = "cb_AcPowerCollection";
            this.cb_AcPowerCollection.UseVisualStyleBackColor = true;
            this.cb_AcPowerCollection.CheckedChanged += new System.EventHandler(this.cb_AcPowerCollection_CheckedChanged);
            // 
            // cbTimeSync
            // 
            resources.ApplyResources(this.cbTimeSync, "cbTimeSync");
            this.cbTimeSync.Name = "cbTimeSync";
            this.cbTimeSync.UseVisualStyleBackColor = true;
            this.cbTimeSync.CheckedChanged += new System.EventHandler(this.cbTimeSync_CheckedChanged);
            // 
            // portalActivationCheckbBox
            // 
            resources.ApplyResources(this.portalActivationCheckbBox, "portalActivationCheckbBox");
            this.portalActivationCheckbBox.Name = "portalActivationCheckbBox";
            this.portalActivationCheckbBox.UseVisualStyleBackColor = true;
            this.portalActivationCheckbBox.CheckedChanged += new System.EventHandler(this.PortalActivationCheckbBox_CheckedChanged);
            // 
            // cosPhiCheckBox
            // 
            resources.ApplyResources(this.cosPhiCheckBox, "cosPhiCheckBox");
            this.cosPhiCheckBox.Name = "cosPhiCheckBox";
            this.cosPhiCheckBox.UseVisualStyleBackColor = true;
            this.cosPhiCheckBox.CheckedChanged += new System.EventHandler(this.CosPhi_CheckedChanged);
            // 
            // mainSwitchCheckBox
            // 
            resources.ApplyResources(this.mainSwitchCheckBox, "mainSwitchCheckBox");
            this.mainSwitchCheckBox.Name = "mainSwitchCheckBox";
            this.mainSwitchCheckBox.UseVisualStyleBackColor = true;
            this.mainSwitchCheckBox.CheckedChanged += new System.EventHandler(this.MainSwitch_CheckedChanged);
            // 
            // inverterPortalDataCheckBox
            // 
            resources.ApplyResources(this.inverterPortalDataCheckBox, "inverterPortalDataCheckBox");
            this.inverterPortalDataCheckBox.Name = "inverterPortalDataCheckBox";
            this.inverterPortalDataCheckBox.UseVisualStyleBackColor = true;
            this.inverterPortalDataCheckBox.CheckedChanged += new System.EventHandler(this.InverterPortalData_CheckedChanged);
            // 
            // powerLimitationCheckBox
            // 
            resources.ApplyResources(this.powerLimitationCheckBox, "powerLimitationCheckBox");
            this.powerLimitationCheckBox.Name = "powerLimitationCheckBox";
            this.powerLimitationCheckBox.UseVisualStyleBackColor = true;
            this.powerLimitationCheckBox.CheckedChanged += new System.EventHandler(this.PowerLimitation_CheckedChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.konfigurationToolStripMenuItem,
            this.extrasToolStripMenuItem,
            this.toolStripMenuItem1});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.beendenToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            resources.ApplyResources(this.dateiToolStripMenuItem, "dateiToolStripMenuItem");
            // 
            // beendenToolStripMenuItem
            // 
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            resources.ApplyResources(this.beendenToolStripMenuItem, "beendenToolStripMenuItem");
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.BeendenToolStripMenuItem_Click);
            // 
            // konfigurationToolStripMenuItem
            // 
            this.konfigurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeviceMenuItem,
            this.InverterMenuItem});
            this.konfigurationToolStripMenuItem.Name = "konfigurationToolStripMenuItem";
            resources.ApplyResources(this.konfigurationToolStripMenuItem, "konfigurationToolStripMenuItem");
            // 
            // DeviceMenuItem
            // 
            this.DeviceMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.powerLimitationToolStripMenuItem,
            this.reactivePowerInterfaceToolStripMenuItem,
            this.portalDataForwardingToolStripMenuItem,
            this.communicationToolStripMenuItem,
            this.dateTimeToolStripMenuItem});
            this.DeviceMenuItem.Name = "DeviceMenuItem";
            resources.ApplyResources(this.DeviceMenuItem, "DeviceMenuItem");
            // 
            // powerLimitationToolStripMenuItem
            // 
            this.powerLimitationToolStripMenuItem.Name = "powerLimitationToolStripMenuItem";
            resources.ApplyResources(this.powerLimitationToolStripMenuItem, "powerLimitationToolStripMenuItem");
            this.powerLimitationToolStripMenuItem.Click += new System.EventHandler(this.PowerLimitationToolStripMenuItem_Click);
            // 
            // reactivePowerInterfaceToolStripMenuItem
            // 
            this.reactivePowerInterfaceToolStripMenuItem.Name = "reactivePowerInterfaceToolStripMenuItem";
            resources.ApplyResources(this.reactivePowerInterfaceToolStripMenuItem, "reactivePowerInterfaceToolStripMenuItem");
            this.reactivePowerInterfaceToolStripMenuItem.Click += new System.EventHandler(this.ReactivePowerInterfaceToolStripMenuItem_Click);
            // 
            // portalDataForwardingToolStripMenuItem
            // 
            this.portalDataForwardingToolStripMenuItem.Name = "portalDataForwardingToolStripMenuItem";
            resources.ApplyResources(this.portalDataForwardingToolStripMenuItem, "portalDataForwardingToolStripMenuItem");
            this.portalDataForwardingToolStripMenuItem.Click += new System.EventHandler(this.PortalDataForwardingToolStripMenuItem_Click);
            // 
            // communicationToolStripMenuItem
            // 
            this.communicationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ethernetToolStripMenuItem1,
            this.rs485ToolStripMenuItem1});
            this.communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
            resources.ApplyResources(this.communicationToolStripMenuItem, "communicationToolStripMenuItem");
            // 
            // ethernetToolStripMenuItem1
            // 
            this.ethernetToolStripMenuItem1.Name = "ethernetToolStripMenuItem1";
            resources.ApplyResources(this.ethernetToolStripMenuItem1, "ethernetToolStripMenuItem1");
            this.ethernetToolStripMenuItem1.Click += new System.EventHandler(this.EthernetToolStripMenuItem_Click);
            // 
            // rs485ToolStripMenuItem1
            // 
            this.rs485ToolStripMenuItem1.Name = "rs485ToolStripMenuItem1";
            resources.ApplyResources(this.rs485ToolStripMenuItem1, "rs485ToolStripMenuItem1");
            this.rs485ToolStripMenuItem1.Click += new System.EventHandler(this.RS485ToolStripMenuItem_Click);
            // 
            // dateTimeToolStripMenuItem
            // 
            this.dateTimeToolStripMenuItem.Name = "dateTimeToolStripMenuItem";
            resources.ApplyResources(this.dateTimeToolStripMenuItem, "dateTimeToolStripMenuItem");
            this.dateTimeToolStripMenuItem.Click += new System.EventHandler(this.DateTimeToolStripMenuItem_Click);
            // 
            // InverterMenuItem
            // 
            this.InverterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reactivePowerToolStripMenuItem});
            this.InverterMenuItem.Name = "InverterMenuItem";
            resources.ApplyResources(this.InverterMenuItem, "InverterMenuItem");
            // 
            // reactivePowerToolStripMenuItem
            // 
            this.reactivePowerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.operatingModeToolStripMenuItem,
            this.staticCosPhiToolStripMenuItem,
            this.powerCharacteristicCurveToolStripMenuItem,
            this.voltageCharacteristicCurveToolStripMenuItem});
            this.reactivePowerToolStripMenuItem.Name = "reactivePowerToolStripMenuItem";
            resources.ApplyResources(this.reactivePowerToolStripMenuItem, "reactivePowerToolStripMenuItem");
            // 
            // operatingModeToolStripMenuItem
            // 
            this.operatingModeToolStripMenuItem.Name = "operatingModeToolStripMenuItem";
            resources.ApplyResources(this.operatingModeToolStripMenuItem, "operatingModeToolStripMenuItem");
            this.operatingModeToolStripMenuItem.Click += new System.EventHandler(this.OperatingModeToolStripMenuItem_Click);
            // 
            // staticCosPhiToolStripMenuItem
            // 
            this.staticCosPhiToolStripMenuItem.Name = "staticCosPhiToolStripMenuItem";
            resources.ApplyResources(this.staticCosPhiToolStripMenuItem, "staticCosPhiToolStripMenuItem");
            this.staticCosPhiToolStripMenuItem.Click += new System.EventHandler(this.StaticCosPhiToolStripMenuItem_Click);
            // 
            // powerCharacteristicCurveToolStripMenuItem
            // 
            this.powerCharacteristicCurveToolStripMenuItem.Name = "powerCharacteristicCurveToolStripMenuItem";
            resources.ApplyResources(this.powerCharacteristicCurveToolStripMenuItem, "powerCharacteristicCurveToolStripMenuItem");
            this.powerCharacteristicCurveToolStripMenuItem.Click += new System.EventHandler(this.PowerCharacteristicCurveToolStripMenuItem_Click);
            // 
            // voltageCharacteristicCurveToolStripMenuItem
            // 
            this.voltageCharacteristicCurveToolStripMenuItem.Name = "voltageCharacteristicCurveToolStripMenuItem";
            resources.ApplyResources(this.voltageCharacteristicCurveToolStripMenuItem, "voltageCharacteristicCurveToolStripMenuItem");
            this.voltageCharacteristicCurveToolStripMenuItem.Click += new System.EventHandler(this.VoltageCharacteristicCurveToolStripMenuItem_Click);
            // 
            // extrasToolStripMenuItem
            // 
            this.extrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.anwesenheitsarrayToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.versionenToolStripMenuItem});
            this.extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
            resources.ApplyResources(this.extrasToolStripMenuItem, "extrasToolStripMenuItem");
            // 
            // anwesenheitsarrayToolStripMenuItem
            // 
            this.anwesenheitsarrayToolStripMenuItem.Name = "anwesenheitsarrayToolStripMenuItem";
            resources.ApplyResources(this.anwesenheitsarrayToolStripMenuItem, "anwesenheitsarrayToolStripMenuItem");
            this.anwesenheitsarrayToolStripMenuItem.Click += new System.EventHandler(this.AnwesenheitsarrayToolStripMenuItem_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.germanToolStripMenuItem,
            this.englishToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            // 
            // germanToolStripMenuItem
            // 
            this.germanToolStripMenuItem.CheckOnClick = true;
            this.germanToolStripMenuItem.Name = "germanToolStripMenuItem";
            resources.ApplyResources(this.germanToolStripMenuItem, "germanToolStripMenuItem");
            this.germanToolStripMenuItem.Click += new System.EventHandler(this.GermanToolStripMenuItem_Click);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Checked = true;
            this.englishToolStripMenuItem.CheckOnClick = true;
            this.englishToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.EnglishToolStripMenuItem_Click);
            // 
            // versionenToolStripMenuItem
            // 
            this.versionenToolStripMenuItem.Name = "versionenToolStripMenuItem";
            resources.ApplyResources(this.versionenToolStripMenuItem, "versionenToolStripMenuItem");
            this.versionenToolStripMenuItem.Click += new System.EventHandler(this.VersionenToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.überToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // überToolStripMenuItem
            // 
            this.überToolStripMenuItem.Name = "überToolStripMenuItem";
            resources.ApplyResources(this.überToolStripMenuItem, "überToolStripMenuItem");
            this.überToolStripMenuItem.Click += new System.EventHandler(this.UberToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssl_ConnectionState});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // tssl_ConnectionState
            // 
            this.tssl_ConnectionState.Name = "tssl_ConnectionState";
            resources.ApplyResources(this.tssl_ConnectionState, "tssl_ConnectionState");
            // 
            // gb_OperatingMode
            // 
            this.gb_OperatingMode.Controls.Add(this.rb_RemoteControl);
            this.gb_OperatingMode.Controls.Add(this.rb_Normal);
            resources.ApplyResources(this.gb_OperatingMode, "gb_OperatingMode");
            this.gb_OperatingMode.Name = "gb_OperatingMode";
            this.gb_OperatingMode.TabStop = false;
            // 
            // rb_RemoteControl
            // 
            resources.ApplyResources(this.rb_RemoteControl, "rb_RemoteControl");
            this.rb_RemoteControl.Name = "rb_RemoteControl";
            this.rb_RemoteControl.TabStop = true;
            this.rb_RemoteControl.UseVisualStyleBackColor = true;
            // 
            // rb_Normal
            // 
            resources.ApplyResources(this.rb_Normal, "rb_Normal");
            this.rb_Normal.Name = "rb_Normal";
            this.rb_Normal.TabStop = true;
            this.rb_Normal.UseVisualStyleBackColor = true;
            this.rb_Normal.CheckedChanged += new System.EventHandler(this.rb_Normal_CheckedChanged);
            // 
            // MainWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_OperatingMode);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainWindow";
            this.ShowIcon = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gb_OperatingMode.ResumeLayout(false);
            this.gb_OperatingMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private GroupBox groupBox1;
        private CheckBox inverterPortalDataCheckBox;
        private CheckBox powerLimitationCheckBox;
        private CheckBox mainSwitchCheckBox;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem dateiToolStripMenuItem;
        private ToolStripMenuItem beendenToolStripMenuItem;
        private ToolStripMenuItem konfigurationToolStripMenuItem;
        private ToolStripMenuItem extrasToolStripMenuItem;
        private ToolStripMenuItem anwesenheitsarrayToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tssl_ConnectionState;
        private CheckBox cosPhiCheckBox;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem überToolStripMenuItem;
        private ToolStripMenuItem versionenToolStripMenuItem;
        private ToolStripMenuItem DeviceMenuItem;
        private ToolStripMenuItem powerLimitationToolStripMenuItem;
        private ToolStripMenuItem reactivePowerInterfaceToolStripMenuItem;
        private ToolStripMenuItem portalDataForwardingToolStripMenuItem;
        private ToolStripMenuItem communicationToolStripMenuItem;
        private ToolStripMenuItem ethernetToolStripMenuItem1;
        private ToolStripMenuItem rs485ToolStripMenuItem1;
        private ToolStripMenuItem dateTimeToolStripMenuItem;
        private ToolStripMenuItem InverterMenuItem;
        private ToolStripMenuItem reactivePowerToolStripMenuItem;
        private ToolStripMenuItem operatingModeToolStripMenuItem;
        private ToolStripMenuItem staticCosPhiToolStripMenuItem;
        private ToolStripMenuItem powerCharacteristicCurveToolStripMenuItem;
        private ToolStripMenuItem voltageCharacteristicCurveToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem germanToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private CheckBox portalActivationCheckbBox;
        private CheckBox cbTimeSync;

        /// <summary>
        /// One reusable worker per setting, created in the constructor. RunWorkerAsync is only
        /// reached through the CheckedChanged handlers after initialization has finished.
        /// </summary>
        private BackgroundWorker mainSwitchWorker;
        private BackgroundWorker powerLimitationWorker;
        private BackgroundWorker inverterPortalDataWorker;
        private BackgroundWorker cosPhiWorker;
        private BackgroundWorker portalActivationWorker;
        private BackgroundWorker timeSyncWorker;
        private BackgroundWorker acPowerCollectionWorker;
        private CheckBox cb_AcPowerCollection;
        private GroupBox gb_OperatingMode;
        private RadioButton rb_RemoteControl;
        private RadioButton rb_Normal;
        private BackgroundWorker operatingModeWorker;
    }
}
