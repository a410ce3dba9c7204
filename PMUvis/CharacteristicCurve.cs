/*
 * Lets the user view and edit eleven rows of phase-shift values for one device parameter, each
 * kept in step with a cos(φ) value and a lagging/leading choice, and plots the rows as a curve.
 * The constructor sets up the chart axes and starts a background worker that reads the parameter's
 * eleven indices. When the worker finishes, the values are clamped, written into the rows, and the
 * edit handlers are attached. Edits go through PhaseShiftModified, CosPhiModified or TypeModified,
 * which update the row's other controls, and UpdateChart then redraws every point. The send button
 * writes all eleven phase shifts back in hundredths of a degree.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PMUvis.src.GUI;
using TitanConnection.Doc;

namespace PMUvis
{
	public class CharacteristicCurve : Form
	{

		/// <summary>
		/// Parameter number that is read and written; the row number 0..10 is used as its index on
		/// both the read and the write side.
		/// </summary>
		private ushort parameter;

		/// <summary>
		/// Per-row values shown in the read-only text boxes and used, divided by 100, as chart X
		/// positions. Every loop reads indices 0..10, so the array needs at least eleven entries.
		/// </summary>
		private int[] rated;

		/// <summary>
		/// Name passed to the direct call made after the parameter update in
		/// SendToAllInvertersButton_Click.
		/// </summary>
		private string specialFunctionName;

		/// <summary>
		/// The row arrays below are filled by InitFormControls and map row index 0..10 to the
		/// designer controls numbered 1..11. They must exist before EnableFormControls or any
		/// handler runs.
		/// </summary>
		private TextBox[] tbRatedPercents;


		private ComboBox[] cboType;

		private NumericUpDown[] nudCosPhi;

		private NumericUpDown[] nudPhaseShift;

		/// <summary>
		/// Written by the background worker and read only once, on completion, to fill the rows.
		/// Later edits live only in the controls.
		/// </summary>
		private decimal[] phaseShiftValues;

		/// <summary>
		/// Released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Designer-created controls. Each set numbered 1 to 11 forms one row of the table.
		/// </summary>
		private System.Windows.Forms.Button sendToAllInvertersButton;

		private System.Windows.Forms.DataVisualization.Charting.Chart chart;

		private System.Windows.Forms.TextBox tbRated1;

		private System.Windows.Forms.ComboBox cboType1;

		private System.Windows.Forms.NumericUpDown nudCosPhi1;

		private System.Windows.Forms.NumericUpDown nudPhaseShift1;

		private System.Windows.Forms.Label lblType;

		private System.Windows.Forms.Label lblCosPhi;

		private System.Windows.Forms.Label lblPhaseShift;

		private System.Windows.Forms.Label lblRated;

		private System.Windows.Forms.NumericUpDown nudPhaseShift2;

		private System.Windows.Forms.ComboBox cboType2;

		private System.Windows.Forms.TextBox tbRated2;

		private System.Windows.Forms.NumericUpDown nudCosPhi2;

		private System.Windows.Forms.NumericUpDown nudPhaseShift3;

		private System.Windows.Forms.NumericUpDown nudCosPhi3;

		private System.Windows.Forms.ComboBox cboType3;

		private System.Windows.Forms.TextBox tbRated3;

		private System.Windows.Forms.NumericUpDown nudPhaseShift4;

		private System.Windows.Forms.NumericUpDown nudCosPhi4;

		private System.Windows.Forms.ComboBox cboType4;

		private System.Windows.Forms.TextBox tbRated4;

		private System.Windows.Forms.NumericUpDown nudPhaseShift5;

		private System.Windows.Forms.NumericUpDown nudCosPhi5;

		private System.Windows.Forms.ComboBox cboType5;

		private System.Windows.Forms.TextBox tbRated5;

		private System.Windows.Forms.NumericUpDown nudPhaseShift6;

		private System.Windows.Forms.NumericUpDown nudCosPhi6;

		private System.Windows.Forms.ComboBox cboType6;

		private System.Windows.Forms.TextBox tbRated6;

		private System.Windows.Forms.NumericUpDown nudPhaseShift7;

		private System.Windows.Forms.NumericUpDown nudCosPhi7;

		private System.Windows.Forms.ComboBox cboType7;

		private System.Windows.Forms.TextBox tbRated7;

		private System.Windows.Forms.NumericUpDown nudPhaseShift8;

		private System.Windows.Forms.NumericUpDown nudCosPhi8;

		private System.Windows.Forms.ComboBox cboType8;

		private System.Windows.Forms.TextBox tbRated8;

		private System.Windows.Forms.NumericUpDown nudPhaseShift9;

		private System.Windows.Forms.NumericUpDown nudCosPhi9;

		private System.Windows.Forms.ComboBox cboType9;

		private System.Windows.Forms.TextBox tbRated9;

		private System.Windows.Forms.NumericUpDown nudPhaseShift10;

		private System.Windows.Forms.NumericUpDown nudCosPhi10;

		private System.Windows.Forms.ComboBox cboType10;

		private System.Windows.Forms.TextBox tbRated10;

		private System.Windows.Forms.NumericUpDown nudPhaseShift11;

		private System.Windows.Forms.NumericUpDown nudCosPhi11;

		private System.Windows.Forms.ComboBox cboType11;

		private System.Windows.Forms.TextBox tbRated11;

		public CharacteristicCurve(string ratedCharacteristicText, string ratedText, ushort parameter, int[] rated, string specialFunctionName, string xAxisTitle, double crossing, double interval)
		{
			// InitFormControls must follow InitializeComponent because it copies the control
			// references that the designer code creates.
			InitializeComponent();
			InitFormControls();

			this.lblRated.Text = ratedText;
			this.parameter = parameter;
			this.rated = rated;
			this.specialFunctionName = specialFunctionName;
			this.phaseShiftValues = new decimal[11];
			// "ChartArea1" is the name given in InitializeComponent. The X range covers ten
			// intervals from the crossing point. For example, crossing 0 and interval 0.1 give a
			// range of 0 to 1, with the axis title label spanning 0.9 to 1.0.
			this.chart.ChartAreas["ChartArea1"].AxisX.Crossing = crossing;
			this.chart.ChartAreas["ChartArea1"].AxisX.Interval = interval;
			this.chart.ChartAreas["ChartArea1"].AxisX.IntervalOffset = 0;
			this.chart.ChartAreas[0].AxisX.Minimum = crossing;
			this.chart.ChartAreas[0].AxisX.Maximum = crossing + 10 * interval;
			// Overwrites the designer's placeholder text in the first custom label of the X axis.
			this.chart.ChartAreas[0].AxisX.CustomLabels[0].Text = xAxisTitle;
			this.chart.ChartAreas[0].AxisX.CustomLabels[0].FromPosition = crossing + 9 * interval;
			this.chart.ChartAreas[0].AxisX.CustomLabels[0].ToPosition = crossing + 10 * interval;

			// The ±0.2 Y range leaves room for the designer's Y labels at ±0.15, because
			// UpdateChart caps each deviation at 0.15.
			this.chart.ChartAreas[0].AxisY.Maximum = 0.2;
			this.chart.ChartAreas[0].AxisY.Minimum = -0.2;
			this.chart.ChartAreas[0].AxisY.Interval = 0.15;
			this.chart.ChartAreas[0].AxisY.IntervalOffset = 0.05;

			this.Text = ratedCharacteristicText;

			// The parameter reads run off the UI thread, so the controls stay disabled with a wait
			// cursor until the completion handler re-enables them. If a read fails, the completion
			// handler shows the error and closes the form.
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += new DoWorkEventHandler(LoadingWorker_DoWork);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LoadingWorker_RunWorkerCompleted);

			this.Cursor = Cursors.WaitCursor;
			EnableFormControls(false);
			worker.RunWorkerAsync();
		}

		/// <summary>
		/// Collects the individually named designer controls into arrays so the rest of the class
		/// can loop by row. Each combo box gets its own array because the data source object is per
		/// list.
		/// </summary>
		private void InitFormControls()
		{
			tbRatedPercents = new TextBox[11];
			tbRatedPercents[0] = tbRated1;
			tbRatedPercents[1] = tbRated2;
			tbRatedPercents[2] = tbRated3;
			tbRatedPercents[3] = tbRated4;
			tbRatedPercents[4] = tbRated5;
			tbRatedPercents[5] = tbRated6;
			tbRatedPercents[6] = tbRated7;
			tbRatedPercents[7] = tbRated8;
			tbRatedPercents[8] = tbRated9;
			tbRatedPercents[9] = tbRated10;
			tbRatedPercents[10] = tbRated11;

			cboType = new ComboBox[11];
			cboType[0] = cboType1;
			cboType[1] = cboType2;
			cboType[2] = cboType3;
			cboType[3] = cboType4;
			cboType[4] = cboType5;
			cboType[5] = cboType6;
			cboType[6] = cboType7;
			cboType[7] = cboType8;
			cboType[8] = cboType9;
			cboType[9] = cboType10;
			cboType[10] = cboType11;
			cboType[0].DataSource = new string[2] { GUIresources.Lagging, GUIresources.Leading };
			cboType[1].DataSource = new string[2] { GUIresources.Lagging, GUIresources.Leading };
			cboType[2].DataSource = new string[2] { GUIresources.Lagging, GUIresources.Leading };
			cboType[3].DataSource = new string[2] { GUIresources.Lagging, GUIresources.Leading };
			cboType[4].DataSource = new string[2] { GUIresources.Lagging, GUIresources.Leading };
			cboType[5].DataSource = new string[2] { GUIresources.Lagging, GUIresources.Leading };
			cboType[6].DataSource = new string[2] { GUIresources.Lagging, GUIresources.Leading };
			cboType[7].DataSource = new string[2] { GUIresources.Lagging, GUIresources.Leading };
			cboType[8].DataSource = new string[2] { GUIresources.Lagging, GUIresources.Leading };
			cboType[9].DataSource = new string[2] { GUIresources.Lagging, GUIresources.Leading };
			cboType[10].DataSource = new string[2] { GUIresources.Lagging, GUIresources.Leading };

			nudCosPhi = new NumericUpDown[11];
			nudCosPhi[0] = nudCosPhi1;
			nudCosPhi[1] = nudCosPhi2;
			nudCosPhi[2] = nudCosPhi3;
			nudCosPhi[3] = nudCosPhi4;
			nudCosPhi[4] = nudCosPhi5;
			nudCosPhi[5] = nudCosPhi6;
			nudCosPhi[6] = nudCosPhi7;
			nudCosPhi[7] = nudCosPhi8;
			nudCosPhi[8] = nudCosPhi9;
			nudCosPhi[9] = nudCosPhi10;
			nudCosPhi[10] = nudCosPhi11;

			nudPhaseShift = new NumericUpDown[11];
			nudPhaseShift[0] = nudPhaseShift1;
			nudPhaseShift[1] = nudPhaseShift2;
			nudPhaseShift[2] = nudPhaseShift3;
			nudPhaseShift[3] = nudPhaseShift4;
			nudPhaseShift[4] = nudPhaseShift5;
			nudPhaseShift[5] = nudPhaseShift6;
			nudPhaseShift[6] = nudPhaseShift7;
			nudPhaseShift[7] = nudPhaseShift8;
			nudPhaseShift[8] = nudPhaseShift9;
			nudPhaseShift[9] = nudPhaseShift10;
			nudPhaseShift[10] = nudPhaseShift11;
		}

		/// <summary>
		/// Locks or unlocks every row, the send button and the chart together.
		/// </summary>
		private void EnableFormControls(bool enabled)
		{
			for (int row = 0; row < 11; row++)
			{
				tbRatedPercents[row].Enabled = enabled;
				cboType[row].Enabled = enabled;
				nudCosPhi[row].Enabled = enabled;
				nudPhaseShift[row].Enabled = enabled;
			}

			sendToAllInvertersButton.Enabled = enabled;
			chart.Enabled = enabled;
		}

		/// <summary>
		/// Runs on the worker thread and touches no controls. A raw value of 1250 is stored as
		/// 12.5. An exception from GetParameter ends the loop and reaches the completion handler
		/// through e.Error.
		/// </summary>
		private void LoadingWorker_DoWork(object sender, DoWorkEventArgs e)
		{

			for (ushort row = 0; row < 11; row++)
			{
				int value = Convert.ToInt32(TitanConnection.USS.Device.Instance.Server.GetParameter(parameter, row));
				phaseShiftValues[row] = Convert.ToDecimal(value / 100.0);
			}
		}

		/// <summary>
		/// BackgroundWorker raises this on the thread that started it, here the UI thread, so
		/// controls can be written.
		/// </summary>
		private void LoadingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				MessageBox.Show(this, e.Error.Message, GlobalResources.Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.Close();
				return;
			}

			for (ushort row = 0; row < 11; row++)
			{
				// Clamps out-of-range values to the control's limits before assignment, because
				// NumericUpDown.Value rejects anything outside its Minimum and Maximum. A message
				// is shown for each clamped row.
				if (phaseShiftValues[row] > nudPhaseShift[row].Maximum)
				{
					phaseShiftValues[row] = nudPhaseShift[row].Maximum;
					MessageBox.Show(this, GlobalResources.Resources.InvalidCosPhiValue, GlobalResources.Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else if (phaseShiftValues[row] < nudPhaseShift[row].Minimum)
				{
					phaseShiftValues[row] = nudPhaseShift[row].Minimum;
					MessageBox.Show(this, GlobalResources.Resources.InvalidCosPhiValue, GlobalResources.Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				AddDataRow(row, rated[row], phaseShiftValues[row]);
			}
			UpdateChart();
			this.Cursor = Cursors.Default;
			EnableFormControls(true);
		}

		/// <summary>
		/// Fills one row and then attaches its handlers. The order matters: setting Value and
		/// SelectedIndex before subscribing keeps the initial fill from triggering the
		/// cross-updates. For example, a phase shift of -25.84 selects index 1 and gives a cos of
		/// about 0.9.
		/// </summary>
		private void AddDataRow(int row, int rated, decimal phaseShift)
		{
			tbRatedPercents[row].Text = rated.ToString();
			nudPhaseShift[row].Value = phaseShift;
			if (phaseShift >= 0)
			{
				cboType[row].SelectedIndex = 0;
			}
			else
			{
				cboType[row].SelectedIndex = 1;
			}
			double phaseShiftDouble = Convert.ToDouble(phaseShift);
			double cos = Math.Cos(MathUtils.DegreeToRadian(phaseShiftDouble));
			nudCosPhi[row].Value = Convert.ToDecimal(Math.Round(cos, 10));
			nudPhaseShift[row].KeyUp += NudPhaseShift_KeyUp;
			nudPhaseShift[row].ValueChanged += NudPhaseShift_ValueChanged;
			nudPhaseShift[row].Leave += NudPhaseShift_Leave;
			nudCosPhi[row].KeyUp += NudCosPhi_KeyUp;
			nudCosPhi[row].ValueChanged += NudCosPhi_ValueChanged;
			nudCosPhi[row].Leave += NudCosPhi_Leave;
			cboType[row].SelectedIndexChanged += CboType_SelectedIndexChanged;
		}

		/// <summary>
		/// Reads Text rather than Value because the typed text is not yet committed to Value while
		/// keys are pressed. Text that cannot be parsed, including empty text, counts as 0.
		/// </summary>
		private void NudPhaseShift_KeyUp(object sender, KeyEventArgs e)
		{
			NumericUpDown nudPhaseShift = (NumericUpDown)sender;
			int row = GetRow(sender);
			double phaseShift;
			try
			{
				phaseShift = Convert.ToDouble(nudPhaseShift.Text);
			}
			catch (FormatException)
			{
				phaseShift = 0;
			}
			PhaseShiftModified(row, phaseShift);
			UpdateChart();
		}

		private void NudPhaseShift_ValueChanged(object sender, EventArgs e)
		{
			NumericUpDown nudPhaseShift = (NumericUpDown)sender;
			int row = GetRow(sender);
			double phaseShift;
			try
			{
				phaseShift = Convert.ToDouble(nudPhaseShift.Text);
			}
			catch (FormatException)
			{
				phaseShift = 0;
			}
			PhaseShiftModified(row, phaseShift);
			UpdateChart();
		}

		/// <summary>
		/// On leaving with text that cannot be parsed, the control is also reset to 0 so its
		/// display matches what was applied.
		/// </summary>
		private void NudPhaseShift_Leave(object sender, EventArgs e)
		{
			NumericUpDown nudPhaseShift = (NumericUpDown)sender;
			int row = GetRow(sender);
			double phaseShift;
			try
			{
				phaseShift = Convert.ToDouble(nudPhaseShift.Text);
			}
			catch (FormatException)
			{
				phaseShift = 0;
				nudPhaseShift.Value = 0;
			}
			PhaseShiftModified(row, phaseShift);
			UpdateChart();
		}

		/// <summary>
		/// Only the sign of the phase shift changes here. cos(φ) is even, so the cos box stays
		/// valid.
		/// </summary>
		private void CboType_SelectedIndexChanged(object sender, EventArgs e)
		{
			int row = GetRow(sender);
			decimal phaseShift = nudPhaseShift[row].Value;
			TypeModified(row, phaseShift);
			UpdateChart();
		}

		private void NudCosPhi_KeyUp(object sender, KeyEventArgs e)
		{
			NumericUpDown nudCosPhi = (NumericUpDown)sender;
			int row = GetRow(sender);
			double cos;
			try
			{
				cos = Convert.ToDouble(nudCosPhi.Text);
			}
			catch (FormatException)
			{
				cos = 0;
			}
			CosPhiModified(row, cos);
			UpdateChart();
		}

		private void NudCosPhi_ValueChanged(object sender, EventArgs e)
		{
			NumericUpDown nudCosPhi = (NumericUpDown)sender;
			int row = GetRow(sender);
			double cos;
			try
			{
				cos = Convert.ToDouble(nudCosPhi.Text);
			}
			catch (FormatException)
			{
				cos = 0;
			}
			CosPhiModified(row, cos);
			UpdateChart();
		}

		/// <summary>
		/// After the update, cos is recomputed from the phase shift, which CosPhiModified rounded
		/// to two decimals, so the display snaps to a consistent pair. For example, entering 0.9
		/// stores 25.84 and shows cos(25.84°). Text that cannot be parsed resets the cos box to
		/// 0.85.
		/// </summary>
		private void NudCosPhi_Leave(object sender, EventArgs e)
		{
			NumericUpDown nudCosPhiSender = (NumericUpDown)sender;
			int row = GetRow(sender);

			double cos;
			try
			{
				cos = Convert.ToDouble(nudCosPhiSender.Text);
			}
			catch (FormatException)
			{
				cos = 0.85;
				nudCosPhi[row].Value = 0.85M;
			}
			CosPhiModified(row, cos);
			decimal phaseShift = nudPhaseShift[row].Value;
			cos = Math.Cos(MathUtils.DegreeToRadian(Convert.ToDouble(phaseShift)));
			nudCosPhi[row].Value = Convert.ToDecimal(Math.Round(cos, 10));
			UpdateChart();
		}

		/// <summary>
		/// Sends every row in hundredths of a degree, for example -12.34 becomes -1234, with one
		/// channel per row index. It then makes the named call. A result containing "true" hides
		/// this form behind a modal status dialog and then closes it. "ERROR" shows a message, and
		/// any other result leaves the form open.
		/// </summary>
		private void SendToAllInvertersButton_Click(object sender, EventArgs e)
		{
			ParamDoc doc = new ParamDoc();
			for (ushort row = 0; row < 11; row++)
			{
				decimal phaseShift = nudPhaseShift[row].Value;
				phaseShift *= 100;
				int phaseShiftInt = Convert.ToInt32(phaseShift);
				doc.AddNewChannel(new ParamKanal(parameter, row, phaseShiftInt));
			}
			Business.Instance.doParameterUpdate(doc, true, 72555);
			String result = TitanConnection.USS.Device.Instance.Server.intern_directcall(specialFunctionName);
			if (result.Contains("true"))
			{
				this.Hide();
				new SendingState().ShowDialog(this);
				this.Close();
			}
			else if (result.Contains("ERROR"))
			{
				MessageBox.Show(this, GlobalResources.Resources.TaskNotAccepted, GlobalResources.Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Clamps in place. NaN passes both comparisons unchanged.
		/// </summary>
		private void EnsureRange(ref double value, int min, int max)
		{
			if (value < min)
			{
				value = min;
			}
			if (value > max)
			{
				value = max;
			}
		}

		/// <summary>
		/// The cos and type handlers are detached while their controls are set. Otherwise, setting
		/// nudCosPhi.Value would run CosPhiModified and rewrite the phase shift from a rounded cos,
		/// and setting SelectedIndex would run TypeModified. Zero counts as lagging (index 0).
		/// </summary>
		private void PhaseShiftModified(int row, double phaseShift)
		{
			cboType[row].SelectedIndexChanged -= CboType_SelectedIndexChanged;
			nudCosPhi[row].ValueChanged -= NudCosPhi_ValueChanged;
			EnsureRange(ref phaseShift, -30, 30);
			double cos = Math.Cos(MathUtils.DegreeToRadian(phaseShift));
			nudCosPhi[row].Value = Convert.ToDecimal(Math.Round(cos, 10));
			if (phaseShift >= 0)
			{
				cboType[row].SelectedIndex = 0;
			}
			else
			{
				cboType[row].SelectedIndex = 1;
			}
			cboType[row].SelectedIndexChanged += CboType_SelectedIndexChanged;
			nudCosPhi[row].ValueChanged += NudCosPhi_ValueChanged;

		}

		/// <summary>
		/// Acos returns 0 to 180 degrees, so the sign comes from the type box: leading (index 1)
		/// negates it. For example, a cos of 0.9 gives 25.84, or -25.84 when leading. The
		/// phase-shift ValueChanged handler is detached so that setting Value does not run
		/// PhaseShiftModified.
		/// </summary>
		private void CosPhiModified(int row, double cos)
		{
			nudPhaseShift[row].ValueChanged -= NudPhaseShift_ValueChanged;
			nudCosPhi[row].ValueChanged -= NudCosPhi_ValueChanged;
			EnsureRange(ref cos, 0, 1);
			double phaseShift = Math.Round(MathUtils.RadianToDegree(Math.Acos(cos)), 2);
			int index = cboType[row].SelectedIndex;
			if (index == 1)
			{//Leading
				phaseShift *= -1;
			}
			EnsureRange(ref phaseShift, -30, 30);
			nudPhaseShift[row].Value = Convert.ToDecimal(phaseShift);
			nudPhaseShift[row].ValueChanged += NudPhaseShift_ValueChanged;
			nudCosPhi[row].ValueChanged += NudCosPhi_ValueChanged;
		}

		/// <summary>
		/// Flips the sign only when it disagrees with the selected type. The phase-shift handler is
		/// detached so the flip does not run PhaseShiftModified, which would reset the type from
		/// the sign.
		/// </summary>
		private void TypeModified(int row, decimal phaseShift)
		{
			nudPhaseShift[row].ValueChanged -= NudPhaseShift_ValueChanged;

			switch (cboType[row].SelectedIndex)
			{
				case 0:
					if (phaseShift < 0)
					{
						phaseShift *= -1;
						nudPhaseShift[row].Value = phaseShift;
					}
					break;
				case 1:
					if (phaseShift > 0)
					{
						phaseShift *= -1;
						nudPhaseShift[row].Value = phaseShift;
					}
					break;
			}

			nudPhaseShift[row].ValueChanged += NudPhaseShift_ValueChanged;
		}

		/// <summary>
		/// Finds the row by reference comparison across the row arrays. It returns -1 when the
		/// sender belongs to no row.
		/// </summary>
		private int GetRow(Object sender)
		{
			if (sender is NumericUpDown)
			{
				for (int row = 0; row < 11; row++)
				{
					if (nudPhaseShift[row] == sender)
					{
						return row;
					}
					if (nudCosPhi[row] == sender)
					{
						return row;
					}
				}
			}
			else if (sender is ComboBox)
			{
				for (int row = 0; row < 11; row++)
				{
					if (cboType[row] == sender)
					{
						return row;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Rebuilds the series from scratch on every edit. Each point's Y value is the deviation 1
		/// - cos, capped at 0.15 and negated for leading rows. For example, a cos of 0.9 leading at
		/// rated 50 plots (0.5, -0.1), and a cos of 0.8 is capped to ±0.15. Text that cannot be
		/// parsed counts as 0 and is therefore capped.
		/// </summary>
		private void UpdateChart()
		{
			this.chart.Series[0].Points.Clear();
			for (int i = 0; i < 11; i++)
			{
				double cos;
				try
				{
					cos = Convert.ToDouble(nudCosPhi[i].Text);
				}
				catch (FormatException)
				{
					cos = 0;
				}
				cos = Math.Abs(1 - cos);
				if (cos > 0.15)
				{
					cos = 0.15;
				}
				int index = cboType[i].SelectedIndex;
				if (index == 1)
				{//GUIresources.Leading
					cos *= -1;
				}

				DataPoint dataPoint = new DataPoint(rated[i] / 100.0, cos);
				this.chart.Series[0].Points.Add(dataPoint);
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

		/// <summary>
		/// Designer layout. The constructor depends on the chart area named "ChartArea1", on the
		/// first X-axis custom label and on Series[0] defined here. The rated text boxes are
		/// read-only, and the type boxes are drop-down lists, so SelectedIndex stays 0 or 1.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CharacteristicCurve));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel1 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel2 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel3 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel4 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel5 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel6 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel7 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.sendToAllInvertersButton = new System.Windows.Forms.Button();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tbRated1 = new System.Windows.Forms.TextBox();
            this.cboType1 = new System.Windows.Forms.ComboBox();
            this.nudCosPhi1 = new System.Windows.Forms.NumericUpDown();
            this.nudPhaseShift1 = new System.Windows.Forms.NumericUpDown();
            this.lblType = new System.Windows.Forms.Label();
            this.lblCosPhi = new System.Windows.Forms.Label();
            this.lblPhaseShift = new System.Windows.Forms.Label();
            this.lblRated = new System.Windows.Forms.Label();
            this.nudPhaseShift2 = new System.Windows.Forms.NumericUpDown();
            this.cboType2 = new System.Windows.Forms.ComboBox();
            this.tbRated2 = new System.Windows.Forms.TextBox();
            this.nudCosPhi2 = new System.Windows.Forms.NumericUpDown();
            this.nudPhaseShift3 = new System.Windows.Forms.NumericUpDown();
            this.nudCosPhi3 = new System.Windows.Forms.NumericUpDown();
            this.cboType3 = new System.Windows.Forms.ComboBox();
            this.tbRated3 = new System.Windows.Forms.TextBox();
            this.nudPhaseShift4 = new System.Windows.Forms.NumericUpDown();
            this.nudCosPhi4 = new System.Windows.Forms.NumericUpDown();
            this.cboType4 = new System.Windows.Forms.ComboBox();
            this.tbRated4 = new System.Windows.Forms.TextBox();
            this.nudPhaseShift5 = new System.Windows.Forms.NumericUpDown();
            this.nudCosPhi5 = new System.Windows.Forms.NumericUpDown();
            this.cboType5 = new System.Windows.Forms.ComboBox();
            this.tbRated5 = new System.Windows.Forms.TextBox();
            this.nudPhaseShift6 = new System.Windows.Forms.NumericUpDown();
            this.nudCosPhi6 = new System.Windows.Forms.NumericUpDown();
            this.cboType6 = new System.Windows.Forms.ComboBox();
            this.tbRated6 = new System.Windows.Forms.TextBox();
            this.nudPhaseShift7 = new System.Windows.Forms.NumericUpDown();
            this.nudCosPhi7 = new System.Windows.Forms.NumericUpDown();
            this.cboType7 = new System.Windows.Forms.ComboBox();
            this.tbRated7 = new System.Windows.Forms.TextBox();
            this.nudPhaseShift8 = new System.Windows.Forms.NumericUpDown();
            this.nudCosPhi8 = new System.Windows.Forms.NumericUpDown();
            this.cboType8 = new System.Windows.Forms.ComboBox();
            this.tbRated8 = new System.Windows.Forms.TextBox();
            this.nudPhaseShift9 = new System.Windows.Forms.NumericUpDown();
            this.nudCosPhi9 = new System.Windows.Forms.NumericUpDown();
            this.cboType9 = new System.Windows.Forms.ComboBox();
            this.tbRated9 = new System.Windows.Forms.TextBox();
            this.nudPhaseShift10 = new System.Windows.Forms.NumericUpDown();
            this.nudCosPhi10 = new System.Windows.Forms.NumericUpDown();
            this.cboType10 = new System.Windows.Forms.ComboBox();
            this.tbRated10 = new System.Windows.Forms.TextBox();
            this.nudPhaseShift11 = new System.Windows.Forms.NumericUpDown();
            this.nudCosPhi11 = new System.Windows.Forms.NumericUpDown();
            this.cboType11 = new System.Windows.Forms.ComboBox();
            this.tbRated11 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi11)).BeginInit();
            this.SuspendLayout();
            // 
            // sendToAllInvertersButton
            // 
            resources.ApplyResources(this.sendToAllInvertersButton, "sendToAllInvertersButton");
            this.sendToAllInvertersButton.Name = "sendToAllInvertersButton";
            this.sendToAllInvertersButton.UseVisualStyleBackColor = true;
            this.sendToAllInvertersButton.Click += new System.EventHandler(this.SendToAllInvertersButton_Click);
            // 
            // chart
            // 
            chartArea1.AxisX.ArrowStyle = System.Windows.Forms.DataVisualization.Charting.AxisArrowStyle.Triangle;
            chartArea1.AxisX.Crossing = 0D;
            customLabel1.RowIndex = 1;
            customLabel1.Text = "Please Set";
            chartArea1.AxisX.CustomLabels.Add(customLabel1);
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisX.TitleAlignment = System.Drawing.StringAlignment.Far;
            chartArea1.AxisY.ArrowStyle = System.Windows.Forms.DataVisualization.Charting.AxisArrowStyle.Triangle;
            chartArea1.AxisY.Crossing = 0D;
            customLabel2.ForeColor = System.Drawing.Color.Black;
            customLabel2.FromPosition = 0.05D;
            customLabel2.Text = GUIresources.Lagging;
            customLabel2.ToPosition = 0.14D;
            customLabel3.ForeColor = System.Drawing.Color.Black;
            customLabel3.FromPosition = -0.14D;
            customLabel3.Text = GUIresources.Leading;
            customLabel3.ToPosition = -0.05D;
            customLabel4.FromPosition = 0.16D;
            customLabel4.Text = "Cos \n(φ)";
            customLabel4.ToPosition = 0.2D;
            customLabel5.FromPosition = -0.05D;
            customLabel5.Text = "1";
            customLabel5.ToPosition = 0.05D;
            customLabel6.FromPosition = -0.16D;
            customLabel6.Text = "0.85";
            customLabel6.ToPosition = -0.14D;
            customLabel7.FromPosition = 0.14D;
            customLabel7.Text = "0.85";
            customLabel7.ToPosition = 0.16D;
            chartArea1.AxisY.CustomLabels.Add(customLabel2);
            chartArea1.AxisY.CustomLabels.Add(customLabel3);
            chartArea1.AxisY.CustomLabels.Add(customLabel4);
            chartArea1.AxisY.CustomLabels.Add(customLabel5);
            chartArea1.AxisY.CustomLabels.Add(customLabel6);
            chartArea1.AxisY.CustomLabels.Add(customLabel7);
            chartArea1.AxisY.Interval = 0.15D;
            chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisY.TitleAlignment = System.Drawing.StringAlignment.Far;
            chartArea1.Name = "ChartArea1";
            this.chart.ChartAreas.Add(chartArea1);
            resources.ApplyResources(this.chart, "chart");
            this.chart.Name = "chart";
            series1.BorderWidth = 3;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Name = "Series1";
            this.chart.Series.Add(series1);
            // 
            // tbRated1
            // 
            resources.ApplyResources(this.tbRated1, "tbRated1");
            this.tbRated1.Name = "tbRated1";
            this.tbRated1.ReadOnly = true;
            // 
            // cboType1
            // 
            this.cboType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType1.FormattingEnabled = true;
            resources.ApplyResources(this.cboType1, "cboType1");
            this.cboType1.Name = "cboType1";
            // 
            // nudCosPhi1
            // 
            this.nudCosPhi1.DecimalPlaces = 10;
            resources.ApplyResources(this.nudCosPhi1, "nudCosPhi1");
            this.nudCosPhi1.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCosPhi1.Minimum = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            this.nudCosPhi1.Name = "nudCosPhi1";
            this.nudCosPhi1.Value = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            // 
            // nudPhaseShift1
            // 
            this.nudPhaseShift1.DecimalPlaces = 2;
            this.nudPhaseShift1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nudPhaseShift1, "nudPhaseShift1");
            this.nudPhaseShift1.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudPhaseShift1.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.nudPhaseShift1.Name = "nudPhaseShift1";
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // lblCosPhi
            // 
            resources.ApplyResources(this.lblCosPhi, "lblCosPhi");
            this.lblCosPhi.Name = "lblCosPhi";
            // 
            // lblPhaseShift
            // 
            resources.ApplyResources(this.lblPhaseShift, "lblPhaseShift");
            this.lblPhaseShift.Name = "lblPhaseShift";
            // 
            // lblRated
            // 
            resources.ApplyResources(this.lblRated, "lblRated");
            this.lblRated.Name = "lblRated";
            // 
            // nudPhaseShift2
            // 
            this.nudPhaseShift2.DecimalPlaces = 2;
            this.nudPhaseShift2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nudPhaseShift2, "nudPhaseShift2");
            this.nudPhaseShift2.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudPhaseShift2.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.nudPhaseShift2.Name = "nudPhaseShift2";
            // 
            // cboType2
            // 
            this.cboType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType2.FormattingEnabled = true;
            resources.ApplyResources(this.cboType2, "cboType2");
            this.cboType2.Name = "cboType2";
            // 
            // tbRated2
            // 
            resources.ApplyResources(this.tbRated2, "tbRated2");
            this.tbRated2.Name = "tbRated2";
            this.tbRated2.ReadOnly = true;
            // 
            // nudCosPhi2
            // 
            this.nudCosPhi2.DecimalPlaces = 10;
            resources.ApplyResources(this.nudCosPhi2, "nudCosPhi2");
            this.nudCosPhi2.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCosPhi2.Minimum = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            this.nudCosPhi2.Name = "nudCosPhi2";
            this.nudCosPhi2.Value = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            // 
            // nudPhaseShift3
            // 
            this.nudPhaseShift3.DecimalPlaces = 2;
            this.nudPhaseShift3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nudPhaseShift3, "nudPhaseShift3");
            this.nudPhaseShift3.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudPhaseShift3.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.nudPhaseShift3.Name = "nudPhaseShift3";
            // 
            // nudCosPhi3
            // 
            this.nudCosPhi3.DecimalPlaces = 10;
            resources.ApplyResources(this.nudCosPhi3, "nudCosPhi3");
            this.nudCosPhi3.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCosPhi3.Minimum = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            this.nudCosPhi3.Name = "nudCosPhi3";
            this.nudCosPhi3.Value = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            // 
            // cboType3
            // 
            this.cboType3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType3.FormattingEnabled = true;
            resources.ApplyResources(this.cboType3, "cboType3");
            this.cboType3.Name = "cboType3";
            // 
            // tbRated3
            // 
            resources.ApplyResources(this.tbRated3, "tbRated3");
            this.tbRated3.Name = "tbRated3";
            this.tbRated3.ReadOnly = true;
            // 
            // nudPhaseShift4
            // 
            this.nudPhaseShift4.DecimalPlaces = 2;
            this.nudPhaseShift4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nudPhaseShift4, "nudPhaseShift4");
            this.nudPhaseShift4.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudPhaseShift4.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.nudPhaseShift4.Name = "nudPhaseShift4";
            // 
            // nudCosPhi4
            // 
            this.nudCosPhi4.DecimalPlaces = 10;
            resources.ApplyResources(this.nudCosPhi4, "nudCosPhi4");
            this.nudCosPhi4.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCosPhi4.Minimum = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            this.nudCosPhi4.Name = "nudCosPhi4";
            this.nudCosPhi4.Value = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            // 
            // cboType4
            // 
            this.cboType4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType4.FormattingEnabled = true;
            resources.ApplyResources(this.cboType4, "cboType4");
            this.cboType4.Name = "cboType4";
            // 
            // tbRated4
            // 
            resources.ApplyResources(this.tbRated4, "tbRated4");
            this.tbRated4.Name = "tbRated4";
            this.tbRated4.ReadOnly = true;
            // 
            // nudPhaseShift5
            // 
            this.nudPhaseShift5.DecimalPlaces = 2;
            this.nudPhaseShift5.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nudPhaseShift5, "nudPhaseShift5");
            this.nudPhaseShift5.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudPhaseShift5.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.nudPhaseShift5.Name = "nudPhaseShift5";
            // 
            // nudCosPhi5
            // 
            this.nudCosPhi5.DecimalPlaces = 10;
            resources.ApplyResources(this.nudCosPhi5, "nudCosPhi5");
            this.nudCosPhi5.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCosPhi5.Minimum = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            this.nudCosPhi5.Name = "nudCosPhi5";
            this.nudCosPhi5.Value = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            // 
            // cboType5
            // 
            this.cboType5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType5.FormattingEnabled = true;
            resources.ApplyResources(this.cboType5, "cboType5");
            this.cboType5.Name = "cboType5";
            // 
            // tbRated5
            // 
            resources.ApplyResources(this.tbRated5, "tbRated5");
            this.tbRated5.Name = "tbRated5";
            this.tbRated5.ReadOnly = true;
            // 
            // nudPhaseShift6
            // 
            this.nudPhaseShift6.DecimalPlaces = 2;
            this.nudPhaseShift6.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nudPhaseShift6, "nudPhaseShift6");
            this.nudPhaseShift6.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudPhaseShift6.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.nudPhaseShift6.Name = "nudPhaseShift6";
            // 
            // nudCosPhi6
            // 
            this.nudCosPhi6.DecimalPlaces = 10;
            resources.ApplyResources(this.nudCosPhi6, "nudCosPhi6");
            this.nudCosPhi6.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCosPhi6.Minimum = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            this.nudCosPhi6.Name = "nudCosPhi6";
            this.nudCosPhi6.Value = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            // 
            // cboType6
            // 
            this.cboType6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType6.FormattingEnabled = true;
            resources.ApplyResources(this.cboType6, "cboType6");
            this.cboType6.Name = "cboType6";
            // 
            // tbRated6
            // 
            resources.ApplyResources(this.tbRated6, "tbRated6");
            this.tbRated6.Name = "tbRated6";
            this.tbRated6.ReadOnly = true;
            // 
            // nudPhaseShift7
            // 
            this.nudPhaseShift7.DecimalPlaces = 2;
            this.nudPhaseShift7.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nudPhaseShift7, "nudPhaseShift7");
            this.nudPhaseShift7.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudPhaseShift7.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.nudPhaseShift7.Name = "nudPhaseShift7";
            // 
            // nudCosPhi7
            // 
            this.nudCosPhi7.DecimalPlaces = 10;
            resources.ApplyResources(this.nudCosPhi7, "nudCosPhi7");
            this.nudCosPhi7.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCosPhi7.Minimum = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            this.nudCosPhi7.Name = "nudCosPhi7";
            this.nudCosPhi7.Value = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            // 
            // cboType7
            // 
            this.cboType7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType7.FormattingEnabled = true;
            resources.ApplyResources(this.cboType7, "cboType7");
            this.cboType7.Name = "cboType7";
            // 
            // tbRated7
            // 
            resources.ApplyResources(this.tbRated7, "tbRated7");
            this.tbRated7.Name = "tbRated7";
            this.tbRated7.ReadOnly = true;
            // 
            // nudPhaseShift8
            // 
            this.nudPhaseShift8.DecimalPlaces = 2;
            this.nudPhaseShift8.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nudPhaseShift8, "nudPhaseShift8");
            this.nudPhaseShift8.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudPhaseShift8.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.nudPhaseShift8.Name = "nudPhaseShift8";
            // 
            // nudCosPhi8
            // 
            this.nudCosPhi8.DecimalPlaces = 10;
            resources.ApplyResources(this.nudCosPhi8, "nudCosPhi8");
            this.nudCosPhi8.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCosPhi8.Minimum = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            this.nudCosPhi8.Name = "nudCosPhi8";
            this.nudCosPhi8.Value = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            // 
            // cboType8
            // 
            this.cboType8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType8.FormattingEnabled = true;
            resources.ApplyResources(this.cboType8, "cboType8");
            this.cboType8.Name = "cboType8";
            // 
            // tbRated8
            // 
            resources.ApplyResources(this.tbRated8, "tbRated8");
            this.tbRated8.Name = "tbRated8";
            this.tbRated8.ReadOnly = true;
            // 
            // nudPhaseShift9
            // 
            this.nudPhaseShift9.DecimalPlaces = 2;
            this.nudPhaseShift9.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nudPhaseShift9, "nudPhaseShift9");
            this.nudPhaseShift9.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudPhaseShift9.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.nudPhaseShift9.Name = "nudPhaseShift9";
            // 
            // nudCosPhi9
            // 
            this.nudCosPhi9.DecimalPlaces = 10;
            resources.ApplyResources(this.nudCosPhi9, "nudCosPhi9");
            this.nudCosPhi9.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCosPhi9.Minimum = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            this.nudCosPhi9.Name = "nudCosPhi9";
            this.nudCosPhi9.Value = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            // 
            // cboType9
            // 
            this.cboType9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType9.FormattingEnabled = true;
            resources.ApplyResources(this.cboType9, "cboType9");
            this.cboType9.Name = "cboType9";
            // 
            // tbRated9
            // 
            resources.ApplyResources(this.tbRated9, "tbRated9");
            this.tbRated9.Name = "tbRated9";
            this.tbRated9.ReadOnly = true;
            // 
            // nudPhaseShift10
            // 
            this.nudPhaseShift10.DecimalPlaces = 2;
            this.nudPhaseShift10.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nudPhaseShift10, "nudPhaseShift10");
            this.nudPhaseShift10.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudPhaseShift10.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.nudPhaseShift10.Name = "nudPhaseShift10";
            // 
            // nudCosPhi10
            // 
            this.nudCosPhi10.DecimalPlaces = 10;
            resources.ApplyResources(this.nudCosPhi10, "nudCosPhi10");
            this.nudCosPhi10.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCosPhi10.Minimum = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            this.nudCosPhi10.Name = "nudCosPhi10";
            this.nudCosPhi10.Value = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            // 
            // cboType10
            // 
            this.cboType10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType10.FormattingEnabled = true;
            resources.ApplyResources(this.cboType10, "cboType10");
            this.cboType10.Name = "cboType10";
            // 
            // tbRated10
            // 
            resources.ApplyResources(this.tbRated10, "tbRated10");
            this.tbRated10.Name = "tbRated10";
            this.tbRated10.ReadOnly = true;
            // 
            // nudPhaseShift11
            // 
            this.nudPhaseShift11.DecimalPlaces = 2;
            this.nudPhaseShift11.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nudPhaseShift11, "nudPhaseShift11");
            this.nudPhaseShift11.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudPhaseShift11.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.nudPhaseShift11.Name = "nudPhaseShift11";
            // 
            // nudCosPhi11
            // 
            this.nudCosPhi11.DecimalPlaces = 10;
            resources.ApplyResources(this.nudCosPhi11, "nudCosPhi11");
            this.nudCosPhi11.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCosPhi11.Minimum = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            this.nudCosPhi11.Name = "nudCosPhi11";
            this.nudCosPhi11.Value = new decimal(new int[] {
            85,
            0,
            0,
            131072});
            // 
            // cboType11
            // 
            this.cboType11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType11.FormattingEnabled = true;
            resources.ApplyResources(this.cboType11, "cboType11");
            this.cboType11.Name = "cboType11";
            // 
            // tbRated11
            // 
            resources.ApplyResources(this.tbRated11, "tbRated11");
            this.tbRated11.Name = "tbRated11";
            this.tbRated11.ReadOnly = true;
            // 
            // CharacteristicCurve
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nudPhaseShift11);
            this.Controls.Add(this.nudCosPhi11);
            this.Controls.Add(this.cboType11);
            this.Controls.Add(this.tbRated11);
            this.Controls.Add(this.nudPhaseShift10);
            this.Controls.Add(this.nudCosPhi10);
            this.Controls.Add(this.cboType10);
            this.Controls.Add(this.tbRated10);
            this.Controls.Add(this.nudPhaseShift9);
            this.Controls.Add(this.nudCosPhi9);
            this.Controls.Add(this.cboType9);
            this.Controls.Add(this.tbRated9);
            this.Controls.Add(this.nudPhaseShift8);
            this.Controls.Add(this.nudCosPhi8);
            this.Controls.Add(this.cboType8);
            this.Controls.Add(this.tbRated8);
            this.Controls.Add(this.nudPhaseShift7);
            this.Controls.Add(this.nudCosPhi7);
            this.Controls.Add(this.cboType7);
            this.Controls.Add(this.tbRated7);
            this.Controls.Add(this.nudPhaseShift6);
            this.Controls.Add(this.nudCosPhi6);
            this.Controls.Add(this.cboType6);
            this.Controls.Add(this.tbRated6);
            this.Controls.Add(this.nudPhaseShift5);
            this.Controls.Add(this.nudCosPhi5);
            this.Controls.Add(this.cboType5);
            this.Controls.Add(this.tbRated5);
            this.Controls.Add(this.nudPhaseShift4);
            this.Controls.Add(this.nudCosPhi4);
            this.Controls.Add(this.cboType4);
            this.Controls.Add(this.tbRated4);
            this.Controls.Add(this.nudPhaseShift3);
            this.Controls.Add(this.nudCosPhi3);
            this.Controls.Add(this.cboType3);
            this.Controls.Add(this.tbRated3);
            this.Controls.Add(this.nudCosPhi2);
            this.Controls.Add(this.nudPhaseShift2);
            this.Controls.Add(this.cboType2);
            this.Controls.Add(this.tbRated2);
            this.Controls.Add(this.lblRated);
            this.Controls.Add(this.lblPhaseShift);
            this.Controls.Add(this.lblCosPhi);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.nudPhaseShift1);
            this.Controls.Add(this.nudCosPhi1);
            this.Controls.Add(this.cboType1);
            this.Controls.Add(this.tbRated1);
            this.Controls.Add(this.chart);
            this.Controls.Add(this.sendToAllInvertersButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CharacteristicCurve";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPhaseShift11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCosPhi11)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
