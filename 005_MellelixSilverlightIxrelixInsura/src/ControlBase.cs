using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Mellelix.Silverlight
{
    /// <summary>
    /// Base of the dashboard's and the charts' controls: loads the control's XAML, the resource named
    /// by ResourceName embedded in the assembly of the type given, and keeps its root canvas as
    /// ActualControl. The control takes the root's size, and a change of its size calls UpdateLayout.
    /// </summary>
    public abstract class ControlBase : Control
    {
        private readonly Canvas actualControl;

        protected ControlBase(Type type)
        {
            string resource = null;
            foreach (string name in type.Assembly.GetManifestResourceNames())
                if (name == ResourceName || name.EndsWith("." + ResourceName))
                    resource = name;
            if (resource == null)
                throw new ArgumentException("No XAML resource " + ResourceName + " in " + type.Assembly.GetName().Name);
            Canvas root;
            using (StreamReader reader = new StreamReader(type.Assembly.GetManifestResourceStream(resource)))
                root = (Canvas)InitializeFromXaml(reader.ReadToEnd());
            Width = root.Width;
            Height = root.Height;
            actualControl = root;
        }

        protected abstract string ResourceName { get; }

        protected Canvas ActualControl
        {
            get { return actualControl; }
        }

        protected virtual void UpdateLayout()
        {
            actualControl.Width = Width;
            actualControl.Height = Height;
        }

        protected override void OnPropertyChanged(DependencyProperty property)
        {
            if (actualControl != null && (property == WidthProperty || property == HeightProperty))
                UpdateLayout();
        }
    }
}
