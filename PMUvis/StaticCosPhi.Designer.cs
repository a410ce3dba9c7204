namespace PMUvis
{
    partial class StaticCosPhi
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StaticCosPhi));
            this.rbCapacitive = new System.Windows.Forms.RadioButton();
            this.rbInductive = new System.Windows.Forms.RadioButton();
            this.nudStaticPhaseShift = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.sendToAllInvertersButton = new System.Windows.Forms.Button();
            this.mtbStaticCosPhi = new System.Windows.Forms.MaskedTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudStaticPhaseShift)).BeginInit();
            this.SuspendLayout();
            // 
            // rbCapacitive
            // 
            resources.ApplyResources(this.rbCapacitive, "rbCapacitive");
            this.rbCapacitive.Name = "rbCapacitive";
            this.rbCapacitive.TabStop = true;
            this.rbCapacitive.UseVisualStyleBackColor = true;
            this.rbCapacitive.CheckedChanged += new System.EventHandler(this.CapacitiveRadioButton_CheckedChanged);
            // 
            // rbInductive
            // 
            resources.ApplyResources(this.rbInductive, "rbInductive");
            this.rbInductive.Name = "rbInductive";
            this.rbInductive.TabStop = true;
            this.rbInductive.UseVisualStyleBackColor = true;
            this.rbInductive.CheckedChanged += new System.EventHandler(this.InductiveRadioButton_CheckedChanged);
            // 
            // nudStaticPhaseShift
            // 
            resources.ApplyResources(this.nudStaticPhaseShift, "nudStaticPhaseShift");
            this.nudStaticPhaseShift.DecimalPlaces = 2;
            this.nudStaticPhaseShift.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudStaticPhaseShift.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudStaticPhaseShift.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.nudStaticPhaseShift.Name = "nudStaticPhaseShift";
            this.nudStaticPhaseShift.ValueChanged += new System.EventHandler(this.StaticPhaseShift_ValueChanged);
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
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // sendToAllInvertersButton
            // 
            resources.ApplyResources(this.sendToAllInvertersButton, "sendToAllInvertersButton");
            this.sendToAllInvertersButton.Name = "sendToAllInvertersButton";
            this.sendToAllInvertersButton.UseVisualStyleBackColor = true;
            this.sendToAllInvertersButton.Click += new System.EventHandler(this.SendToAllInvertersButton_Click);
            // 
            // mtbStaticCosPhi
            // 
            resources.ApplyResources(this.mtbStaticCosPhi, "mtbStaticCosPhi");
            this.mtbStaticCosPhi.Name = "mtbStaticCosPhi";
            this.mtbStaticCosPhi.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MtbStaticCosPhi_KeyPress);
            this.mtbStaticCosPhi.Leave += new System.EventHandler(this.MtbStaticCosPhi_Leave);
            // 
            // StaticCosPhi
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mtbStaticCosPhi);
            this.Controls.Add(this.sendToAllInvertersButton);
            this.Controls.Add(this.rbCapacitive);
            this.Controls.Add(this.rbInductive);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudStaticPhaseShift);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "StaticCosPhi";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.nudStaticPhaseShift)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton rbCapacitive;
        private System.Windows.Forms.RadioButton rbInductive;
        private System.Windows.Forms.NumericUpDown nudStaticPhaseShift;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button sendToAllInvertersButton;
        private System.Windows.Forms.MaskedTextBox mtbStaticCosPhi;
    }
}
