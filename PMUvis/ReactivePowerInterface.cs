/*
 * A Windows Forms dialog that loads four device settings, plots them as a line and two limit
 * markers, and writes them back in one parameter update. At startup one background worker reads
 * the settings into string and decimal fields, and the completion handler copies them into the
 * controls on the UI thread. A second worker polls two live readings once a second until the form
 * closes, using the same hand-off through fields. Edits redraw the chart, and Send snapshots the
 * control values for a third worker that saves them and closes the form if the save succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PMUvis.GlobalResources;
using PMUvis.src.GUI;
using USS = TitanConnection.USS;
using TitanConnection.Doc;
using TitanConnection.USS;
using System.Threading;

namespace PMUvis
{
  /// <summary>
  /// While a read or a save is running, the editable controls and Send are disabled so input can't
  /// race the worker.
  /// </summary>
  public class ReactivePowerInterface : Form
  {
    #region private constants
    /// <summary>
    /// Half-height of the symmetric Y axis; the two vertical limit lines are drawn across the full
    /// -yRange to +yRange span.
    /// </summary>
    private static int yRange = 3000;
    #endregion private constants
    #region private memeber
    private System.ComponentModel.IContainer components = null;
    private Label lbOffset;
    private Label label2;
    private Button buSend;
    private NumericUpDown nud_CosPhiFix;
    private Label lbGradient;
    private Label label4;
    private Label label5;
    private Label lbUpperCurrent;
    private Label label7;
    private Label lbLowerCurrent;
    private Label label1;
    private TextBox tbActualCurrent;
    private Label label3;
    private Label label6;
    private TextBox tbLastPhaseShift;
    private Label label8;
    private Chart chart;
    private NumericUpDown nudGradient;
    private NumericUpDown nudUpperCurrent;
    private NumericUpDown nudLowerCurrent;
    /// <summary>
    /// Hand-off fields: the workers fill them off the UI thread, and only the UI-thread handlers
    /// copy them into the controls.
    /// </summary>
    string nudGradientText;
    string nudUpperCurrentText;
    string nudLowerCurrentText;
    decimal nudCosPhiFixValue;
    string tbLastPhaseShiftText;
    string tbActualCurrentText;
    private BackgroundWorker currentValuesWorker;

    #endregion private member

    #region Constructor
    /// <summary>
    /// Builds the controls, sets the axis ranges and starts both workers right away, so loading and
    /// polling overlap.
    /// </summary>
    public ReactivePowerInterface()
    {
      InitializeComponent();

      chart.ChartAreas[0].AxisX.Title = "                     " + GUIresources.Current;
      chart.ChartAreas[0].AxisY.Title = "                   " + GUIresources.Angle;
      chart.ChartAreas[0].AxisY.Minimum = -yRange;
      chart.ChartAreas[0].AxisY.Maximum = yRange;

      BackgroundWorker reader = new BackgroundWorker();
      reader.DoWork += new DoWorkEventHandler(Reader_DoWork);
      reader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Reader_RunWorkerCompleted);

      // Controls stay disabled with a wait cursor until Reader_RunWorkerCompleted fills them in.
      this.Cursor = Cursors.WaitCursor;
      EnableFormControls(false);

      reader.RunWorkerAsync();

      currentValuesWorker = new BackgroundWorker();
      currentValuesWorker.WorkerSupportsCancellation = true;
      currentValuesWorker.WorkerReportsProgress = true;
      currentValuesWorker.DoWork += new DoWorkEventHandler(CurrentValuesWorker_DoWork);
      currentValuesWorker.ProgressChanged += new ProgressChangedEventHandler(CurrentValuesWorker_ProgressChanged);
      currentValuesWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CurrentValuesWorker_RunWorkerCompleted);
      currentValuesWorker.RunWorkerAsync();
      // Cancellation is only requested here; the polling loop notices it at the top of its next
      // pass, up to about one second later.
      FormClosing += (sender, e) => currentValuesWorker.CancelAsync();
    }
    #endregion Constructor

    #region CurrentValuesWorker
    /// <summary>
    /// Runs until cancelled. Each pass reads two parameters, formats them on the worker thread and
    /// reports progress so the UI thread can show them.
    /// </summary>
    private void CurrentValuesWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      while (true)
      {
        if (currentValuesWorker.CancellationPending)
        {
          e.Cancel = true;
          return;
        }
        this.tbActualCurrentText = Convert.ToSingle(USS.Device.Instance.Server.GetParameter(1230, 0)).ToString();
        this.tbLastPhaseShiftText = Convert.ToInt16(USS.Device.Instance.Server.GetParameter(1235, 0)).ToString();
        // The percentage is unused; the call only raises ProgressChanged on the UI thread, which
        // then reads the two text fields.
        currentValuesWorker.ReportProgress(0);
        Thread.Sleep(1000);
      }
    }

    private void CurrentValuesWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      this.tbActualCurrent.Text = tbActualCurrentText;
      this.tbLastPhaseShift.Text = tbLastPhaseShiftText;
    }

    /// <summary>
    /// A cancelled run ends with no error, so nothing happens. A failed parameter read shows the
    /// message and closes the form.
    /// </summary>
    private void CurrentValuesWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      if (e.Error != null)
      {
        MessageBox.Show(this, e.Error.Message, Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        Close();
      }
    }
    #endregion worker for reading the current values

    #region reader
    /// <summary>
    /// Two of the settings are stored as whole numbers, and the two currents as thousandths. For
    /// example, a stored 12500 becomes the text "12.5".
    /// </summary>
    private void Reader_DoWork(object sender, DoWorkEventArgs e)
    {
      this.nudGradientText = Convert.ToInt16(USS.Device.Instance.Server.GetParameter(1239, 0)).ToString();
      this.nudCosPhiFixValue = Convert.ToInt16(USS.Device.Instance.Server.GetParameter(1238, 0));
      this.nudUpperCurrentText = (Convert.ToInt16(USS.Device.Instance.Server.GetParameter(1232, 0)) / 1000m).ToString();
      this.nudLowerCurrentText = (Convert.ToInt16(USS.Device.Instance.Server.GetParameter(1233, 0)) / 1000m).ToString();
    }
    /// <summary>
    /// On failure the dialog closes without enabling anything. On success the loaded values go into
    /// the controls before they are enabled.
    /// </summary>
    private void Reader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      if (e.Error != null)
      {
        MessageBox.Show(this, e.Error.Message, Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        this.Close();
      }
      else
      {
        this.nudGradient.Text = this.nudGradientText;
        this.nud_CosPhiFix.Value = this.nudCosPhiFixValue;
        this.nudUpperCurrent.Text = this.nudUpperCurrentText;
        this.nudLowerCurrent.Text = this.nudLowerCurrentText;
        this.Cursor = Cursors.Default;
        EnableFormControls(true);

        // Draws the first graph; UpdateGraphKey parses the controls' Text, so it uses the values
        // just loaded.
        UpdateGraphKey();
      }
    }
    #endregion reader

    #region eventhandlers
    #region control event handlers
    private void Btn_Send_Click(object sender, EventArgs e)
    {
      StartSaving();
    }

    /// <summary>
    /// Rounds to a whole number. Assigning the rounded value raises ValueChanged again only if it
    /// differs, so the second pass changes nothing and the handler doesn't recurse.
    /// </summary>
    private void nudGradient_ValueChanged(object sender, EventArgs e)
    {
      nudGradient.Value = Math.Round(nudGradient.Value); // the device keeps whole 0.01 degree/mA units
      UpdateGraphKey();
    }

    private void nudGradient_KeyUp(object sender, KeyEventArgs e)
    {
      UpdateGraphKey();
    }

    /// <summary>
    /// On leaving the field, text that doesn't parse as a number (for example empty or "-") resets
    /// the value to 0.
    /// </summary>
    private void nudGradient_Leave(object sender, EventArgs e)
    {
      try
      {
        Convert.ToDouble(nudGradient.Text);
      }
      catch (FormatException)
      {
        nudGradient.Value = 0;
      }
    }

    /// <summary>
    /// Same rounding guard as the gradient handler, but it redraws from the committed Values rather
    /// than from the text.
    /// </summary>
    private void nud_CosPhiFix_ValueChanged(object sender, EventArgs e)
    {
      nud_CosPhiFix.Value = Math.Round(nud_CosPhiFix.Value); // the device keeps whole 0.01 degree units
      UpdateGraphValue();
    }

    private void nud_CosPhiFix_KeyUp(object sender, KeyEventArgs e)
    {
      UpdateGraphKey();
    }
    private void nud_CosPhiFix_Leave(object sender, EventArgs e)
    {
      try
      {
        Convert.ToDouble(nud_CosPhiFix.Text);
      }
      catch (FormatException)
      {
        nud_CosPhiFix.Value = 0;
      }
    }

    private void nudUpperCurrent_ValueChanged(object sender, EventArgs e)
    {
      UpdateGraphValue();
    }

    private void nudUpperCurrent_KeyUp(object sender, KeyEventArgs e)
    {
      UpdateGraphKey();
    }

    private void nudUpperCurrent_Leave(object sender, EventArgs e)
    {
      try
      {
        Convert.ToDouble(nudUpperCurrent.Text);
      }
      catch (FormatException)
      {
        nudUpperCurrent.Value = 0;
      }
    }

    private void nudLowerCurrent_KeyUp(object sender, KeyEventArgs e)
    {
      UpdateGraphKey();
    }

    private void nudLowerCurrent_ValueChanged(object sender, EventArgs e)
    {
      UpdateGraphValue();
    }

    private void nudLowerCurrent_Leave(object sender, EventArgs e)
    {
      try
      {
        Convert.ToDouble(nudLowerCurrent.Text);
      }
      catch (FormatException)
      {
        nudLowerCurrent.Value = 0;
      }
    }
    /// <summary>
    /// Cancels the polling worker. Nothing in this form restarts it, so the two read-only boxes
    /// keep their last values.
    /// </summary>
    private void ReactivePowerInterface_GiveFeedback(object sender, GiveFeedbackEventArgs e)
    {
      currentValuesWorker.CancelAsync();
    }
    #endregion control event handlers
    #endregion eventhandlers

    #region Save workers
    /// <summary>
    /// Copies the four control values into an array here, on the UI thread, because the worker must
    /// not touch the controls. The order is CosPhiFix, gradient, upper current, lower current, and
    /// SavingWorker_DoWork indexes the array in that order.
    /// </summary>
    private void StartSaving()
    {
        this.EnableFormControls(false);

        this.Cursor = Cursors.WaitCursor;

        BackgroundWorker savingWorker = new BackgroundWorker();
        savingWorker.DoWork += new DoWorkEventHandler(this.SavingWorker_DoWork);
        savingWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SavingWorker_RunWorkerCompleted);

        savingWorker.RunWorkerAsync(new decimal[] { this.nud_CosPhiFix.Value, this.nudGradient.Value, this.nudUpperCurrent.Value, this.nudLowerCurrent.Value });
    }

    /// <summary>
    /// Only the editable inputs and Send are toggled; the read-only boxes and the chart stay as
    /// they are.
    /// </summary>
    private void EnableFormControls(bool enabled)
    {
      this.nud_CosPhiFix.Enabled = enabled;
      this.nudGradient.Enabled = enabled;
      this.nudLowerCurrent.Enabled = enabled;
      this.nudUpperCurrent.Enabled = enabled;
      this.buSend.Enabled = enabled;
    }

    /// <summary>
    /// Builds one parameter document with all four channels and sends it in a single call. Any
    /// exception ends up in e.Error for the completion handler.
    /// </summary>
    private void SavingWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        ParamDoc doc = new ParamDoc();
        decimal[] values = (decimal[])e.Argument; // read by StartSaving on the UI thread

        // The cast truncates, but the ValueChanged handler has already rounded this value to a
        // whole number.
        doc.AddNewChannel(new ParamKanal(1238, 0, (int)values[0]));
        doc.AddNewChannel(new ParamKanal(1239, 0, Convert.ToInt16(values[1])));
        // Amps go back to thousandths: 12.345 becomes 12345. The control limit of ±32 gives
        // ±32000, which still fits Int16 (max 32767).
        doc.AddNewChannel(new ParamKanal(1232, 0, Convert.ToInt16(values[2] * 1000)));
        doc.AddNewChannel(new ParamKanal(1233, 0, Convert.ToInt16(values[3] * 1000)));

        Business.Instance.doParameterUpdate(doc, true, 72555);
    }

    /// <summary>
    /// Controls are re-enabled in both outcomes. After an error the dialog stays open so the user
    /// can retry, and after success it closes.
    /// </summary>
    private void SavingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        this.EnableFormControls(true);

        this.Cursor = Cursors.Default;
        if (e.Error != null)
        {
            MessageBox.Show(this, e.Error.Message, Branding.ConfigurationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }
        else
        {
            this.Close();
        }
    }
    #endregion Save Workers

    #region Graph
    /// <summary>
    /// Redraws the chart from the controls' Text, so the graph follows typing before NumericUpDown
    /// commits it to Value. The graph is a line y = Gradient·x + CosPhiFix plus red vertical
    /// markers at the upper and lower current.
    /// </summary>
    private  void UpdateGraphKey()
    {
      chart.Series.Clear();

      //get the parameter for the CosPhiFix
      double CosPhiFix;
      try
      {
        decimal cosPhiFixValue = Convert.ToDecimal(nud_CosPhiFix.Text);
        // Out-of-range text is clamped and written back. Typing 3500 into the CosPhiFix field sets
        // its Value to the 3000 maximum and plots 3000.
        if (cosPhiFixValue < nud_CosPhiFix.Minimum)
        {
          nud_CosPhiFix.Value = nud_CosPhiFix.Minimum;
          cosPhiFixValue = nud_CosPhiFix.Minimum;
        }
        if (cosPhiFixValue > nud_CosPhiFix.Maximum)
        {
          nud_CosPhiFix.Value = nud_CosPhiFix.Maximum;
          cosPhiFixValue = nud_CosPhiFix.Maximum;
        }
        CosPhiFix = Convert.ToDouble(cosPhiFixValue);
      }
      catch (FormatException)
      {
        // Unparsable text such as "" or "-" is plotted as 0, and the control is left alone.
        CosPhiFix = 0;
      }
      //get the parameter for the gradient
      double Gradient;
      try
      {
        decimal gradientValue = Convert.ToDecimal(nudGradient.Text);
        if (gradientValue < nudGradient.Minimum)
        {
          nudGradient.Value = nudGradient.Minimum;
          gradientValue = nudGradient.Minimum;
        }
        if (gradientValue > nudGradient.Maximum)
        {
          nudGradient.Value = nudGradient.Maximum;
          gradientValue = nudGradient.Maximum;
        }
        Gradient = Convert.ToDouble(gradientValue);
      }
      catch (FormatException)
      {
        Gradient = 0;
      }
      double x;
      double y;
      DataPoint p1;
      // The line is drawn only between the X axis ends, -20 and 20. With gradient 50 and offset
      // 100 the points are (-20, -900) and (20, 1100).
      x = -20;
      y = Gradient * x + CosPhiFix;
      p1 = new DataPoint(x, y);
      double xA;
      double yA;
      DataPoint p2;
      xA = 20;
      yA = Gradient * xA + CosPhiFix;
      p2 = new DataPoint(xA, yA);
      Series graph1 = new Series();
      graph1.Points.Add(p1);
      graph1.Points.Add(p2);
      graph1.Color = Color.Blue;
      graph1.ChartType = SeriesChartType.Line;

      chart.Series.Add(graph1);

      //get the parameter for the upperCurrent
      double upperCurrent;
      try
      {
        decimal upperCurrentValue = Convert.ToDecimal(nudUpperCurrent.Text);
        if (upperCurrentValue < nudUpperCurrent.Minimum)
        {
          nudUpperCurrent.Value = nudUpperCurrent.Minimum;
          upperCurrentValue = nudUpperCurrent.Minimum;
        }
        if (upperCurrentValue > nudUpperCurrent.Maximum)
        {
          nudUpperCurrent.Value = nudUpperCurrent.Maximum;
          upperCurrentValue = nudUpperCurrent.Maximum;
        }
        upperCurrent = Convert.ToDouble(upperCurrentValue);
      }
      catch (FormatException)
      {
        upperCurrent = 0;
      }
      // The controls allow ±32 A, but the marker is held inside the ±20 X axis so it stays visible
      // at the edge.
      if (upperCurrent < -20) { upperCurrent = -20; }
      if (upperCurrent > 20) { upperCurrent = 20; }
      DataPoint up1;
      // The marker spans the whole Y axis, so it shows as a full-height vertical line.
      up1 = new DataPoint(upperCurrent, -yRange);
      DataPoint up2;
      up2 = new DataPoint(upperCurrent, yRange);
      Series graph2 = new Series();
      graph2.Points.Add(up1);
      graph2.Points.Add(up2);
      graph2.Color = Color.Red;
      graph2.ChartType = SeriesChartType.Line;

      chart.Series.Add(graph2);

      //get the parameter for the lowerCurrent
      double lowerCurrent;
      try
      {
        decimal lowerCurrentValue = Convert.ToDecimal(nudLowerCurrent.Text);
        if (lowerCurrentValue < nudLowerCurrent.Minimum)
        {
          nudLowerCurrent.Value = nudLowerCurrent.Minimum;
          lowerCurrentValue = nudLowerCurrent.Minimum;
        }
        if (lowerCurrentValue > nudLowerCurrent.Maximum)
        {
          nudLowerCurrent.Value = nudLowerCurrent.Maximum;
          lowerCurrentValue = nudLowerCurrent.Maximum;
        }
        lowerCurrent = Convert.ToDouble(lowerCurrentValue);
      }
      catch (FormatException)
      {
        lowerCurrent = 0;
      }
      if (lowerCurrent < -20) { lowerCurrent = -20; }
      if (lowerCurrent > 20) { lowerCurrent = 20; }
      DataPoint down1;
      down1 = new DataPoint(lowerCurrent, -yRange);
      DataPoint down2;
      down2 = new DataPoint(lowerCurrent, yRange);
      Series graph3 = new Series();
      graph3.Points.Add(down1);
      graph3.Points.Add(down2);
      graph3.Color = Color.Red;
      graph3.ChartType = SeriesChartType.Line;

      chart.Series.Add(graph3);
    }
    
    /// <summary>
    /// Draws the same three series as UpdateGraphKey, but from the committed Values. These are
    /// already within the controls' Minimum and Maximum, so no parsing or clamping is needed.
    /// </summary>
    private void UpdateGraphValue()
    {
        chart.Series.Clear();

        //get the parameter for the CosPhiFix
        double CosPhiFix;
        CosPhiFix = Convert.ToDouble(nud_CosPhiFix.Value);

        //get the parameter for the gradient
        double Gradient;
        Gradient = Convert.ToDouble(nudGradient.Value);

        double x;
        double y;
        DataPoint p1;
        x = -20;
        y = Gradient * x + CosPhiFix;
        p1 = new DataPoint(x, y);
        double xA;
        double yA;
        DataPoint p2;
        xA = 20;
        yA = Gradient * xA + CosPhiFix;
        p2 = new DataPoint(xA, yA);
        Series graph1 = new Series();
        graph1.Points.Add(p1);
        graph1.Points.Add(p2);
        graph1.Color = Color.Blue;
        graph1.ChartType = SeriesChartType.Line;

        chart.Series.Add(graph1);

        //get the parameter for the upperCurrent
        double upperCurrent;
        upperCurrent = Convert.ToDouble(nudUpperCurrent.Value);
        // Same ±20 display clamp as in UpdateGraphKey; the stored Value keeps its wider ±32 range.
        if (upperCurrent < -20) { upperCurrent = -20; }
        if (upperCurrent > 20) { upperCurrent = 20; }
        DataPoint up1;
        up1 = new DataPoint(upperCurrent, -yRange);
        DataPoint up2;
        up2 = new DataPoint(upperCurrent, yRange); 
        Series graph2 = new Series();
        graph2.Points.Add(up1);
        graph2.Points.Add(up2);
        graph2.Color = Color.Red;
        graph2.ChartType = SeriesChartType.Line;

        chart.Series.Add(graph2);

        //get the parameter for the lowerCurrent
        double lowerCurrent;
        lowerCurrent = Convert.ToDouble(nudLowerCurrent.Value);
        if (lowerCurrent < -20) { lowerCurrent = -20; }
        if (lowerCurrent > 20) { lowerCurrent = 20; }
        DataPoint down1;
        down1 = new DataPoint(lowerCurrent, -yRange);
        DataPoint down2;
        down2 = new DataPoint(lowerCurrent, yRange);
        Series graph3 = new Series();
        graph3.Points.Add(down1);
        graph3.Points.Add(down2);
        graph3.Color = Color.Red;
        graph3.ChartType = SeriesChartType.Line;

        chart.Series.Add(graph3);
    }
    #endregion Graph

    /// <summary>
    /// Creates the controls and applies their localized resources. It sets the input ranges, ±3000
    /// for CosPhiFix, ±1000 for gradient and ±32 for both currents, and wires each input's
    /// ValueChanged, KeyUp and Leave handlers. The chart's X axis is fixed at -20 to 20 with ticks
    /// every 5. The diagonal Series1 is only shown until the first redraw clears all series, and
    /// the constructor replaces the axis titles with localized ones.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReactivePowerInterface));
      System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
      System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
      System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(-20D, -3000D);
      System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(20D, 3000D);
      this.lbOffset = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.buSend = new System.Windows.Forms.Button();
      this.nud_CosPhiFix = new System.Windows.Forms.NumericUpDown();
      this.lbGradient = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.lbUpperCurrent = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.lbLowerCurrent = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.tbActualCurrent = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.tbLastPhaseShift = new System.Windows.Forms.TextBox();
      this.label8 = new System.Windows.Forms.Label();
      this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
      this.nudGradient = new System.Windows.Forms.NumericUpDown();
      this.nudUpperCurrent = new System.Windows.Forms.NumericUpDown();
      this.nudLowerCurrent = new System.Windows.Forms.NumericUpDown();
      ((System.ComponentModel.ISupportInitialize)(this.nud_CosPhiFix)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudGradient)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudUpperCurrent)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudLowerCurrent)).BeginInit();
      this.SuspendLayout();
      // 
      // lbOffset
      // 
      resources.ApplyResources(this.lbOffset, "lbOffset");
      this.lbOffset.Name = "lbOffset";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // buSend
      // 
      resources.ApplyResources(this.buSend, "buSend");
      this.buSend.Name = "buSend";
      this.buSend.UseVisualStyleBackColor = true;
      this.buSend.Click += new System.EventHandler(this.Btn_Send_Click);
      // 
      // nud_CosPhiFix
      // 
      this.nud_CosPhiFix.DecimalPlaces = 2;
      resources.ApplyResources(this.nud_CosPhiFix, "nud_CosPhiFix");
      this.nud_CosPhiFix.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
      this.nud_CosPhiFix.Minimum = new decimal(new int[] {
            3000,
            0,
            0,
            -2147483648});
      this.nud_CosPhiFix.Name = "nud_CosPhiFix";
      this.nud_CosPhiFix.ValueChanged += new System.EventHandler(this.nud_CosPhiFix_ValueChanged);
      this.nud_CosPhiFix.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nud_CosPhiFix_KeyUp);
      this.nud_CosPhiFix.Leave += new System.EventHandler(this.nud_CosPhiFix_Leave);
      // 
      // lbGradient
      // 
      resources.ApplyResources(this.lbGradient, "lbGradient");
      this.lbGradient.Name = "lbGradient";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // lbUpperCurrent
      // 
      resources.ApplyResources(this.lbUpperCurrent, "lbUpperCurrent");
      this.lbUpperCurrent.Name = "lbUpperCurrent";
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      // 
      // lbLowerCurrent
      // 
      resources.ApplyResources(this.lbLowerCurrent, "lbLowerCurrent");
      this.lbLowerCurrent.Name = "lbLowerCurrent";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // tbActualCurrent
      // 
      resources.ApplyResources(this.tbActualCurrent, "tbActualCurrent");
      this.tbActualCurrent.Name = "tbActualCurrent";
      this.tbActualCurrent.ReadOnly = true;
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // tbLastPhaseShift
      // 
      resources.ApplyResources(this.tbLastPhaseShift, "tbLastPhaseShift");
      this.tbLastPhaseShift.Name = "tbLastPhaseShift";
      this.tbLastPhaseShift.ReadOnly = true;
      // 
      // label8
      // 
      resources.ApplyResources(this.label8, "label8");
      this.label8.Name = "label8";
      // 
      // chart
      // 
      chartArea1.AxisX.Crossing = 0D;
      chartArea1.AxisX.Interval = 5D;
      chartArea1.AxisX.MajorGrid.Enabled = false;
      chartArea1.AxisX.MajorGrid.Interval = 0D;
      chartArea1.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
      chartArea1.AxisX.MajorTickMark.Interval = 5D;
      chartArea1.AxisX.Maximum = 20D;
      chartArea1.AxisX.Minimum = -20D;
      chartArea1.AxisX.Title = "               Current";
      chartArea1.AxisY.Crossing = 0D;
      chartArea1.AxisY.MajorGrid.Enabled = false;
      chartArea1.AxisY.MajorGrid.Interval = 0D;
      chartArea1.AxisY.MajorGrid.IntervalOffset = 0D;
      chartArea1.AxisY.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
      chartArea1.AxisY.MajorTickMark.Interval = 1000D;
      chartArea1.AxisY.MajorTickMark.IntervalOffset = 0D;
      chartArea1.AxisY.Title = "               Angle";
      chartArea1.BackImageWrapMode = System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Scaled;
      chartArea1.Name = "ChartArea1";
      this.chart.ChartAreas.Add(chartArea1);
      resources.ApplyResources(this.chart, "chart");
      this.chart.Name = "chart";
      series1.ChartArea = "ChartArea1";
      series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
      series1.Name = "Series1";
      series1.Points.Add(dataPoint1);
      series1.Points.Add(dataPoint2);
      this.chart.Series.Add(series1);
      // 
      // nudGradient
      // 
      this.nudGradient.DecimalPlaces = 2;
      resources.ApplyResources(this.nudGradient, "nudGradient");
      this.nudGradient.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.nudGradient.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
      this.nudGradient.Name = "nudGradient";
      this.nudGradient.ValueChanged += new System.EventHandler(this.nudGradient_ValueChanged);
      this.nudGradient.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudGradient_KeyUp);
      this.nudGradient.Leave += new System.EventHandler(this.nudGradient_Leave);
      // 
      // nudUpperCurrent
      // 
      this.nudUpperCurrent.DecimalPlaces = 3;
      resources.ApplyResources(this.nudUpperCurrent, "nudUpperCurrent");
      this.nudUpperCurrent.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
      this.nudUpperCurrent.Minimum = new decimal(new int[] {
            32,
            0,
            0,
            -2147483648});
      this.nudUpperCurrent.Name = "nudUpperCurrent";
      this.nudUpperCurrent.ValueChanged += new System.EventHandler(this.nudUpperCurrent_ValueChanged);
      this.nudUpperCurrent.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudUpperCurrent_KeyUp);
      this.nudUpperCurrent.Leave += new System.EventHandler(this.nudUpperCurrent_Leave);
      // 
      // nudLowerCurrent
      // 
      this.nudLowerCurrent.DecimalPlaces = 3;
      resources.ApplyResources(this.nudLowerCurrent, "nudLowerCurrent");
      this.nudLowerCurrent.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
      this.nudLowerCurrent.Minimum = new decimal(new int[] {
            32,
            0,
            0,
            -2147483648});
      this.nudLowerCurrent.Name = "nudLowerCurrent";
      this.nudLowerCurrent.ValueChanged += new System.EventHandler(this.nudLowerCurrent_ValueChanged);
      this.nudLowerCurrent.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudLowerCurrent_KeyUp);
      this.nudLowerCurrent.Leave += new System.EventHandler(this.nudLowerCurrent_Leave);
      // 
      // ReactivePowerInterface
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.nudLowerCurrent);
      this.Controls.Add(this.nudUpperCurrent);
      this.Controls.Add(this.nudGradient);
      this.Controls.Add(this.chart);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.tbLastPhaseShift);
      this.Controls.Add(this.label8);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.tbActualCurrent);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.lbLowerCurrent);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.lbUpperCurrent);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.lbGradient);
      this.Controls.Add(this.nud_CosPhiFix);
      this.Controls.Add(this.buSend);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.lbOffset);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.Name = "ReactivePowerInterface";
      this.ShowInTaskbar = false;
      this.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.ReactivePowerInterface_GiveFeedback);
      ((System.ComponentModel.ISupportInitialize)(this.nud_CosPhiFix)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudGradient)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudUpperCurrent)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudLowerCurrent)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }


    #region Component Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Disposes the component container only when called from Dispose() rather than a finalizer;
      // base.Dispose then releases the form and its child controls.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion Component Designer generated code
  }
}
