/*
 * Shows a panel of six sliders that estimates how much life cover is needed and sets a premium
 * from that need. The constructor wires the fade storyboards, the buttons and the sliders. It also
 * subscribes to the Controller's add-favourite event, through which a Life product opens the panel
 * via Show. Any slider change recomputes the need in UpdateNeed through GetInsuranceNeed. Accept
 * turns the need into a premium on the product held in model, hands the product to the Controller
 * and stores the slider positions, which the next Show restores. Close and Cancel only fade the
 * panel out, and it is collapsed once the fade ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Controls
{
    /// <summary>
    /// Estimates a life insurance premium from what the family would need over the term: the monthly
    /// expenses, grown by inflation and discounted by the savings rate, less the cash and investments
    /// it has. It opens when a Life product is added to the favourites; Accept sets the product's
    /// premium.
    /// </summary>
    public class LifeEstimator : ControlBase
    {
        public LifeEstimator() : base(typeof(LifeEstimator))
        {
            // Starts hidden; Show makes it visible and stbFadeOut_Completed collapses it again.
            this.Visibility = Visibility.Collapsed;
            Controller.GetInstance().AddFavouriteProductEvent += new EventHandler<Controller.ProductEventArgs>(LifeEstimator_AddFavouriteProductEvent);
            // Runs after the base constructor has loaded the XAML that the FindName calls search.
            InitializeButtons();
            InitializeSliders();
        }

        protected override string ResourceName
        {
            get { return "Controls.LifeEstimator.xaml"; }
        }

        #region Form Initialization Methods

        private void InitializeButtons()
        {
            stbFadeIn = (Storyboard)FindName("stbFadeIn");
            stbFadeOut = (Storyboard)FindName("stbFadeOut");
            stbFadeOut.Completed += new EventHandler(stbFadeOut_Completed);
            btnClose = (Canvas)FindName("btnClose");
            btnClose.MouseLeftButtonDown += new MouseEventHandler(btnClose_MouseLeftButtonDown);
            btnCancel = (Button)FindName("btnCancel");
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnAccept = (Button)FindName("btnAccept");
            btnAccept.Click += new EventHandler(btnAccept_Click);
            txtNeed = (TextBlock)FindName("lblNeed");
        }

        private void InitializeSliders()
        {
            sldCash = InitializeSlider("sldCash", LifeEstimatorConstants.SliderCashMinimum, LifeEstimatorConstants.SliderCashMaximum);
            sldInvestment = InitializeSlider("sldInvestment", LifeEstimatorConstants.SliderInvestmentMinimum, LifeEstimatorConstants.SliderInvestmentMaximum);
            sldMonthly = InitializeSlider("sldMonthly", LifeEstimatorConstants.SliderMonthlyMinimum, LifeEstimatorConstants.SliderMonthlyMaximum);
            sldSavings = InitializeSlider("sldSavings", LifeEstimatorConstants.SliderSavingsMinimum, LifeEstimatorConstants.SliderSavingsMaximum);
            sldTerm = InitializeSlider("sldTerm", LifeEstimatorConstants.SliderTermMinimum, LifeEstimatorConstants.SliderTermMaximum);
            sldInflation = InitializeSlider("sldInflation", LifeEstimatorConstants.SliderInflationMinimum, LifeEstimatorConstants.SliderInflationMaximum);
        }

        private Slider InitializeSlider(string name, int minimum, int maximum)
        {
            Slider slider = (Slider)FindName(name);
            // Start and End bound each slider to the range its constants give, and every slider
            // shares slider_ValueChanged, so any move refreshes all labels and the need.
            slider.Start = minimum;
            slider.End = maximum;
            slider.ValueChanged += new EventHandler(slider_ValueChanged);
            return slider;
        }

        #endregion

        #region Event Handlers

        private void slider_ValueChanged(object sender, EventArgs e)
        {
            UpdateNeed();
        }

        private void btnClose_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            Hide();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            // The premium follows the need, between $10 and $1000 a month.
            double newPremium = GetInsuranceNeed() / 100000 * 99 + 10;
            // Worked example: a need of 500,000 gives 500000 / 100000 * 99 + 10 = 505; a need of 0
            // gives 10; a need of 1,000,000 or more reaches the cap of 1000 below.
            newPremium = newPremium > 10 ? newPremium : 10;
            newPremium = newPremium < 1000 ? newPremium : 1000;
            model.Premium = newPremium;
            Controller.GetInstance().UpdateFavouriteProduct(model);

            // Only Accept stores the positions, so after Cancel or Close the next Show brings back
            // the last accepted values, or the defaults if none was accepted.
            sldCashSaved = sldCash.Value;
            sldInvestmentSaved = sldInvestment.Value;
            sldMonthlySaved = sldMonthly.Value;
            sldSavingsSaved = sldSavings.Value;
            sldTermSaved = sldTerm.Value;
            sldInflationSaved = sldInflation.Value;
            Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void LifeEstimator_AddFavouriteProductEvent(object sender, Controller.ProductEventArgs e)
        {
            if (e.product.Type == ProductType.Life)
            {
                this.Show(e.product);
            }
        }

        private void stbFadeOut_Completed(object sender, EventArgs e)
        {
            // Hide only starts the fade; the panel stays Visible until the storyboard ends here.
            this.Visibility = Visibility.Collapsed;
        }

        #endregion

        #region Helpers

        private double GetInsuranceNeed()
        {
            double need = 0;
            // The percent sliders hold whole numbers, so 3 means 3%. Each year's spending is grown
            // by inflation and discounted by the savings rate for that year: monthly 2000,
            // inflation 3, savings 5 and term 1 give 24000 * 1.03 / 1.05 ≈ 23,543.
            for (int year = 1; year <= sldTerm.Value; year++)
            {
                need += sldMonthly.Value * 12 * Math.Pow(1 + sldInflation.Value / 100d, year) / Math.Pow(1 + sldSavings.Value / 100d, year);
            }
            // Cash and investments come off the sum, and a result below zero is returned as 0: a
            // sum of 24,000 less 30,000 gives 0.
            need -= sldCash.Value + sldInvestment.Value;
            return need > 0 ? need : 0;
        }

        private void UpdateNeed()
        {
            ((TextBlock)FindName("txtCash")).Text = sldCash.Value.ToString("C0");
            ((TextBlock)FindName("txtInvestment")).Text = sldInvestment.Value.ToString("C0");
            ((TextBlock)FindName("txtMonthly")).Text = sldMonthly.Value.ToString("C0");
            ((TextBlock)FindName("txtSavings")).Text = (sldSavings.Value / 100d).ToString("P1");
            ((TextBlock)FindName("txtTerm")).Text = sldTerm.Value.ToString();
            ((TextBlock)FindName("txtInflation")).Text = (sldInflation.Value / 100d).ToString("P1");
            txtNeed.Text = GetInsuranceNeed().ToString("C0");
        }

        public void Show(Product p)
        {
            // Brings back the last accepted positions or the defaults. The UpdateNeed call below
            // makes the labels and the need match them whether or not setting Value raised
            // ValueChanged.
            sldCash.Value = sldCashSaved;
            sldInvestment.Value = sldInvestmentSaved;
            sldMonthly.Value = sldMonthlySaved;
            sldSavings.Value = sldSavingsSaved;
            sldTerm.Value = sldTermSaved;
            sldInflation.Value = sldInflationSaved;
            // model is the product that Accept will price and pass to UpdateFavouriteProduct.
            model = p;
            this.Visibility = Visibility.Visible;
            stbFadeIn.Begin();
            UpdateNeed();
        }

        public void Hide()
        {
            stbFadeOut.Begin();
        }

        #endregion

        #region Private member variables

        private Canvas btnClose;
        private Button btnCancel;
        private Button btnAccept;
        private Storyboard stbFadeIn;
        private Storyboard stbFadeOut;
        private TextBlock txtNeed;
        private Slider sldCash;
        private Slider sldInvestment;
        private Slider sldMonthly;
        private Slider sldSavings;
        private Slider sldTerm;
        private Slider sldInflation;
        /// <summary>
        /// Positions restored by each Show; they start at the constants' defaults and only Accept
        /// replaces them.
        /// </summary>
        private int sldCashSaved = LifeEstimatorConstants.SliderCashDefault;
        private int sldInvestmentSaved = LifeEstimatorConstants.SliderInvestmentDefault;
        private int sldMonthlySaved = LifeEstimatorConstants.SliderMonthlyDefault;
        private int sldSavingsSaved = LifeEstimatorConstants.SliderSavingsDefault;
        private int sldTermSaved = LifeEstimatorConstants.SliderTermDefault;
        private int sldInflationSaved = LifeEstimatorConstants.SliderInflationDefault;
        private Product model;

        #endregion
    }
}
