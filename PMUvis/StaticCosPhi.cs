/*
 * Dialog for editing a static phase shift from -30 to +30 degrees, in steps of 0.01, through three
 * linked controls: the numeric angle, its cosine in a text box, and an inductive/capacitive choice
 * that carries the sign. The angle is loaded from device parameter 1166, stored in hundredths of a
 * degree. Changing the angle rewrites the cosine and the radio buttons, while editing the cosine
 * or switching a radio button recomputes the angle. Handlers are detached whenever a control is
 * set from code, so these updates do not set each other off. The send button writes the angle
 * back, issues a direct command, and opens SendingState when the reply contains "true".
 */
using System;
using System.Windows.Forms;
using TitanConnection.Doc;
using TitanConnection.USS;

namespace PMUvis
{
    public partial class StaticCosPhi : Form
    {
        public StaticCosPhi()
        {
            InitializeComponent();

            try
            {
                // The raw value is divided by 100, so -1250 becomes -12.50. A value outside ±30
                // makes setting Value throw, and the catch below reports that error.
                nudStaticPhaseShift.Value = Convert.ToInt16(Device.Instance.Server.GetParameter(1166, 0)) / 100m;
                AdjustStaticCos(nudStaticPhaseShift.Value);
                AdjustCheckboxes(nudStaticPhaseShift.Value);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, GlobalResources.Branding.ConfigurationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }

        private void StaticPhaseShift_ValueChanged(object sender, EventArgs e)
        {
            AdjustCheckboxes(nudStaticPhaseShift.Value);
            AdjustStaticCos(nudStaticPhaseShift.Value);
        }

        private void AdjustStaticCos(decimal value)
        {
            // Cosine is symmetric, so +20 and -20 degrees both give 0.9396926208; the sign is
            // carried only by the radio buttons.
            double staticCosPhi = Math.Cos(MathUtils.DegreeToRadian(Convert.ToDouble(value)));
            staticCosPhi = Math.Abs(staticCosPhi);
            mtbStaticCosPhi.Text = Math.Round(Convert.ToDecimal(staticCosPhi),10).ToString("F10");
        }

        private void AdjustCheckboxes(decimal value)
        {
            // The handlers are detached because checking a button from code would otherwise call
            // AdjustStaticPhaseShift, which recomputes the angle from the rounded cosine text.
            rbInductive.CheckedChanged -= InductiveRadioButton_CheckedChanged;
            rbCapacitive.CheckedChanged -= CapacitiveRadioButton_CheckedChanged;

            // Zero and positive angles count as inductive; negative angles count as capacitive.
            if (value >= 0)
            {
                rbInductive.Checked = true;
            }
            else
            {
                rbCapacitive.Checked = true;
            }

            rbInductive.CheckedChanged += InductiveRadioButton_CheckedChanged;
            rbCapacitive.CheckedChanged += CapacitiveRadioButton_CheckedChanged;
        }

        private void AdjustStaticPhaseShift()
        {
            try
            {
                // Detached so that setting Value below does not call
                // StaticPhaseShift_ValueChanged, which would rewrite the cosine text and the radio
                // buttons.
                nudStaticPhaseShift.ValueChanged -= StaticPhaseShift_ValueChanged;

                // The text is parsed with the current culture. Non-numeric text throws a
                // FormatException, which the catch below handles.
                double cosPhi = Convert.ToDouble(mtbStaticCosPhi.Text);
                if(cosPhi > 1)
                {
                    cosPhi = 1;
                }
                // Acos returns 0 to 180 degrees, so this result is never negative; the sign is
                // applied afterwards from the radio buttons. For example, 0.9 gives 25.84 degrees,
                // which becomes -25.84 when capacitive is checked.
                double staticPhaseShiftValue = Math.Round(MathUtils.RadianToDegree(Math.Acos(cosPhi)),2);
                // A cosine below cos 30° gives more than 30 degrees here: 0.5 gives 60, which is
                // clamped to 30, and the text becomes 0.8660254038.
                EnsureRange(ref staticPhaseShiftValue);

                nudStaticPhaseShift.Value = Convert.ToDecimal(staticPhaseShiftValue);
                if (rbCapacitive.Checked)
                {
                    nudStaticPhaseShift.Value *= -1;
                }

                nudStaticPhaseShift.ValueChanged += StaticPhaseShift_ValueChanged;
            }
            catch (FormatException e)
            {
                // The handler is reattached here as well, so a parse failure does not leave the
                // angle control unlinked from the cosine text.
                nudStaticPhaseShift.ValueChanged += StaticPhaseShift_ValueChanged;
                MessageBox.Show(this, e.Message, GlobalResources.Branding.ConfigurationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }            
        }

        private void EnsureRange(ref double staticPhaseShiftValue)
        {
            if (staticPhaseShiftValue < -30)
            {
                staticPhaseShiftValue = -30;
            }
            else if (staticPhaseShiftValue > 30)
            {
                staticPhaseShiftValue = 30;
            }
            // Rewrites the cosine text from the clamped angle, so the text always matches the
            // angle the control will hold.
            AdjustStaticCos(Convert.ToDecimal(staticPhaseShiftValue));
        }

        private void InductiveRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            AdjustStaticPhaseShift();
        }

        private void CapacitiveRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            AdjustStaticPhaseShift();
        }

        private void SendToAllInvertersButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            EnableFormControls(false);

            String retVal;
            try
            {
                // Stored in hundredths of a degree, as on load: -12.50 becomes -1250.
                float staticPhaseShiftValue = (float)nudStaticPhaseShift.Value * 100; //phi = static degree * 100
                ParamDoc doc = new ParamDoc();
                doc.AddNewChannel(new ParamKanal(1166, 0, staticPhaseShiftValue));
                Business.Instance.doParameterUpdate(doc, true, 72555);

                retVal = Device.Instance.Server.intern_directcall( "DORBETEC.PMU_SendConstantPhaseAngle\n");
            }
            finally
            {
                Cursor = Cursors.Default;
                EnableFormControls(true);
            }

            // A reply containing neither "true" nor "ERROR" leaves the dialog open without any
            // message.
            if (retVal.Contains("true"))
            {
               
                // The dialog is hidden while SendingState is shown modally, and then closed when
                // that window returns.
                this.Hide();
                SendingState sendingState = new SendingState();
                sendingState.ShowDialog(this);
                this.Close();
            }
            else if (retVal.Contains("ERROR"))
            {
                MessageBox.Show(this, GlobalResources.Resources.TaskNotAccepted, GlobalResources.Branding.ConfigurationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }

        }

        private void EnableFormControls(bool enabled)
        {
            rbCapacitive.Enabled = enabled;
            rbInductive.Enabled = enabled;
            nudStaticPhaseShift.Enabled = enabled;
            mtbStaticCosPhi.Enabled = enabled;
            sendToAllInvertersButton.Enabled = enabled;
        }

        private void MtbStaticCosPhi_Leave(object sender, EventArgs e)
        {
            AdjustStaticPhaseShift();
        }

        private void MtbStaticCosPhi_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter recomputes the angle immediately, without waiting for the text box to lose
            // focus.
            if (e.KeyChar == '\r')
            {
                AdjustStaticPhaseShift();
            }
        }

    }
}
