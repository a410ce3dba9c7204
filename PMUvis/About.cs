using System.ComponentModel;
using System.Windows.Forms;

namespace PMUvis
{
    public class About : Form
    {
        private IContainer components;
        private Label labelCopyright;
        private Label label3;
        private Label versionL;

        #region constructor
        /// <summary>
        /// InitializeComponent must run first because it creates the labels; the texts set
        /// afterwards replace any text the resource file applied.
        /// </summary>
        public About()
        {
            InitializeComponent();
            this.Text = BrandingResources.AboutTitle;
            labelCopyright.Text = BrandingResources.AboutCopyright;
            versionL.Text = Application.ProductVersion;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(About));
            labelCopyright = new Label();
            label3 = new Label();
            versionL = new Label();
            this.SuspendLayout();
            resources.ApplyResources(labelCopyright, "labelCopyright");
            labelCopyright.Name = "labelCopyright";
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            resources.ApplyResources(versionL, "versionL");
            versionL.Name = "versionL";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(versionL);
            this.Controls.Add(label3);
            this.Controls.Add(labelCopyright);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
