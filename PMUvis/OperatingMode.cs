/*
 * Lets the user pick one of five modes, shown as radio buttons mapped to the integers 0–4. On Load
 * it reads parameter 1164 from the device and checks the matching button. Each CheckedChanged
 * handler writes its number into operatingMode. Send stores that value as a parameter update, then
 * makes a direct call whose text reply decides the outcome.
 */
using System;
using System.Windows.Forms;

using TitanConnection;
using TitanConnection.Doc;
using TitanConnection.USS;

namespace PMUvis
{

	public class OperatingMode : Form
	{
		/// <summary>
		/// The selected mode, 0–4, shared by Load, the radio handlers and Send.
		/// </summary>
		int operatingMode;

		System.ComponentModel.IContainer components;
		Button sendToAllInverters;
		RadioButton rbNone;
		RadioButton rbStaticCos;
		RadioButton rbVariableCos;
		RadioButton rbPowerCharacteristic;
		RadioButton rbVoltageCharacteristic;

		public OperatingMode() => this.InitializeComponent();
		void OperatingMode_Load(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			try
			{
				operatingMode = Convert.ToInt32(Device.Instance.Server.GetParameter(1164, 0));
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, exc.Message, GlobalResources.Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				Close();
			}
			// Checking a button here also fires its CheckedChanged handler, which sets the same
			// value. A value outside 0–4 leaves every button unchecked.
			switch (operatingMode)
			{
				case 0:
					rbNone.Checked = true;
					break;
				case 1:
					rbStaticCos.Checked = true;
					break;
				case 2:
					rbVariableCos.Checked = true;
					break;
				case 3:
					rbPowerCharacteristic.Checked = true;
					break;
				case 4:
					rbVoltageCharacteristic.Checked = true;
					break;
			}
			Cursor = Cursors.Default;
		}

		void SendToAllInverters_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			try
			{
				// Change value in system settings page
				ParamDoc paramDoc = new ParamDoc();
				paramDoc.AddNewChannel(new ParamKanal(1164, 0, operatingMode));
				Business.Instance.doParameterUpdate(paramDoc, true, 72555);

				// Action
				string result = Device.Instance.Server.intern_directcall("DORBETEC.PMU_SendReactivePowerSelectSwitch\n");
				// "true" in the reply leads to the sending-state dialog; "ERROR" leads to a
				// not-accepted message. A reply with neither leaves the form open with no message.
				if (result.Contains("true"))
				{
					// Hides this form while SendingState is shown modally with this form as owner,
					// then closes it once that dialog returns.
					this.Hide();
					this.Visible = false;

					new SendingState().ShowDialog(this);
					Close();
				}
				else if (result.Contains("ERROR"))
				{
					MessageBox.Show(this, GlobalResources.Resources.TaskNotAccepted, GlobalResources.Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// CheckedChanged fires on both the button losing its check and the one gaining it. The
		/// Checked test keeps only the value of the newly selected button.
		/// </summary>
		void RbNone_CheckedChanged(object sender, EventArgs e)
		{
			if (rbNone.Checked)
			{
				operatingMode = 0;
			}
		}

		void RbStaticCos_CheckedChanged(object sender, EventArgs e)
		{
			if (rbStaticCos.Checked)
			{
				operatingMode = 1;
			}
		}

		void RbVariableCos_CheckedChanged(object sender, EventArgs e)
		{
			if (rbVariableCos.Checked)
			{
				operatingMode = 2;
			}
		}

		void RbPowerCharacteristic_CheckedChanged(object sender, EventArgs e)
		{
			if (rbPowerCharacteristic.Checked)
			{
				operatingMode = 3;
			}
		}

		void RbVoltageCharacteristic_CheckedChanged(object sender, EventArgs e)
		{
			if (rbVoltageCharacteristic.Checked)
			{
				operatingMode = 4;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatingMode));
			this.sendToAllInverters = new Button();
			this.rbNone = new RadioButton();
			this.rbStaticCos = new RadioButton();
			this.rbVariableCos = new RadioButton();
			this.rbPowerCharacteristic = new RadioButton();
			this.rbVoltageCharacteristic = new RadioButton();
			this.SuspendLayout();

			resources.ApplyResources(this.sendToAllInverters, "sendToAllInverters");
			this.sendToAllInverters.Name = "sendToAllInverters";
			this.sendToAllInverters.UseVisualStyleBackColor = true;
			this.sendToAllInverters.Click += this.SendToAllInverters_Click;

			resources.ApplyResources(this.rbNone, "rbNone");
			this.rbNone.Name = "rbNone";
			this.rbNone.TabStop = true;
			this.rbNone.UseVisualStyleBackColor = true;
			this.rbNone.CheckedChanged += this.RbNone_CheckedChanged;

			resources.ApplyResources(this.rbStaticCos, "rbStaticCos");
			this.rbStaticCos.Name = "rbStaticCos";
			this.rbStaticCos.TabStop = true;
			this.rbStaticCos.UseVisualStyleBackColor = true;
			this.rbStaticCos.CheckedChanged += this.RbStaticCos_CheckedChanged;

			resources.ApplyResources(this.rbVariableCos, "rbVariableCos");
			this.rbVariableCos.Name = "rbVariableCos";
			this.rbVariableCos.TabStop = true;
			this.rbVariableCos.UseVisualStyleBackColor = true;
			this.rbVariableCos.CheckedChanged += this.RbVariableCos_CheckedChanged;

			resources.ApplyResources(this.rbPowerCharacteristic, "rbPowerCharacteristic");
			this.rbPowerCharacteristic.Name = "rbPowerCharacteristic";
			this.rbPowerCharacteristic.TabStop = true;
			this.rbPowerCharacteristic.UseVisualStyleBackColor = true;
			this.rbPowerCharacteristic.CheckedChanged += this.RbPowerCharacteristic_CheckedChanged;

			resources.ApplyResources(this.rbVoltageCharacteristic, "rbVoltageCharacteristic");
			this.rbVoltageCharacteristic.Name = "rbVoltageCharacteristic";
			this.rbVoltageCharacteristic.TabStop = true;
			this.rbVoltageCharacteristic.UseVisualStyleBackColor = true;
			this.rbVoltageCharacteristic.CheckedChanged += this.RbVoltageCharacteristic_CheckedChanged;

			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.rbVoltageCharacteristic);
			this.Controls.Add(this.rbPowerCharacteristic);
			this.Controls.Add(this.rbVariableCos);
			this.Controls.Add(this.rbStaticCos);
			this.Controls.Add(this.rbNone);
			this.Controls.Add(this.sendToAllInverters);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Name = "OperatingMode";
			this.ShowIcon = false;
			this.Load += this.OperatingMode_Load;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
