/*
 * Pop-up panel that lists every claim from ClaimManager as a chain of ClaimItem rows. It scrolls
 * the rows with a horizontal slider when their total height exceeds 390. The panel starts
 * collapsed: Show makes it visible and fades it in, and Hide fades it out, collapsing it only once
 * that fade completes. The head row reports height changes, which show or hide the slider. A
 * MouseEventManager on the thumb turns thumb drags into vertical offsets of the item canvas.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;
using Mellelix.Silverlight.Ixrelix.Insurance.DataAccess;
using Mellelix.Silverlight.Mouse;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Controls
{
    public class ClaimsViewer : ControlBase
    {
        #region Declarations
        private Canvas btnClose;
        private Canvas ItemCanvas;
        private Canvas slider;
        private Rectangle thumb;

        private Storyboard stbFadeIn;
        private Storyboard stbFadeOut;
        private Storyboard ItemCanvasReset;
        private Storyboard SliderFadeIn;
        private Storyboard SliderFadeOut;

        private ClaimItem head = null;
        private Mouse.MouseEventManager mManager;
        private double dragStartX = 0;
        private double newHeight;
        #endregion

        public ClaimsViewer() : base(typeof(ClaimsViewer)) 
        {
            Visibility = Visibility.Collapsed;

            ItemCanvasReset = FindName("ItemCanvasReset") as Storyboard;
            SliderFadeIn = FindName("SliderFadeIn") as Storyboard;
            SliderFadeOut = FindName("SliderFadeOut") as Storyboard;
            SliderFadeOut.Completed += new EventHandler(SliderFadeOut_Completed);


            stbFadeIn = (Storyboard)FindName("stbFadeIn");
            stbFadeOut = (Storyboard)FindName("stbFadeOut");
            stbFadeOut.Completed += new EventHandler(stbFadeOut_Completed);

            btnClose = (Canvas)FindName("btnClose");
            btnClose.MouseLeftButtonDown += new MouseEventHandler(btnClose_MouseLeftButtonDown);

            ItemCanvas = FindName("ItemCanvas") as Canvas;
            slider = FindName("slider") as Canvas;
            thumb = FindName("thumb") as Rectangle;
            
            
            // The first claim becomes the head row, the only one placed directly on ItemCanvas.
            // Each later claim is passed to head.AddChild.
            foreach (Claim c in ClaimManager.GetInstance().GetClaims())
            {
                ClaimItem claim = new ClaimItem(c);
                if (head == null)
                {
                    head = claim;
                    ItemCanvas.Children.Add(head);
                }
                else
                {
                    head.AddChild(claim);
                }

            }

            // Starts the alternating row shading from the head and listens for its height changes,
            // which drive the slider.
            head.SetAlternatingBackground(false);
            head.HeightChanged += new EventHandler(head_HeightChanged);

            mManager = new MouseEventManager(thumb);
            mManager.DragStart += new MouseMoveHandler(mManager_DragStart);
            mManager.DragMove += new MouseMoveHandler(mManager_DragMove);
        }

        void SliderFadeOut_Completed(object sender, EventArgs e)
        {
            // Once the slider has faded out, it is collapsed and the thumb is returned to the left
            // end.
            slider.Visibility = Visibility.Collapsed;
            thumb.SetValue(Canvas.LeftProperty, (double)0);
        }

        void mManager_DragStart(object sender, MouseMoveArgs e)
        {
            dragStartX = e.Point.X;
        }

        void mManager_DragMove(object sender, MouseMoveArgs e)
        {
            // The thumb moves by the pointer change since drag start, clamped to 0..slider.Width -
            // thumb.Width. ItemCanvas is shifted up by the same fraction of the overflow. For
            // example, newHeight 780, slider 200 and thumb 100 give a range of 100, so a thumb at
            // 50 sets Top to -(780 - 390) * 50 / 100 = -195.
            double offSetX = Math.Min(slider.Width - thumb.Width, Math.Max(0, (double)thumb.GetValue(Canvas.LeftProperty) + e.Point.X - dragStartX));
            thumb.SetValue(Canvas.LeftProperty, offSetX);
            ItemCanvas.SetValue(Canvas.TopProperty, -(newHeight - 390) * offSetX / (slider.Width - thumb.Width));
        }

        void head_HeightChanged(object sender, EventArgs e)
        {
            newHeight = head.ActualHeight;
            if (newHeight > 390)
            {
                // Thumb width is the visible fraction of the slider, with a 13-pixel minimum. For
                // example, slider 200 and newHeight 780 give 200 * 0.5 = 100.
                thumb.Width = Math.Max(slider.Width * (390 / newHeight), 13);
                slider.Visibility = Visibility.Visible;
                SliderFadeIn.Begin();
            }
            else
            {
                // When the content fits, the slider fades out and ItemCanvasReset plays on the
                // items.
                SliderFadeOut.Begin();
                ItemCanvasReset.Begin();
            }

        }

        private void btnClose_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            Hide();
        }

        public void Show()
        {
            // The panel is made visible before the fade so the fade-in can be seen. Collapsing
            // waits for stbFadeOut_Completed.
            Visibility = Visibility.Visible;
            stbFadeIn.Begin();
        }

        public void Hide()
        {
            stbFadeOut.Begin();
        }

        private void stbFadeOut_Completed(object sender, EventArgs e)
        {
            Visibility = Visibility.Collapsed;
        }

        protected override string ResourceName
        {
            get
            {
                return "Controls.ClaimsViewer.xaml";
            }
        }
    }
}
