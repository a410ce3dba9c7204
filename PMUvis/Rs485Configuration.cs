/*
 * Reads two RS-485 baud rates from device parameter 420 on a background worker, shows them in two
 * drop-down lists, and writes the chosen values back on a second worker. Setting Loading disables
 * the bus groups and the save button during the read, and a read error shows the message and
 * closes the form. A successful save shows a restart notice and closes the dialog. A failed save
 * shows the message and leaves the form open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PMUvis.GlobalResources;
using TitanConnection.Doc;
using TitanConnection.USS;

namespace PMUvis {
	public class Rs485Configuration : Form {
		private int baudrateA;
		private int baudrateB;
		/// <summary>
		/// These are the offered rates. When oldFirmware is false, the first entry (9600) is
		/// removed from both lists, so only 57600 and 115200 can be chosen.
		/// </summary>
		private int[] BaudRate = { 9600, 57600, 115200 };
		private bool loading;
		private IContainer components;
		private GroupBox busA;
		private GroupBox busB;
		private ComboBox cb_BaudrateBusB;
		private Label label2;
		private ComboBox cb_BaudrateBusA;
		private Label label1;
		private Button bu_Save;

		/// <summary>
		/// The setter also toggles the controls, so setting true disables both bus groups and the
		/// save button until it is set back to false.
		/// </summary>
		public bool Loading {
			get {
				return loading;
			}
			set {
				loading = value;
				EnableFormControls(!value);
			}
		}

		/// <summary>
		/// The combo boxes are filled before StartInit runs, so Init can later match the values
		/// read from the device against the list items.
		/// </summary>
		public Rs485Configuration(bool oldFirmware) {
			InitializeComponent();
			foreach(int br in BaudRate) {
				cb_BaudrateBusA.Items.Add(br);
				cb_BaudrateBusB.Items.Add(br);
			}
			if(!oldFirmware) {
				cb_BaudrateBusA.Items.RemoveAt(0);
				cb_BaudrateBusB.Items.RemoveAt(0);
			}
			StartInit();
		}

		private void StartInit() {
			Loading = true;
			Cursor = Cursors.WaitCursor;
			var bw = new BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler(InitWorker_DoWork);
			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InitWorker_RunWorkerCompleted);
			bw.RunWorkerAsync();
		}

		private void EnableFormControls(bool enable) {
			busA.Enabled = enable;
			busB.Enabled = enable;
			bu_Save.Enabled = enable;
		}

		private void InitWorker_DoWork(object sender, DoWorkEventArgs e) {
			// Runs on the worker thread. Bus A is read from index 3 and bus B from index 0 of
			// parameter 420, the same pairing that SavingWorker_DoWork writes back.
			baudrateA = System.Convert.ToInt32(Device.Instance.Server.GetParameter(420, 3));
			baudrateB = System.Convert.ToInt32(Device.Instance.Server.GetParameter(420, 0));
		}

		private void InitWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// An exception thrown in InitWorker_DoWork arrives here as e.Error. The form then
			// closes, because there are no values to edit.
			if(e.Error != null) {
				MessageBox.Show(this, e.Error.Message, Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				Close();
				return;
			}
			Init();
			Loading = false;
			Cursor = Cursors.Default;
		}

		private void Init() {
			// IndexOf returns -1 for a rate that is not in the list, for example 9600 when
			// oldFirmware is false. A SelectedIndex of -1 leaves that combo box with no selection.
			cb_BaudrateBusA.SelectedIndex = cb_BaudrateBusA.Items.IndexOf(baudrateA);
			cb_BaudrateBusB.SelectedIndex = cb_BaudrateBusB.Items.IndexOf(baudrateB);
		}

		private void bu_Save_Click(object sender, EventArgs e) {
			baudrateA = (int)cb_BaudrateBusA.SelectedItem;
			baudrateB = (int)cb_BaudrateBusB.SelectedItem;
			StartSaving();
		}

		private void StartSaving() {
			// Only the combo boxes and the button are disabled here, not the group boxes.
			// SavingWorker_RunWorkerCompleted re-enables them whatever the outcome.
			cb_BaudrateBusA.Enabled = false;
			cb_BaudrateBusB.Enabled = false;
			bu_Save.Enabled = false;
			Cursor = Cursors.WaitCursor;
			var bw = new BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler(SavingWorker_DoWork);
			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SavingWorker_RunWorkerCompleted);
			bw.RunWorkerAsync();
		}

		private void SavingWorker_DoWork(object sender, DoWorkEventArgs e) {
			ParamDoc document = new ParamDoc();
			document.AddNewChannel(new ParamKanal(420, 3, baudrateA));
			document.AddNewChannel(new ParamKanal(420, 0, baudrateB));
			// Both channels go into one document, so a single update call writes both buses. Any
			// exception from it reaches SavingWorker_RunWorkerCompleted as e.Error.
			Business.Instance.doParameterUpdate(document, true, 72555);
		}

		private void SavingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			cb_BaudrateBusA.Enabled = true;
			cb_BaudrateBusB.Enabled = true;
			bu_Save.Enabled = true;
			Cursor = Cursors.Default;
			// On error the dialog stays open with the selections intact, so Save can be pressed
			// again.
			if(e.Error != null) {
				MessageBox.Show(this, e.Error.Message, Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}
			MessageBox.Show(this, Resources.SettingsTakeEffectAfterRestart, Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			Close();
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Rs485Configuration));
			busA = new GroupBox();
			cb_BaudrateBusA = new ComboBox();
			label1 = new Label();
			busB = new GroupBox();
			cb_BaudrateBusB = new ComboBox();
			label2 = new Label();
			bu_Save = new Button();
			busA.SuspendLayout();
			busB.SuspendLayout();
			SuspendLayout();
			// busA
			resources.ApplyResources(busA, "busA");
			busA.Controls.Add(cb_BaudrateBusA);
			busA.Controls.Add(label1);
			busA.Name = "busA";
			busA.TabStop = false;
			// cb_BaudrateBusA
			resources.ApplyResources(cb_BaudrateBusA, "cb_BaudrateBusA");
			cb_BaudrateBusA.DropDownStyle = ComboBoxStyle.DropDownList;
			cb_BaudrateBusA.FormattingEnabled = true;
			cb_BaudrateBusA.Name = "cb_BaudrateBusA";
			// label1
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// busB
			resources.ApplyResources(busB, "busB");
			busB.Controls.Add(cb_BaudrateBusB);
			busB.Controls.Add(label2);
			busB.Name = "busB";
			busB.TabStop = false;
			// cb_BaudrateBusB
			resources.ApplyResources(cb_BaudrateBusB, "cb_BaudrateBusB");
			cb_BaudrateBusB.DropDownStyle = ComboBoxStyle.DropDownList;
			cb_BaudrateBusB.FormattingEnabled = true;
			cb_BaudrateBusB.Name = "cb_BaudrateBusB";
			// label2
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// bu_Save
			resources.ApplyResources(bu_Save, "bu_Save");
			bu_Save.Name = "bu_Save";
			bu_Save.UseVisualStyleBackColor = true;
			bu_Save.Click += new EventHandler(bu_Save_Click);
			// Rs485Configuration
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(bu_Save);
			Controls.Add(busB);
			Controls.Add(busA);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Name = "Rs485Configuration";
			ShowInTaskbar = false;
			busA.ResumeLayout(false);
			busA.PerformLayout();
			busB.ResumeLayout(false);
			busB.PerformLayout();
			ResumeLayout(false);
		}
	}
}
