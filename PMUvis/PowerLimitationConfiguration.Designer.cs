namespace PMUvis
{
    partial class PowerLimitationConfiguration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerLimitationConfiguration));
            this.gbRelays = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_Relay1 = new System.Windows.Forms.TextBox();
            this.tb_Relay2 = new System.Windows.Forms.TextBox();
            this.tb_Relay3 = new System.Windows.Forms.TextBox();
            this.tb_Relay4 = new System.Windows.Forms.TextBox();
            this.lb_CurrentPowerLimitation = new System.Windows.Forms.Label();
            this.tb_CurrentPowerLimitation = new System.Windows.Forms.TextBox();
            this.lb_State = new System.Windows.Forms.Label();
            this.bu_Save = new System.Windows.Forms.Button();
            this.gbRelays.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRelays
            // 
            resources.ApplyResources(this.gbRelays, "gbRelays");
            this.gbRelays.Controls.Add(this.label1);
            this.gbRelays.Controls.Add(this.tb_Relay1);
            this.gbRelays.Controls.Add(this.label2);
            this.gbRelays.Controls.Add(this.tb_Relay2);
            this.gbRelays.Controls.Add(this.label3);
            this.gbRelays.Controls.Add(this.tb_Relay3);
            this.gbRelays.Controls.Add(this.label4);
            this.gbRelays.Controls.Add(this.tb_Relay4);
            this.gbRelays.Name = "gbRelays";
            this.gbRelays.TabStop = false;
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
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tb_Relay1
            // 
            resources.ApplyResources(this.tb_Relay1, "tb_Relay1");
            this.tb_Relay1.Name = "tb_Relay1";
            // 
            // tb_Relay2
            // 
            resources.ApplyResources(this.tb_Relay2, "tb_Relay2");
            this.tb_Relay2.Name = "tb_Relay2";
            // 
            // tb_Relay3
            // 
            resources.ApplyResources(this.tb_Relay3, "tb_Relay3");
            this.tb_Relay3.Name = "tb_Relay3";
            // 
            // tb_Relay4
            // 
            resources.ApplyResources(this.tb_Relay4, "tb_Relay4");
            this.tb_Relay4.Name = "tb_Relay4";
            // 
            // lb_CurrentPowerLimitation
            // 
            resources.ApplyResources(this.lb_CurrentPowerLimitation, "lb_CurrentPowerLimitation");
            this.lb_CurrentPowerLimitation.Name = "lb_CurrentPowerLimitation";
            // 
            // tb_CurrentPowerLimitation
            // 
            resources.ApplyResources(this.tb_CurrentPowerLimitation, "tb_CurrentPowerLimitation");
            this.tb_CurrentPowerLimitation.Name = "tb_CurrentPowerLimitation";
            this.tb_CurrentPowerLimitation.ReadOnly = true;
            this.tb_CurrentPowerLimitation.TabStop = false;
            // 
            // lb_State
            // 
            resources.ApplyResources(this.lb_State, "lb_State");
            this.lb_State.Name = "lb_State";
            // 
            // bu_Save
            // 
            resources.ApplyResources(this.bu_Save, "bu_Save");
            this.bu_Save.Name = "bu_Save";
            this.bu_Save.UseVisualStyleBackColor = true;
            this.bu_Save.Click += new System.EventHandler(this.bu_Save_Click);
            // 
            // PowerLimitationConfiguration
            // 
            this.AcceptButton = this.bu_Save;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbRelays);
            this.Controls.Add(this.lb_CurrentPowerLimitation);
            this.Controls.Add(this.tb_CurrentPowerLimitation);
            this.Controls.Add(this.lb_State);
            this.Controls.Add(this.bu_Save);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PowerLimitationConfiguration";
            this.ShowInTaskbar = false;
            this.gbRelays.ResumeLayout(false);
            this.gbRelays.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbRelays;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tb_Relay1;
        private System.Windows.Forms.TextBox tb_Relay2;
        private System.Windows.Forms.TextBox tb_Relay3;
        private System.Windows.Forms.TextBox tb_Relay4;
        private System.Windows.Forms.Label lb_CurrentPowerLimitation;
        private System.Windows.Forms.TextBox tb_CurrentPowerLimitation;
        private System.Windows.Forms.Label lb_State;
        private System.Windows.Forms.Button bu_Save;
    }
}
