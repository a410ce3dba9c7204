/*
 * Shows a dialog for reading and changing the device's IP address, subnet mask and gateway. On
 * construction the inputs are disabled and a BackgroundWorker reads the three current values into
 * string fields; its completion handler copies them into the input controls and enables them, or
 * reports the error and closes the form. Save checks that every dotted part of all three addresses
 * is an integer from 0 to 255. It then copies the inputs into the same string fields and writes
 * them on a second worker. On success it says the settings apply after a restart and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using TitanConnection.USS;

namespace PMUvis
{
    public class ConfigIP : Form
    {
        /// <summary>
        /// InitializeComponent has to run first, because StartInit's Loading setter changes the
        /// Enabled state of controls that InitializeComponent creates.
        /// </summary>
        public ConfigIP()
        {
            this.InitializeComponent();
            this.StartInit();
        }

        IContainer components;
        Label label1;
        Label label2;
        Label label3;
        Button bu_Save;
        IPAdressField IPAF_IPAddress;
        IPAdressField IPAF_Subnetmask;
        IPAdressField IPAF_Gateway;

        /// <summary>
        /// Values passed between the UI thread and the workers. The init worker fills them and Init
        /// reads them; StartSaving fills them and the saving worker reads them, so neither worker
        /// touches a control.
        /// </summary>
        string IPAF_IPAddress_Address, IPAF_Subnetmask_Address, IPAF_Gateway_Address;
        bool loading;

        /// <summary>
        /// Setting true disables the three address fields and Save; setting false enables them
        /// again.
        /// </summary>
        public bool Loading
        {
            get { return loading;}
            set
            {
                loading = value;
                this.SetEnabled(!value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigIP));
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.bu_Save = new Button();
            this.IPAF_IPAddress = new IPAdressField();
            this.IPAF_Subnetmask = new IPAdressField();
            this.IPAF_Gateway = new IPAdressField();
            this.SuspendLayout();

            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";

            resources.ApplyResources(this.bu_Save, "bu_Save");
            this.bu_Save.Name = "bu_Save";
            this.bu_Save.UseVisualStyleBackColor = true;
            this.bu_Save.Click += this.bu_Save_Click;

            resources.ApplyResources(this.IPAF_IPAddress, "IPAF_IPAddress");
            this.IPAF_IPAddress.Address = "0.0.0.0";
            this.IPAF_IPAddress.MaximumSize = new System.Drawing.Size(128, 20);
            this.IPAF_IPAddress.MinimumSize = new System.Drawing.Size(128, 20);
            this.IPAF_IPAddress.Name = "IPAF_IPAddress";

            resources.ApplyResources(this.IPAF_Subnetmask, "IPAF_Subnetmask");
            this.IPAF_Subnetmask.Address = "0.0.0.0";
            this.IPAF_Subnetmask.MaximumSize = new System.Drawing.Size(128, 20);
            this.IPAF_Subnetmask.MinimumSize = new System.Drawing.Size(128, 20);
            this.IPAF_Subnetmask.Name = "IPAF_Subnetmask";

            resources.ApplyResources(this.IPAF_Gateway, "IPAF_Gateway");
            this.IPAF_Gateway.Address = "0.0.0.0";
            this.IPAF_Gateway.MaximumSize = new System.Drawing.Size(128, 20);
            this.IPAF_Gateway.MinimumSize = new System.Drawing.Size(128, 20);
            this.IPAF_Gateway.Name = "IPAF_Gateway";

            this.AcceptButton = this.bu_Save;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.IPAF_Gateway);
            this.Controls.Add(this.IPAF_Subnetmask);
            this.Controls.Add(this.IPAF_IPAddress);
            this.Controls.Add(this.bu_Save);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ConfigIP";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs the device read off the UI thread, with the controls disabled and a wait cursor
        /// until InitWorker_RunWorkerCompleted.
        /// </summary>
        void StartInit()
        {
            this.Loading = true;
            this.Cursor = Cursors.WaitCursor;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += this.InitWorker_DoWork;
            worker.RunWorkerCompleted += this.InitWorker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Runs on a worker thread, so it only stores strings. An exception thrown here reaches the
        /// completed handler as e.Error.
        /// </summary>
        void InitWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            IPAF_IPAddress_Address = Device.Instance.IPAddress;
            IPAF_Subnetmask_Address = Device.Instance.IPSubnetMask;
            IPAF_Gateway_Address = Device.Instance.IPStandardGateway;
        }
        void SetEnabled(bool enable)
        {
            this.IPAF_IPAddress.Enabled = enable;
            this.IPAF_Gateway.Enabled = enable;
            this.IPAF_Subnetmask.Enabled = enable;
            this.bu_Save.Enabled = enable;
        }
        /// <summary>
        /// The worker is started from the UI thread, so this handler runs there and may update
        /// controls.
        /// </summary>
        void InitWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, GlobalResources.Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                // On a read error the form closes without enabling the inputs or restoring the
                // cursor.
                Close();
                return;
            }
            Init();
            Loading = false;
            this.Cursor = Cursors.Default;
        }
        void Init()
        {
            IPAF_IPAddress.Address = IPAF_IPAddress_Address;
            IPAF_Subnetmask.Address = IPAF_Subnetmask_Address;
            IPAF_Gateway.Address = IPAF_Gateway_Address;
        }

        void bu_Save_Click(object sender, EventArgs e)
        {
            bool isValid = true;

            List<string> IPAddressSplit = new List<string>(), Subnetmask = new List<string>(), Gateway = new List<string>();
            IPAddressSplit.AddRange(this.IPAF_IPAddress.Address.Split(new[] { '.' }));
            Subnetmask.AddRange(this.IPAF_Subnetmask.Address.Split(new[] { '.' }));
            Gateway.AddRange(this.IPAF_Gateway.Address.Split(new[] { '.' }));
            // Chains the parts in the order address, mask, gateway, so one loop checks them all.
            IEnumerable<string> all = IPAddressSplit.Concat<string>(Subnetmask).Concat<string>(Gateway);
            foreach (string ipValue in all)
            {
                int value;
                if (!int.TryParse(ipValue, out value) || value < 0 || value > 255)
                {
                    isValid = false;
                    break;
                }
            }
            if (!isValid)
            {
                MessageBox.Show(this, GlobalResources.Resources.InvalidIPAddressValue, GlobalResources.Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            this.StartSaving();
        }
        /// <summary>
        /// Disables the controls directly rather than through Loading, so the loading flag stays
        /// false. The addresses are copied on the UI thread before the worker starts, because the
        /// worker reads only the string fields.
        /// </summary>
        void StartSaving()
        {
            this.bu_Save.Enabled = false;
            this.IPAF_Gateway.Enabled = false;
            this.IPAF_IPAddress.Enabled = false;
            this.IPAF_Subnetmask.Enabled = false;
            Cursor = Cursors.WaitCursor;
            IPAF_IPAddress_Address = this.IPAF_IPAddress.Address;
            IPAF_Subnetmask_Address = this.IPAF_Subnetmask.Address;
            IPAF_Gateway_Address = this.IPAF_Gateway.Address;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += this.SavingWorker_DoWork;
            worker.RunWorkerCompleted += this.SavingWorker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Each address is converted with its own parameter number and written in turn: address,
        /// then mask, then gateway. If one call throws, the later ones are not sent, and the error
        /// goes to the completed handler.
        /// </summary>
        void SavingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Business.Instance.doParameterUpdate(Business.Instance.getIPAddressFromString(410, 0, IPAF_IPAddress_Address), true, 72555);
            Business.Instance.doParameterUpdate(Business.Instance.getIPAddressFromString(411, 0, IPAF_Subnetmask_Address), true, 72555);
            Business.Instance.doParameterUpdate(Business.Instance.getIPAddressFromString(414, 0, IPAF_Gateway_Address), true, 72555);
        }
        /// <summary>
        /// On error the inputs are enabled again so the user can edit and retry. On success the
        /// form closes after the restart notice.
        /// </summary>
        void SavingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Cursor = Cursors.Default;
            if (e.Error != null)
            {
                this.bu_Save.Enabled = true;
                this.IPAF_Gateway.Enabled = true;
                this.IPAF_IPAddress.Enabled = true;
                this.IPAF_Subnetmask.Enabled = true;
                MessageBox.Show(this, e.Error.Message, GlobalResources.Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            MessageBox.Show(this, GlobalResources.Resources.SettingsTakeEffectAfterRestart, GlobalResources.Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            Close();
        }
    }
}
