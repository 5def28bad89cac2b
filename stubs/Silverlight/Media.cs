// Stand-in for Silverlight's media types: colours, brushes, transforms and geometries, kept as
// values only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Reflection;
using System.Windows;

namespace System.Windows.Media
{
    public enum Stretch { None, Fill, Uniform, UniformToFill }

    public enum SweepDirection { Counterclockwise, Clockwise }

    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        public static Color FromRgb(byte r, byte g, byte b)
        {
            return FromArgb(255, r, g, b);
        }

        // "#AARRGGBB", "#RRGGBB" or the name of one of Colors.
        internal static Color Parse(string text)
        {
            if (!text.StartsWith("#"))
                return (Color)typeof(Colors).GetProperty(text, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase).GetValue(null, null);
            uint argb = uint.Parse(text.Substring(1), NumberStyles.HexNumber);
            if (text.Length == 7)
                argb |= 0xFF000000;
            return FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }

        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
        }
    }

    /// <summary>
    /// Only eight colours are defined here, while Silverlight's Colors also has others such as
    /// Orange and Purple, so Color.Parse cannot resolve those names in this stub.
    /// </summary>
    public static class Colors
    {
        public static Color Black { get { return Color.FromRgb(0, 0, 0); } }
        public static Color White { get { return Color.FromRgb(255, 255, 255); } }
        public static Color Red { get { return Color.FromRgb(255, 0, 0); } }
        public static Color Green { get { return Color.FromRgb(0, 128, 0); } }
        public static Color Blue { get { return Color.FromRgb(0, 0, 255); } }
        public static Color Yellow { get { return Color.FromRgb(255, 255, 0); } }
        public static Color Gray { get { return Color.FromRgb(128, 128, 128); } }
        public static Color Transparent { get { return Color.FromArgb(0, 255, 255, 255); } }
    }

    public abstract class Brush : DependencyObject { }

    public class SolidColorBrush : Brush
    {
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(SolidColorBrush));

        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get { return (Color)GetValue(ColorProperty); } set { SetValue(ColorProperty, value); } }
    }

    public class GradientStop : DependencyObject
    {
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(GradientStop));

        public Color Color { get { return (Color)GetValue(ColorProperty); } set { SetValue(ColorProperty, value); } }
        public double Offset { get; set; }
    }

    public class GradientStopCollection : List<GradientStop> { }

    [System.Windows.Markup.ContentProperty("GradientStops")]
    public abstract class GradientBrush : Brush
    {
        protected GradientBrush()
        {
            GradientStops = new GradientStopCollection();
        }

        public GradientStopCollection GradientStops { get; set; }
    }

    public class LinearGradientBrush : GradientBrush
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
    }

    public class RadialGradientBrush : GradientBrush { }

    public abstract class Transform : DependencyObject { }

    public class ScaleTransform : Transform
    {
        public static readonly DependencyProperty ScaleXProperty = DependencyProperty.Register("ScaleX", typeof(double), typeof(ScaleTransform), 1.0);
        public static readonly DependencyProperty ScaleYProperty = DependencyProperty.Register("ScaleY", typeof(double), typeof(ScaleTransform), 1.0);
        public static readonly DependencyProperty CenterXProperty = DependencyProperty.Register("CenterX", typeof(double), typeof(ScaleTransform));
        public static readonly DependencyProperty CenterYProperty = DependencyProperty.Register("CenterY", typeof(double), typeof(ScaleTransform));

        public double ScaleX { get { return (double)GetValue(ScaleXProperty); } set { SetValue(ScaleXProperty, value); } }
        public double ScaleY { get { return (double)GetValue(ScaleYProperty); } set { SetValue(ScaleYProperty, value); } }
    }

    public class TranslateTransform : Transform
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class RotateTransform : Transform
    {
        public double Angle { get; set; }
    }

    public class TransformCollection : List<Transform> { }

    [System.Windows.Markup.ContentProperty("Children")]
    public class TransformGroup : Transform
    {
        public TransformGroup()
        {
            Children = new TransformCollection();
        }

        public TransformCollection Children { get; set; }
    }

    public abstract class Geometry : DependencyObject { }

    // A path's geometry: its figures, or the path markup it was given as text.
    [System.Windows.Markup.ContentProperty("Figures")]
    public class PathGeometry : Geometry
    {
        public PathGeometry() { }

        internal PathGeometry(string markup)
        {
            // The markup text is kept as it is in this stub and Figures stays unset, while
            // Silverlight parses path markup into geometry.
            Markup = markup;
        }

        public string Markup { get; private set; }
        public PathFigureCollection Figures { get; set; }
    }

    public class PathFigureCollection : List<PathFigure> { }

    public class PathFigure : DependencyObject
    {
        public Point StartPoint { get; set; }
        public PathSegmentCollection Segments { get; set; }
    }

    public class PathSegmentCollection : List<PathSegment> { }

    public abstract class PathSegment : DependencyObject { }

    public class LineSegment : PathSegment
    {
        public Point Point { get; set; }
    }

    public class ArcSegment : PathSegment
    {
        public Point Point { get; set; }
        public Point Size { get; set; }
        public double RotationAngle { get; set; }
        public bool IsLargeArc { get; set; }
        public SweepDirection SweepDirection { get; set; }
    }
}

namespace System.Windows.Media
{
    // Walks the element tree (a control's child is the root of its XAML).
    public static class VisualTreeHelper
    {
        public static int GetChildrenCount(DependencyObject reference)
        {
            return ((UIElement)reference).VisualChildren().Count();
        }

        public static DependencyObject GetChild(DependencyObject reference, int childIndex)
        {
            return ((UIElement)reference).VisualChildren().ElementAt(childIndex);
        }
    }
}
