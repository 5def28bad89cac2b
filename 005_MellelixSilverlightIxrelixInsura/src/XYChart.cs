/*
 * Abstract base for Silverlight charts that plot point series on X/Y axes, with data-to-canvas
 * scaling, resize handling and a hover tooltip. InitControls looks up the named template elements
 * and records the axis canvases' design sizes; the scriptable properties and ScaleToSize all use
 * those fields, so it must run before any of them. Subclasses supply Draw, ReDraw, DrawLegends and
 * usually GetEnds; GetScale turns the data range into scale factors and a rounded axis range.
 * DrawSeries maps points onto the data canvas with that scale, and ToXValue/ToYValue map canvas
 * positions back for the tooltip using the protected _scaleX, _scaleY and start/end point fields.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Mellelix.Silverlight;
using ScriptableAttribute = System.Windows.Browser.ScriptableAttribute;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
	/// <summary>
	///  Base class for various XY charts
	/// </summary>
	[Scriptable]
	public abstract class XYChart : ControlBase
	{
        /// <summary>
        /// Static counter shared by every XYChart subclass, so all chart types draw from one
        /// sequence of instance suffixes.
        /// </summary>
        private static int _count = 0;
		protected const string DataCanvasName = "Data";
		protected const string TitleName = "Title";
		protected const string XAxisLabelsName = "XAxisLabels";
		protected const string YAxisLabelsName = "YAxisLabels";
		protected const string LegendCanvasName = "LegendsCanvas";
		protected const string LegendPathPrefix = "legendPath";
		protected const string LegendTextPrefix = "legendText";
		protected const string LabelXName		= "LabelX";
		protected const string LabelYName		= "LabelY";
		protected const string UserDataName = "UserData";
		protected const string GridLinesName = "GridLines";

		private const string DataCanvasVerticalCursorName = "DataVerticalCursor";
		private const string DataCanvasHorizontalCursorName = "DataHorizontalCursor";

		private const string ToolTipName = "Tooltip";
		private const string ToolTipTextName = "TooltipText";
		private const string ToolTipBackName = "TooltipBack";

        protected double originalHeight;
        protected double originalWidth;
		/// <summary>
		/// Design sizes of the axis label canvases, captured in InitControls, which ScaleToSize
		/// uses as the base for resizing them.
		/// </summary>
		private double XLabelHeight;
		private double XLabelWidth;
		private double YLabelHeight;
		private double YLabelWidth;		

		private Color[] colors = new Color[] { Color.FromArgb(255, 255, 0, 0), Color.FromArgb(255, 255, 255, 0), Color.FromArgb(255, 0, 0, 255) };

		protected bool legendsDrawn = false;
		
		protected Canvas _dataCanvas;
		protected Canvas _xAxisCanvas;
		protected Canvas _yAxisCanvas;
        protected Canvas _legendCanvas;

		protected TextBlock _title;
		protected TextBlock _labelX;
		protected TextBlock _labelY;

		protected Canvas _toolTip;
		protected TextBlock _toolTipText;
		protected Rectangle _toolTipBack;

		protected Canvas _userData;
		protected Canvas _gridLines;

		protected Path _cursor = null;
		protected LineCursor _mouseCursor;

		private double _labelSize = 16;
		private Brush _foreground;

		protected double _scaleX;
		protected double _scaleY;
		protected double _startPointX;
		protected double _startPointY;
		protected double _endPointY;
		protected double _endPointX;
		/// <summary>
		/// Backing list for InternalSeries; it starts empty and subclasses fill it.
		/// </summary>
		private List<PointSeriesLineData> _series = new List<PointSeriesLineData>();

		/// <summary>
		/// Pairs a data series with the Path drawn for it; the constructor leaves Path null until a
		/// drawing pass assigns it.
		/// </summary>
		protected class PointSeriesLineData
		{
			public PointSeries Series;
			public Path Path;

			public PointSeriesLineData(PointSeries series)
			{
				Series = series;
			}
		}

		private bool _showVerticalGridLines = true;
		private bool _showHorizontalGridLines = true;
		private double _leftOffset = 30;
		private double _topOffset = 0;

		public XYChart() : base(typeof(XYChart))
        {   
            // The size at construction serves as the design size; ScaleToSize divides the current
            // Width and Height by these values to get the resize ratios.
            originalHeight = Height;
            originalWidth  = Width;
			legendsDrawn = false;
        }

        /// <summary>Returns the class name with the next free instance index.</summary>
        public static string GetNextInstanceIndex(string classname)
        {
            // The condition increments _count, and the else branch increments it again, so the
            // first call returns the bare name, the second returns name + "2" and the third
            // returns name + "4".
            if (_count++ == 0)
                return classname;
            else
                return classname + _count++;
        }

        /// <summary>An instance index is a unique numeric suffix to isolate object instances.</summary>
        protected string GetInstanceName()
        {
            return GetNextInstanceIndex(GetType().Name);
        }

		protected virtual void InitControls()
		{
			// Each lookup is cast directly, so an element of a different type throws an
			// InvalidCastException; the four size reads at the end dereference the axis canvases,
			// so both must exist in the markup.
			_dataCanvas = (Canvas)FindName(DataCanvasName);

			_title = (TextBlock)FindName(TitleName);
			_xAxisCanvas = (Canvas)FindName(XAxisLabelsName);
            _yAxisCanvas = (Canvas)FindName(YAxisLabelsName);
			_legendCanvas = (Canvas)FindName(LegendCanvasName);

			_labelX = (TextBlock)FindName(LabelXName);
			_labelY = (TextBlock)FindName(LabelYName);

			_toolTip = (Canvas)FindName(ToolTipName);
			_toolTipText = (TextBlock)FindName(ToolTipTextName);
			_toolTipBack = (Rectangle)FindName(ToolTipBackName);

			_userData = (Canvas)FindName(UserDataName);
			_gridLines = (Canvas)FindName(GridLinesName);

			XLabelHeight = _xAxisCanvas.Height;
			XLabelWidth = _xAxisCanvas.Width;
			YLabelHeight = _yAxisCanvas.Height;
			YLabelWidth = _yAxisCanvas.Width;
		}

		private void OnLoaded(object sender, EventArgs e)
		{
			Draw();
		}

		[Scriptable]
		public bool ShowYLabel
		{
			get { return _labelY.Visibility == Visibility.Visible; }
			set { if (value) _labelY.Visibility = Visibility.Visible; else _labelY.Visibility = Visibility.Collapsed; }
		}

		[Scriptable]
		public bool ShowXLabel
		{
			get { return _labelX.Visibility == Visibility.Visible; }
			set { if (value) _labelX.Visibility = Visibility.Visible; else _labelX.Visibility = Visibility.Collapsed; }
		}

		[Scriptable]
		public bool ShowLegend
		{
			get { return _legendCanvas.Visibility == Visibility.Visible; }
			set { if (value) _legendCanvas.Visibility = Visibility.Visible; else _legendCanvas.Visibility = Visibility.Collapsed; }
		}

		[Scriptable]
		public string MouseCursor
		{
			get { return _mouseCursor.ToString(); }
			set
			{
				try
				{
					// Enum.Parse ignores case here and throws for a name that is not a LineCursor
					// member; the empty finally lets that exception reach the caller unchanged.
					LineCursor cursor = (LineCursor)Enum.Parse(typeof(LineCursor), value, true);
					if (cursor != _mouseCursor)
					{
						// The old cursor is hidden before the new one is shown because
						// ChangeCursor stores each element it finds in _cursor, so this order
						// leaves _cursor pointing at the visible one.
						ChangeCursor(_mouseCursor, false);
						ChangeCursor(cursor, true);

						_mouseCursor = cursor;
					}
				}
				finally
				{
				}
			}
		}

		protected virtual void ChangeCursor(LineCursor cursor, bool show)
		{
			string cursorName = string.Empty;

			switch (cursor)
			{
				case LineCursor.VerticalLine:
					cursorName = DataCanvasVerticalCursorName;
					break;
				case LineCursor.HorizontalLine:
					cursorName = DataCanvasHorizontalCursorName;
					break;
			}

			// Only the vertical and horizontal line values pick a named cursor element; if the
			// lookup finds nothing, visibility and _cursor stay as they were.
			UIElement element = _dataCanvas.FindName(cursorName) as UIElement;
			if (element != null)
			{
				if (show)
					element.Visibility = Visibility.Visible;
				else
					element.Visibility = Visibility.Collapsed;

				_cursor = element as Path;
			}
		}

		/// <summary>
		/// Hides the inherited Background and forwards it to ActualControl, so the brush is applied
		/// to the hosted visual rather than to this wrapper.
		/// </summary>
		public new Brush Background
		{
			get { return ActualControl.Background; }
			set { ActualControl.Background = value; }
		}

		public Brush Foreground
		{
			get { return _foreground; }
			set { _foreground = value;}
		}

		public double LabelSize
		{
			get { return _labelSize; }
			// Setting the size applies it to the title and axis labels at once through DrawLabels,
			// without waiting for a redraw.
			set
			{
				_labelSize = value;
				DrawLabels();
			}
		}

		[Scriptable]
		public string Title
		{
			get { return _title.Text; }
			set { _title.Text = value; }
		}

		[Scriptable]
		public string LabelX
		{
			get { return _labelX.Text; }
			set { _labelX.Text = value; }
		}

		[Scriptable]
		public string LabelY
		{
			get { return _labelY.Text; }
			set {_labelY.Text = value;}
		}

		protected virtual void DrawLabels()
		{
			_title.FontSize = LabelSize;
			_labelY.FontSize = LabelSize;
			_labelX.FontSize = LabelSize;
		}

		protected Brush GetBrush(int index)
		{ 
			return ChartBrushes.GetBrush(index);
		}

		protected List<PointSeriesLineData> InternalSeries
		{
			get { return _series; }
		}

		protected abstract void Draw();
		protected abstract void ReDraw();
		protected abstract void DrawLegends();

		protected virtual void GetEnds(IList series, out double xMin, out double xMax, out double yMin, out double yMax)
		{
			// Default bounds are the empty range (+∞ to −∞); subclasses override this to report
			// the real extent of their series.
			xMin = yMin = double.PositiveInfinity;
			xMax = yMax = double.NegativeInfinity;
		}

		protected virtual void GetScale(IList series, double plotSpaceWidth, double height, double xLabelWidth, double yLabelHeight, out double scaleX, out double scaleY, out double startX, out double endX, out double startY, out double endY)
		{
			double minX;
			double maxX;
			double minY;
			double maxY;

			GetEnds(series, out minX, out maxX, out minY, out maxY);

			double diffX = maxX - minX;
			double diffY = maxY - minY;

			double exponent;

			// For spans over 10, min is rounded down and max rounded up to a power of ten.
			// Example: minX 123 gives exponent 10^max(2,1) = 100, so minX becomes 100; maxX 4567
			// gives exponent 1000, so maxX becomes 5000 and scaleX = width / 4900.
			if (diffX > 10)
			{
				exponent = Math.Pow(10, Math.Max(Math.Floor(Math.Log10(minX)),1));
				if (exponent != 0)
					minX = minX - minX % exponent;

				exponent = Math.Pow(10, Math.Floor(Math.Log10(maxX)));
				if (exponent != 0 && maxX % exponent != 0)
				{
					maxX += exponent - maxX % exponent;
				}
			}

			// The Y axis always starts at zero, but diffY was taken before this reset, so rounding
			// depends on the data's real span. With minY 0, Log10 is −∞, Max lifts it to 1 and 0 %
			// 10 leaves it 0; maxY 87 then rounds up to 90.
			minY = 0;
			if (diffY > 10)
			{
				exponent = Math.Pow(10, Math.Max(Math.Floor(Math.Log10(minY)),1));
				if (exponent != 0)
					minY = minY - minY % exponent;

				exponent = Math.Pow(10, Math.Floor(Math.Log10(maxY)));
				if (exponent != 0 && maxY % exponent != 0)
				{
					maxY += exponent - maxY % exponent;
				}
			}

			scaleX = plotSpaceWidth / (maxX - minX);
			scaleY = height / (maxY - minY);

			startX = minX;
			endX = maxX;
			startY = minY;
			endY = maxY;
		}

        protected override void UpdateLayout()
        {
            base.UpdateLayout();
            // Every layout pass rescales the chart to its current size.
            ScaleToSize();
        }

        protected virtual void ScaleToSize()
        { 
            // Each resize clears legendsDrawn.
            legendsDrawn = false;

			double widthScale = Width / originalWidth;
			double heightScale = Height / originalHeight;

			ScaleTransform scale = ((Canvas)ActualControl).RenderTransform as ScaleTransform;
			if (scale == null)
			{
				((Canvas)ActualControl).RenderTransform = scale = new ScaleTransform();
			}
			
			// The whole control scales uniformly by the smaller of the two ratios to keep its
			// aspect ratio. For example, design 400×300 resized to 200×300 uses 0.5 for both axes.
			if (heightScale < widthScale)
			{
				scale.ScaleX = heightScale;
				scale.ScaleY = heightScale;
			}
			else
			{
				scale.ScaleX = widthScale;
				scale.ScaleY = widthScale;
			}

			scale = _toolTip.RenderTransform as ScaleTransform;
			if (scale == null)
			{
				_toolTip.RenderTransform = scale = new ScaleTransform();
			}

			// The tooltip is counter-scaled by 1 / widthScale only when the chart shrinks, so its
			// text keeps its size; when the chart grows it stays at scale 1.
			if (widthScale < 1)
			{
				
				scale.ScaleX = 1 / widthScale;
				scale.ScaleY = 1 / widthScale;
			}
			else
			{
				scale.ScaleX = 1;
				scale.ScaleY = 1;
			}

			// The Y axis canvas follows the height ratio, and the X axis, legend and axis labels
			// follow the width ratio. The box is shrunk by the ratio and then rendered at the
			// inverse ratio, offsetting the parent's scale.
			if (((Height / originalHeight)) < 1)
			{
				_yAxisCanvas.Width = YLabelWidth * ((Height / originalHeight));
				_yAxisCanvas.Height = YLabelHeight *  ((Height / originalHeight));
			}
			else
			{
				_yAxisCanvas.Width = YLabelWidth;
				_yAxisCanvas.Height = YLabelHeight;
			}

			scale = _yAxisCanvas.RenderTransform as ScaleTransform;
			if (scale == null)
			{
				_yAxisCanvas.RenderTransform = scale = new ScaleTransform();
			}

			scale.ScaleX = 1 / ((Height / originalHeight));
			scale.ScaleY = 1 / ((Height / originalHeight));



			if (((Width / originalWidth)) < 1)
			{
				_xAxisCanvas.Width = XLabelWidth * ((Width / originalWidth));
				_xAxisCanvas.Height = XLabelHeight *  ((Width / originalWidth));
			}
			else
			{
				_xAxisCanvas.Width = XLabelWidth;
				_xAxisCanvas.Height = XLabelHeight;
			}

			scale = _xAxisCanvas.RenderTransform as ScaleTransform;
			if (scale == null)
			{
				_xAxisCanvas.RenderTransform = scale = new ScaleTransform();
			}

			scale.ScaleX = 1 / ((Width / originalWidth));
			scale.ScaleY = 1 / ((Width / originalWidth));


			_legendCanvas.Width = (XLabelWidth * ((Width / originalWidth)));

			scale = _legendCanvas.RenderTransform as ScaleTransform;
			if (scale == null)
			{
				_legendCanvas.RenderTransform = scale = new ScaleTransform();
			}

			scale.ScaleX = 1 / ((Width / originalWidth));
			scale.ScaleY = 1 / ((Width / originalWidth));

			_labelX.Width = originalWidth * ((Width / originalWidth));

			scale = _labelX.RenderTransform as ScaleTransform;
			if (scale == null)
			{
				_labelX.RenderTransform = scale = new ScaleTransform();
			}

			scale.ScaleX = 1 / ((Width / originalWidth));
			scale.ScaleY = 1 / ((Width / originalWidth));


			// The Y label's width comes from the design height times the width ratio.
			_labelY.Width = originalHeight * ((Width / originalWidth));

			// Requires _labelY's RenderTransform to be a TransformGroup whose first child is a
			// ScaleTransform; any other transform throws here.
			scale = (_labelY.RenderTransform as TransformGroup).Children[0] as ScaleTransform;

			scale.ScaleX = 1 / ((Width / originalWidth));
			scale.ScaleY = 1 / ((Width / originalWidth));
		}

		protected virtual void DrawScale2(double minX, double maxX, double minY, double maxY, double scaleX, double scaleY)
		{
		}

		[Scriptable]
		public bool ShowVerticalGridLines
		{
			get { return _showVerticalGridLines; }
			set
			{
				// ReDraw runs only when the value actually changes, so repeated sets of the same
				// value cost nothing.
				bool changed = _showVerticalGridLines;
				_showVerticalGridLines = value;
				if (changed != _showVerticalGridLines)
					ReDraw();

				_showVerticalGridLines = value;
			}
		}

		[Scriptable]
		public bool ShowHorizontalGridLines
		{
			get { return _showHorizontalGridLines; }
			set
			{
				bool changed = _showHorizontalGridLines;
				_showHorizontalGridLines = value;
				if (changed != _showHorizontalGridLines)
					ReDraw();
			}
		}


		public double LeftOffset
		{
			get { return _leftOffset; }
			set { _leftOffset = value; }
		}

		public double TopOffset
		{
			get { return _topOffset; }
			set { _topOffset = value; }
		}

		protected Path DrawSeries(PointSeries p, double scaleX, double scaleY, double startPointX, double startPointY, Brush strokeBrush)
		{
			StringBuilder path = new StringBuilder();

			// Needs at least one point, since Points[0] is read unguarded. Y is flipped because
			// canvas Y grows downward. Example: point (150, 40), startPointX 100, scaleX 2 gives x
			// 100; startPointY 90, scaleY 3 gives y 150.
			double x = (p.Points[0].X - startPointX) * scaleX;
			double y = (startPointY - p.Points[0].Y) * scaleY;
			
			// The numbers are written in the invariant format that the path markup reads.
			path.Append("<Path  StrokeThickness='2' Data='M " + x.ToString(CultureInfo.InvariantCulture) + "," + y.ToString(CultureInfo.InvariantCulture) + " L ");
			// The first point is the move target and every later point adds a line segment, giving
			// one open polyline.
			for (int i = 1; i < p.Points.Count; i++)
			{
				path.AppendFormat(CultureInfo.InvariantCulture, " {0},{1} ", (p.Points[i].X - startPointX) * scaleX, (startPointY - p.Points[i].Y) * scaleY);
			}

			path.Append("' />");

			Path line = XamlReader.Load(path.ToString()) as Path;

			// The stroke is set after parsing, so any Brush object can be used instead of one
			// written as markup.
			line.Stroke = strokeBrush;
			return line;
		}

		protected void path_MouseLeave(object sender, EventArgs e)
		{
			_toolTip.Visibility = Visibility.Collapsed;
		}

		protected void path_MouseEnter(object sender, MouseEventArgs e)
		{
			Point point = e.GetPosition(_dataCanvas);
			// The "#" format shows both values rounded to whole numbers, each under its axis
			// label's current text.
			_toolTipText.Text = string.Format(LabelX + ":\n {0:#}\n" + LabelY + ":\n {1:#}", ToXValue(point.X), ToYValue(point.Y));

			// The tooltip is as wide as the wider rendered axis label, with a 10-unit margin added
			// to the backing rectangle and container.
			_toolTipText.Width = Math.Max(_labelX.ActualWidth, _labelY.ActualWidth);

			_toolTipText.Height = _toolTipText.ActualHeight;
			_toolTipBack.Width = _toolTipText.Width + 10;
			_toolTipBack.Height = _toolTipText.Height + 10;

			_toolTip.Width = _toolTipText.Width + 10;
			_toolTip.Height = _toolTipText.Height + 10;

			// Offsets by the tooltip size divided by the width ratio. At ratio 0.5 the tooltip is
			// drawn at twice its size, so a 110-wide tooltip moves 220 left and its bottom-right
			// corner lands on the pointer.
			_toolTip.SetValue(Canvas.LeftProperty, point.X - _toolTip.Width / (Width / originalWidth));
			_toolTip.SetValue(Canvas.TopProperty, point.Y - _toolTip.Height / ((Width / originalWidth)));

			_toolTip.Visibility = Visibility.Visible;

		}

		protected virtual double ToXValue(double x)
		{
			// Inverse of the X mapping in DrawSeries: canvas offset divided by scale plus the axis
			// start.
			return x / _scaleX + _startPointX;
		}

		protected virtual double ToYValue(double y)
		{
			 // Reads Y downward from the top of the range. With _endPointY 90, _scaleY 3,
			 // _startPointY 0 (as GetScale sets it), y 150 gives 90 − 50 + 0 = 40.
			 return _endPointY - y / _scaleY + _startPointY;
		}


	}
}
