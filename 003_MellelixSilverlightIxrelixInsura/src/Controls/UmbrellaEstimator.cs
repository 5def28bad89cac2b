/*
 * Runs a popup estimator for umbrella liability coverage: two sliders set total assets and extra
 * coverage, and animated bars show those amounts beside fixed home and auto liability bars. The
 * control opens itself when the Controller raises AddFavouriteProductEvent for an Umbrella
 * product; Show keeps that product, restores the last accepted slider positions and redraws. Every
 * slider change goes through UpdateDisplay, which sets the labels and starts the bar storyboards.
 * Accept saves the positions, sets the product's premium and passes it to the Controller; Cancel
 * and the close button only play the Hide storyboard, whose completion collapses the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;

using Mellelix.Silverlight;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Controls
{
    public class UmbrellaEstimator : ControlBase
    {
        /// <summary>
        /// Fixed amounts drawn as the home and auto bars; MAX_VALUE is the dollar amount spanning
        /// the whole barCanvas width, so a bar's width is amount * barCanvas.Width / MAX_VALUE,
        /// e.g. a 380-pixel canvas gives a 50-pixel home bar and a 30-pixel auto bar.
        /// </summary>
        private const int HOME_LIABILITY = 500000;
        private const int AUTO_LIABILITY = 300000;
        private const int MAX_VALUE = 3800000;

        //Controls
        private Slider assetSlider;
        private Slider liabilitySlider;
        private Canvas closeButton;
        private Button AcceptButton;
        private Button CancelButton;

        private TextBlock assetText;
        private TextBlock liabilityText;

        private Canvas barCanvas;
        // Bar Charts
        private Canvas totalAssetsCanvas;
        private Rectangle assetBar;
        private TextBlock assetBarText;

        private Canvas umbrellaCoverageCanvas;
        private Rectangle umbrellaBar;
        private TextBlock umbrellaBarText;
        private Canvas scaleCutLines;

        private Canvas homeCanvas;
        private Rectangle homeBar;
        private TextBlock homeBarText;
        private Canvas carCanvas;
        private Rectangle carBar;
        private TextBlock carBarText;

        // For Show/Hide
        private Storyboard showMe;
        private Storyboard hideMe;
        // For Bar Animations
        private Storyboard assetBarAnimation;
        private DoubleAnimation assetWidthAnimation, assetLeftAnimation;
        private Storyboard umbrellaBarAnimation;
        private DoubleAnimation umbrellaWidthAnimation, umbrellaLeftAnimation;

        /// <summary>
        /// Product under edit; Show sets it and Accept writes its premium.
        /// </summary>
        private Product model = null;

        /// <summary>
        /// Slider positions from the last Accept, restored by each Show so moves made before a
        /// Cancel are dropped; 12 asset steps start the asset bar at $1,200,000.
        /// </summary>
        private int assetSliderSaved = 12;
        private int liabilitySliderSaved = 0;

        public UmbrellaEstimator()
            : base(typeof(UmbrellaEstimator))
        {
            this.Visibility = Visibility.Collapsed;

            // This Controller singleton event is what opens the control; the handler below filters
            // by product type.
            Controller.GetInstance().AddFavouriteProductEvent += new EventHandler<Controller.ProductEventArgs>(LifeEstimator_AddFavouriteProductEvent);            
            
            // Set up start and end text fields
            this.assetSlider = this.FindName("assetSlider") as Slider;
            // Asset steps 1 to 20 are $100,000 each, so the range is $100,000 to $2,000,000.
            this.assetSlider.Start = 1;
            this.assetSlider.End = 20;
            // Value is set before ValueChanged is attached, so UpdateDisplay cannot run while the
            // text blocks and bars below are still unassigned.
            this.assetSlider.Value = this.assetSliderSaved;
            this.assetSlider.ValueChanged += new System.EventHandler(slider_ValueChanged);

            this.liabilitySlider = this.FindName("liabilitySlider") as Slider;
            // Liability steps 0 to 10 are $1,000,000 of umbrella coverage each.
            this.liabilitySlider.Start = 0;
            this.liabilitySlider.End = 10;
            this.liabilitySlider.Value = this.liabilitySliderSaved;
            this.liabilitySlider.ValueChanged += new System.EventHandler(slider_ValueChanged);

            // Setup closebutton
            this.closeButton = this.FindName("btnClose") as Canvas;
            this.closeButton.MouseLeftButtonDown += new MouseEventHandler(closeButton_MouseLeftButtonDown);

            this.AcceptButton = this.FindName("btnAccept") as Button;
            this.AcceptButton.Click += new System.EventHandler(AcceptButton_Click);

            this.CancelButton = this.FindName("btnCancel") as Button;
            this.CancelButton.Click += new System.EventHandler(CancelButton_Click);
            
            // Setup Storyboards
            this.showMe = this.FindName("Show") as Storyboard;

            this.hideMe = this.FindName("Hide") as Storyboard;
            // Collapsing on Completed rather than in Hide lets the Hide storyboard finish playing
            // before the control disappears.
            this.hideMe.Completed +=new System.EventHandler(hideMe_Completed);

            this.assetBarAnimation = this.FindName("AssetBarAnimation") as Storyboard;
            this.assetWidthAnimation = this.FindName("AssetWidthAnimation") as DoubleAnimation;
            this.assetLeftAnimation = this.FindName("AssetLeftAnimation") as DoubleAnimation;

            this.umbrellaBarAnimation = this.FindName("UmbrellaBarAnimation") as Storyboard;
            this.umbrellaWidthAnimation = this.FindName("UmbrellaWidthAnimation") as DoubleAnimation;
            this.umbrellaLeftAnimation = this.FindName("UmbrellaLeftAnimation") as DoubleAnimation;
            // Whether to show the scale cut lines is decided once the umbrella bar has finished
            // animating.
            this.umbrellaBarAnimation.Completed += new EventHandler(umbrellaBarAnimation_Completed);

            // Setup bar charts
            this.assetText = this.FindName("assetText") as TextBlock;
            this.liabilityText = this.FindName("liabilityText") as TextBlock;

            this.barCanvas = this.FindName("barCanvas") as Canvas;

            this.totalAssetsCanvas = this.FindName("totalAssetsCanvas") as Canvas;
            this.assetBar = this.FindName("assetBar") as Rectangle;
            this.assetBarText = this.FindName("assetBarText") as TextBlock;

            this.umbrellaCoverageCanvas = this.FindName("umbrellaCoverageCanvas") as Canvas;
            this.umbrellaBar = this.FindName("umbrellaBar") as Rectangle;
            this.umbrellaBarText = this.FindName("umbrellaBarText") as TextBlock;
            this.scaleCutLines = this.FindName("ScaleCutLines") as Canvas;

            this.homeCanvas = this.FindName("homeCanvas") as Canvas;
            this.homeBar = this.FindName("homeBar") as Rectangle;
            this.homeBarText = this.FindName("homeBarText") as TextBlock;

            this.carCanvas = this.FindName("carCanvas") as Canvas;
            this.carBar = this.FindName("carBar") as Rectangle;
            this.carBarText = this.FindName("carBarText") as TextBlock;

            // Static layout: home bar at 0, car bar where the home bar ends, umbrella bar after
            // both, so the three stack end to end; the assets bar also starts at 0.
            homeCanvas.SetValue(Canvas.LeftProperty, 0.0);
            homeBar.Width = HOME_LIABILITY * barCanvas.Width / MAX_VALUE;
            // C00 formats as currency with no decimal places in the current culture; the label
            // sits 10 pixels past the bar's end.
            homeBarText.Text = HOME_LIABILITY.ToString("C00");
            homeBarText.SetValue(Canvas.LeftProperty, homeBar.Width + 10);

            carCanvas.SetValue(Canvas.LeftProperty, HOME_LIABILITY * barCanvas.Width / MAX_VALUE);
            carBar.Width = AUTO_LIABILITY * barCanvas.Width / MAX_VALUE;
            carBarText.Text = AUTO_LIABILITY.ToString("C00");
            carBarText.SetValue(Canvas.LeftProperty, carBar.Width + 10);

            umbrellaCoverageCanvas.SetValue(Canvas.LeftProperty, (HOME_LIABILITY + AUTO_LIABILITY) * barCanvas.Width / MAX_VALUE);
            totalAssetsCanvas.SetValue(Canvas.LeftProperty, 0.0);
        }

        void umbrellaBarAnimation_Completed(object sender, EventArgs e)
        {
            // Coverage plus home and auto above MAX_VALUE means UpdateDisplay capped the bar, so
            // the cut lines mark the broken scale, e.g. 4 steps gives 4,000,000 + 800,000 =
            // 4,800,000 > 3,800,000, while 3 steps gives exactly 3,800,000 and is not capped.
            if (this.liabilitySlider.Value * 1000000 + AUTO_LIABILITY + HOME_LIABILITY > MAX_VALUE)
            {
                this.scaleCutLines.Visibility = Visibility.Visible;
            }
        }

        void CancelButton_Click(object sender, EventArgs e)
        {            
            this.Hide();            
        }

        void AcceptButton_Click(object sender, EventArgs e)
        {
            this.assetSliderSaved = this.assetSlider.Value;
            this.liabilitySliderSaved = this.liabilitySlider.Value;

            // Premium is 50 per liability step, e.g. 3 steps ($3,000,000 coverage) gives 150.
            this.model.Premium = this.liabilitySlider.Value * 50;

            Controller.GetInstance().UpdateFavouriteProduct(this.model);

            this.Hide();
        }

        private void slider_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateDisplay();
        }

        /// <summary>
        /// Runs on every slider change and from Show: refreshes the amount labels, then animates
        /// the umbrella and asset bars toward widths scaled by MAX_VALUE.
        /// </summary>
        private void UpdateDisplay()
        {
            double barLength;

            this.assetText.Text = ((this.assetSlider.Value * 100000).ToString("C00"));

            this.liabilityText.Text = ((this.liabilitySlider.Value * 1000000).ToString("C00"));

            // When coverage would push the stacked bars past MAX_VALUE, the umbrella bar is drawn
            // at a fixed 3,000,000, exactly the width left after home and auto (3,800,000 minus
            // 800,000); its label still shows the true amount.
            if (this.liabilitySlider.Value * 1000000 + AUTO_LIABILITY + HOME_LIABILITY > MAX_VALUE)
            {
                // Over budgeting
                barLength = 3000000 * this.barCanvas.Width / MAX_VALUE;
            }
            else
            {
                // Normal budget
                this.scaleCutLines.Visibility = Visibility.Collapsed;
                // Cut lines are hidden just above because an uncapped bar is drawn to the true
                // scale.
                barLength = this.liabilitySlider.Value * 1000000 * this.barCanvas.Width / MAX_VALUE;
            }

            this.umbrellaBarText.Text = ((this.liabilitySlider.Value * 1000000).ToString("C00"));

            // Animate umbrellaBar
            if ((int)this.umbrellaBar.Width != (int)barLength)
            {
                // Reached only when the truncated old and new widths differ, so a move within the
                // same whole pixel starts no animation; the label animates from its current left
                // position.
                this.umbrellaWidthAnimation.From = this.umbrellaBar.Width;
                this.umbrellaWidthAnimation.To = barLength;

                this.umbrellaLeftAnimation.From = (Double)this.umbrellaBarText.GetValue(Canvas.LeftProperty);
                // If the label plus 10 pixels does not fit inside the bar, it moves 30 pixels past
                // the bar's end in a fixed RGB colour; otherwise it is centred in the bar in
                // white.
                if (umbrellaBarText.ActualWidth + 10 > barLength)
                {
                    this.umbrellaLeftAnimation.To = barLength + 30;
                    umbrellaBarText.Foreground = new SolidColorBrush(Color.FromRgb(84, 106, 146));
                }
                else
                {
                    this.umbrellaLeftAnimation.To = (barLength / 2) - this.umbrellaBarText.ActualWidth / 2;
                    umbrellaBarText.Foreground = new SolidColorBrush(Colors.White);
                }

                this.umbrellaBarAnimation.Begin();
            }
            else
            {
                // No animation means no Completed event, so a capped bar (barLength differs from
                // the uncapped width) gets its cut lines here instead.
                if (barLength != this.liabilitySlider.Value * 1000000 * this.barCanvas.Width / MAX_VALUE)
                {
                    this.scaleCutLines.Visibility = Visibility.Visible;
                }
            }

            // Animate assetBar ("Total Assets")
            barLength = this.assetSlider.Value * 100000 * this.barCanvas.Width / MAX_VALUE;

            // The asset bar is never capped: 20 steps ($2,000,000) fill about 53% of the canvas.
            if ((int)this.assetBar.Width != (int)barLength)
            {
                this.assetBarText.Text = ((this.assetSlider.Value * 100000).ToString("C00"));

                this.assetWidthAnimation.From = this.assetBar.Width;
                this.assetWidthAnimation.To = barLength;

                this.assetLeftAnimation.From = (Double)this.assetBarText.GetValue(Canvas.LeftProperty);
                if (assetBarText.ActualWidth + 10 > barLength)
                {
                    this.assetLeftAnimation.To = barLength + 10;
                    assetBarText.Foreground = new SolidColorBrush(Color.FromRgb(84, 106, 146));
                }
                else
                {
                    this.assetLeftAnimation.To = (barLength / 2) - this.assetBarText.ActualWidth / 2;
                    assetBarText.Foreground = new SolidColorBrush(Colors.White);
                }

                this.assetBarAnimation.Begin();
            }
        }
        
        private void hideMe_Completed(object sender, EventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
        }

        private void closeButton_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Only Umbrella products open this control.
        /// </summary>
        private void LifeEstimator_AddFavouriteProductEvent(object sender, Controller.ProductEventArgs e)
        {
            if (e.product.Type == ProductType.Umbrella)
            {
                this.Show(e.product);
            }
        }

        #region ControlBase overrides

        protected override string ResourceName
        {
            get { return "Controls.UmbrellaEstimator.xaml"; }
        }

        #endregion

        #region public methods

        public void Show(Product p)
        {
            // Restoring the saved positions discards moves left from a cancelled session;
            // UpdateDisplay is called directly so the bars redraw even if neither value changed.
            this.model = p;

            this.assetSlider.Value = this.assetSliderSaved;
            this.liabilitySlider.Value = this.liabilitySliderSaved;

            UpdateDisplay();

            this.Visibility = Visibility.Visible;
            this.showMe.Begin();
        }

        public void Hide()
        {
            // The control stays visible until hideMe_Completed collapses it.
            this.hideMe.Begin();
        }

        #endregion
    }
}
