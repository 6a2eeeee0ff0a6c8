// Stand-in for System.Windows.Forms.DataVisualization.Charting: Mono's assembly is an empty shell,
// so the monitor forms get this plain Chart with only what they use, drawing each series as lines
// scaled to the range of the data.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Line
    }

    public class Grid
    {
        public double Interval { get; set; }
    }

    public class Axis
    {
        public Grid MajorGrid { get; } = new Grid();
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
    }

    public class DataPointCollection
    {
        internal readonly List<double> X = new List<double>();
        internal readonly List<double> Y = new List<double>();
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public void AddXY(double x, double y)
        {
            X.Add(x);
            Y.Add(y);
            series.Chart?.Invalidate();
        }

        public void Clear()
        {
            X.Clear();
            Y.Clear();
            series.Chart?.Invalidate();
        }
    }

    public class Series
    {
        internal Chart Chart;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart chart;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        public Series this[string name] => this.First(s => s.Name == name);

        public Series Add(string name)
        {
            var series = new Series { Name = name };
            Add(series);
            return series;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            chart.Invalidate();
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            Series = new SeriesCollection(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// ChartAreas is a plain List here rather than the library's ChartAreaCollection, so areas
        /// cannot be looked up by name.
        /// </summary>
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public SeriesCollection Series { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Draws every series as a blue polyline scaled to the combined range of all points,
        /// ignoring ChartType, ChartArea and Grid.Interval; the library's Chart also draws axes,
        /// gridlines and labels and colours each series from a palette.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool finite(double v) => !double.IsNaN(v) && !double.IsInfinity(v);
            // The log of a zero IQ sample is -Infinity; such points are left out.
            var lines = Series.Select(s => s.Points.X.Zip(s.Points.Y, (x, y) => (X: x, Y: y))
                .Where(p => finite(p.X) && finite(p.Y)).ToList()).ToList();
            var all = lines.SelectMany(l => l).ToList();
            if (all.Count == 0)
            {
                return;
            }
            double x0 = all.Min(p => p.X), x1 = all.Max(p => p.X);
            double y0 = all.Min(p => p.Y), y1 = all.Max(p => p.Y);
            double width = Math.Max(x1 - x0, 1e-12), height = Math.Max(y1 - y0, 1e-12);
            RectangleF area = new RectangleF(4, 4, ClientSize.Width - 8, ClientSize.Height - 8);
            foreach (var line in lines.Where(p => p.Count > 1))
            {
                e.Graphics.DrawLines(Pens.Blue, line.Select(p => new PointF(
                    area.Left + (float)((p.X - x0) / width * area.Width),
                    area.Bottom - (float)((p.Y - y0) / height * area.Height))).ToArray());
            }
        }
    }
}
