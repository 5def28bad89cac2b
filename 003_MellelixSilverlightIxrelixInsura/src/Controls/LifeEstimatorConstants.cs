namespace Mellelix.Silverlight.Ixrelix.Insurance.Controls
{
    /// <summary>
    /// Provides the values for the constants used in the LifeEstimator control.
    /// The constants specify the minimum and maximum values of the control and its default selections. 
    /// </summary>
    public static class LifeEstimatorConstants
    {
        //cash flow
        public static int SliderCashMinimum = 10000;
        /// <summary>
        /// Each default must lie between its minimum and maximum, or the slider starts outside its
        /// own range.
        /// </summary>
        public static int SliderCashMaximum = 1000000;
        public static int SliderCashDefault = 100000;

        //investment
        public static int SliderInvestmentMinimum = 10000;
        public static int SliderInvestmentMaximum = 1000000;
        public static int SliderInvestmentDefault = 125000;

        //monthly expenses
        public static int SliderMonthlyMinimum = 500;
        public static int SliderMonthlyMaximum = 10000;
        public static int SliderMonthlyDefault = 3000;

        //savings
        public static int SliderSavingsMinimum = 0;
        /// <summary>
        /// Savings and inflation use a small 0 to 4 range, unlike the currency ranges above.
        /// </summary>
        public static int SliderSavingsMaximum = 4;
        public static int SliderSavingsDefault = 0;

        //term
        public static int SliderTermMinimum = 1;
        public static int SliderTermMaximum = 50;
        public static int SliderTermDefault = 25;

        //inflation
        public static int SliderInflationMinimum = 0;
        public static int SliderInflationMaximum = 4;
        public static int SliderInflationDefault = 0;
    }
}
