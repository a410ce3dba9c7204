namespace PMUvis
{
    partial class DeviceInformation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label l_VersionFWP;
        private System.Windows.Forms.Label l_VersionSRFW;
        private System.Windows.Forms.Label la_DeviceTyp;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Label la_SerialNumber;
        private System.Windows.Forms.Label la_MacAddress;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceInformation));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.l_VersionFWP = new System.Windows.Forms.Label();
            this.l_VersionSRFW = new System.Windows.Forms.Label();
            this.la_DeviceTyp = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.la_SerialNumber = new System.Windows.Forms.Label();
            this.la_MacAddress = new System.Windows.Forms.Label();
            this.lbl_MacAddress = new System.Windows.Forms.Label();
            this.lbl_Serial = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3;
            label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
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
            // l_VersionFWP
            // 
            resources.ApplyResources(this.l_VersionFWP, "l_VersionFWP");
            this.l_VersionFWP.Name = "l_VersionFWP";
            // 
            // l_VersionSRFW
            // 
            resources.ApplyResources(this.l_VersionSRFW, "l_VersionSRFW");
            this.l_VersionSRFW.Name = "l_VersionSRFW";
            // 
            // la_DeviceTyp
            // 
            resources.ApplyResources(this.la_DeviceTyp, "la_DeviceTyp");
            this.la_DeviceTyp.Name = "la_DeviceTyp";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // la_SerialNumber
            // 
            resources.ApplyResources(this.la_SerialNumber, "la_SerialNumber");
            this.la_SerialNumber.Name = "la_SerialNumber";
            // 
            // la_MacAddress
            // 
            resources.ApplyResources(this.la_MacAddress, "la_MacAddress");
            this.la_MacAddress.Name = "la_MacAddress";
            // 
            // lbl_MacAddress
            // 
            resources.ApplyResources(this.lbl_MacAddress, "lbl_MacAddress");
            this.lbl_MacAddress.Name = "lbl_MacAddress";
            // 
            // lbl_Serial
            // 
            resources.ApplyResources(this.lbl_Serial, "lbl_Serial");
            this.lbl_Serial.Name = "lbl_Serial";
            // 
            // DeviceInformation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_Serial);
            this.Controls.Add(this.lbl_MacAddress);
            this.Controls.Add(this.la_MacAddress);
            this.Controls.Add(this.la_SerialNumber);
            this.Controls.Add(this.la_DeviceTyp);
            this.Controls.Add(label3);
            this.Controls.Add(this.l_VersionSRFW);
            this.Controls.Add(this.l_VersionFWP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DeviceInformation";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_MacAddress;
        private System.Windows.Forms.Label lbl_Serial;
    }
}
