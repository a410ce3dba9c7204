namespace PMUvis
{
    partial class AnwesenheitsArray
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dgv_AnwesenheitsArray;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_UssAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_BusA;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_BusB;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnwesenheitsArray));
            this.dgv_AnwesenheitsArray = new System.Windows.Forms.DataGridView();
            this.Col_UssAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_BusA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_BusB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.refreshButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_AnwesenheitsArray)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_AnwesenheitsArray
            // 
            resources.ApplyResources(this.dgv_AnwesenheitsArray, "dgv_AnwesenheitsArray");
            this.dgv_AnwesenheitsArray.AllowUserToAddRows = false;
            this.dgv_AnwesenheitsArray.AllowUserToDeleteRows = false;
            this.dgv_AnwesenheitsArray.AllowUserToResizeColumns = false;
            this.dgv_AnwesenheitsArray.AllowUserToResizeRows = false;
            this.dgv_AnwesenheitsArray.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_AnwesenheitsArray.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dgv_AnwesenheitsArray.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_AnwesenheitsArray.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_UssAddress,
            this.Col_BusA,
            this.Col_BusB});
            this.dgv_AnwesenheitsArray.MultiSelect = false;
            this.dgv_AnwesenheitsArray.Name = "dgv_AnwesenheitsArray";
            this.dgv_AnwesenheitsArray.ReadOnly = true;
            this.dgv_AnwesenheitsArray.RowHeadersVisible = false;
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
            this.dgv_AnwesenheitsArray.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // AnwesenheitsArray
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.dgv_AnwesenheitsArray);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "AnwesenheitsArray";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AnwesenheitsArray_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_AnwesenheitsArray)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
