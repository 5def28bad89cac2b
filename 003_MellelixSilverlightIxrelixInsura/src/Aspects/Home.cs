/*
 * Defines the Home aspect, which loads its own XAML and, on mouse press, opens the content
 * screen's lifeControl with this aspect's model after the base press handling has run. Move,
 * enter, leave and release are forwarded unchanged to Aspect.
 */
using Mellelix.Silverlight.Ixrelix.Insurance.ContentScreens;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Aspects
{
    public class Home : Aspect
    {
        public Home(View360 content)
            : base(content)
        {
        }

        public Home(double canvasLeft, double canvasTop, View360 content)
            : base(canvasLeft, canvasTop, content)
        {
        }

        #region overridden methods

        protected override string ResourceName
        {
            get { return "Aspects.Home.xaml"; }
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
            // The base handler runs first, then lifeControl.Show gets the model; contentScreen and
            // model come from Aspect, not from this class.
            base.MouseDownEvent(o, e);

            this.contentScreen.lifeControl.Show(this.model);
        }

        protected override void MouseUpEvent(object o, System.Windows.Input.MouseEventArgs e)
        {
            base.MouseUpEvent(o, e);
        }

        #endregion
    }
}
