/*
 * Defines the Education aspect, an Aspect placed on a View360 content screen that differs from the
 * base only in the XAML it loads. Every mouse override forwards straight to the base handler and
 * adds nothing of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Mellelix.Silverlight.Ixrelix.Insurance.ContentScreens;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Aspects
{
    public class Education : Aspect
    {
        /// <summary>
        /// Lets the base class decide placement; the overload below takes explicit canvas
        /// coordinates instead.
        /// </summary>
        public Education(View360 content)
            : base(content)
        {
        }

        public Education(double canvasLeft, double canvasTop, View360 content)
            : base(canvasLeft, canvasTop, content)
        {
        }
        
        #region overridden methods

        /// <summary>
        /// Resource path of this aspect's markup, read by the base class; renaming or moving the
        /// XAML file means changing this string too.
        /// </summary>
        protected override string ResourceName
        {
            get { return "Aspects.Education.xaml"; }
        }

        protected override void MouseMoveEvent(object o, System.Windows.Input.MouseEventArgs e)
        {
            base.MouseMoveEvent(o, e);
        }

        protected override void MouseEnterEvent(object o, System.EventArgs e)
        {
            base.MouseEnterEvent(o, e);
        }

        protected override void MouseLeaveEvent(object o, System.EventArgs e)
        {
            base.MouseLeaveEvent(o, e);
        }

        protected override void MouseDownEvent(object o, System.Windows.Input.MouseEventArgs e)
        {
            base.MouseDownEvent(o, e);
        }

        protected override void MouseUpEvent(object o, System.Windows.Input.MouseEventArgs e)
        {
            base.MouseUpEvent(o, e);
        }

        #endregion
    }
}
