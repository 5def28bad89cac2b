/*
 * Plain data holders for one investment position and its change history; each property is backed
 * by a private field, with no validation or computation.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.PortfolioWS
{
        /// <summary>
        /// Values are only stored: ChangeDollars, ChangePercent and MostRecentValue are not derived
        /// from Units, MostRecentPrice or CostBasis, so setting one does not update the others.
        /// </summary>
        public class WSInvestment
    {
        /// <summary>
        /// Type, AccountType, AssetAllocationType, IndustryType and EquityStyleType are raw
        /// integers; this class defines no mapping from them to names.
        /// </summary>
        private int typeField;
        private int accountTypeField;
        private string symbolField;
        private string descriptionField;
        private double unitsField;
        private double mostRecentPriceField;
        private double mostRecentValueField;
        private double costBasisField;
        private double changeDollarsField;
        private double changePercentField;
        private int assetAllocationTypeField;
        private int industryTypeField;
        private int equityStyleTypeField;
        /// <summary>
        /// Null until assigned; no default history instance is created.
        /// </summary>
        private WSInvestmentChangeHistory historyField;

        public int Type
        {
            get { return typeField; }
            set { typeField = value; }
        }

        public int AccountType
        {
            get { return accountTypeField; }
            set { accountTypeField = value; }
        }

        /// <summary>
        /// Symbol and Description are null until set.
        /// </summary>
        public string Symbol
        {
            get { return symbolField; }
            set { symbolField = value; }
        }

        public string Description
        {
            get { return descriptionField; }
            set { descriptionField = value; }
        }

        public double Units
        {
            get { return unitsField; }
            set { unitsField = value; }
        }

        public double MostRecentPrice
        {
            get { return mostRecentPriceField; }
            set { mostRecentPriceField = value; }
        }

        public double MostRecentValue
        {
            get { return mostRecentValueField; }
            set { mostRecentValueField = value; }
        }

        public double CostBasis
        {
            get { return costBasisField; }
            set { costBasisField = value; }
        }

        public double ChangeDollars
        {
            get { return changeDollarsField; }
            set { changeDollarsField = value; }
        }

        public double ChangePercent
        {
            get { return changePercentField; }
            set { changePercentField = value; }
        }

        public int AssetAllocationType
        {
            get { return assetAllocationTypeField; }
            set { assetAllocationTypeField = value; }
        }

        public int IndustryType
        {
            get { return industryTypeField; }
            set { industryTypeField = value; }
        }

        public int EquityStyleType
        {
            get { return equityStyleTypeField; }
            set { equityStyleTypeField = value; }
        }

        public WSInvestmentChangeHistory History
        {
            get { return historyField; }
            set { historyField = value; }
        }
    }

    /// <summary>
    /// Holds the history as a single Series string; nothing here parses or checks its format.
    /// </summary>
    public class WSInvestmentChangeHistory
    {
        private string seriesField;

        public string Series
        {
            get { return seriesField; }
            set { seriesField = value; }
        }
    }

}
