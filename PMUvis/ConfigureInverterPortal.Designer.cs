namespace PMUvis
{
    partial class ConfigureInverterPortal
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureInverterPortal));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.bu_Save = new System.Windows.Forms.Button();
            this.gb_Configuration = new System.Windows.Forms.GroupBox();
            this.IPAF_DnsServer = new PMUvis.IPAdressField();
            this.lbl_Dns = new System.Windows.Forms.Label();
            this.cbInterval = new System.Windows.Forms.ComboBox();
            this.gb_Extras = new System.Windows.Forms.GroupBox();
            this.tb_status = new System.Windows.Forms.TextBox();
            this.lbl_forwardState = new System.Windows.Forms.Label();
            this.bu_SendConfig = new System.Windows.Forms.Button();
            this.bu_PortalTest = new System.Windows.Forms.Button();
            this.gb_Configuration.SuspendLayout();
            this.gb_Extras.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // bu_Save
            // 
            resources.ApplyResources(this.bu_Save, "bu_Save");
            this.bu_Save.Name = "bu_Save";
            this.bu_Save.UseVisualStyleBackColor = true;
            this.bu_Save.Click += new System.EventHandler(this.bu_Save_Click);
            // 
            // gb_Configuration
            // 
            resources.ApplyResources(this.gb_Configuration, "gb_Configuration");
            this.gb_Configuration.Controls.Add(this.IPAF_DnsServer);
            this.gb_Configuration.Controls.Add(this.lbl_Dns);
            this.gb_Configuration.Controls.Add(this.cbInterval);
            this.gb_Configuration.Controls.Add(this.label1);
            this.gb_Configuration.Controls.Add(this.bu_Save);
            this.gb_Configuration.Controls.Add(this.label2);
            this.gb_Configuration.Name = "gb_Configuration";
            this.gb_Configuration.TabStop = false;
            // 
            // IPAF_DnsServer
            // 
            resources.ApplyResources(this.IPAF_DnsServer, "IPAF_DnsServer");
            this.IPAF_DnsServer.Address = "0.0.0.0";
            this.IPAF_DnsServer.MaximumSize = new System.Drawing.Size(128, 20);
            this.IPAF_DnsServer.MinimumSize = new System.Drawing.Size(128, 20);
            this.IPAF_DnsServer.Name = "IPAF_DnsServer";
            // 
            // lbl_Dns
            // 
            resources.ApplyResources(this.lbl_Dns, "lbl_Dns");
            this.lbl_Dns.Name = "lbl_Dns";
            // 
            // cbInterval
            // 
            resources.ApplyResources(this.cbInterval, "cbInterval");
            this.cbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInterval.FormattingEnabled = true;
            this.cbInterval.Items.AddRange(new object[] {
            resources.GetString("cbInterval.Items"),
            resources.GetString("cbInterval.Items1"),
            resources.GetString("cbInterval.Items2"),
            resources.GetString("cbInterval.Items3"),
            resources.GetString("cbInterval.Items4"),
            resources.GetString("cbInterval.Items5")});
            this.cbInterval.Name = "cbInterval";
            // 
            // gb_Extras
            // 
            resources.ApplyResources(this.gb_Extras, "gb_Extras");
            this.gb_Extras.Controls.Add(this.tb_status);
            this.gb_Extras.Controls.Add(this.lbl_forwardState);
            this.gb_Extras.Controls.Add(this.bu_SendConfig);
            this.gb_Extras.Controls.Add(this.bu_PortalTest);
            this.gb_Extras.Name = "gb_Extras";
            this.gb_Extras.TabStop = false;
            // 
            // tb_status
            // 
            resources.ApplyResources(this.tb_status, "tb_status");
            this.tb_status.Name = "tb_status";
            this.tb_status.ReadOnly = true;
            // 
            // lbl_forwardState
            // 
            resources.ApplyResources(this.lbl_forwardState, "lbl_forwardState");
            this.lbl_forwardState.Name = "lbl_forwardState";
            // 
            // bu_SendConfig
            // 
            resources.ApplyResources(this.bu_SendConfig, "bu_SendConfig");
            this.bu_SendConfig.Name = "bu_SendConfig";
            this.bu_SendConfig.UseVisualStyleBackColor = true;
            this.bu_SendConfig.Click += new System.EventHandler(this.bu_SendConfig_Click);
            // 
            // bu_PortalTest
            // 
            resources.ApplyResources(this.bu_PortalTest, "bu_PortalTest");
            this.bu_PortalTest.Name = "bu_PortalTest";
            this.bu_PortalTest.UseVisualStyleBackColor = true;
            this.bu_PortalTest.Click += new System.EventHandler(this.bu_PortalTest_Click);
            // 
            // ConfigureInverterPortal
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_Extras);
            this.Controls.Add(this.gb_Configuration);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ConfigureInverterPortal";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigureInverterPortal_FormClosing);
            this.Load += new System.EventHandler(this.ConfigureInverterPortal_Load);
            this.gb_Configuration.ResumeLayout(false);
            this.gb_Configuration.PerformLayout();
            this.gb_Extras.ResumeLayout(false);
            this.gb_Extras.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bu_Save;
        private System.Windows.Forms.GroupBox gb_Configuration;
        private System.Windows.Forms.GroupBox gb_Extras;
        private System.Windows.Forms.Button bu_PortalTest;
        private System.Windows.Forms.ComboBox cbInterval;
        private System.Windows.Forms.Label lbl_Dns;
        private System.Windows.Forms.TextBox tb_status;
        private System.Windows.Forms.Label lbl_forwardState;
        private System.Windows.Forms.Button bu_SendConfig;
        private IPAdressField IPAF_DnsServer;

    }
}
