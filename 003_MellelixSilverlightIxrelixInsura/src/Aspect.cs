/*
 * Base for cards that each show one insurance product on a View360 screen. Position and scale are
 * set directly until the control's Loaded event, then animated through named storyboards.
 * Favourite events from the Controller singleton scale a card to 1.4 or back to 1 when the product
 * Id matches, and update events refresh its text. A press captures the mouse, lifts the card and
 * hides its text, and moves drag it. Release restores the card and either raises AspectClick, if
 * the pointer stayed over the card within 6 pixels of the press, or passes it to AspectDrop.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Mellelix.Silverlight.Ixrelix.Insurance.Controls;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;
using System.Reflection;
using Mellelix.Silverlight.Ixrelix.Insurance.CustomEventArgs;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Mellelix.Silverlight.Ixrelix.Insurance
{
    // Abstract Class - All aspects must inherit from this class
    public abstract class Aspect : ControlBase
    {
        #region Declarations
        /// <summary>
        /// Screen that owns this card. The mouse handlers call it to show and hide container spots
        /// and to hand over a dropped card.
        /// </summary>
        protected ContentScreens.View360 contentScreen;
        /// <summary>
        /// Product shown on the card. It is null until Model is set, and the favourite and update
        /// handlers ignore events while it is null.
        /// </summary>
        protected Models.Product model;
        /// <summary>
        /// Scale applied when the product is removed from favourites. faveScale is the larger scale
        /// applied when it is added.
        /// </summary>
        private double standardScaleFactor = 1;
        /// <summary>
        /// Set only by Aspect_Loaded. When true, Left, Top and Scale changes play storyboards; when
        /// false, they write the values straight onto the control.
        /// </summary>
        private bool isAspectLoaded = false;
        private double faveScale = 1.4;
        /// <summary>
        /// Last value given to Scale. The setter compares against it, so setting the same scale
        /// again starts no animation.
        /// </summary>
        private double currentScaleFactor = 1;
        /// <summary>
        /// Cached values returned by the text opacity getters. Each setter also pushes its value
        /// onto the matching TextBlock.
        /// </summary>
        private int TitleTextOpac = 1;
        private int DetailText1Opac = 1;
        private int DetailText2Opac = 1;
        private int DetailText3Opac = 1;
        private int detailTextSize = 10;
        /// <summary>
        /// Last value given to Left. The Left getter reads Canvas.Left from the control instead of
        /// this field.
        /// </summary>
        private double leftPosition;
        /// <summary>
        /// Container this card currently belongs to. It is passed to ShowContainerSpots when the
        /// card is pressed.
        /// </summary>
        private AspectContainer owningList;
        private double topPosition;
        private int ZIndex;
        private int titleTextSize;
        /// <summary>
        /// Pointer position at the press. It stays fixed for the whole drag and is the reference
        /// for the 6-pixel click test in MouseUpEvent.
        /// </summary>
        private double mouseDownX;
        private double mouseDownY;
        /// <summary>
        /// Pointer position at the last drag step. MouseMoveEvent moves the card by the change
        /// since this point and then overwrites it, so each step applies only its own delta.
        /// </summary>
        private double originMouseX;
        private double originMouseY;
        /// <summary>
        /// Z-order the card had before a press lifted it to 1000; it is restored on release.
        /// </summary>
        private int oldZOrder;
        /// <summary>
        /// Whether the pointer is over the card. A release while this is false is always treated as
        /// a drop, never as a click.
        /// </summary>
        private bool isMouseOver = false;
        /// <summary>
        /// Drag steps are applied only between press and release.
        /// </summary>
        private bool isMouseDown = false;
        #endregion

        // Constructor
        // Provide the Aspect with a reference to its parent control
        public Aspect(ContentScreens.View360 content)
            : base(typeof(Aspect))
        {
            contentScreen = content;
            // Favourite events are subscribed here, before the control loads, so a favourite
            // change arriving before Loaded still sets the scale, but directly rather than
            // animated.
            Controller.GetInstance().AddFavouriteProductEvent += new EventHandler<Controller.ProductEventArgs>(Aspect_AddFavouriteProductEvent);
            Controller.GetInstance().RemoveFavouriteProductEvent += new EventHandler<Controller.ProductEventArgs>(Aspect_RemoveFavouriteProductEvent);
        }

        void Aspect_RemoveFavouriteProductEvent(object sender, Controller.ProductEventArgs e)
        {
            // Products are matched by Id rather than by reference.
            if (model != null && e.product.Id == model.Id)
                Scale = standardScaleFactor;
        }

        void Aspect_AddFavouriteProductEvent(object sender, Controller.ProductEventArgs e)
        {
            // Going from 1 to faveScale (1.4) counts as growth, so once the card is loaded Scale
            // plays the FadeIn storyboard.
            if (model != null && e.product.Id == model.Id)
                Scale = faveScale;
        }

        // Constructor 2
        // We instantiate all aspects in the same way, with the same parameters, so this constructor allows that
        public Aspect(double canvasLeft, double canvasTop, ContentScreens.View360 content)
            : this(content)
        {
            // The starting position is written directly, because the move animations are not used
            // before the card is loaded.
            ActualControl.SetValue(Canvas.LeftProperty, canvasLeft);
            ActualControl.SetValue(Canvas.TopProperty, canvasTop);
            // Only this constructor hooks Loaded. A card built with the single-argument
            // constructor therefore never switches to animated moves and scaling.
            Loaded += new EventHandler(Aspect_Loaded);
        }

        #region Controller Methods
        // Controller - position
        public double Left
        {
            get { return Convert.ToDouble(ActualControl.GetValue(Canvas.LeftProperty)); }
            set
            {
                leftPosition = value;
                if (isAspectLoaded)
                {
                    // The target is written into the MoveAspectAnimX key frame before the
                    // storyboard starts. Any exception thrown by Begin is discarded.
                    Storyboard MoveAspectX = ActualControl.FindName("MoveAspectX") as Storyboard;
                    SplineDoubleKeyFrame MoveAspectAnimX = ActualControl.FindName("MoveAspectAnimX") as SplineDoubleKeyFrame;
                    MoveAspectAnimX.SetValue(SplineDoubleKeyFrame.ValueProperty, value);
                    try
                    {
                        MoveAspectX.Begin();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Before loading, the card jumps straight to the new position.
                    ActualControl.SetValue(Canvas.LeftProperty, value);
                }
            }
        }

        // Controller - position
        public double Top
        {
            get { return Convert.ToDouble(ActualControl.GetValue(Canvas.TopProperty)); }
            set
            {
                topPosition = value;
                if (isAspectLoaded)
                {
                    // Follows the same scheme as Left, using the MoveAspectY storyboard and key
                    // frame.
                    Storyboard MoveAspectY = ActualControl.FindName("MoveAspectY") as Storyboard;
                    SplineDoubleKeyFrame MoveAspectAnimY = ActualControl.FindName("MoveAspectAnimY") as SplineDoubleKeyFrame;
                    MoveAspectAnimY.SetValue(SplineDoubleKeyFrame.ValueProperty, value);
                    try
                    {
                        MoveAspectY.Begin();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    ActualControl.SetValue(Canvas.TopProperty, value);
                }
            }
        }

        // Controller - model
        public Models.Product Model
        {
            get { return model; }
            set 
            {
                // Setting the model immediately rewrites the title and detail lines from it.
                model = value;
                SetDetailsText();
            }
        }

        // Controller - owner
        public AspectContainer Owner
        {
            get { return owningList; }
            set { owningList = value; }
        }

        // Controller - updated scale factor
        public double Scale
        {
            get { return currentScaleFactor; }
            set
            {
                // An equal value returns early, so neither the transform nor any fade storyboard
                // is touched.
                if (currentScaleFactor != value)
                {
                    // The old value picks the fade: growing, for example from 1 to 1.4, plays
                    // FadeIn, and shrinking, from 1.4 to 1, plays FadeOut.
                    double oldScale = currentScaleFactor;
                    currentScaleFactor = value;

                    if (isAspectLoaded)
                    {
                        Storyboard fadeStoryboard = null;

                        if (oldScale < currentScaleFactor)
                        {
                            fadeStoryboard = ActualControl.FindName("FadeIn") as Storyboard;
                        }
                        else
                        {
                            fadeStoryboard = ActualControl.FindName("FadeOut") as Storyboard;     
                        }
                        
                        // Both axes get the same key frame value, so the card scales evenly while
                        // AspectResize runs.
                        Storyboard changeScale = ActualControl.FindName("AspectResize") as Storyboard;
                        SplineDoubleKeyFrame changeScaleX = ActualControl.FindName("AspectResizeKeyFrameX") as SplineDoubleKeyFrame;
                        SplineDoubleKeyFrame changeScaleY = ActualControl.FindName("AspectResizeKeyFrameY") as SplineDoubleKeyFrame;

                        changeScaleX.SetValue(SplineDoubleKeyFrame.ValueProperty, value);
                        changeScaleY.SetValue(SplineDoubleKeyFrame.ValueProperty, value);

                        changeScale.Begin();
                        fadeStoryboard.Begin();
                    }
                    else
                    {
                        // Before loading, the ScaleTransform is set directly and the Blue canvas
                        // is made fully transparent. A template without a Blue canvas skips the
                        // transparency step.
                        ScaleTransform transform = ActualControl.FindName("ScaleAspect") as ScaleTransform;
                        transform.SetValue(ScaleTransform.ScaleXProperty, value);
                        transform.SetValue(ScaleTransform.ScaleYProperty, value);

                        Canvas blueAspect = ActualControl.FindName("Blue") as Canvas;
                        if (blueAspect != null)
                        {
                            blueAspect.SetValue(Canvas.OpacityProperty, 0);
                        }
                    }

                }
            }
        }

        // Controller - ZOrder
        public int ZOrder
        {
            get { return ZIndex; }
            set 
            { 
                // The value is stored and applied to Canvas.ZIndex on this control, not on
                // ActualControl.
                ZIndex = value;
                SetValue(Canvas.ZIndexProperty, value);
            }
        }

        // Controls the opacity levels of the text detailed on the aspect
        public int TitleTextOpacity
        {
            get { return TitleTextOpac; }
            set
            {
                // The mouse handlers set these to 0 on press and 100 on release, which hides the
                // text for the length of a drag.
                TitleTextOpac = value;
                TextBlock titleText = ActualControl.FindName("TitleText") as TextBlock;
                titleText.Opacity = value;
            }
        }
        public int DetailText1Opacity
        {
            get { return DetailText1Opac; }
            set
            {
                DetailText1Opac = value;
                TextBlock detailsText = ActualControl.FindName("DetailsText1") as TextBlock;
                detailsText.Opacity = value;
            }
        }
        public int DetailText2Opacity
        {
            get { return DetailText2Opac; }
            set
            {
                DetailText2Opac = value;
                TextBlock detailsText = ActualControl.FindName("DetailsText2") as TextBlock;
                detailsText.Opacity = value;
            }
        }
        public int DetailText3Opacity
        {
            get { return DetailText3Opac; }
            set
            {
                DetailText3Opac = value;
                TextBlock detailsText = ActualControl.FindName("DetailsText3") as TextBlock;
                detailsText.Opacity = value;
            }
        }
        public int DetailTextSize
        {
            get { return detailTextSize; }
            set
            {
                detailTextSize = value;
                // Applies the size to DetailsText1, DetailsText2 and DetailsText3. The loop runs i
                // from 1 to 3.
                for (int i = 1; i < 4; i++)
                {
                    (ActualControl.FindName("DetailsText" + i) as TextBlock).FontSize = detailTextSize;
                }
            }
        }
        public int TitleTextSize
        {
            get { return titleTextSize; }
            set
            {
                titleTextSize = value;
                (ActualControl.FindName("TitleText") as TextBlock).FontSize = titleTextSize;
            }
        }
        /// <summary>
        /// Compares the last drag position with the press position. After a press with no move
        /// events the two are equal, so this is false; a press at (50, 50) with moves ending at
        /// (53, 50) gives true.
        /// </summary>
        public bool HasMouseMoved
        {
            get
            {
                // Reports no movement only if both axes ended exactly where the press began.
                if (originMouseX == mouseDownX && originMouseY == mouseDownY)
                    return false;
                return true;
            }
        }
        #endregion

        #region Controller Properties

        // All aspects must expose their height via the controller
        public virtual double Height
        {
            get { return ActualControl.Height; }
            set
            {
                // The new height is also mirrored onto the attached Canvas.Height value; Width
                // does the same with Canvas.Width.
                ActualControl.Height = value;
                ActualControl.SetValue(Canvas.HeightProperty, ActualControl.Height);
            }
        }

        // All aspects must expose their width via the controller
        public virtual double Width
        {
            get { return ActualControl.Width; }
            set
            {
                ActualControl.Width = value;
                ActualControl.SetValue(Canvas.WidthProperty, ActualControl.Width);
            }
        }

        #endregion

        #region Mouse Events
        // Virtual methods that provide animated mouse event sequences
        protected virtual void MouseEnterEvent(object o, EventArgs e)
        {
            isMouseOver = true;
            // The sender is cast to Canvas, so a handler attached to any other element type throws
            // here.
            Canvas canvas = (Canvas)o;

            // Change the mouse into a hand giving some indication to the user that this thing can be interacted with
            canvas.SetValue(Canvas.CursorProperty, "Hand");

            // Highlight the aspect by animating its glow
            Storyboard Highlight = ActualControl.FindName("AspectHighlight") as Storyboard;
            // One AspectHighlight storyboard serves both enter and leave, and only its target
            // colour changes. The glow animates toward green here and toward white on leave.
            ColorAnimation HighlightColor = ActualControl.FindName("AspectHighlightColor") as ColorAnimation;
            HighlightColor.SetValue(ColorAnimation.ToProperty, Colors.Green);
            Highlight.Begin();
        }
        protected virtual void MouseLeaveEvent(object o, EventArgs e)
        {
            isMouseOver = false;
            Canvas canvas = (Canvas)o;

            // Change the mouse back into an arrow
            canvas.SetValue(Canvas.CursorProperty, "Arrow");

            // Return the aspect's glow to its default (white) colour
            Storyboard Highlight = ActualControl.FindName("AspectHighlight") as Storyboard;
            ColorAnimation HighlightColor = ActualControl.FindName("AspectHighlightColor") as ColorAnimation;
            HighlightColor.SetValue(ColorAnimation.ToProperty, Colors.White);
            Highlight.Begin();
        }
        protected virtual void MouseDownEvent(object o, MouseEventArgs e)
        {
            // The press point and the drag reference both start at the pointer position relative
            // to the root, as given by GetPosition(null).
            isMouseDown = true;
            originMouseX = e.GetPosition(null).X;
            originMouseY = e.GetPosition(null).Y;
            mouseDownX = originMouseX;
            mouseDownY = originMouseY;

            Canvas canvas = (Canvas)o;
            // Capturing the mouse keeps move and up events coming to this canvas while the pointer
            // is dragged outside it.
            canvas.CaptureMouse();

            // Animate the aspect out of the main list
            oldZOrder = ZOrder;
            // The z-order saved just above is replaced by 1000, so the card draws above the other
            // cards while it is pressed.
            ZOrder = 1000;
            TitleTextOpacity = 0;
            DetailText1Opacity = 0;
            DetailText2Opacity = 0;
            DetailText3Opacity = 0;

            // Shows drop targets for the card's owning container for as long as the press lasts.
            contentScreen.ShowContainerSpots(Owner);

        }
        protected virtual void MouseUpEvent(object o, MouseEventArgs e)
        {
            // Release reverses the press: capture, z-order, text opacity and container spots are
            // all restored before the click-or-drop decision.
            isMouseDown = false;

            Canvas canvas = (Canvas)o;
            canvas.ReleaseMouseCapture();

            ZOrder = oldZOrder;
            TitleTextOpacity = 100;
            DetailText1Opacity = 100;
            DetailText2Opacity = 100;
            DetailText3Opacity = 100;

            contentScreen.HideContainerSpots();

            // If the mouse is still within the bounds of this aspect, then the user has not dragged the
            // aspect and wants to view an aspect in full detail
            double mouseUpX = e.GetPosition(null).X;
            double mouseUpY = e.GetPosition(null).Y;
            // For example, a press at (100, 100) and a release at (104, 97) over the card is a
            // click. A release at (106, 100), or anywhere off the card, goes to AspectDrop.
            if (isMouseOver && Math.Abs(mouseUpX - mouseDownX) < 6 && Math.Abs(mouseUpY - mouseDownY) < 6)// a tolerance of 6 pixels to allow for hand jiggle
            {
                // fire event to navigate to nav screen
                NavEventArgs ne = new NavEventArgs();
                // The click event carries the product in NavEventArgs.Account.
                ne.Account = Model;
                AspectClick(this, ne);
            }
            else
            {
                // The screen receives the card itself, not the pointer position.
                contentScreen.AspectDrop(this);
            }
        }

        protected virtual void MouseMoveEvent(object o, MouseEventArgs e)
        {
            // Move events outside a press are ignored.
            if (isMouseDown)
            {
                Canvas canvas = (Canvas)o;
                double x = e.GetPosition(null).X;
                double y = e.GetPosition(null).Y;
                double oldTop = Convert.ToDouble(canvas.GetValue(Canvas.TopProperty));
                double oldLeft = Convert.ToDouble(canvas.GetValue(Canvas.LeftProperty));

                // The pointer delta is divided by the Controller's scale so the card follows the
                // pointer in canvas units. For example, a 20-pixel move at ScaleX 2 shifts
                // Canvas.Left by 10.
                canvas.SetValue(Canvas.LeftProperty, oldLeft + ((x - originMouseX) / Controller.GetInstance().ScaleX));
                canvas.SetValue(Canvas.TopProperty, oldTop + ((y - originMouseY) / Controller.GetInstance().ScaleY));

                originMouseX = x;
                originMouseY = y;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Marks the card as loaded, so later Left, Top and Scale changes animate. Product update
        /// events are subscribed only from this point on.
        /// </summary>
        private void Aspect_Loaded(object sender, EventArgs e)
        {
            // Now that the UI has been loaded in, 
            // We have access to animations that allow animated
            // scaling and movement
            Controller.GetInstance().UpdateFavouriteProductEvent += new EventHandler<Controller.ProductEventArgs>(Aspect_UpdateFavouriteProductEvent);
            isAspectLoaded = true;
        }

        /// <summary>
        /// Rewrites the text when the updated product has this card's Id.
        /// </summary>
        void Aspect_UpdateFavouriteProductEvent(object sender, Controller.ProductEventArgs e)
        {
            if (model != null && model.Id == e.product.Id)
                SetDetailsText();
        }

        private void SetDetailsText()
        {
            TextBlock title = ActualControl.FindName("TitleText") as TextBlock;
            TextBlock details1 = ActualControl.FindName("DetailsText1") as TextBlock;
            TextBlock details2 = ActualControl.FindName("DetailsText2") as TextBlock;
            TextBlock details3 = ActualControl.FindName("DetailsText3") as TextBlock;
            title.Text = model.Name;

            // Umbrella, Life and College set only the premium line, lines 1 and 3 stay empty.
            details1.Text = details3.Text = "";
            switch (model.Type)
            {
                case ProductType.Auto: 
                    details1.Text = "Vehicle:    " + model.CoveredItem;
                    details2.Text = "Monthly Premium:    " + model.Premium.ToString("C");
                    details3.Text = "";
                    break;
                case ProductType.Home:
                    details1.Text = "Address:    " + model.CoveredItem;
                    details2.Text = "Monthly Premium:    " + model.Premium.ToString("C");
                    details3.Text = "";
                    break;
                case ProductType.Umbrella:
                    details2.Text = "Monthly Premium:    " + model.Premium.ToString("C");
                    break;
                case ProductType.Life:
                    details2.Text = "Monthly Premium:    " + model.Premium.ToString("C");
                    break;
                case ProductType.College:
                    details2.Text = "Monthly Premium:    " + model.Premium.ToString("C");
                    break;
                default:
                    details1.Text = "";
                    details2.Text = "";
                    details3.Text = "";
                    break;
            }
        }

        /// <summary>
        /// Moves the canvas named DetailsText to the given coordinates within its parent canvas.
        /// </summary>
        public void SetDetailsTextPosition(double left, double top)
        {
            Canvas details = ActualControl.FindName("DetailsText") as Canvas;
            details.SetValue(Canvas.LeftProperty, left);
            details.SetValue(Canvas.TopProperty, top);
        }

        #endregion

        /// <summary>
        /// Searches the executing assembly and returns the first type, in GetTypes order, whose
        /// full name ends with the given text, or null if none does. For example, "Aspects.Annuity"
        /// matches the Annuity card. The test is a plain suffix match, so a short name can match
        /// more than one type.
        /// </summary>
        public static Type StringToType(string aspectName)
        {
            Type[] ts = Assembly.GetExecutingAssembly().GetTypes();
            foreach (Type t in ts)
            {
                if (t.FullName.EndsWith(aspectName))
                {
                    return t;
                }
            }


            return null;
        }

        /// <summary>
        /// Raised by MouseUpEvent on a click, with NavEventArgs carrying the model.
        /// </summary>
        public event EventHandler AspectClick;
    }
}
