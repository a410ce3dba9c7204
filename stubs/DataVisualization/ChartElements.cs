// Stand-in for System.Windows.Forms.DataVisualization, which Mono does not implement (adding a ChartArea throws
// NotImplementedException) and no NuGet package serves for net48. Only the types and members that
// ReactivePowerInterface and CharacteristicCurve use; no designer support, no serialization.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line = 3 }
    public enum DateTimeIntervalType { Auto = 0 }
    public enum ChartImageWrapMode { Tile = 0, Scaled = 4 }
    public enum AxisArrowStyle { None = 0, Triangle = 1 }
    public enum ChartDashStyle { NotSet = 0, Dash = 1, Solid = 5 }
    public enum IntervalAutoMode { FixedCount = 0, VariableCount = 1 }

    /// <summary>A collection that tells its chart when it changes, so the chart repaints.</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        internal Action Changed;
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class ChartAreaCollection : ChartElementCollection<ChartArea>
    {
        public ChartArea this[string name]
        {
            get
            {
                foreach (ChartArea area in this)
                    if (area.Name == name) return area;
                throw new ArgumentException("No chart area named '" + name + "'.");
            }
        }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        protected override void InsertItem(int index, Series item)
        {
            item.Points.Changed = () => Changed?.Invoke();
            base.InsertItem(index, item);
        }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint> { }

    public class CustomLabelsCollection : ChartElementCollection<CustomLabel> { }

    public class ChartArea
    {
        public string Name { get; set; } = "";
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public ChartImageWrapMode BackImageWrapMode { get; set; }
    }

    public class Axis
    {
        public string Title { get; set; } = "";
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        /// <summary>Value on this axis where the other axis crosses it; NaN = at the minimum.</summary>
        public double Crossing { get; set; } = double.NaN;
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        /// <summary>
        /// ArrowStyle, like IntervalAutoMode, is stored but never drawn here; the library draws an
        /// arrow at the end of the axis for Triangle.
        /// </summary>
        public AxisArrowStyle ArrowStyle { get; set; }
        public Grid MajorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public CustomLabelsCollection CustomLabels { get; } = new CustomLabelsCollection();
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public double Interval { get; set; } = double.NaN;
        public double IntervalOffset { get; set; } = double.NaN;
        public DateTimeIntervalType IntervalType { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    public class TickMark : Grid { }

    public class CustomLabel
    {
        public string Text { get; set; } = "";
        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public int RowIndex { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
    }

    public class Series
    {
        public string Name { get; set; } = "";
        /// <summary>Name of the chart area it is drawn in; empty or unknown = the first one.</summary>
        public string ChartArea { get; set; } = "";
        /// <summary>
        /// Every series is painted as a line whatever this is set to, and it defaults to Line; in
        /// the library the default is Column and drawing follows the chart type.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public Color Color { get; set; } = Color.Empty;
        public int BorderWidth { get; set; } = 1;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new[] { yValue }; }
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }
}
