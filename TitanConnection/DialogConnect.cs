/*
 * A dialog that edits the shared ConnectionManager settings and then connects Device.Instance with
 * them. The constructor fills the controls from the manager and lists the COM port names this
 * machine reports; the radio buttons decide, through SetEnabled, which inputs are active. On
 * Connect the chosen inputs are validated and written into the manager. A BackgroundWorker then
 * calls Device.Instance.ConnectTheFirstTime(true), which reads ConnectionManager.Instance, so the
 * dialog must be given that same instance for the settings to take effect. Success sets
 * DialogResult.OK and closes the dialog; a failure shows the message and leaves it open.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using TitanConnection.USS;

namespace TitanConnection
{
    /// <summary>
    /// Asks for TCP/IP (address and port) or a COM port and connects the Device with it.
    /// </summary>
    public partial class DialogConnect : Form
    {
        readonly ConnectionManager connectionManager;
        /// <summary>
        /// Supplies the InvalidPort and InvalidAddress message texts from the dialog's resources.
        /// </summary>
        readonly ComponentResourceManager resources = new ComponentResourceManager(typeof(DialogConnect));

        public DialogConnect(ConnectionManager connectionManager, string title)
        {
            InitializeComponent();
            this.connectionManager = connectionManager;
            this.Text = title;

            this.cb_ComPort.Items.AddRange(SerialPort.GetPortNames());
            if (connectionManager.ComPort != null)
            {
                // If the stored port is not listed any more, nothing is selected and the next step
                // falls back to the first port.
                this.cb_ComPort.SelectedItem = connectionManager.ComPort.Description;
            }
            if (this.cb_ComPort.SelectedIndex < 0 && this.cb_ComPort.Items.Count > 0)
            {
                this.cb_ComPort.SelectedIndex = 0;
            }
            this.tb_IPAddress.Text = ConnectionManager.GetIPAddressString(connectionManager.IpAddress);
            this.tb_Port.Text = connectionManager.IpPort.ToString();
            // Any UseCom value other than 1 selects TCP/IP, the same way
            // Device.ConnectTheFirstTime reads it.
            this.rb_ComPort.Checked = connectionManager.UseCom == 1;
            this.rb_TcpIp.Checked = connectionManager.UseCom != 1;
            SetEnabled(true);
        }

        void SetEnabled(bool enable)
        {
            this.rb_TcpIp.Enabled = enable;
            this.rb_ComPort.Enabled = enable;
            // The address and port boxes follow rb_TcpIp and the COM list follows rb_ComPort;
            // SetEnabled(false) greys out everything during a connection attempt.
            this.tb_IPAddress.Enabled = enable && this.rb_TcpIp.Checked;
            this.tb_Port.Enabled = enable && this.rb_TcpIp.Checked;
            this.cb_ComPort.Enabled = enable && this.rb_ComPort.Checked;
            this.bu_Connect.Enabled = enable;
        }

        void rb_CheckedChanged(object sender, EventArgs e)
        {
            SetEnabled(true);
        }

        void bu_Connect_Click(object sender, EventArgs e)
        {
            uint address = 0;
            int port;
            if (this.rb_ComPort.Checked)
            {
                // Null when this machine reports no COM ports, because the list is then empty.
                if (this.cb_ComPort.SelectedItem == null)
                {
                    ShowMessage(resources.GetString("InvalidPort"));
                    return;
                }
                // Only the COM fields are written here; the stored IP address and port keep their
                // values.
                this.connectionManager.UseCom = 1;
                this.connectionManager.ComPort = new ComPort((string)this.cb_ComPort.SelectedItem);
            }
            else
            {
                string[] parts = this.tb_IPAddress.Text.Trim().Split('.');
                byte part = 0;
                bool valid = parts.Length == 4;
                for (int i = 0; valid && i < 4; i++)
                {
                    valid = parts[i].Length > 0 && parts[i].Length <= 3 && byte.TryParse(parts[i], out part);
                    address = (address << 8) | (valid ? part : 0u);
                }
                if (!valid)
                {
                    ShowMessage(resources.GetString("InvalidAddress"));
                    return;
                }
                // The port must be 1..65535 and is checked only after the address, so a bad
                // address is reported first.
                if (!int.TryParse(this.tb_Port.Text.Trim(), out port) || port < 1 || port > 65535)
                {
                    ShowMessage(resources.GetString("InvalidPort"));
                    return;
                }
                // The manager is changed before the attempt, so the new settings stay stored even
                // when the connection fails.
                this.connectionManager.UseCom = 0;
                this.connectionManager.IpAddress = address;
                this.connectionManager.IpPort = port;
            }

            SetEnabled(false);
            this.Cursor = Cursors.WaitCursor;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += this.ConnectWorker_DoWork;
            worker.RunWorkerCompleted += this.ConnectWorker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        void ConnectWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Device.Instance.ConnectTheFirstTime(true);
        }

        void ConnectWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Cursor = Cursors.Default;
            // The controls are re-enabled before the error check, so the user can change the
            // settings and try again.
            SetEnabled(true);
            if (e.Error != null)
            {
                ShowMessage(e.Error.Message);
                return;
            }
            this.DialogResult = DialogResult.OK;
            Close();
        }

        void ShowMessage(string text)
        {
            _ = MessageBox.Show(this, text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
    }
}
