namespace PMUvis
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    public partial class SendingState
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvResponses;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsSending;
        private System.Windows.Forms.ToolStripProgressBar pbSendingState;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_UssAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_BusA;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_BusB;

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendingState));
            this.dgvResponses = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsSending = new System.Windows.Forms.ToolStripStatusLabel();
            this.pbSendingState = new System.Windows.Forms.ToolStripProgressBar();
            this.Col_UssAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_BusA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_BusB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResponses)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvResponses
            // 
            resources.ApplyResources(this.dgvResponses, "dgvResponses");
            this.dgvResponses.AllowUserToAddRows = false;
            this.dgvResponses.AllowUserToDeleteRows = false;
            this.dgvResponses.AllowUserToResizeColumns = false;
            this.dgvResponses.AllowUserToResizeRows = false;
            this.dgvResponses.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvResponses.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dgvResponses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResponses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_UssAddress,
            this.Col_BusA,
            this.Col_BusB});
            this.dgvResponses.MultiSelect = false;
            this.dgvResponses.Name = "dgvResponses";
            this.dgvResponses.ReadOnly = true;
            this.dgvResponses.RowHeadersVisible = false;
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSending,
            this.pbSendingState});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // tsSending
            // 
            resources.ApplyResources(this.tsSending, "tsSending");
            this.tsSending.Name = "tsSending";
            // 
            // pbSendingState
            // 
            resources.ApplyResources(this.pbSendingState, "pbSendingState");
            this.pbSendingState.MarqueeAnimationSpeed = 0;
            this.pbSendingState.Name = "pbSendingState";
            this.pbSendingState.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // Col_UssAddress
            // 
            this.Col_UssAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Col_UssAddress, "Col_UssAddress");
            this.Col_UssAddress.Name = "Col_UssAddress";
            this.Col_UssAddress.ReadOnly = true;
            this.Col_UssAddress.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_UssAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_BusA
            // 
            this.Col_BusA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Col_BusA, "Col_BusA");
            this.Col_BusA.Name = "Col_BusA";
            this.Col_BusA.ReadOnly = true;
            this.Col_BusA.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_BusA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_BusB
            // 
            this.Col_BusB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Col_BusB, "Col_BusB");
            this.Col_BusB.Name = "Col_BusB";
            this.Col_BusB.ReadOnly = true;
            this.Col_BusB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvResponses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            // 
            // SendingState
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dgvResponses);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "SendingState";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SendingState_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResponses)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
