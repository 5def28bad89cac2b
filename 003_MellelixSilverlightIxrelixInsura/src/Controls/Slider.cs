/*
 * Implements a horizontal slider whose integer value is derived from the thumb's Canvas.Left
 * position, so no separate value field is kept. The constructor looks up the two track paths and
 * the thumb ellipse by name and attaches a drag handler through a MouseEventManager. Both dragging
 * and the Value setter move the thumb and raise ValueChanged when the rounded value changes.
 * UpdateLayout stretches both tracks to the control width, and the position-to-value mapping also
 * divides by that width.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Mellelix.Silverlight.Mouse;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Controls
{
    public class Slider : ControlBase
    {
        private Path upperTrack;

        private Path lowerTrack;

        private Ellipse thumb;

        private MouseEventManager mManager;
        
        private int startVal = 0;

        private int endVal = 100;

        public Slider() : base(typeof (Slider))
        {
            // These named elements are looked up in the loaded XAML named by ResourceName; the as
            // casts yield null if a name is absent or has a different element type.
            upperTrack = FindName("uppertrack") as Path;
            lowerTrack = FindName("lowertrack") as Path;
            thumb = FindName("thumb") as Ellipse;
            mManager = new MouseEventManager(thumb);
            mManager.DragMove += new MouseMoveHandler(mManager_DragMove);
        }

        void mManager_DragMove(object sender, MouseMoveArgs e)
        {
            int oldValue = Value;
            // Shifts the thumb by the pointer offset minus half its width, so the thumb's centre
            // lands on the pointer.
            thumb.SetValue(Canvas.LeftProperty, (double)thumb.GetValue(Canvas.LeftProperty) + e.Point.X - thumb.Width / 2);


            // Clamps the thumb centre to the range 0 to Width, so the thumb's edge can extend half
            // a thumb past either end.
            if ((double)thumb.GetValue(Canvas.LeftProperty) + thumb.Width / 2 < 0)
            {
                thumb.SetValue(Canvas.LeftProperty, 0-thumb.Width/2);
            }
            else if ((double) thumb.GetValue(Canvas.LeftProperty) + thumb.Width/2 > Width)
            {
                thumb.SetValue(Canvas.LeftProperty, Width - thumb.Width/2);
            }

            if (oldValue != Value)
            {
                if (ValueChanged != null)
                {
                    ValueChanged(this, new EventArgs());
                }
            }
        }

        
        public event EventHandler ValueChanged;

        protected override void UpdateLayout()
        {
            base.UpdateLayout();
            upperTrack.Width = Width;
            lowerTrack.Width = Width;
        }

        /// <summary>
        /// Gets or sets the value. 
        /// The range is determined by the fields startVal and endVal
        /// </summary>
        /// <value>The value.</value>
        public int Value
        {
            get
            {
                // Maps the thumb centre linearly onto Start to End: with Width 200, thumb width 20
                // and Canvas.Left 90, the centre is 100, giving 100/200*100+0 = 50.
                return (int) Math.Round(((double)thumb.GetValue(Canvas.LeftProperty) + thumb.Width/2)/Width*((double)endVal - (double)startVal) + startVal);
            }
            set
            {
                // Out-of-range values are clamped by assigning Start or End through this same
                // setter, which then takes the else branch.
                if (value < Start)
                {
                    Value = Start;
                }
                else if (value > End)
                {
                    Value = End;
                } 
                else
                {
                    if (Value == value)
                        return;
                    // Inverse of the getter: value 25 with Width 200 and thumb width 20 gives a
                    // left of 0.25*200-10 = 40.
                    thumb.SetValue(Canvas.LeftProperty, (value - (double)startVal) / (endVal - (double)startVal) * Width - thumb.Width / 2);
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the start value.
        /// </summary>
        /// <value>The start.</value>
        public int Start
        {
            get { return startVal; }
            set { startVal = value; }
        }

        /// <summary>
        /// Gets or sets the end value.
        /// </summary>
        /// <value>The end.</value>
        public int End
        {
            get { return endVal; }
            set { endVal = value; }
        }

        protected override string ResourceName
        {
            get { return "Controls.Slider.xaml"; }
        }
    }
}
