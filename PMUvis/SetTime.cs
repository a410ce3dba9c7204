/*
 * Lets the user read the device clock and set it either to the computer's current time or to a
 * picked date and time. Device reads and writes run on BackgroundWorker threads while the controls
 * are disabled and a wait cursor shows. The deviceDateTime field carries the value between the
 * worker and the UI in both directions. Loading starts from the constructor, and saving starts
 * from the Save button.
 */
using System;
using System.Windows.Forms;
using TitanConnection.USS;
using System.Globalization;
using System.Resources;
using System.ComponentModel;

namespace PMUvis
{
    public class SetTime : Form
    {
        /// <summary>
        /// Written by the load worker and by the Save handler, and read by Init and by the save
        /// worker; the controls stay disabled while a worker runs, so the UI does not change it
        /// meanwhile.
        /// </summary>
        private DateTime deviceDateTime;

        private IContainer components;
        private RadioButton rb_ComputerTime;
        private RadioButton rb_TextBoxTime;
        private DateTimePicker dateTimePicker1;
        private Button bu_Save;

        #region constructor
        public SetTime()
            : base()
        {
            InitializeComponent();
            StartInit();
        }

        private void StartInit()
        {
            EnableFormElements(false);
            this.Cursor = Cursors.WaitCursor;

            BackgroundWorker initWorker = new BackgroundWorker();
            initWorker.DoWork += new DoWorkEventHandler(InitWorker_DoWork);
            initWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InitWorker_RunWorkerCompleted);
            initWorker.RunWorkerAsync();
        }

        private void EnableFormElements(bool enabled)
        {
            rb_ComputerTime.Enabled = enabled;
            rb_TextBoxTime.Enabled = enabled;
            // The picker is editable only when the form is enabled and the manual-time radio
            // button is selected.
            dateTimePicker1.Enabled = enabled && rb_TextBoxTime.Checked;
            bu_Save.Enabled = enabled;
        }

        private void InitWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //get values from the device
            string timeFromDevice = Device.Instance.Server.GetTime();
            string deviceDateTimeFormat = "dd.MM.yyyy HH:mm:ss";                // the format in device time-setting
            // ParseExact needs a two-digit day, month, hour, minute and second and a four-digit
            // year; any other layout throws, and the exception reaches RunWorkerCompleted as
            // e.Error.
            deviceDateTime = DateTime.ParseExact(timeFromDevice, deviceDateTimeFormat, CultureInfo.InvariantCulture);
        }

        private void InitWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On a failed read the form closes after the warning, so it never becomes editable.
            if (e.Error != null)
            {   // process error
                MessageBox.Show(this, e.Error.Message, GlobalResources.Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                Close();
            }
            else
            {   // init form elements
                this.Init();
                this.EnableFormElements(true);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Initialisation of form, copy all values from device to form
        /// </summary>
        private void Init()
        {
            //init form elements
            dateTimePicker1.Value = deviceDateTime;
        }
        #endregion

        #region events
        private void rb_ComputerTime_CheckedChanged(object sender, EventArgs e)
        {
            // Only rb_ComputerTime has this handler, but both radio buttons sit in the same
            // container, so selecting either one changes its Checked state and raises this.
            dateTimePicker1.Enabled = rb_TextBoxTime.Checked;
        }

        private void bu_Save_Click(object sender, EventArgs e)
        {
            //get new datetime from form elements
            if (rb_ComputerTime.Checked)
            {   // set current computertime
                // The time is taken when Save is clicked, not when the worker sends it.
                deviceDateTime = DateTime.Now;
            }
            else
            {
                deviceDateTime = dateTimePicker1.Value;
            }

            StartSaving();

        }

        private void StartSaving()
        {
            EnableFormElements(false);
            this.Cursor = Cursors.WaitCursor;

            BackgroundWorker setWorker = new BackgroundWorker();
            setWorker.DoWork += new DoWorkEventHandler(SavingWorker_DoWork);
            setWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SavingWorker_RunWorkerCompleted);
            setWorker.RunWorkerAsync();
        }

        private void SavingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //convert to device datetime format ("d.M.yyyy H:m:s")
            string converted = deviceDateTime.ToString("d.M.yyyy H:m:s");
            //send to device
            Device.Instance.Server.SetTime(converted);
        }

        /// <summary>
        /// The controls are re-enabled in both cases, so a failed save can be retried; only a
        /// success closes the form.
        /// </summary>
        private void SavingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.EnableFormElements(true);
            this.Cursor = Cursors.Default;

            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, GlobalResources.Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            else
            {
                Close();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SetTime));
            rb_ComputerTime = new RadioButton();
            rb_TextBoxTime = new RadioButton();
            dateTimePicker1 = new DateTimePicker();
            bu_Save = new Button();
            this.SuspendLayout();
            resources.ApplyResources(rb_ComputerTime, "rb_ComputerTime");
            rb_ComputerTime.Checked = true;
            rb_ComputerTime.Name = "rb_ComputerTime";
            rb_ComputerTime.TabStop = true;
            rb_ComputerTime.UseVisualStyleBackColor = true;
            rb_ComputerTime.CheckedChanged += new EventHandler(rb_ComputerTime_CheckedChanged);
            resources.ApplyResources(rb_TextBoxTime, "rb_TextBoxTime");
            rb_TextBoxTime.Name = "rb_TextBoxTime";
            rb_TextBoxTime.UseVisualStyleBackColor = true;
            resources.ApplyResources(dateTimePicker1, "dateTimePicker1");
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.MinDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dateTimePicker1.Name = "dateTimePicker1";
            resources.ApplyResources(bu_Save, "bu_Save");
            bu_Save.Name = "bu_Save";
            bu_Save.UseVisualStyleBackColor = true;
            bu_Save.Click += new EventHandler(bu_Save_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(bu_Save);
            this.Controls.Add(dateTimePicker1);
            this.Controls.Add(rb_TextBoxTime);
            this.Controls.Add(rb_ComputerTime);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "SetTime";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
