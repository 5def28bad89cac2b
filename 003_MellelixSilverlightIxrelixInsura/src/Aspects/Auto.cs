/*
 * An aspect whose visual is the Auto XAML resource. Its constructors and mouse handlers all pass
 * straight through to Aspect, so only the resource name differs from the base class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Mellelix.Silverlight.Ixrelix.Insurance.ContentScreens;
using System.Windows.Media.Animation;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Aspects
{
    public class Auto : Aspect
    {
        public Auto(View360 content) : base (content)
        {
        }

        /// <summary>
        /// The position values and the View360 content go to the base constructor unchanged.
        /// </summary>
        public Auto(double canvasLeft, double canvasTop, View360 content) : base (canvasLeft, canvasTop, content)
        {
        }

        /// <summary>
        /// The base class is handed this Auto-specific resource name in place of its own.
        /// </summary>
        protected override string ResourceName
        {
            get { return "Aspects.Auto.xaml"; }
        }

        /// <summary>
        /// This handler and the four below only call the base handler, so Auto reacts to mouse
        /// input exactly as Aspect does. Anything added here should keep the base call, or the
        /// shared aspect behaviour is lost.
        /// </summary>
        protected override void MouseMoveEvent(object o, MouseEventArgs e)
        {
            base.MouseMoveEvent(o, e);
        }

        protected override void MouseEnterEvent(object o, EventArgs e)
        {
            base.MouseEnterEvent(o, e);
        }

        protected override void MouseLeaveEvent(object o, EventArgs e)
        {
            base.MouseLeaveEvent(o, e);
        }

        protected override void MouseDownEvent(object o, MouseEventArgs e)
        {
            base.MouseDownEvent(o, e);
        }

        protected override void MouseUpEvent(object o, MouseEventArgs e)
        {
            base.MouseUpEvent(o, e);
        }
    }
}
