namespace PMUvis
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for IPAdressField.
    /// </summary>
    public class IPAdressField : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label Punkt1;
        private System.Windows.Forms.TextBox Part4;
        private System.Windows.Forms.Label Punkt3;
        private System.Windows.Forms.Label Punkt2;
        private System.Windows.Forms.TextBox Part1;
        private System.Windows.Forms.TextBox Part2;
        private System.Windows.Forms.TextBox Part3;
        private System.Windows.Forms.FlowLayoutPanel panel_IPFeld;

        public IPAdressField()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.Punkt1 = new System.Windows.Forms.Label();
            this.Part4 = new System.Windows.Forms.TextBox();
            this.Punkt3 = new System.Windows.Forms.Label();
            this.Punkt2 = new System.Windows.Forms.Label();
            this.Part1 = new System.Windows.Forms.TextBox();
            this.Part2 = new System.Windows.Forms.TextBox();
            this.Part3 = new System.Windows.Forms.TextBox();
            this.panel_IPFeld = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // Punkt1
            // 
            this.Punkt1.AutoSize = true;
            this.Punkt1.BackColor = System.Drawing.Color.White;
            this.Punkt1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Punkt1.Location = new System.Drawing.Point(29, 4);
            this.Punkt1.Name = "Punkt1";
            this.Punkt1.Size = new System.Drawing.Size(10, 13);
            this.Punkt1.TabIndex = 8;
            this.Punkt1.Text = ".";
            // 
            // Part4
            // 
            this.Part4.AccessibleRole = System.Windows.Forms.AccessibleRole.IpAddress;
            this.Part4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Part4.Location = new System.Drawing.Point(103, 4);
            this.Part4.MaxLength = 3;
            this.Part4.Name = "Part4";
            this.Part4.Size = new System.Drawing.Size(21, 13);
            this.Part4.TabIndex = 13;
            this.Part4.Tag = "3";
            this.Part4.Text = "0";
            this.Part4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Punkt3
            // 
            this.Punkt3.AutoSize = true;
            this.Punkt3.BackColor = System.Drawing.Color.White;
            this.Punkt3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Punkt3.Location = new System.Drawing.Point(92, 4);
            this.Punkt3.Name = "Punkt3";
            this.Punkt3.Size = new System.Drawing.Size(10, 13);
            this.Punkt3.TabIndex = 6;
            this.Punkt3.Text = ".";
            // 
            // Punkt2
            // 
            this.Punkt2.AutoSize = true;
            this.Punkt2.BackColor = System.Drawing.Color.White;
            this.Punkt2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Punkt2.Location = new System.Drawing.Point(61, 4);
            this.Punkt2.Name = "Punkt2";
            this.Punkt2.Size = new System.Drawing.Size(10, 13);
            this.Punkt2.TabIndex = 7;
            this.Punkt2.Text = ".";
            // 
            // Part1
            // 
            this.Part1.AccessibleRole = System.Windows.Forms.AccessibleRole.IpAddress;
            this.Part1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Part1.Location = new System.Drawing.Point(7, 4);
            this.Part1.MaxLength = 3;
            this.Part1.Name = "Part1";
            this.Part1.Size = new System.Drawing.Size(21, 13);
            this.Part1.TabIndex = 9;
            this.Part1.Tag = "0";
            this.Part1.Text = "0";
            this.Part1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Part2
            // 
            this.Part2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Part2.Location = new System.Drawing.Point(39, 4);
            this.Part2.MaxLength = 3;
            this.Part2.Name = "Part2";
            this.Part2.Size = new System.Drawing.Size(21, 13);
            this.Part2.TabIndex = 10;
            this.Part2.Tag = "1";
            this.Part2.Text = "0";
            this.Part2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Part3
            // 
            this.Part3.AccessibleRole = System.Windows.Forms.AccessibleRole.IpAddress;
            this.Part3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Part3.Location = new System.Drawing.Point(71, 4);
            this.Part3.MaxLength = 3;
            this.Part3.Name = "Part3";
            this.Part3.Size = new System.Drawing.Size(21, 13);
            this.Part3.TabIndex = 11;
            this.Part3.Tag = "2";
            this.Part3.Text = "0";
            this.Part3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel_IPFeld
            // 
            this.panel_IPFeld.BackColor = System.Drawing.SystemColors.Window;
            this.panel_IPFeld.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_IPFeld.Enabled = false;
            this.panel_IPFeld.Location = new System.Drawing.Point(0, 0);
            this.panel_IPFeld.Name = "panel_IPFeld";
            this.panel_IPFeld.Size = new System.Drawing.Size(128, 20);
            this.panel_IPFeld.TabIndex = 12;
            // 
            // IPAdressField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Punkt1);
            this.Controls.Add(this.Part4);
            this.Controls.Add(this.Punkt3);
            this.Controls.Add(this.Punkt2);
            this.Controls.Add(this.Part1);
            this.Controls.Add(this.Part2);
            this.Controls.Add(this.Part3);
            this.Controls.Add(this.panel_IPFeld);
            this.MaximumSize = new System.Drawing.Size(128, 20);
            this.MinimumSize = new System.Drawing.Size(128, 20);
            this.Name = "IPAdressField";
            this.Size = new System.Drawing.Size(128, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public string Address
        {
            get
            {
                return Part1.Text + "." + Part2.Text + "." + Part3.Text + "." + Part4.Text;
            }

            set
            {
                // Needs at least four dot-separated parts or the indexing throws; parts beyond the
                // fourth are dropped. MaxLength limits only typing, so longer parts are kept.
                Part1.Text = value.Split('.')[0];
                Part2.Text = value.Split('.')[1];
                Part3.Text = value.Split('.')[2];
                Part4.Text = value.Split('.')[3];
            }
        }
    }
}
