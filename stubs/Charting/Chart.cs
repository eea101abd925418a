/*
 * Stand-in for System.Windows.Forms.DataVisualization, whose Mono build throws
 * NotImplementedException. It holds only what FenlaRix1Inspection's Form1 uses and paints
 * plainly: the chart area, its grid, and each series as a line whose points are placed by their
 * index. An axis' Maximum and Minimum are NaN until set, meaning a range taken from the data; once
 * the chart has been drawn their getters give the range it was drawn with.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line }

    public enum ChartColorPalette { EarthTones, Fire }

    public class Chart : Control, ISupportInitialize
    {
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public List<Legend> Legends { get; } = new List<Legend>();
        public List<Series> Series { get; } = new List<Series>();
        public ChartColorPalette Palette { get; set; }

        public Chart()
        {
            DoubleBuffered = true;
        }

        public void BeginInit() { }

        /// <summary>Repaints whenever a point of a series comes or goes.</summary>
        public void EndInit()
        {
            // Only series already in the list at EndInit repaint when their points change; the
            // library chart repaints for any series, whenever it was added.
            foreach (Series series in Series)
                series.Points.Changed += Invalidate;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0) return;
            // Only the first chart area is painted, and every series is drawn into it whatever its
            // ChartArea name; legends, AxisX and ChartType are never drawn or read, unlike the
            // library.
            ChartArea area = ChartAreas[0];
            var plot = new Rectangle(60, 10, Math.Max(1, Width - 70), Math.Max(1, Height - 20));
            using (var back = new SolidBrush(area.BackColor)) e.Graphics.FillRectangle(back, plot);

            List<double> values = Series.SelectMany(s => s.Points.Select(p => p.YValues[0])).ToList();
            double min = area.AxisY.Minimum, max = area.AxisY.Maximum;
            if (!area.AxisY.IsMinimumSet) min = values.Count > 0 ? values.Min() : 0;
            if (!area.AxisY.IsMaximumSet) max = values.Count > 0 ? values.Max() : 1;
            if (max <= min) max = min + 1;
            area.AxisY.Drawn(min, max);

            using (var grid = new Pen(area.AxisY.MajorGrid.LineColor))
            {
                for (int i = 0; i <= 4; i++)
                {
                    int y = plot.Bottom - i * plot.Height / 4;
                    e.Graphics.DrawLine(grid, plot.Left, y, plot.Right, y);
                    // Format is used as a composite format around {0}, so a numeric format such as
                    // "N2" that the library accepts would be printed here as its literal text.
                    string label = string.Format(area.AxisY.LabelStyle.Format ?? "{0}", min + i * (max - min) / 4);
                    e.Graphics.DrawString(label, Font, Brushes.Black, 2, y - Font.Height / 2);
                }
            }
            using (var border = new Pen(area.BorderColor)) e.Graphics.DrawRectangle(border, plot);

            Color[] colors = Palette == ChartColorPalette.Fire
                ? new[] { Color.Gold, Color.Red } : new[] { Color.Orange, Color.SandyBrown };
            for (int s = 0; s < Series.Count; s++)
            {
                List<DataPoint> points = Series[s].Points;
                if (points.Count < 2) continue;
                PointF[] line = points.Select((p, i) => new PointF(
                    plot.Left + (float)i * plot.Width / (points.Count - 1),
                    plot.Bottom - (float)((p.YValues[0] - min) / (max - min) * plot.Height))).ToArray();
                using (var pen = new Pen(colors[s % colors.Length], Series[s].BorderWidth))
                    e.Graphics.DrawLines(pen, line);
            }
        }
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Axis
    {
        private double maximum = double.NaN, minimum = double.NaN;
        private double drawnMaximum = double.NaN, drawnMinimum = double.NaN;

        public Grid MajorGrid { get; } = new Grid();
        public LabelStyle LabelStyle { get; } = new LabelStyle();

        public double Maximum
        {
            get { return IsMaximumSet ? maximum : drawnMaximum; }
            set { maximum = value; }
        }

        public double Minimum
        {
            get { return IsMinimumSet ? minimum : drawnMinimum; }
            set { minimum = value; }
        }

        internal bool IsMaximumSet { get { return !double.IsNaN(maximum); } }
        internal bool IsMinimumSet { get { return !double.IsNaN(minimum); } }

        internal void Drawn(double min, double max)
        {
            drawnMinimum = min;
            drawnMaximum = max;
        }
    }

    public class Grid
    {
        public Color LineColor { get; set; }
    }

    public class LabelStyle
    {
        public string Format { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; } = 1;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPoint
    {
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : List<DataPoint>
    {
        internal event Action Changed;

        public void AddXY(double xValue, double yValue)
        {
            // The x value is dropped and points are placed by their index, whereas the library
            // keeps the x value.
            Add(new DataPoint { YValues = new[] { yValue } });
            Changed?.Invoke();
        }

        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            Changed?.Invoke();
        }
    }
}
