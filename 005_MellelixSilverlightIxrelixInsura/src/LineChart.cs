using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using System.Diagnostics;
using System.Text;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs {

    /// <summary>
    /// A line chart.
    /// </summary>
    public class LineChart : XYChart {
        #region Constructors

        /// <summary>
        /// Creates a line chart.
        /// </summary>
        public LineChart() {
            // Required to initialize variables
            InitControls();
            // Create an instance name and register it.
            WebApplication.Current.RegisterScriptableObject(GetInstanceName(), this);
            // Scaling and the first draw wait for Loaded, since canvas sizes are taken from the
            // loaded XAML.
            Loaded += new EventHandler(LineChart_Loaded);
            // Cleared so the first Draw builds the legend; DrawLegends sets it and ReDraw clears
            // it again.
            legendsDrawn = false;
        }
        #endregion
        #region Loaded event

        void LineChart_Loaded(object sender, EventArgs e) {
            _dataCanvas.MouseMove += new MouseEventHandler(_dataCanvas_MouseMove);
            ScaleToSize();
            Draw();
        }

        void _dataCanvas_MouseMove(object sender, MouseEventArgs e) {
            Point p = e.GetPosition(_dataCanvas);
            // Only the cursor line matching the current mode follows the mouse, in data-canvas
            // coordinates.
            switch (_mouseCursor) {
                case LineCursor.HorizontalLine:
                    _cursor.SetValue(Canvas.TopProperty, p.Y);
                    break;
                case LineCursor.VerticalLine:
                    _cursor.SetValue(Canvas.LeftProperty, p.X);

                    // DEBUG CODE
                    foreach (PointSeriesLineData d in InternalSeries) {
                        Point l = e.GetPosition(d.Path);
                        Debug.WriteLine("Hit at " + d.Series.Name + ": " + l.ToString());
                    }
                    break;
            }
        }
        #endregion
        #region Public accessible methods

        /// <summary>
        /// Adds a new series to the existing graph.
        /// </summary>
        /// <param name="seriesName">The name of the series.</param>
        /// <param name="s">A string of comma delimited X,Y points.</param>
        [Scriptable]
        public void AddSeries(string seriesName, string s) {
            // CreateSeries fills this instance through the ref parameter; it clears Points first,
            // so it must be a fresh object.
            PointSeries ps = new PointSeries();
            CreateSeries(seriesName, s, ref ps);
            // A series without points is dropped, as BarGraph does.
            if (ps.Points.Count == 0) return;
            // Add the new series.
            InternalSeries.Add(new PointSeriesLineData(ps));
            // Redraw.
            ReDraw();
        }

        public void AddSeries(PointSeries s) {
            // Add the new series.
            InternalSeries.Add(new PointSeriesLineData(s));
            // Redraw.
            ReDraw();
        }

        /// <summary>
        /// Clears the graph. If the series passed in is not null or empty, will clear
        /// only that series. Otherwise will clear the whole graph.
        /// </summary>
        /// <param name="series">Name of series to clear.</param>
        [Scriptable]
        public void Clear(string series) {
            // A null or empty name clears every series; otherwise only the first series with that
            // exact name goes, and the loop stops at once so the list is never enumerated after
            // removal.
            if (series != null && series != string.Empty) {
                foreach (PointSeriesLineData p in InternalSeries) {
                    if (p.Series.Name == series) {
                        InternalSeries.Remove(p);
                        break;
                    }
                }
            } else InternalSeries.Clear();
            // Redraws in both cases; with no series left, Draw returns early and only the cleared
            // canvases remain.
            ReDraw();
        }

        /// <summary>
        /// Creates a new point series.
        /// </summary>
        /// <param name="seriesName">The name of the series.</param>
        /// <param name="s">String of comma delimited points.</param>
        /// <param name="pointseries">Returns the new point series.</param>
        /// <seealso cref="PointSeries"/>
        public static void CreateSeries(string seriesName, string s, ref PointSeries pointseries) {

            // Parse graph point data.
            string[] points = s.Split(new char[] { ',' });
            // Bounds start at the opposite infinities so the first point sets them; with no
            // complete pair they stay infinite.
            double minX = double.PositiveInfinity;
            double minY = double.PositiveInfinity;
            double maxX = double.NegativeInfinity;
            double maxY = double.NegativeInfinity;

            pointseries.Points.Clear();
            // Values are read in X,Y pairs, so an odd trailing value is ignored. For example
            // "1,5,2,7,3" gives points (1,5) and (2,7).
            for (int i = 0; i < points.Length - 1; i += 2) {
                double x = Convert.ToDouble(points[i], CultureInfo.InvariantCulture);
                double y = Convert.ToDouble(points[i + 1], CultureInfo.InvariantCulture);
                pointseries.Points.Add(new Point(x, y));

                minX = Math.Min(x, minX);
                maxX = Math.Max(x, maxX);
                minY = Math.Min(y, minY);
                maxY = Math.Max(y, maxY);
            }

            pointseries.MaxX = maxX;
            pointseries.MaxY = maxY;
            pointseries.MinX = minX;
            pointseries.MinY = minY;
            pointseries.Name = seriesName;
        }
        #endregion
        #region Protected methods
        
        /// <summary>
        /// Order matters: a series' index picks its brush in both the legend and the plot.
        /// </summary>
        protected List<PointSeriesLineData> InternalSeries { get { return _series; } }

        /// <summary>
        /// Calculates the scale of the Y-Axis in pixels per value according to the 
        /// data values. We calculate the scale using the highest and lowest points in 
        /// the graph and map that range (max-min)top px in the graph to height px in the 
        /// screen, thus each px in the screen represents (max-min)/height px in the graph.
        /// </summary>
        protected void GetScale(List<PointSeriesLineData> series,
            double plotSpaceWidth, double height, double xLabelWidth, double yLabelHeight,
            out double scaleX, out double scaleY, out double startX, out double endX,
            out double startY, out double endY) {

            // Overall bounds are folded from each series' cached Min/Max values rather than from
            // the points themselves.
            double startPointX = double.PositiveInfinity;
            double startPointY = double.PositiveInfinity;
            double maxPointX = double.NegativeInfinity;
            double maxPointY = double.NegativeInfinity;

            // Calculate maximum and minimum data values by looping through the series and 
            // noting the maximum and minimum X and Y values.
            foreach (PointSeriesLineData d in series) {
                PointSeries p = d.Series;
                startPointX = Math.Min(startPointX, p.MinX);
                maxPointX = Math.Max(maxPointX, p.MaxX);
                startPointY = Math.Min(startPointY, p.MinY);
                maxPointY = Math.Max(maxPointY, p.MaxY);
            }

            // Calculate the scale.
            // Calculate the range of the data points
            double diffX = maxPointX - startPointX;
            double diffY = maxPointY - startPointY;
            double m;

            // Rounding happens only when the range exceeds 10, so small ranges keep their exact
            // bounds.
            if (diffX > 10) {
                // Adjust startpointx and maxpointx such that they are evenly 
                // divided by a power of 10.
                m = Math.Pow(10, Math.Max(Math.Floor(Math.Log10(Math.Abs(startPointX))), 1.0));
                if (m != 0.0) startPointX = Math.Floor(startPointX / m) * m;
                // The end is raised to the next multiple of its own leading power of ten. For
                // example 347 becomes 400, while 400 stays 400.
                m = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(maxPointX))));
                if (m != 0.0 && maxPointX % m != 0) {
                    maxPointX = Math.Ceiling(maxPointX / m) * m;
                }
            }
            if (diffY > 10) {
                // Adjust startpointy and maxpointy such that they are evenly 
                // divided by a power of 10.
                m = Math.Pow(10, Math.Max(Math.Floor(Math.Log10(Math.Abs(startPointY))), 1.0));
                if (m != 0.0) startPointY = Math.Floor(startPointY / m) * m;
                m = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(maxPointY))));
                if (m != 0.0 && maxPointY % m != 0) {
                    maxPointY = Math.Ceiling(maxPointY / m) * m;
                }
            }

            // When all values are equal the range is zero, so a scale of 1 stands in to avoid
            // dividing by zero.
            if (maxPointX != startPointX) scaleX = plotSpaceWidth / (maxPointX - startPointX); 
            else scaleX = 1;
            if (maxPointY != startPointY) scaleY = height / (maxPointY - startPointY); 
            else scaleY = 1;

            // Return our results.
            startX = startPointX;
            endX = maxPointX;
            startY = startPointY;
            endY = maxPointY;
        }

        /// <summary>
        /// This clears the legend too and resets legendsDrawn, so names and colours are rebuilt.
        /// UpdateData leaves the legend alone.
        /// </summary>
        protected override void ReDraw() {
            _userData.Children.Clear();
            _gridLines.Children.Clear();
            _xAxisCanvas.Children.Clear();
            _yAxisCanvas.Children.Clear();
            _legendCanvas.Children.Clear();
            legendsDrawn = false;
            Draw();
        }

        public void UpdateData() {
            _userData.Children.Clear();
            _gridLines.Children.Clear();
            _xAxisCanvas.Children.Clear();
            _yAxisCanvas.Children.Clear();
            Draw();
        }

        public void ClearData() {
            _userData.Children.Clear();
            _xAxisCanvas.Children.Clear();
            _yAxisCanvas.Children.Clear();
        }

        /// <summary>
        /// Draws the line chart.
        /// </summary>
        protected override void Draw() {
            double scaleX, scaleY, startPointX, startPointY, endPointY, endPointX;
            startPointX = 0;
            startPointY = 0;
            endPointY = 0;
            endPointX = 0;
            double xLabelWidth = 20;
            double yLabelHeight = 20;

            // With no series there are no bounds, so nothing is drawn.
            if (InternalSeries.Count == 0) return;

            // Calculate scale
            GetScale(InternalSeries,
                _userData.Width, _dataCanvas.Height,
                xLabelWidth, yLabelHeight,
                out scaleX, out scaleY, out startPointX, out endPointX, out startPointY, out endPointY);

            // The results are kept in fields so other members can read the scale used by the last
            // draw.
            _scaleX = scaleX; _scaleY = scaleY;
            _startPointX = startPointX; _startPointY = startPointY;
            _endPointY = endPointY;
            _endPointX = endPointX;

            // Draw legends.
            DrawLegends();
            DrawScale(startPointX, endPointX, startPointY, endPointY, scaleX, scaleY);

            for (int i = 0; i < InternalSeries.Count; i++) {
                // Draw the line segment.
                Path p = DrawSeries(InternalSeries[i].Series, scaleX, scaleY, startPointX, endPointY, GetBrush(i));
                InternalSeries[i].Path = p;
                p.MouseEnter += new MouseEventHandler(path_MouseEnter);
                p.MouseLeave += new EventHandler(path_MouseLeave);
                _userData.Children.Add(p);
            }
            // Draw labels.
            DrawLabels();
        }

        protected override void DrawLegends() {
            // The legend is built only once per ReDraw, since Draw also runs from UpdateData and
            // Loaded.
            if (legendsDrawn) return;
            legendsDrawn = true;
            // Create the legends.
            string s = "<Canvas xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' " +
                " x:Name='legend___' Width='115' Height='20'>" +
                "<Path Fill='#FFFFFFFF' StrokeThickness='4' Stretch='Fill' " +
                "Stroke='#FF000000' x:Name='legendPath___' Width='30' Height='1' " +
                "Canvas.Left='4' Canvas.Top='14.5' Data='M4.5,15 L25.868421,15'/>" +
                "<TextBlock x:Name='legendText___' Width='87' Height='15' Canvas.Left='39' " +
                "Canvas.Top='7' FontSize='10' TextWrapping='NoWrap' FontWeight='Bold' " +
                ">TextBlock</TextBlock></Canvas>";

            double x = 0, y = 0;
            _legendCanvas.Children.Clear();

            for (int i = 0; i < InternalSeries.Count; i++) {
                // Find legend rectangle named legend.Name and fill.
                Canvas legendCanvas = XamlReader.Load(s.Replace("___", i.ToString())) as Canvas;
                Path legendPath = legendCanvas.FindName(LegendPathPrefix + i.ToString()) as Path;
                if (legendPath != null) legendPath.Stroke = GetBrush(i);
                TextBlock legendText = legendCanvas.FindName(LegendTextPrefix + i.ToString()) as TextBlock;
                if (legendText != null) legendText.Text = InternalSeries[i].Series.Name;

                // If width of canvas is greater than available, we go a new line
                if (x + legendCanvas.Width >= _legendCanvas.Width * (Width / originalWidth) && _legendCanvas.Children.Count > 0) {
                    x = 0;
                    y += legendCanvas.Height;
                    _legendCanvas.Height = y + legendCanvas.Height;
                }
                legendCanvas.SetValue(Canvas.LeftProperty, x);
                x += legendCanvas.Width;
                legendCanvas.SetValue(Canvas.TopProperty, y);
                _legendCanvas.Children.Add(legendCanvas);
            }
        }

        protected void DrawScale(
            double minX, double maxX, double minY, double maxY,
            double scaleX, double scaleY) {
            // Calculate the width of a typical number, taking the max value in each case.
            TextBlock l = new TextBlock();
            l.FontSize = 10;
            l.Text = maxX.ToString();
            // The width of the largest X value sets the label spacing: labels are 1.4 label-widths
            // apart, with at most 10 bars.
            double w = l.ActualWidth;
            double h = l.ActualHeight;

            int numxbars = Convert.ToInt32(_xAxisCanvas.Width / (w * 1.4));
            if (numxbars > 10) {
                numxbars = 10;
            }
            // If the number of X bars is bigger than the number of points
            // we know we should display the labels only.
            if (maxX < numxbars) numxbars = (int)maxX;

            double numperbar = _xAxisCanvas.Width / numxbars;
            // Pixels per bar are converted back to data units. The control's resize ratio is
            // divided out first, then the scale.
            double valueperbar = numperbar / (Width / originalWidth) / scaleX;
            // Draw the vertical axis segments first.
            for (int k = 1; k < numxbars; k++) {
                l = new TextBlock();
                l.FontSize = 10;
                // Labels are offset from minX and floored, then centred on their grid position by
                // half the label width.
                l.Text = Math.Floor(minX + valueperbar * k).ToString();
                l.SetValue(Canvas.LeftProperty, numperbar * k - l.ActualWidth / 2);
                _xAxisCanvas.Children.Add(l);

                if (ShowVerticalGridLines) {
                    Line bar = new Line();
                    bar.X1 = numperbar * k;
                    bar.Y1 = 0;
                    bar.X2 = numperbar * k;
                    bar.Y2 = _dataCanvas.Height;
                    bar.Stroke = new SolidColorBrush(Colors.Gray);
                    bar.StrokeThickness = 1;
                    _gridLines.Children.Add(bar);
                }
            }

            // This measures the last TextBlock created, which is the final X label if any were
            // made.
            l.Text = maxY.ToString();
            w = l.ActualWidth;
            h = l.ActualHeight;

            // Calculate the number of segments on the vertical axis.
            int numybars = Convert.ToInt32(_yAxisCanvas.Height / (h * 1.6));
            if (numybars > 10) {
                numybars = 10;
            }

            // The spacing is rounded to whole pixels, the value step follows it. For example a
            // height of 200 with 5 bars gives 40 px per bar.
            int heightperbar = Convert.ToInt32(_yAxisCanvas.Height / numybars);
            double valueperbary = heightperbar / (Height / originalHeight) / scaleY;

            // Add in segment lines on the vertical axis.
            for (int k = 1; k < numybars; k++) {
                l = new TextBlock();
                l.FontSize = 12;
                // Y labels count down from maxY, because the top of the canvas is the largest
                // value.
                l.Text = Math.Round(maxY - valueperbary * k, 2).ToString();
                l.SetValue(Canvas.TopProperty, heightperbar * k - l.ActualHeight / 2);
                _yAxisCanvas.Children.Add(l);

                // Setting Left after measuring right-aligns the label against the axis.
                l.SetValue(Canvas.LeftProperty, _yAxisCanvas.Width - l.ActualWidth);

                if (ShowHorizontalGridLines) {
                    Line bar = new Line();
                    bar.X1 = 0;
                    bar.Y1 = (heightperbar) / (Height / originalHeight) * k;
                    bar.X2 = _dataCanvas.Width;
                    bar.Y2 = (heightperbar) / (Height / originalHeight) * k;
                    bar.Stroke = new SolidColorBrush(Colors.Gray);
                    bar.StrokeThickness = 1;
                    _gridLines.Children.Add(bar);
                }
            }
        }

        protected Path DrawSeries(PointSeries p,
            double scaleX,
            double scaleY,
            double startPointX,
            double startPointY,
            Brush strokeBrush) {
            // Draw the first point on the line.
            StringBuilder sb = new StringBuilder();
            // Points[0] is read directly, so a series must contain at least one point.
            double x = (p.Points[0].X - startPointX) * scaleX;
            double y = (startPointY - p.Points[0].Y) * scaleY;
            sb.Append("<Path  StrokeThickness='4' Data='M " + x.ToString(CultureInfo.InvariantCulture) + "," +
                y.ToString(CultureInfo.InvariantCulture) + " L ");

            // Draw the line.
            for (int i = 1; i < p.Points.Count; i++) {
                sb.AppendFormat(CultureInfo.InvariantCulture, " {0},{1} ",
                    (p.Points[i].X - startPointX) * scaleX, (startPointY - p.Points[i].Y) * scaleY);
            }
            sb.Append("' />");
            // The Path comes from XAML markup, so the coordinates must format as plain numbers the
            // parser can read.
            Path l = XamlReader.Load(sb.ToString()) as Path;
            l.Stroke = strokeBrush;
            return l;
        }

        protected override string ResourceName {
            get {
                return "Graphs.LineChart.xaml";
            }
        }
        #endregion
        #region Fields

        Color[] colors = new Color[] { Color.FromRgb(255, 0, 0), Color.FromRgb(255, 255, 0), Color.FromRgb(0, 0, 255) };
        List<PointSeriesLineData> _series = new List<PointSeriesLineData>();
        #endregion
    }
}
