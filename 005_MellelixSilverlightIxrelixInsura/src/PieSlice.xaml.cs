/*
 * Builds and animates one wedge of a pie chart. PieChart sets Percent first and then calls
 * Initialize with the running percentage and the previous wedge's end point. Initialize creates
 * the Path once, rebuilds its geometry, colour and hover storyboards, and returns the point where
 * the next wedge begins. Hovering the wedge or its legend row slides the wedge outward along its
 * middle angle and highlights the row, and leaving slides it back.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Markup;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
	public class PieSlice: Control
    {
        private double value;
        private string legend;
        private Path path = null;
        
        public PieLegendItem LegendItem;
        
        /// <summary>
        /// This slice's share of the chart total in percent, from 0 to 100, set by PieChart before
        /// Initialize.
        /// </summary>
        double percent;

        Storyboard enterX;
        Storyboard exitX;
        Storyboard enterY;
        Storyboard exitY;


        public PieSlice(double val, string legend)
        {
            this.legend = legend;
            value = val;
        }

        public double Value
        {
            get { return value; }
            set
            {
                this.value = value;
            }
        }

        public Path Path
        {
            get
            {
                return path;
            }
        }

        public double Percent
        {
            get
            {
                return percent;
            }

            set
            {
                percent = value;
            }
        }
        


        /// <summary>
        /// Any exception thrown while starting the storyboards or the legend animation is swallowed
        /// here.
        /// </summary>
        public void AnimateEnter()
        {
            try
            {
                enterX.Begin();
                enterY.Begin();
                LegendItem.Enter();
            }
            catch (Exception) { }
        }
        
        /// <summary>
        /// Unlike AnimateEnter, this does not catch exceptions, so Initialize must already have
        /// created the storyboards and LegendItem.
        /// </summary>
        public void AnimateExit()
        {
            exitX.Begin();
            exitY.Begin();
            LegendItem.Leave();
        }

        /// <summary>
        /// Builds a storyboard holding one DoubleAnimation from XAML text. To is written with the
        /// invariant culture so its decimal separator is a dot in any locale. The storyboard gets a
        /// fresh name from Helpers.GetUnique. targetName must match the x:Name of the element being
        /// animated, here the slice's Path.
        /// </summary>
        private Storyboard CreateDoubleAnimation(double to, double from, string targetName, string targetProperty, Duration duration)
        {
            string anim = "<Storyboard xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' x:Name='{4}'><DoubleAnimation " +
                "To='{0}' " +
                "Storyboard.TargetName='{1}' " +
                "Storyboard.TargetProperty='{2}' " +
                "Duration='{3}' />" +
                "</Storyboard>";

            string xaml = string.Format(anim, to.ToString(CultureInfo.InvariantCulture), targetName, targetProperty, duration.ToString(), Helpers.GetUnique("sb"));
            return XamlReader.Load(xaml) as Storyboard;
        }

        public Point Initialize(double lastPercent, double radius, Point center, int index, Point last)
        {
            //Determine if this is an 'arc' (at least 50%) 
            bool isLargeArc = Percent >= 50;

            //find the angle at which this slice begins
            double startAngle = (lastPercent * 0.02) * Math.PI;


            //increment
            lastPercent += Percent;

            //find the angle at which this slice ends
            double endAngle = (lastPercent * 0.02) * Math.PI;

            // Points are placed at the centre minus radius times cos and sin, so angle 0 is the
            // left edge and, with y growing downward, angles run clockwise on screen through the
            // top. Example: centre (200, 240), radius 200 and an end at 25 percent give (200, 40),
            // the top of the circle.
            double nextX = center.X - radius * Math.Cos(endAngle);
            double nextY = center.Y - radius * Math.Sin(endAngle);

            // Percent times 0.01π is half the wedge's angle, so this is the wedge's middle
            // direction, and the hover offset is 10 percent of the radius along it. Example: a
            // first wedge of 25 percent with radius 200 has midAngle π/4 and center2 of about
            // (-14.1, -14.1), so it moves up and left.
            double midAngle = startAngle + (Percent * 0.01) * Math.PI;

            double midX = center.X - ((radius * 0.1) * Math.Cos(midAngle));
            double midY = center.Y - ((radius * 0.1) * Math.Sin(midAngle));

            string name = "item" + index;

            Point center2 = new Point(midX - center.X, midY - center.Y);
            
            // The Path is created only once, and later calls keep its name, handlers and transform
            // while replacing its data, resources and fill. The storyboards target that name. The
            // TranslateTransform must stay at index 0 of the group to match their property path.
            if (path == null)
            {
                path = (Path)XamlReader.Load("<Path  xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" x:Name=\"" + name + "\" />");
                path.MouseEnter += new MouseEventHandler(path_MouseEnter);
                path.MouseLeave += new EventHandler(path_MouseLeave);
                TransformGroup group = new TransformGroup();

                TranslateTransform trans = new TranslateTransform();
                trans.X = 0;
                trans.Y = 0;
                group.Children.Add(trans);

                path.RenderTransform = group;

            }

            enterX = CreateDoubleAnimation(center2.X, 0, name, "(UIElement.RenderTransform).(TransformGroup.Children)[0].(TranslateTransform.X)", new Duration(TimeSpan.FromSeconds(.3)));
            enterY = CreateDoubleAnimation(center2.Y, 0, name, "(UIElement.RenderTransform).(TransformGroup.Children)[0].(TranslateTransform.Y)", new Duration(TimeSpan.FromSeconds(.3)));

            exitX = CreateDoubleAnimation(0, center2.X, name, "(UIElement.RenderTransform).(TransformGroup.Children)[0].(TranslateTransform.X)", new Duration(TimeSpan.FromSeconds(.2)));
            exitY = CreateDoubleAnimation(0, center2.Y, name, "(UIElement.RenderTransform).(TransformGroup.Children)[0].(TranslateTransform.Y)", new Duration(TimeSpan.FromSeconds(.2)));

            // A new dictionary drops the storyboards from any earlier Initialize before the new
            // ones are added.
            path.Resources = new ResourceDictionary();
            path.Resources.Add(enterX);
            path.Resources.Add(enterY);
            path.Resources.Add(exitX);
            path.Resources.Add(exitY);

            // Created once, with the first index and legend text; later calls with another index
            // neither move nor recolour it.
            if (LegendItem == null)
                LegendItem = new PieLegendItem(legend, this, index);

            // The outline runs from the centre to the previous end point, along the arc to the new
            // end point, and back to the centre. IsLargeArc is set for wedges of 50 percent or
            // more, where the shorter arc between the two points would be the wrong one.
            PathFigure figure = new PathFigure();
            figure.StartPoint = new Point(center.X, center.Y);
            LineSegment last1 = new LineSegment();
            LineSegment last2 = new LineSegment();

            last1.Point = new Point(last.X, last.Y);
            last2.Point = new Point(center.X, center.Y);

            ArcSegment arc = new ArcSegment();
            arc.Size = new Point(radius, radius);
            arc.RotationAngle = 0.0;
            arc.IsLargeArc = isLargeArc;
            arc.SweepDirection = SweepDirection.Clockwise;
            arc.Point = new Point(nextX, nextY);

            //last cords
            figure.Segments = new PathSegmentCollection();
            figure.Segments.Add(last1);
            figure.Segments.Add(arc);
            figure.Segments.Add(last2);

            PathGeometry geom = new PathGeometry();
            geom.Figures = new PathFigureCollection();
            geom.Figures.Add(figure);

            path.Data = geom;

            path.Fill = ChartBrushes.GetBrush(index);
            
            //prepare next point
            last.X = nextX;
            last.Y = nextY;

            // last is a copy of the caller's Point struct, so the new start point reaches the
            // caller only through this return value.
            return last;
        }

        void path_MouseLeave(object sender, EventArgs e)
        {
            this.AnimateExit();
        }

        void path_MouseEnter(object sender, MouseEventArgs e)
        {
            this.AnimateEnter();
        }
        

    }

}
