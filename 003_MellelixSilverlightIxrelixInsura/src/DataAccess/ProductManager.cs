using System.Collections.Generic;
using System.Globalization;
using System.Windows.Browser;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;

namespace Mellelix.Silverlight.Ixrelix.Insurance.DataAccess
{
    /// <summary>
    /// Builds the customer's products from the hidden fields of the page that hosts the dashboard,
    /// one product per kind, each time it is asked. The ids are the ones the claims name: 1 is the
    /// vehicle, 2 the home.
    /// </summary>
    public class ProductManager
    {
        private static ProductManager instance = null;

        private ProductManager()
        {
        }

        public static ProductManager GetInstance()
        {
            if (instance == null)
                instance = new ProductManager();
            return instance;
        }

        public List<Product> GetProducts()
        {
            List<Product> products = new List<Product>();
            products.Add(new Product(1, GetField("Vehicle_Name"), ProductType.Auto, "Aspects.Auto", GetField("Vehicle_Name"), GetPremium("Vehicle_Premium")));
            products.Add(new Product(2, GetField("Home_Name"), ProductType.Home, "Aspects.Home", GetField("Home_Name"), GetPremium("Home_Premium")));
            products.Add(new Product(3, GetField("Covered_Item"), ProductType.Annuity, "Aspects.Annuity", GetField("Covered_Item"), GetPremium("Annuity_Premium")));
            products.Add(new Product(4, GetField("College_Name"), ProductType.College, "Aspects.Education", GetField("College_Name"), GetPremium("College_Premium")));
            products.Add(new Product(5, GetField("Life_Name"), ProductType.Life, "Aspects.Life", GetField("Life_Name"), GetPremium("Life_Premium")));
            products.Add(new Product(6, GetField("Umbrella_Name"), ProductType.Umbrella, "Aspects.Umbrella", GetField("Umbrella_Name"), GetPremium("Umbrella_Premium")));
            return products;
        }

        // The value of the page's hidden field, or "" when the page has none.
        private string GetField(string id)
        {
            HtmlElement field = HtmlPage.Document.GetElementByID(id);
            string value = field == null ? null : field.GetProperty<string>("value");
            return value ?? string.Empty;
        }

        private double GetPremium(string id)
        {
            double premium;
            return double.TryParse(GetField(id), NumberStyles.Number, CultureInfo.InvariantCulture, out premium) ? premium : 0;
        }
    }
}
