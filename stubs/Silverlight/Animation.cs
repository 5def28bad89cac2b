// Stand-in for Silverlight's animations: nothing moves over time; a storyboard's Begin sets each
// target property to its animation's final value, then raises Completed.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace System.Windows.Media.Animation
{
    public abstract class Timeline : DependencyObject
    {
        public Duration Duration { get; set; }
        public string Name { get; set; }

        // The value the animation ends on, or null when it sets none.
        internal virtual object FinalValue { get { return null; } }
    }

    public class TimelineCollection : List<Timeline> { }

    [System.Windows.Markup.ContentProperty("Children")]
    public class Storyboard : Timeline
    {
        public static readonly DependencyProperty TargetNameProperty = DependencyProperty.Register("TargetName", typeof(string), typeof(Storyboard));
        public static readonly DependencyProperty TargetPropertyProperty = DependencyProperty.Register("TargetProperty", typeof(string), typeof(Storyboard));

        public Storyboard()
        {
            Children = new TimelineCollection();
        }

        public TimelineCollection Children { get; set; }

        // The element whose names the animations target: the one whose resources hold the storyboard.
        internal FrameworkElement Owner { get; set; }

        public event EventHandler Completed;

        /// <summary>
        /// Unlike Silverlight, where Begin starts the animations and Completed fires once they have
        /// run their Duration, this stub applies each animation's final value at once and raises
        /// Completed before Begin returns, so Duration and From have no effect.
        /// </summary>
        public void Begin()
        {
            foreach (Timeline animation in Children)
            {
                object value = animation.FinalValue;
                if (value == null)
                    continue;
                string targetName = (string)animation.GetValue(TargetNameProperty) ?? (string)GetValue(TargetNameProperty);
                string targetProperty = (string)animation.GetValue(TargetPropertyProperty) ?? (string)GetValue(TargetPropertyProperty);
                object target = Owner == null ? null : Owner.FindName(targetName);
                if (target == null)
                    throw new InvalidOperationException("The storyboard " + Name + " finds no target named " + targetName);
                PropertyPath.SetValue(target, targetProperty, value);
            }
            if (Completed != null)
                Completed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stop does nothing here, whereas in Silverlight it ends the storyboard and the animated
        /// properties go back to the values they had before it ran.
        /// </summary>
        public void Stop() { }
    }

    public class DoubleAnimation : Timeline
    {
        public static readonly DependencyProperty ToProperty = DependencyProperty.Register("To", typeof(double?), typeof(DoubleAnimation));

        public double? From { get; set; }
        public double? To { get { return (double?)GetValue(ToProperty); } set { SetValue(ToProperty, value); } }

        internal override object FinalValue { get { return To; } }
    }

    public class ColorAnimation : Timeline
    {
        public static readonly DependencyProperty ToProperty = DependencyProperty.Register("To", typeof(Color?), typeof(ColorAnimation));

        public Color? To { get { return (Color?)GetValue(ToProperty); } set { SetValue(ToProperty, value); } }

        internal override object FinalValue { get { return To; } }
    }

    public abstract class DoubleKeyFrame : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(DoubleKeyFrame));

        public double Value { get { return (double)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public TimeSpan KeyTime { get; set; }
    }


    public class SplineDoubleKeyFrame : DoubleKeyFrame { }

    public class DoubleKeyFrameCollection : List<DoubleKeyFrame> { }

    // Ends on the value of its latest key frame.
    [System.Windows.Markup.ContentProperty("KeyFrames")]
    public class DoubleAnimationUsingKeyFrames : Timeline
    {
        public DoubleAnimationUsingKeyFrames()
        {
            KeyFrames = new DoubleKeyFrameCollection();
        }

        public DoubleKeyFrameCollection KeyFrames { get; set; }

        internal override object FinalValue
        {
            get
            {
                DoubleKeyFrame last = null;
                foreach (DoubleKeyFrame frame in KeyFrames)
                    if (last == null || frame.KeyTime >= last.KeyTime)
                        last = frame;
                return last == null ? (object)null : last.Value;
            }
        }
    }
}
