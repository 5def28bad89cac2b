/*
 * A popup that compares the projected college cost with the savings built up by the chosen year.
 * The constructor hides the popup, subscribes to the controller's add-favourite event and wires
 * the XAML elements. When a College product is added, Show restores the last accepted slider
 * values, fades in and redraws. Each slider change rewrites its label and calls UpdateGraph.
 * Accept turns the cost into a premium clamped to 10..1000, pushes it to the controller and saves
 * the slider values. Cancel and Close discard them and fade out.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.Windows.Controls.Primitives;
using System.Text;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;
using Mellelix.Silverlight.Ixrelix.Insurance.Graphs;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Controls
{
    public class CollegeEstimator : ControlBase
    {
        public CollegeEstimator() : base(typeof(CollegeEstimator))
        {
            // The popup stays collapsed until Show makes it visible.
            this.Visibility = Visibility.Collapsed;

            // Every favourite added anywhere reaches this control; the handler filters out
            // products that are not College.
            Controller.GetInstance().AddFavouriteProductEvent += new EventHandler<Controller.ProductEventArgs>(CollegeEstimator_AddFavouriteProductEvent);

            // InitializeTextblocks reads the sliders' Value, so it must run after
            // InitializeSliders. Swapping the two would dereference null slider fields.
            InitializeForm();
            InitializeButtons();
            InitializeSliders();
            InitializeTextblocks();
        }

        protected override string ResourceName
        {
            get { return "Controls.CollegeEstimator.xaml"; }
        }

        #region Form Initialization Methods

        private void InitializeForm()
        {
            // The FindName results are cast without checks. A name missing from the XAML gives
            // null, which fails at the first member access, such as the Completed subscription.
            stbFadeIn = (Storyboard)FindName(CollegeEstimatorConstants.StoryBoardFadeIn);
            stbFadeOut = (Storyboard)FindName(CollegeEstimatorConstants.StoryBoardFadeOut);
            // Hide only starts this storyboard; the control collapses when the storyboard
            // finishes.
            stbFadeOut.Completed += new EventHandler(stbFadeOut_Completed);

            lineChart = (LineChart)FindName(CollegeEstimatorConstants.LineChart);

            lineChart.LabelX = "Years Saved";
            lineChart.LabelY = "Total Accumulated ($)";
            lineChart.LabelSize = 11;
            lineChart.ShowXLabel = true;
            lineChart.ShowYLabel = true;

            // Both series start with two placeholder points, (0,0) and (1,0). These use the same
            // comma-separated x,y format that UpdateGraph produces later.
            LineChart.CreateSeries("Target Amount", "0,0,1,0", ref targetSeries);
            LineChart.CreateSeries("Saved Amount", "0,0,1,0", ref savingsSeries);

            lineChart.AddSeries(targetSeries);
            lineChart.AddSeries(savingsSeries);    
        }

        private void InitializeButtons()
        {
            btnClose = (Canvas)FindName(CollegeEstimatorConstants.ButtonClose);
            // The close element is a Canvas rather than a Button, so it listens for mouse-down
            // instead of Click.
            btnClose.MouseLeftButtonDown += new MouseEventHandler(btnClose_MouseLeftButtonDown);

            btnCancel = (Button)FindName(CollegeEstimatorConstants.ButtonCancel);
            btnCancel.Click += new EventHandler(btnCancel_MouseLeftButtonDown);

            btnAccept = (Button)FindName(CollegeEstimatorConstants.ButtonAccept);
            btnAccept.Click += new EventHandler(btnAccept_MouseLeftButtonDown);
        }

        private void InitializeTextblocks()
        {
            txtYearlyTuition = (TextBlock)FindName(CollegeEstimatorConstants.TextYearlyTuition);
            // C2 formats the value as currency with two decimals, for example 20000 becomes
            // "$20,000.00" under a US culture.
            txtYearlyTuition.Text = sldYearlyTuition.Value.ToString("C2");

            txtYearsUntil = (TextBlock)FindName(CollegeEstimatorConstants.TextYearsUntil);
            txtYearsUntil.Text = sldYearsUntil.Value.ToString();

            txtProgramLength = (TextBlock)FindName(CollegeEstimatorConstants.TextProgramLength);
            txtProgramLength.Text = sldProgramLength.Value.ToString();

            txtMonthlySavings = (TextBlock)FindName(CollegeEstimatorConstants.TextMonthlySavings);
            txtMonthlySavings.Text = sldMonthlySavings.Value.ToString("C2");

            txtSavingsRate = (TextBlock)FindName(CollegeEstimatorConstants.TextSavingsRate);
            // The slider holds whole percent, so it is divided by 100 before P1 formatting. For
            // example, 5 becomes 0.05 and shows as 5.0 percent.
            txtSavingsRate.Text = (sldSavingsRate.Value / 100d).ToString("P1");

            txtInflationRate = (TextBlock)FindName(CollegeEstimatorConstants.TextInflationRate);
            txtInflationRate.Text = (sldInflationRate.Value / 100d).ToString("P1");

            // These three result labels are first filled by UpdateGraph.
            txtCost = (TextBlock)FindName(CollegeEstimatorConstants.TextCost);
            txtCostYears = (TextBlock)FindName(CollegeEstimatorConstants.TextCostYears);
            txtTotalCost = (TextBlock)FindName(CollegeEstimatorConstants.TextTotalCost);
        }

        private void InitializeSliders()
        {
            // Each placeholder slider is collapsed. A missing one only writes to the debug output:
            // the catch traps the exception from calling SetValue on null or from a failed cast.
            for (int i = 0; i < CollegeEstimatorConstants.FakeSliderNames.Length;i++)
            {
                try
                {
                    Canvas fakeSlider = (Canvas)FindName(CollegeEstimatorConstants.FakeSliderNames[i]);
                    fakeSlider.SetValue(VisibilityProperty, Visibility.Collapsed.ToString());
                }
                catch
                {
                    Debug.WriteLine("Can't find: " + CollegeEstimatorConstants.FakeSliderNames[i]);
                } 
            }

            // Each slider takes its Start and End from the constants. The matching Saved field
            // starts at the default and is what Show restores. The slider's own Value is not set
            // here, so until the first Show it keeps whatever the XAML gives it.
            sldYearlyTuition = (Slider)FindName(CollegeEstimatorConstants.SliderYearlyTuition);
            sldYearlyTuition.Start = CollegeEstimatorConstants.SliderYearlyTuitionMinimum;
            sldYearlyTuition.End = CollegeEstimatorConstants.SliderYearlyTuitionMaxmimum;
            sldYearlyTuitionSaved = CollegeEstimatorConstants.SliderYearlyTuitionDefault;
            sldYearlyTuition.ValueChanged += new EventHandler(sldYearlyTuition_ValueChanged);

            sldYearsUntil = (Slider)FindName(CollegeEstimatorConstants.SliderYearsUntil);
            sldYearsUntil.Start = CollegeEstimatorConstants.SliderYearsUntilMinimum;
            sldYearsUntil.End = CollegeEstimatorConstants.SliderYearsUntilMaximum;
            sldYearsUntilSaved = CollegeEstimatorConstants.SliderYearsUntilDefault;
            sldYearsUntil.ValueChanged += new EventHandler(sldYearsUntil_ValueChanged);

            sldProgramLength = (Slider)FindName(CollegeEstimatorConstants.SliderProgramLength);
            sldProgramLength.Start = CollegeEstimatorConstants.SliderProgramLengthMinimum;
            sldProgramLength.End = CollegeEstimatorConstants.SliderProgramLengthMaximum;
            sldProgramLengthSaved = CollegeEstimatorConstants.SliderProgramLengthDefault;
            sldProgramLength.ValueChanged += new EventHandler(sldProgramLength_ValueChanged);

            sldMonthlySavings = (Slider)FindName(CollegeEstimatorConstants.SliderMonthlySavings);
            sldMonthlySavings.Start = CollegeEstimatorConstants.SliderMonthlySavingsMinimum;
            sldMonthlySavings.End = CollegeEstimatorConstants.SliderMonthlySavingsMaximum;
            sldMonthlySavingsSaved = CollegeEstimatorConstants.SliderMonthlySavingsDefault;
            sldMonthlySavings.ValueChanged += new EventHandler(sldMonthlySavings_ValueChanged);

            sldSavingsRate = (Slider)FindName(CollegeEstimatorConstants.SliderSavingsRate);
            sldSavingsRate.Start = CollegeEstimatorConstants.SliderSavingsRateMinimum;
            sldSavingsRate.End = CollegeEstimatorConstants.SliderSavingsRateMaximum;
            sldSavingsRateSaved = CollegeEstimatorConstants.SliderSavingsRateDefault;
            sldSavingsRate.ValueChanged += new EventHandler(sldSavingsRate_ValueChanged);

            sldInflationRate = (Slider)FindName(CollegeEstimatorConstants.SliderInflationRate);
            sldInflationRate.Start = CollegeEstimatorConstants.SliderInflationRateMinimum;
            sldInflationRate.End = CollegeEstimatorConstants.SliderInflationRateMaximum;
            sldInflationRateSaved = CollegeEstimatorConstants.SliderInflationDefault;
            sldInflationRate.ValueChanged += new EventHandler(sldInflationRate_ValueChanged);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// All six slider handlers follow one pattern: refresh that slider's label by name, then
        /// rebuild both chart series.
        /// </summary>
        private void sldInflationRate_ValueChanged(object sender, EventArgs e)
        {
            ChangeTextValue(CollegeEstimatorConstants.TextInflationRate, (sldInflationRate.Value / 100d).ToString("P1"));
            UpdateGraph();
        }

        private void sldSavingsRate_ValueChanged(object sender, EventArgs e)
        {
            ChangeTextValue(CollegeEstimatorConstants.TextSavingsRate, (sldSavingsRate.Value / 100d).ToString("P1"));
            UpdateGraph();
        }

        private void sldMonthlySavings_ValueChanged(object sender, EventArgs e)
        {
            ChangeTextValue(CollegeEstimatorConstants.TextMonthlySavings, sldMonthlySavings.Value.ToString("C2"));
            UpdateGraph();
        }

        private void sldProgramLength_ValueChanged(object sender, EventArgs e)
        {
            ChangeTextValue(CollegeEstimatorConstants.TextProgramLength, sldProgramLength.Value.ToString());
            UpdateGraph();
        }

        private void sldYearsUntil_ValueChanged(object sender, EventArgs e)
        {
            ChangeTextValue(CollegeEstimatorConstants.TextYearsUntil, sldYearsUntil.Value.ToString() );
            UpdateGraph();
        }

        private void sldYearlyTuition_ValueChanged(object sender, EventArgs e)
        {
            ChangeTextValue(CollegeEstimatorConstants.TextYearlyTuition, sldYearlyTuition.Value.ToString("C2"));
            UpdateGraph();
        }

        private void btnClose_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            Debug.WriteLine("Clicked Close button.");
            Hide();
        }

        private void btnAccept_MouseLeftButtonDown(object sender, EventArgs e)
        {
            Debug.WriteLine("Clicked Accept button.");

            // Every 100000 of projected cost adds 990 to a base of 10. For example, 20000 tuition
            // over 4 years at 0% inflation costs 80000, giving 80000/100000*990+10 = 802. A cost
            // of 100000 or more reaches the 1000 cap.
            double newPremium = GetCollegeCost(sldYearsUntil.Value) / 100000 * 990 + 10;
            newPremium = newPremium > 10 ? newPremium : 10;
            newPremium = newPremium < 1000 ? newPremium : 1000;

            model.Premium = newPremium;
            // The product is changed in place and then handed to the controller.
            Controller.GetInstance().UpdateFavouriteProduct(model);

            // Only Accept updates the saved values. Cancel and Close leave them alone, so the next
            // Show goes back to the last accepted settings.
            sldYearlyTuitionSaved = sldYearlyTuition.Value;
            sldYearsUntilSaved = sldYearsUntil.Value;
            sldProgramLengthSaved = sldProgramLength.Value;
            sldMonthlySavingsSaved = sldMonthlySavings.Value;
            sldSavingsRateSaved = sldSavingsRate.Value;
            sldInflationRateSaved = sldInflationRate.Value;

            Hide();
        }

        private void btnCancel_MouseLeftButtonDown(object sender, EventArgs e)
        {
            Debug.WriteLine("Clicked Cancel button.");
            Hide();
        }

        private void CollegeEstimator_AddFavouriteProductEvent(object sender, Controller.ProductEventArgs e)
        {
            // Products of any other type are ignored and do not open the estimator.
            if (e.product.Type == ProductType.College)
            {
                this.Show(e.product);
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// The element is looked up by name on every call, and a name missing from the XAML raises
        /// NullReferenceException.
        /// </summary>
        private void ChangeTextValue(string textBlockName, string value)
        {
            TextBlock item = (TextBlock)this.FindName(textBlockName);
            item.Text = value;
        }

        /// <summary>
        /// The total sums one tuition payment per program year, each inflated over year+i years, so
        /// the first college year already counts year+1 years of inflation. At 0% inflation, 20000
        /// tuition and 4 years give 80000 whatever the year.
        /// </summary>
        private double GetCollegeCost(int year)
        {       
            double rate = sldYearlyTuition.Value;
           
            double totalCost = 0;

            for (int i = 1; i <= sldProgramLength.Value;i++)
            {
                totalCost += rate * Math.Pow(1+(sldInflationRate.Value/100d), year + i);
            }

            return totalCost;
        }

        /// <summary>
        /// One deposit of twelve months' savings is made per year, and deposit i compounds for
        /// year-i years, so the last deposit earns nothing. For example, 100 a month at 5% for 2
        /// years gives 1200*1.05 + 1200 = 2460. Year 0 gives 0.
        /// </summary>
        private double GetCollegeSavings(int year)
        {
            double rate = sldMonthlySavings.Value * 12;

            double totalSavings = 0;

            for (int i = 1; i <= year; i++)
            {
                totalSavings += rate * Math.Pow(1 + (sldSavingsRate.Value / 100d), year - i);
            }

            return totalSavings;
        }

        /// <summary>
        /// The sliders are restored before the control becomes visible, and the fade starts after
        /// visibility is set so the animation can be seen. UpdateGraph runs last so the chart
        /// reflects the restored values.
        /// </summary>
        public void Show(Product e)
        {
            sldYearlyTuition.Value = sldYearlyTuitionSaved;
            sldYearsUntil.Value = sldYearsUntilSaved;
            sldProgramLength.Value = sldProgramLengthSaved;
            sldMonthlySavings.Value = sldMonthlySavingsSaved;
            sldSavingsRate.Value = sldSavingsRateSaved;
            sldInflationRate.Value = sldInflationRateSaved;

            model = e;

            this.Visibility = Visibility.Visible;

            stbFadeIn.Begin();

            UpdateGraph();
        }

        /// <summary>
        /// Visibility is not changed here; stbFadeOut_Completed collapses the control when the fade
        /// ends.
        /// </summary>
        public void Hide()
        {
            stbFadeOut.Begin();
        }

        private void stbFadeOut_Completed(object sender, EventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region Private member variables

        private Canvas btnClose;

        private Button btnCancel;
        private Button btnAccept;

        private Storyboard stbFadeIn;
        private Storyboard stbFadeOut;

        private TextBlock txtYearlyTuition;
        private TextBlock txtYearsUntil;
        private TextBlock txtProgramLength;
        private TextBlock txtMonthlySavings;
        private TextBlock txtSavingsRate;
        private TextBlock txtInflationRate;

        private TextBlock txtCost;
        private TextBlock txtTotalCost;
        private TextBlock txtCostYears;

        private Slider sldYearlyTuition;
        private Slider sldYearsUntil;
        private Slider sldProgramLength;
        private Slider sldMonthlySavings;
        private Slider sldSavingsRate;
        private Slider sldInflationRate;

        /// <summary>
        /// These fields hold the values Show restores. They start at the constant defaults and
        /// change only on Accept.
        /// </summary>
        private int sldYearlyTuitionSaved;
        private int sldYearsUntilSaved;
        private int sldProgramLengthSaved;
        private int sldMonthlySavingsSaved;
        private int sldSavingsRateSaved;
        private int sldInflationRateSaved;

        private LineChart lineChart;

        /// <summary>
        /// These instances are passed by ref to LineChart.CreateSeries, which fills them from the
        /// point strings.
        /// </summary>
        private PointSeries savingsSeries = new PointSeries();
        private PointSeries targetSeries = new PointSeries();

        private Product model;
        /// <summary>
        /// The target and saved totals are computed for the chosen year. The chart then draws both
        /// as straight lines from 0 to those totals, not as year-by-year compounding. For example,
        /// with 10 years and a target of 80000, the target points are 0,0 then 1,8000 up to
        /// 10,80000.
        /// </summary>
        private void UpdateGraph()
        {
            int years = sldYearsUntil.Value;
            int programLength = sldProgramLength.Value;
            
            StringBuilder targetData = new StringBuilder();
            StringBuilder savingsData = new StringBuilder();

            double target = GetCollegeCost(years);
            txtTotalCost.Text = target.ToString("C");
            // The total is divided evenly over the program years and then deflated by
            // (1+inflation)^(length-1). At 0% inflation, 80000 over 4 years shows 20000.
            txtCost.Text = ((target / programLength)/Math.Pow(1 + (sldInflationRate.Value / 100d), programLength-1)).ToString("C");
            txtCostYears.Text = years.ToString() + " Years";

            double savings = GetCollegeSavings(years);

            for (int i = 0; i <= years; i++)
            {
                // target is a double, so this is floating-point division. A years value of 0 would
                // produce non-finite points rather than an exception.
                double targetAmount = (target / years) * i;
                double savingsAmount = (savings / years) * i;

                targetData.Append(string.Format("{0},{1}", i, targetAmount));
                savingsData.Append(string.Format("{0},{1}", i, savingsAmount));

                if (i < years+1)
                {
                    targetData.Append(", ");
                    savingsData.Append(", ");
                }
            }

            // The rebuilt point strings replace the series data, and UpdateData then redraws the
            // chart.
            LineChart.CreateSeries("Target Amount", targetData.ToString(), ref targetSeries);

            LineChart.CreateSeries("Saved Amount", savingsData.ToString(), ref savingsSeries);

            lineChart.UpdateData();


            Debug.WriteLine(targetData.ToString());
            Debug.WriteLine(savingsData.ToString());
        }
        #endregion
    }
}
