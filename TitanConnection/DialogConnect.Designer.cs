namespace TitanConnection
{
    partial class DialogConnect
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogConnect));
            this.rb_TcpIp = new System.Windows.Forms.RadioButton();
            this.la_IPAddress = new System.Windows.Forms.Label();
            this.tb_IPAddress = new System.Windows.Forms.TextBox();
            this.la_Port = new System.Windows.Forms.Label();
            this.tb_Port = new System.Windows.Forms.TextBox();
            this.rb_ComPort = new System.Windows.Forms.RadioButton();
            this.cb_ComPort = new System.Windows.Forms.ComboBox();
            this.bu_Connect = new System.Windows.Forms.Button();
            this.bu_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rb_TcpIp
            // 
            resources.ApplyResources(this.rb_TcpIp, "rb_TcpIp");
            this.rb_TcpIp.Name = "rb_TcpIp";
            this.rb_TcpIp.TabStop = true;
            this.rb_TcpIp.UseVisualStyleBackColor = true;
            this.rb_TcpIp.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // la_IPAddress
            // 
            resources.ApplyResources(this.la_IPAddress, "la_IPAddress");
            this.la_IPAddress.Name = "la_IPAddress";
            // 
            // tb_IPAddress
            // 
            resources.ApplyResources(this.tb_IPAddress, "tb_IPAddress");
            this.tb_IPAddress.Name = "tb_IPAddress";
            // 
            // la_Port
            // 
            resources.ApplyResources(this.la_Port, "la_Port");
            this.la_Port.Name = "la_Port";
            // 
            // tb_Port
            // 
            resources.ApplyResources(this.tb_Port, "tb_Port");
            this.tb_Port.Name = "tb_Port";
            // 
            // rb_ComPort
            // 
            resources.ApplyResources(this.rb_ComPort, "rb_ComPort");
            this.rb_ComPort.Name = "rb_ComPort";
            this.rb_ComPort.UseVisualStyleBackColor = true;
            this.rb_ComPort.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // cb_ComPort
            // 
            resources.ApplyResources(this.cb_ComPort, "cb_ComPort");
            this.cb_ComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ComPort.Name = "cb_ComPort";
            // 
            // bu_Connect
            // 
            resources.ApplyResources(this.bu_Connect, "bu_Connect");
            this.bu_Connect.Name = "bu_Connect";
            this.bu_Connect.UseVisualStyleBackColor = true;
            this.bu_Connect.Click += new System.EventHandler(this.bu_Connect_Click);
            // 
            // bu_Cancel
            // 
            resources.ApplyResources(this.bu_Cancel, "bu_Cancel");
            this.bu_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bu_Cancel.Name = "bu_Cancel";
            this.bu_Cancel.UseVisualStyleBackColor = true;
            // 
            // DialogConnect
            // 
            this.AcceptButton = this.bu_Connect;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bu_Cancel;
            this.Controls.Add(this.bu_Cancel);
            this.Controls.Add(this.bu_Connect);
            this.Controls.Add(this.cb_ComPort);
            this.Controls.Add(this.rb_ComPort);
            this.Controls.Add(this.tb_Port);
            this.Controls.Add(this.la_Port);
            this.Controls.Add(this.tb_IPAddress);
            this.Controls.Add(this.la_IPAddress);
            this.Controls.Add(this.rb_TcpIp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogConnect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton rb_TcpIp;
        private System.Windows.Forms.Label la_IPAddress;
        private System.Windows.Forms.TextBox tb_IPAddress;
        private System.Windows.Forms.Label la_Port;
        private System.Windows.Forms.TextBox tb_Port;
        private System.Windows.Forms.RadioButton rb_ComPort;
        private System.Windows.Forms.ComboBox cb_ComPort;
        private System.Windows.Forms.Button bu_Connect;
        private System.Windows.Forms.Button bu_Cancel;
    }
}
