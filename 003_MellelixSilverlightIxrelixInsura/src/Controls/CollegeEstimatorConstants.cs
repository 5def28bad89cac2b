/*
 * Element names and slider settings shared with CollegeEstimator. Every name here is passed to
 * FindName, so it must match an element name in the estimator's XAML exactly. The slider values
 * are whole dollars, years or percent. All fields are public static and not readonly, so any code
 * can reassign them at runtime.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.Controls
{
    public static class CollegeEstimatorConstants
    {
        #region Element Names

        public static string LineChart = "lineChart";

        public static string ButtonClose = "btnClose";
        public static string ButtonCancel = "btnCancel";
        public static string ButtonAccept = "btnAccept";

        public static string StoryBoardFadeIn = "stbFadeIn";
        public static string StoryBoardFadeOut = "stbFadeOut";

        /// <summary>
        /// These placeholder elements are collapsed during setup. A name not found in the XAML is
        /// only reported to the debug output.
        /// </summary>
        public static string[] FakeSliderNames = new string[] { 
            "sldYearlyTuitionFake", 
            "sldYearsUntilFake",
            "sldProgramLengthFake",
            "sldMonthlySavingsFake" ,
            "sldSavingsRateFake",
            "sldInflationRateFake"};

        public static string SliderYearlyTuition = "sldYearlyTuition";
        public static string SliderYearsUntil = "sldYearsUntil";
        public static string SliderProgramLength = "sldProgramLength";
        public static string SliderMonthlySavings = "sldMonthlySavings";
        public static string SliderSavingsRate = "sldSavingsRate";
        public static string SliderInflationRate = "sldInflationRate";
        
        public static string TextYearlyTuition = "txtYearlyTuition";
        public static string TextYearsUntil = "txtYearsUntil";
        public static string TextProgramLength = "txtProgramLength";
        public static string TextMonthlySavings = "txtMonthlySavings";
        public static string TextSavingsRate = "txtSavingsRate";
        public static string TextInflationRate = "txtInflationRate";

        /// <summary>
        /// These three names point at lbl-prefixed elements, unlike the txt names above. Renaming
        /// either side means changing both the constant and the XAML.
        /// </summary>
        public static string TextCost = "lblCost";
        public static string TextTotalCost = "lblTotalCost";
        public static string TextCostYears = "lblCostYears";
        #endregion

        #region Slider Constants
        /// <summary>
        /// Minimum and Maximum become the slider's Start and End. Default seeds the saved value
        /// that the first Show restores.
        /// </summary>
        public static int SliderYearlyTuitionMinimum = 5000; //$5000
        public static int SliderYearlyTuitionMaxmimum = 50000; //$50000
        public static int SliderYearlyTuitionDefault = 20000; // $20000

        /// <summary>
        /// A minimum of 5 keeps the chart's division by years away from zero, provided the slider
        /// stays within its range.
        /// </summary>
        public static int SliderYearsUntilMinimum = 5; //5 years
        public static int SliderYearsUntilMaximum = 20; //20 years
        public static int SliderYearsUntilDefault = 10; // 10 years

        public static int SliderProgramLengthMinimum = 2; //2 years
        public static int SliderProgramLengthMaximum = 5; //5 years
        public static int SliderProgramLengthDefault = 4; // 4 years

        public static int SliderMonthlySavingsMinimum = 50;  // $50
        public static int SliderMonthlySavingsMaximum = 1000; // $1000
        public static int SliderMonthlySavingsDefault = 50; // $50

        /// <summary>
        /// The rates are whole percent, and the estimator divides them by 100 before compounding,
        /// so 5 becomes a factor of 1.05.
        /// </summary>
        public static int SliderSavingsRateMinimum = 0; // 0%
        public static int SliderSavingsRateMaximum = 10;  // 10%
        public static int SliderSavingsRateDefault = 0; // 0%

        public static int SliderInflationRateMinimum = 0; // 0% 
        public static int SliderInflationRateMaximum = 10; // 10%
        public static int SliderInflationDefault = 0; // 0%
        #endregion
    }
}
