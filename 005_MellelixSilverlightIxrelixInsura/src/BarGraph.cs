/*
 * Draws a bar chart on the XYChart base from a list of BarDataSeries. The list is filled with
 * three generated series when the control loads, and page script can add more through
 * AddJSONSeries. The constructor runs InitControls, hooks the Loaded handler and registers this
 * instance as the scriptable object "BarGraph". Each draw gets scale values from the inherited
 * GetScale and divides the data canvas width into equal slots. It then draws the legends, the axis
 * labels and grid lines, and one rectangle per point. ReDraw empties the canvases before drawing
 * again. DrawCompleted fires at the end of every draw, and ItemClicked fires when the left button
 * is released over a bar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using Mellelix.Silverlight.Ixrelix.Insurance;
using System.Windows.Browser;
using Mellelix.Silverlight.Ixrelix.Insurance.Graphs;
using System.Windows.Input;
using System.Windows.Browser.Serialization;
using System.Collections;


namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
    public class BarGraph:XYChart
    {
        /// <summary>
        /// Series in drawing order; a series' index here picks its brush, its legend entry and its
        /// offset inside every category.
        /// </summary>
        private List<BarDataSeries> _items =new List<BarDataSeries>();    

        public BarGraph()
        {
            InitControls();
            this.Loaded += new EventHandler(BarGraph_Loaded);
            // Makes the Scriptable members of this instance reachable from page script under the
            // name "BarGraph".
            WebApplication.Current.RegisterScriptableObject("BarGraph", this);
            
        }

        protected List<BarDataSeries> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        [Scriptable]
        public void AddJSONSeries(string s)
        {
            JavaScriptSerializer ser = new JavaScriptSerializer();
            try
            {
                BarDataSeries seriestobeadded = ser.Deserialize<BarDataSeries>(s) as BarDataSeries;

                if (seriestobeadded.Points != null && seriestobeadded.Points.Count > 0)
                {
                    _items.Add(seriestobeadded);
                    ReDraw();
                }
            }
            finally
            {
                
            }
        }

        /// <summary>
        /// Adds three fixed series of twelve points each, named series0 to series2, then scales the
        /// control, starts tracking the mouse on the data canvas and draws once. Some values depend
        /// on j: the first point is 40, 80 and 120 for j = 0, 1, 2, and the fourth is 400, 440 and
        /// 480.
        /// </summary>
        void BarGraph_Loaded(object sender, EventArgs e)
        {

            for (int j = 0; j < 3; j++)
            {
                BarDataSeries series1 = new BarDataSeries();
                series1.Points.Add(new BarDataPoint(40 * (j + 1), "one"));
                series1.Points.Add(new BarDataPoint(90, "one2"));
                series1.Points.Add(new BarDataPoint(130, "one3"));
                series1.Points.Add(new BarDataPoint(40 * (j + 10), "one4"));
                series1.Points.Add(new BarDataPoint(40, "one"));
                series1.Points.Add(new BarDataPoint(90 * (j + 1), "one2"));
                series1.Points.Add(new BarDataPoint(130, "one3"));
                series1.Points.Add(new BarDataPoint(40, "one4"));
                series1.Points.Add(new BarDataPoint(40, "one"));
                series1.Points.Add(new BarDataPoint(90, "one2"));
                series1.Points.Add(new BarDataPoint(130, "one3"));
                series1.Points.Add(new BarDataPoint(40 * (j + 1), "one4"));
                series1.Name = "series" + j.ToString();
                _items.Add(series1);
                JavaScriptSerializer ser = new JavaScriptSerializer();
                string x = ser.Serialize(series1);

            }
            ScaleToSize();
            // The handler is attached once here and not in ReDraw, so redraws do not add duplicate
            // handlers.
            this._dataCanvas.MouseMove += new MouseEventHandler(_dataCanvas_MouseMove); 
            Draw();
        }
       
        /// <summary>
        /// Empties every canvas that Draw fills (bars, grid lines, both axis-label canvases and the
        /// legend); without this, each redraw would add a second copy of every element.
        /// </summary>
        protected override void ReDraw()
        {
            _userData.Children.Clear();
            _gridLines.Children.Clear();
            _xAxisCanvas.Children.Clear();
            _yAxisCanvas.Children.Clear();
            _legendCanvas.Children.Clear();
            Draw();
        }

        /// <summary>
        /// Finds the lowest and highest point value over all series; xMin and xMax keep their
        /// starting infinities. With no points at all, yMin stays +Infinity and yMax stays
        /// -Infinity. Every element of allseries must be a BarDataSeries, or the foreach cast
        /// throws.
        /// </summary>
        protected override void GetEnds(IList allseries, out double xMin, out double xMax, out double yMin, out double yMax)
        {

            xMin = double.PositiveInfinity;
            yMin = double.PositiveInfinity;
            xMax = double.NegativeInfinity;
            yMax = double.NegativeInfinity;

            foreach (BarDataSeries series in allseries)
            {
                foreach (BarDataPoint p in series.Points)
                {
                    yMin = Math.Min(yMin, p.Value);
                    yMax = Math.Max(yMax, p.Value);
                }
            }
        }

        /// <summary>
        /// Returns the longest series length times the number of series, which is the number of bar
        /// slots if every series were as long as the longest. For example, series of 12, 12 and 10
        /// points give 12 * 3 = 36, and an empty list gives 0.
        /// </summary>
        public int GetItemsCount(List<BarDataSeries> all)
        {
            int temp = 0;
            foreach (BarDataSeries s in all)
            {
                if (s.Points.Count > temp)
                    temp = s.Points.Count;
            }
            return temp * all.Count;
        }

        /// <summary>
        /// Calls GetScale with a 20-unit offset on each axis and stores its results in the
        /// base-class fields, then sizes the slots: one slot per bar plus one spare slot per
        /// category. With three series of 12 points, itemcount is 36 and noseriespercategory is 12.
        /// A 480-wide canvas then gives Width = 480 / 48 = 10, so each category spans 10 * 4 = 40.
        /// </summary>
        protected override void  Draw()
        {

            double scaleX;
            double scaleY;
            double x1 = 0;

            double startX = 0;
            double startY = 0;
            double x2 = 0;
            double y2 = 0;
            double pointX = this.Width;
            double pointY = this.Height;
            double xoffSet = 20;
            double yoffSet = 20;
            GetScale(_items, _dataCanvas.Width, _dataCanvas.Height, xoffSet, yoffSet, out scaleX, out scaleY, out x1, out x2, out startY, out y2);
            _scaleX = scaleX;
            _scaleY = scaleY;
            _startPointX = x1;
            _startPointY = startY;
            _endPointY = y2;
            _scaleX=.8333333333333334;
            int itemcount = GetItemsCount(_items);
            // Integer division; with no series, _items.Count is zero and this throws
            // DivideByZeroException.
            int noseriespercategory = itemcount / _items.Count;
            double Width = _dataCanvas.Width / (itemcount + noseriespercategory);
            
            this.DrawLegends();
            DrawScale(x1, x2, startY, y2, scaleX, scaleY, Width * (_items.Count + 1), Width);

            for (int i = 0; i < _items.Count; i++)
            {
               
                // Passing the series index shifts that series' bars by one slot inside each
                // category, while the shared category width spaces the categories apart.
                DrawSeries(_items[i].Points, Width, Width * (_items.Count + 1), i, _scaleX, scaleY, x1, y2,GetBrush(i));
            }
            this.DrawLabels();
            // The event arguments are fixed values and do not describe this draw.
            if (this.DrawCompleted != null)
                DrawCompleted(this, new ChartEventArgs("abc", "de", "1.0", 1, new Point(10, 10)));
        }

        [Scriptable]
        public event EventHandler<ChartEventArgs> DrawCompleted;

        private void OnDrawCompleted(object sender, MouseEventArgs args)
        {
            if (DrawCompleted!=null)
            {
                DrawCompleted(this, new ChartEventArgs("abc", "123", "234" , 3, new Point(10, 10)));
            }
        }
        [Scriptable]
        public event EventHandler<ChartEventArgs> ItemClicked;

        /// <summary>
        /// Wired to every bar's MouseLeftButtonUp in DrawSeries; the arguments carry the same fixed
        /// values for every bar, not the clicked bar's data.
        /// </summary>
        private void OnItemClicked(object sender, MouseEventArgs args)
        {

            if (ItemClicked != null)
            {
                ItemClicked(this, new ChartEventArgs("abc", "123", "234", 3, new Point(10, 10)));
            }
        }


        /// <summary>
        /// Only the HorizontalLine mode responds: it moves _cursor so its top follows the pointer's
        /// Y within the data canvas. Any other LineCursor value leaves the cursor where it is.
        /// </summary>
        private void _dataCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            Point MouseLocation = e.GetPosition(_dataCanvas);
            switch (_mouseCursor)
            {
                   
                case LineCursor.HorizontalLine:
                    {
                        _cursor.SetValue(Canvas.TopProperty, MouseLocation.Y);
                        break;
                    }
                
                    
            }
            
        }

        /// <summary>
        /// X labels use the point names of the first series only. Each label is centred over the
        /// bars of its category, leaving out the spare slot; for seriesWidth 40, itemWidth 10 and a
        /// 12-wide label, Left = 40i + 9. Labels as wide as the category or wider start at the
        /// category's left edge.
        /// </summary>
        protected void DrawScale(double minX, double maxX, double minY, double maxY, double scaleX, double scaleY,double seriesWidth, double itemWidth)
        {
            // draw labels on X-Axis
            TextBlock maxVal =  new TextBlock();

            maxVal.FontSize = 10;
            maxVal.Text = maxY.ToString();
            
            double labelWidth = seriesWidth;

            double labelHeight =  maxVal.ActualHeight;

            double _maxX = _xAxisCanvas.Width / scaleX;

            int _delta = Convert.ToInt32(_xAxisCanvas.Width / (labelWidth * 1.4));
            int _deltaX = Convert.ToInt32(_xAxisCanvas.Width / (_delta));

            int _deltaY;
            double halfPoint = labelWidth / 2;
            // Needs at least one series; Items[0] on an empty list throws.
            for (int i = 0;i < Items[0].Points.Count ; i++)
            {
                TextBlock curVal = new TextBlock();

                curVal.FontSize = 10;
                curVal.Text = Items[0].Points[i].Name;
                if (curVal.ActualWidth < seriesWidth)
                    curVal.SetValue(Canvas.LeftProperty, seriesWidth * i + (seriesWidth- itemWidth-curVal.ActualWidth) / 2);
                else
                    curVal.SetValue(Canvas.LeftProperty, seriesWidth * i);
                _xAxisCanvas.Children.Add(curVal);
            }
            maxVal.Text = maxY.ToString();
            labelWidth = maxVal.ActualWidth ;
            labelHeight = maxVal.ActualHeight;

            double _maxY = _xAxisCanvas.Height / scaleY;
            // Number of Y divisions, capped at 10: a 200-high canvas with 13-high labels gives 200
            // / 20.8 ≈ 9.6, which rounds to 10. Each step is then 20 pixels, and with scaleY 0.5
            // each step is worth 40 in value.
            _delta = Convert.ToInt32(_yAxisCanvas.Height / (labelHeight * 1.6));
            if (_delta > 10)
            {
                _delta = 10;
            }
            _deltaX = Convert.ToInt32(_yAxisCanvas.Height / (_delta));
            _deltaY = Convert.ToInt32(_deltaX / scaleY);
            // Starting at 1 and stopping before _delta draws _delta - 1 labels, none at the top or
            // bottom edge; with maxY 400 and steps of 40 they read 360 down to 40.
            for (int i = 1;i< _delta ; i++)
            {
                TextBlock curVal = new TextBlock();

                curVal.FontSize = 10;
                curVal.Text = (maxY - _deltaY * (i)).ToString();
                
                curVal.SetValue(Canvas.TopProperty, _deltaX * i - curVal.ActualHeight / 2);

                _yAxisCanvas.Children.Add(curVal);
                if (ShowHorizontalGridLines)
                {
                    Line backline = new Line();
                    backline.X1 = 0;
                    backline.Y1 = _deltaX * i;
                    backline.X2 = _dataCanvas.Width;
                    backline.Y2 = _deltaX * i;
                    backline.Stroke = new SolidColorBrush(Colors.Gray);
                    backline.StrokeThickness = 1;
                    _gridLines.Children.Add(backline);
                }
            }
        }

        /// <summary>
        /// Builds one rectangle per point from a XAML template. Its name ends in the series and
        /// point indexes, for example child2_5. A bar's left edge is itemWidth * seriesIndex +
        /// seriesWidth * i, so series 1, point 2 with widths 10 and 40 starts at 90. Its height is
        /// value * scaleY, and its top is set so that it stands on the bottom of the canvas.
        /// Returns the last rectangle made, or null when p is empty.
        /// </summary>
        protected Rectangle DrawSeries(IList p, double itemWidth, double seriesWidth,int seriesIndex, double scaleX, double scaleY, double startPointX, double startPointY,Brush strokeBrush)
        {

            StringBuilder diagramItem = new StringBuilder();
            string pSample = "<Rectangle xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' x:Name='child___' Fill='Red' Width='10' Height='10' />";

            Rectangle rectangle = null;

            double categoryStart = itemWidth * seriesIndex;

            for (int i = 0; i < p.Count; i++)
            {
                double itemStart = 0;
                // The name suffix joins series and point indexes with "_" between them.
                string curDocument = pSample.Replace("___", seriesIndex.ToString() + "_" + i.ToString());
                // Elements that are not BarDataPoint become null here and throw when Value is
                // read.
                BarDataPoint current = p[i] as BarDataPoint;
                rectangle = (XamlReader.Load(curDocument)) as Rectangle;

                rectangle.Width = itemWidth * scaleX;
                rectangle.Height = current.Value * scaleY;
                rectangle.SetValue(Canvas.LeftProperty, itemStart + categoryStart + seriesWidth * i);
                rectangle.SetValue(Canvas.TopProperty, this._dataCanvas.Height - rectangle.Height);
                rectangle.Fill = GetBrush(seriesIndex);
                rectangle.MouseLeftButtonUp += new MouseEventHandler(OnItemClicked);
                _userData.Children.Add(rectangle);
            }
            
            return rectangle;
        }

        /// <summary>
        /// Adds one legend entry per series and lays the entries out left to right. A new row, one
        /// entry high, starts when the next entry would reach the legend canvas width. With
        /// 115-wide entries on a 300-wide canvas, the entries go at 0 and 115. The third would end
        /// at 345 ≥ 300, so it moves to x 0, y 25.
        /// </summary>
        protected override void DrawLegends()
        {
            string lpSample = "<Canvas xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'  x:Name='legend___' Width='115' Height='25'><Path Fill='#FFFFFFFF' Stretch='Fill' Stroke='#FF000000' x:Name='legendPath___' Width='30' Height='1' Canvas.Left='4' Canvas.Top='14.5' Data='M4.5,15 L25.868421,15'/><TextBlock x:Name='legendText___' Width='87' Height='15' Canvas.Left='39' Canvas.Top='7' FontSize='12' TextWrapping='Wrap' FontWeight='Bold' FontFamily='Segoe UI' >TextBlock</TextBlock></Canvas>";
            
            double x1 = 0;
            double y1 = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                string curLPDocument = lpSample.Replace("___",  i.ToString());
                Canvas lp = (XamlReader.Load(curLPDocument)) as Canvas;
                // The lookups use the inherited prefixes plus the index; when a name is not found,
                // the null checks leave the template's stroke or text in place.
                Path p = lp.FindName(LegendPathPrefix + i.ToString()) as Path;
                if (p != null)
                    p.Stroke = GetBrush(i);
                TextBlock t = (lp.FindName(LegendTextPrefix + i.ToString())) as TextBlock;
                if (t != null)
                    t.Text = Items[i].Name;
                if ((x1 + lp.Width) >= _legendCanvas.Width)
                {
                    
                    x1 = 0;
                    y1 += lp.Height;
                }
                lp.SetValue(Canvas.LeftProperty, x1);
                x1 += lp.Width;
                lp.SetValue(Canvas.TopProperty, y1);
                _legendCanvas.Children.Add(lp);
            }
            
        }
        protected override string ResourceName
        {
            get
            {

                return "Graphs.BarGraph.xaml";
            }
        }
    }
}
