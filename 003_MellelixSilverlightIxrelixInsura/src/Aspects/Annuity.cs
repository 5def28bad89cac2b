/*
 * Annuity card that uses the Aspect behaviour unchanged and supplies only its XAML resource name.
 * Each mouse override just forwards to the base handler.
 */
using System;
using Mellelix.Silverlight.Ixrelix.Insurance.CustomEventArgs;
using System.Windows.Input;
using Mellelix.Silverlight.Ixrelix.Insurance.Controls;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Aspects
{
    public class Annuity : Aspect
    {
        public Annuity(ContentScreens.View360 content) : base(content) { }
       
        public Annuity(double canvasLeft, double canvasTop, ContentScreens.View360 content) : base(canvasLeft, canvasTop, content) { }

        /// <summary>
        /// Resource name that ControlBase receives for this card.
        /// </summary>
        protected override string ResourceName
        {
            get { return "Aspects.Annuity.xaml"; }
        }

        /// <summary>
        /// None of these overrides add anything, so press, drag, click and drop behave exactly as
        /// in Aspect.
        /// </summary>
        protected override void MouseMoveEvent(object o, System.Windows.Input.MouseEventArgs e)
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
