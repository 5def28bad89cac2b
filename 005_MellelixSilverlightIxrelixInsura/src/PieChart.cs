/*
 * Draws a pie chart and its legend inside canvases named in the PieChart.xaml resource. Slices are
 * kept in a list, and each AddSlice appends one and redraws. A redraw clears both canvases, works
 * out each slice's share of the total, and asks every PieSlice to build its path and legend row,
 * starting where the previous slice ended. UpdateLayout scales the drawing from a 640 by 480
 * design size, and script on the host page can subscribe to ItemSelected.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;
    using System.Windows.Shapes;


    /// <summary>
    /// Silverlight data visualization
    /// </summary>
    [Scriptable]
    public class PieChart : ControlBase
    {
        /// <summary>
        /// Both canvases are looked up by name after the base constructor runs, so the XAML must
        /// contain elements named Data and Legend. Draw puts slice paths in the first canvas and
        /// legend rows in the second.
        /// </summary>
        Canvas _dataCanvas = null;
        Canvas _legendCanvas = null;
        /// <summary>
        /// This offset and LegendTopOffset are applied to the LegendPosition canvas at the end of
        /// each Draw, so a new value shows only after the next redraw.
        /// </summary>
        private double _legendLeftOffset = 400;

        [Scriptable]
        public double LegendLeftOffset
        {
            get { return _legendLeftOffset; }
            set { _legendLeftOffset = value; }
        }
        private double _legendTopOffset = 100;

        [Scriptable]
        public double LegendTopOffset
        {
            get { return _legendTopOffset; }
            set { _legendTopOffset = value; }
        }

        List<Brush> _colors = new List<Brush>();
        List<PieSlice> _slices = new List<PieSlice>();
        private Point _last;

        public PieChart()
            : base(typeof(PieChart))
        {
            _dataCanvas = (Canvas)FindName("Data");
            _legendCanvas = (Canvas)FindName("Legend");

            // These defaults fit the 640 by 480 design size. Centre (200, 240) with radius 200
            // spans x 0 to 400 and y 40 to 440, which leaves the area right of x = 400 for the
            // legend.
            Center = new Point(200, 240);
            Radius = 200;
        }

        protected override string ResourceName
        {
            get { return "PieChart.xaml"; }
        }

        const double ORIGINAL_WIDTH = 640;
        const double ORIGINAL_HEIGHT = 480;
        /// <summary>
        /// The graph transform scales by actual size divided by design size. The legend transform
        /// uses the inverse of that ratio only when the ratio is below 1, and otherwise stays at 1.
        /// Example: Width 320 gives graph ScaleX 0.5 and legend ScaleX 2, while Width 1280 gives 2
        /// and 1. A zero Width or Height makes the ratio 0 and its inverse positive infinity.
        /// </summary>
        protected override void UpdateLayout()
        {
            base.UpdateLayout();
     
            ScaleTransform graphScale = FindName("ScaleGraph") as ScaleTransform;
            
            graphScale.ScaleY = base.Height / ORIGINAL_HEIGHT;
            graphScale.ScaleX = base.Width / ORIGINAL_WIDTH;

            ScaleTransform legendScale = FindName("ScaleLegend") as ScaleTransform;
            legendScale.ScaleY = (base.Height / ORIGINAL_HEIGHT) < 1 ? (1/((base.Height / ORIGINAL_HEIGHT))) : 1;
            legendScale.ScaleX = (base.Width / ORIGINAL_WIDTH) < 1 ? (1/((base.Width / ORIGINAL_WIDTH))) : 1;

        }

        public Brush Background { get; set; }

        private static Color[] BrushColors = new Color[]{
                                            Color.FromArgb(0xff, 0x10, 0x63, 0x9c), 
                                            Color.FromArgb(0xff, 0xae, 0xed, 0x00), 
                                            Color.FromArgb(0xff, 0xff, 0x34, 0x8a), 
                                            Color.FromArgb(0xff, 0xa1, 0x62, 0x5d),
                                            Color.FromArgb(0xff, 0xbd, 0xbd, 0xbd), 
                                            Color.FromArgb(0xff, 0x68, 0x14, 0x23),   
                                            };
        
        /// <summary>
        /// Cycles BrushColors with the same modulo rule as ChartBrushes.GetBrush, so x must be
        /// non-negative.
        /// </summary>
        private Brush CreateSolidBrush(int x)
        {
            return new SolidColorBrush(BrushColors[x % BrushColors.Length]);
        }

        public double Radius { get; set; }
        public Brush HighlightStroke { get; set; }
        private double _highlightStrokeThickness;
        
        [Scriptable]
        public double HighlightStrokeThickness
        {
            get { return _highlightStrokeThickness; }
            set { _highlightStrokeThickness = value; }
        }
        public Point Center { get; set; }
        /// <summary>
        /// This attribute belongs to the AddSlice overload below it; the blank line does not detach
        /// it.
        /// </summary>
        [Scriptable]

        public void AddSlice(double value, string legend)
        {
            _slices.Add(new PieSlice(value, legend));
            ReDraw();
        }

        public void AddSlice(PieSlice slice)
        {
            _slices.Add(slice);
            ReDraw();
        }

        /// <summary>
        /// Only empties the list. Paths and legend rows already on the canvases stay until the next
        /// ReDraw clears them.
        /// </summary>
        public void Reset()
        {
            _slices.Clear();
        }

        public PieSlice[] Slices
        {
            get
            {
                // Returns a new array, so callers cannot add or remove slices through it, though
                // the PieSlice objects themselves are shared.
                return _slices.ToArray();
            }
        }

        private void ReDraw()
        {

            // Clearing first lets Draw re-add every current path and legend row. Without it,
            // slices dropped by Reset would stay on screen.
            _dataCanvas.Children.Clear();
            _legendCanvas.Children.Clear();
            Draw();
        }

        private void Draw(string slicestodraw, string names)
        {

            string[] itemvalues = slicestodraw.Split(',');
            string[] legends = names.Split(',');

            if (legends.Length > 0)
                if (itemvalues.Length != legends.Length)
                    throw new ApplicationException("uneven list of names,slices");

            for (int i = 0; i < itemvalues.Length; i++)
            {
                double val = Convert.ToDouble(itemvalues[i]);
                string name = legends.Length > 0 ? legends[i] : "legend" + i;
                _slices.Add(new PieSlice(val, name));
            }

            Draw();
        }



        protected double GetTotal()
        {
            double total = 0;
            foreach (PieSlice slice in _slices)
            {
                total += slice.Value;
            }
            return total;
        }

        public void Draw()
        {
            // Slices start at the left edge of the circle, which PieSlice.Initialize treats as
            // angle 0. Each Initialize call returns the end point that becomes the next slice's
            // start.
            _last = new Point(Center.X - Radius, Center.Y);
            Point last = new Point(Center.X - Radius, Center.Y);
            double total = GetTotal();
            double lastPercent = 0;
            for (int i = 0; i < _slices.Count; i++)
            {
                PieSlice slice = _slices[i];

                // Percent must be set before Initialize, which reads it for the arc angles.
                // Example: values 30 and 10 give a total of 40, so 75 and 25 percent, and the
                // second slice starts at lastPercent 75. A zero total makes each percentage NaN or
                // infinite.
                slice.Percent = 100 * slice.Value / total;

                last = slice.Initialize(lastPercent, Radius, Center, i, last);

                // Initialize reuses the same Path and legend row across redraws, so these checks
                // stop an element being added twice when the canvases were not cleared.
                if (!_dataCanvas.Children.Contains(slice.Path))
                    _dataCanvas.Children.Add(slice.Path);


                if (!_legendCanvas.Children.Contains(slice.LegendItem))
                    _legendCanvas.Children.Add(slice.LegendItem);

                lastPercent += slice.Percent;
            }

            Canvas legendPosition = FindName("LegendPosition") as Canvas;
            legendPosition.SetValue(Canvas.LeftProperty, LegendLeftOffset);
            legendPosition.SetValue(Canvas.TopProperty, LegendTopOffset);

        }

        #region region - Scriptable Events
        private EventHandler<PieChartEventArgs> item;
	
        [Scriptable]
        public event EventHandler<PieChartEventArgs> ItemSelected
        {
            // Synchronized accessors lock on this chart instance while a handler is combined into
            // or removed from the backing delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { item += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { item -= value; }
        }
        #endregion




    }
}
