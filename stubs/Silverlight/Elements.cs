// Stand-in for Silverlight's element tree: elements with their properties, events, names and
// Loaded; canvases, text, images, shapes and controls. Nothing is drawn; text is measured
// roughly from its length and font size.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public struct Point
    {
        public Point(double x, double y) : this()
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }

        public override string ToString()
        {
            return X + "," + Y;
        }
    }

    public struct Duration
    {
        public Duration(TimeSpan timeSpan) : this()
        {
            TimeSpan = timeSpan;
        }

        public TimeSpan TimeSpan { get; private set; }

        public override string ToString()
        {
            return TimeSpan.ToString();
        }
    }

    // The resources of an element; a storyboard among them targets names in that element's scope.
    public class ResourceDictionary : List<DependencyObject>
    {
        internal FrameworkElement Owner { get; set; }

        public new void Add(DependencyObject resource)
        {
            Storyboard storyboard = resource as Storyboard;
            if (storyboard != null)
                storyboard.Owner = Owner;
            base.Add(resource);
        }
    }

    public class UIElement : DependencyObject
    {
        public static readonly DependencyProperty OpacityProperty = DependencyProperty.Register("Opacity", typeof(double), typeof(UIElement), 1.0);
        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility), typeof(UIElement));
        public static readonly DependencyProperty RenderTransformProperty = DependencyProperty.Register("RenderTransform", typeof(Transform), typeof(UIElement));
        public static readonly DependencyProperty CursorProperty = DependencyProperty.Register("Cursor", typeof(Cursor), typeof(UIElement));

        private readonly Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();

        internal static UIElement MouseCapture { get; private set; }

        public double Opacity { get { return (double)GetValue(OpacityProperty); } set { SetValue(OpacityProperty, value); } }
        public Visibility Visibility { get { return (Visibility)GetValue(VisibilityProperty); } set { SetValue(VisibilityProperty, value); } }
        public Transform RenderTransform { get { return (Transform)GetValue(RenderTransformProperty); } set { SetValue(RenderTransformProperty, value); } }
        public Cursor Cursor { get { return (Cursor)GetValue(CursorProperty); } set { SetValue(CursorProperty, value); } }

        public event EventHandler Loaded { add { AddHandler("Loaded", value); } remove { RemoveHandler("Loaded", value); } }
        public event MouseEventHandler MouseEnter { add { AddHandler("MouseEnter", value); } remove { RemoveHandler("MouseEnter", value); } }
        public event EventHandler MouseLeave { add { AddHandler("MouseLeave", value); } remove { RemoveHandler("MouseLeave", value); } }
        public event MouseEventHandler MouseMove { add { AddHandler("MouseMove", value); } remove { RemoveHandler("MouseMove", value); } }
        public event MouseEventHandler MouseLeftButtonDown { add { AddHandler("MouseLeftButtonDown", value); } remove { RemoveHandler("MouseLeftButtonDown", value); } }
        public event MouseEventHandler MouseLeftButtonUp { add { AddHandler("MouseLeftButtonUp", value); } remove { RemoveHandler("MouseLeftButtonUp", value); } }
        public event KeyboardEventHandler KeyDown { add { AddHandler("KeyDown", value); } remove { RemoveHandler("KeyDown", value); } }

        internal bool IsLoaded { get; private set; }
        internal FrameworkElement VisualParent { get; set; }

        internal void AddHandler(string name, Delegate handler)
        {
            Delegate existing;
            handlers.TryGetValue(name, out existing);
            handlers[name] = Delegate.Combine(existing, handler);
        }

        internal void RemoveHandler(string name, Delegate handler)
        {
            Delegate existing;
            if (handlers.TryGetValue(name, out existing))
                handlers[name] = Delegate.Remove(existing, handler);
        }

        internal bool Raise(string name, EventArgs e)
        {
            Delegate handler;
            if (!handlers.TryGetValue(name, out handler) || handler == null)
                return false;
            handler.DynamicInvoke(this, e);
            return true;
        }

        // Plays the plug-in's part for the mouse: raises the event at a position given in the root's
        // coordinates. Button and move events go to the element that captured the mouse, if any,
        // and rise from the element to its ancestors.
        public void RaiseMouseEvent(string name, Point position)
        {
            MouseEventArgs e = new MouseEventArgs(position);
            UIElement target = name == "MouseEnter" || name == "MouseLeave" || MouseCapture == null ? this : MouseCapture;
            if (name == "MouseEnter" || name == "MouseLeave")
            {
                Raise(name, name == "MouseLeave" ? EventArgs.Empty : e);
                return;
            }
            for (UIElement element = target; element != null; element = element.VisualParent)
                element.Raise(name, e);
        }

        public void RaiseKeyEvent(string name, int key, int platformKeyCode, bool shift)
        {
            KeyboardEventArgs e = new KeyboardEventArgs(key, platformKeyCode, shift);
            for (UIElement element = this; element != null; element = element.VisualParent)
                element.Raise(name, e);
        }

        public void CaptureMouse()
        {
            MouseCapture = this;
        }

        public void ReleaseMouseCapture()
        {
            if (MouseCapture == this)
                MouseCapture = null;
        }

        // Raises Loaded on the element and everything below it that has not had it yet.
        internal void SetLoaded()
        {
            if (IsLoaded)
                return;
            IsLoaded = true;
            Raise("Loaded", EventArgs.Empty);
            foreach (UIElement child in VisualChildren())
                child.SetLoaded();
        }

        internal virtual IEnumerable<UIElement> VisualChildren()
        {
            return new UIElement[0];
        }

        // The element's offset from the root, from the Canvas.Left and Canvas.Top of it and its ancestors.
        internal Point Offset()
        {
            double x = 0, y = 0;
            for (UIElement element = this; element != null; element = element.VisualParent)
            {
                x += (double)element.GetValue(Canvas.LeftProperty);
                y += (double)element.GetValue(Canvas.TopProperty);
            }
            return new Point(x, y);
        }
    }

    public class FrameworkElement : UIElement
    {
        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(double), typeof(FrameworkElement));
        public static readonly DependencyProperty HeightProperty = DependencyProperty.Register("Height", typeof(double), typeof(FrameworkElement));
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(FrameworkElement));

        private ResourceDictionary resources;

        public double Width { get { return (double)GetValue(WidthProperty); } set { SetValue(WidthProperty, value); } }
        public double Height { get { return (double)GetValue(HeightProperty); } set { SetValue(HeightProperty, value); } }
        public string Name { get { return (string)GetValue(NameProperty); } set { SetValue(NameProperty, value); } }
        /// <summary>
        /// ActualWidth and ActualHeight simply return Width and Height here, since no layout pass
        /// runs; in Silverlight they are the sizes that layout works out, which need not match the
        /// Width and Height that were set.
        /// </summary>
        public virtual double ActualWidth { get { return Width; } }
        public virtual double ActualHeight { get { return Height; } }

        public ResourceDictionary Resources
        {
            get
            {
                if (resources == null)
                    resources = new ResourceDictionary { Owner = this };
                return resources;
            }
            set
            {
                resources = value;
                resources.Owner = this;
                foreach (DependencyObject resource in value)
                    if (resource is Storyboard)
                        ((Storyboard)resource).Owner = this;
            }
        }

        // The objects named in the XAML that this element was loaded from, when it is its root.
        internal Dictionary<string, object> NameScope { get; set; }

        // Looks the name up in the element's name scope: the objects named in the XAML it came from,
        // then the elements of that XAML's tree by their Name (not inside controls of their own).
        public object FindName(string name)
        {
            FrameworkElement scope = this;
            while (scope.NameScope == null && scope.VisualParent != null)
                scope = scope.VisualParent;
            object found;
            if (scope.NameScope != null && scope.NameScope.TryGetValue(name, out found))
                return found;
            return scope.FindInTree(name, true);
        }

        internal object FindInTree(string name, bool root)
        {
            if (Name == name)
                return this;
            if (!root && (NameScope != null || this is Control))
                return null;
            foreach (UIElement child in VisualChildren())
            {
                object found = ((FrameworkElement)child).FindInTree(name, false);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}

namespace System.Windows.Controls
{
    public class VisualCollection : List<UIElement>
    {
        private readonly FrameworkElement owner;

        internal VisualCollection(FrameworkElement owner)
        {
            this.owner = owner;
        }

        public new void Add(UIElement element)
        {
            Insert(Count, element);
        }

        public new void Insert(int index, UIElement element)
        {
            if (element.VisualParent != null)
                throw new InvalidOperationException("The element already has a parent");
            element.VisualParent = owner;
            base.Insert(index, element);
            if (owner.IsLoaded)
                element.SetLoaded();
        }

        /// <summary>
        /// Only Clear detaches children in this stub; Remove and RemoveAt come straight from List
        /// and leave VisualParent set, so an element removed that way still cannot be inserted
        /// elsewhere, while Silverlight detaches a removed child.
        /// </summary>
        public new void Clear()
        {
            foreach (UIElement element in this)
                element.VisualParent = null;
            base.Clear();
        }
    }

    [System.Windows.Markup.ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register("Background", typeof(Brush), typeof(Panel));

        public Panel()
        {
            Children = new VisualCollection(this);
        }

        public Brush Background { get { return (Brush)GetValue(BackgroundProperty); } set { SetValue(BackgroundProperty, value); } }
        public VisualCollection Children { get; private set; }

        internal override IEnumerable<UIElement> VisualChildren()
        {
            return Children.ToArray();
        }
    }

    public class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty = DependencyProperty.Register("Left", typeof(double), typeof(Canvas));
        public static readonly DependencyProperty TopProperty = DependencyProperty.Register("Top", typeof(double), typeof(Canvas));
        public static readonly DependencyProperty ZIndexProperty = DependencyProperty.Register("ZIndex", typeof(int), typeof(Canvas));
    }

    // A control shows the element tree that InitializeFromXaml loads; names are looked up there.
    public class Control : FrameworkElement
    {
        private FrameworkElement content;

        protected FrameworkElement InitializeFromXaml(string xaml)
        {
            content = (FrameworkElement)XamlReader.Load(xaml, this);
            content.VisualParent = this;
            if (IsLoaded)
                content.SetLoaded();
            return content;
        }

        public new object FindName(string name)
        {
            return content == null ? base.FindName(name) : content.FindName(name);
        }

        internal override IEnumerable<UIElement> VisualChildren()
        {
            return content == null ? new UIElement[0] : new UIElement[] { content };
        }
    }

    public enum TextWrapping { NoWrap, Wrap }

    public enum FontWeights { Thin, Light, Normal, Medium, SemiBold, Bold, ExtraBold, Black }

    [System.Windows.Markup.ContentProperty("Text")]
    public class TextBlock : FrameworkElement
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextBlock), "");
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.Register("FontSize", typeof(double), typeof(TextBlock), 14.666);
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Brush), typeof(TextBlock));

        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
        public double FontSize { get { return (double)GetValue(FontSizeProperty); } set { SetValue(FontSizeProperty, value); } }
        public Brush Foreground { get { return (Brush)GetValue(ForegroundProperty); } set { SetValue(ForegroundProperty, value); } }
        public FontWeights FontWeight { get; set; }
        public string FontFamily { get; set; }
        public TextWrapping TextWrapping { get; set; }

        // Text is not laid out here: a character is taken as half the font size wide, a line as
        // 1.3 times it high.
        public override double ActualWidth
        {
            get
            {
                double widest = 0;
                foreach (string line in (Text ?? "").Split('\n'))
                    widest = Math.Max(widest, line.Length * FontSize * 0.5);
                return widest;
            }
        }

        public override double ActualHeight { get { return (Text ?? "").Split('\n').Length * FontSize * 1.3; } }
    }

    public class Image : FrameworkElement
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(Uri), typeof(Image));

        public Uri Source { get { return (Uri)GetValue(SourceProperty); } set { SetValue(SourceProperty, value); } }
    }

    [System.Windows.Markup.ContentProperty("Content")]
    public class Button : FrameworkElement
    {
        /// <summary>
        /// Content holds only a string in this stub, while Silverlight's Button takes any object as
        /// its content.
        /// </summary>
        public string Content { get; set; }

        public event EventHandler Click { add { AddHandler("Click", value); } remove { RemoveHandler("Click", value); } }

        // Plays the plug-in's part for a click.
        public void RaiseClick()
        {
            Raise("Click", EventArgs.Empty);
        }
    }
}

namespace System.Windows.Shapes
{
    public abstract class Shape : FrameworkElement
    {
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(Shape));
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(Shape));

        public Brush Fill { get { return (Brush)GetValue(FillProperty); } set { SetValue(FillProperty, value); } }
        public Brush Stroke { get { return (Brush)GetValue(StrokeProperty); } set { SetValue(StrokeProperty, value); } }
        /// <summary>
        /// StrokeThickness is a plain property that starts at 0 in this stub, while Silverlight's
        /// Shape draws a stroke 1 pixel thick by default.
        /// </summary>
        public double StrokeThickness { get; set; }
        public Stretch Stretch { get; set; }
    }

    public class Path : Shape
    {
        public Geometry Data { get; set; }
    }

    public class Rectangle : Shape { }

    public class Ellipse : Shape { }

    public class Line : Shape
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
    }
}

namespace System.Windows.Markup
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
