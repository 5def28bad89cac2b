// Stand-in for Silverlight's dependency property system: values kept per object, attached
// properties (Canvas.Left, Storyboard.TargetName, ...) looked up by owner and name, and values
// given as text converted as XAML converts them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
    public sealed class DependencyProperty
    {
        private static readonly Dictionary<string, DependencyProperty> registered = new Dictionary<string, DependencyProperty>();

        private DependencyProperty() { }

        public Type PropertyType { get; private set; }
        public object DefaultValue { get; private set; }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, object defaultValue = null)
        {
            DependencyProperty dp = new DependencyProperty();
            dp.PropertyType = propertyType;
            dp.DefaultValue = defaultValue ?? (propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null);
            registered[ownerType.Name + "." + name] = dp;
            return dp;
        }

        // The property named Owner.Name, or Name on the type given or its bases.
        internal static DependencyProperty Find(Type type, string name)
        {
            DependencyProperty dp;
            if (name.Contains(".") || type == null)
                return registered.TryGetValue(name, out dp) ? dp : null;
            for (Type t = type; t != null; t = t.BaseType)
                if (registered.TryGetValue(t.Name + "." + name, out dp))
                    return dp;
            return null;
        }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty property)
        {
            object value;
            return values.TryGetValue(property, out value) ? value : property.DefaultValue;
        }

        // A value given as text (or as a number of another type) is converted to the property's type.
        public void SetValue(DependencyProperty property, object value)
        {
            // OnPropertyChanged runs on every SetValue, even when the new value equals the old
            // one, whereas Silverlight raises a property's change callback only when its value
            // actually changes.
            values[property] = Values.Convert(value, property.PropertyType);
            OnPropertyChanged(property);
        }

        protected virtual void OnPropertyChanged(DependencyProperty property) { }
    }

    // Converts XAML attribute text, and numbers of other types, to the type a property wants.
    internal static class Values
    {
        public static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                type = type.GetGenericArguments()[0];
            string text = value as string;
            if (text == null)
            {
                if (type == typeof(Brush) && value is Color)
                    return new SolidColorBrush((Color)value);
                if (type == typeof(Uri))
                    return new Uri(value.ToString(), UriKind.RelativeOrAbsolute);
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            text = text.Trim();
            if (type == typeof(string) || type == typeof(object))
                return text;
            if (type == typeof(double))
                return text == "Auto" ? double.NaN : double.Parse(text, CultureInfo.InvariantCulture);
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(Color))
                return Color.Parse(text);
            if (type == typeof(Brush) || type == typeof(SolidColorBrush))
                return new SolidColorBrush(Color.Parse(text));
            if (type == typeof(Point))
            {
                string[] xy = text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                return new Point(double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture));
            }
            if (type == typeof(TimeSpan))
                return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            // Both "Automatic" and "Forever" give new Duration() here, whereas in Silverlight XAML
            // they are distinct values, Duration.Automatic and Duration.Forever.
            if (type == typeof(Duration))
                return text == "Automatic" || text == "Forever" ? new Duration() : new Duration(TimeSpan.Parse(text, CultureInfo.InvariantCulture));
            if (type == typeof(Geometry))
                return new PathGeometry(text);
            if (type == typeof(Uri))
                return new Uri(text, UriKind.RelativeOrAbsolute);
            if (type == typeof(Cursor))
                return typeof(Cursors).GetProperty(text).GetValue(null, null);
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }

    internal static class Reflect
    {
        // The most derived public property of that name (a derived class may hide one of its base).
        public static PropertyInfo Property(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                PropertyInfo info = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (info != null)
                    return info;
            }
            return null;
        }

        public static bool IsA(Type type, string typeName)
        {
            for (Type t = type; t != null; t = t.BaseType)
                if (t.Name == typeName)
                    return true;
            return false;
        }
    }

    // Walks a property path such as "Opacity", "(Canvas.Left)" or
    // "(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)".
    internal static class PropertyPath
    {
        public static void SetValue(object target, string path, object value)
        {
            List<string> parts = Split(path);
            for (int i = 0; i < parts.Count - 1; i++)
                target = Get(target, parts[i]);
            Set(target, parts[parts.Count - 1], value);
        }

        private static List<string> Split(string path)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < path.Length; i++)
            {
                if (path[i] == '(') depth++;
                else if (path[i] == ')') depth--;
                else if (path[i] == '.' && depth == 0)
                {
                    parts.Add(path.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(path.Substring(start));
            return parts;
        }

        private static object Get(object target, string part)
        {
            int index = -1;
            if (part.EndsWith("]"))
            {
                int open = part.LastIndexOf('[');
                index = int.Parse(part.Substring(open + 1, part.Length - open - 2));
                part = part.Substring(0, open);
            }
            object value = Member(target, part, null, false);
            return index < 0 ? value : ((System.Collections.IList)value)[index];
        }

        private static void Set(object target, string part, object value)
        {
            Member(target, part, value, true);
        }

        private static object Member(object target, string part, object value, bool set)
        {
            string name = part.Trim('(', ')');
            string owner = name.Contains(".") ? name.Substring(0, name.LastIndexOf('.')) : null;
            string property = name.Substring(name.LastIndexOf('.') + 1);
            DependencyProperty attached = owner == null ? null : DependencyProperty.Find(null, owner + "." + property);
            PropertyInfo info = Reflect.Property(target.GetType(), property);
            if (info != null && (attached == null || Reflect.IsA(target.GetType(), owner)))
            {
                if (!set)
                    return info.GetValue(target, null);
                info.SetValue(target, Values.Convert(value, info.PropertyType), null);
                return null;
            }
            DependencyProperty dp = attached ?? DependencyProperty.Find(target.GetType(), property);
            if (dp == null || !(target is DependencyObject))
                throw new ArgumentException("No property " + name + " on " + target.GetType().Name);
            if (!set)
                return ((DependencyObject)target).GetValue(dp);
            ((DependencyObject)target).SetValue(dp, value);
            return null;
        }
    }
}
