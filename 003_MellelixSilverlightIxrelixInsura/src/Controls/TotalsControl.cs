/*
 * Keeps a running premium total for the products the shared controller reports as favourites, and
 * shows it with a multi-product saving. The constructor subscribes to the controller's add, remove
 * and update events and looks up the two text blocks. Each handler adjusts the local product list
 * where needed and then recomputes both figures from the whole list, so the display always
 * reflects the current list contents.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;
using Mellelix.Silverlight.Ixrelix.Insurance.Aspects;
using Controller = Mellelix.Silverlight.Ixrelix.Insurance.Controller;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Controls
{
	// Shows the premium total of favourited products along with the multi-product savings
	public class TotalsControl : ControlBase
	{
		/// <summary>
		/// Local copy of the favourites, kept free of duplicates by the Contains check in the add
		/// handler; membership relies on Product equality.
		/// </summary>
		private List<Product> products = new List<Product>();

		private TextBlock PremiumText = null;
		private TextBlock SavingsText = null;

		public TotalsControl()
			: base(typeof(TotalsControl))
		{
			// The handlers are attached to the controller singleton once per instance.
			Controller.GetInstance().AddFavouriteProductEvent += new EventHandler<Controller.ProductEventArgs>(TotalsControl_AddFavouriteProductEvent);
			Controller.GetInstance().RemoveFavouriteProductEvent += new EventHandler<Controller.ProductEventArgs>(TotalsControl_RemoveFavouriteProductEvent);
			Controller.GetInstance().UpdateFavouriteProductEvent += new EventHandler<Controller.ProductEventArgs>(TotalsControl_UpdateFavouriteProductEvent);

			// The element named "Total" receives the savings figure, not the premium sum.
			PremiumText = this.FindName("Premium") as TextBlock;
			SavingsText = this.FindName("Total") as TextBlock;
		}

		/// <summary>
		/// The list is left as is; recomputing lets a changed Premium on a listed product show up.
		/// </summary>
		private void TotalsControl_UpdateFavouriteProductEvent(object sender, Controller.ProductEventArgs e)
		{
			UpdateText();
		}

		/// <summary>
		/// Removing a product that is not listed changes nothing but still refreshes the text.
		/// </summary>
		private void TotalsControl_RemoveFavouriteProductEvent(object sender, Controller.ProductEventArgs e)
		{
			if (products.Contains((Product)e.product))
			{
				products.Remove((Product)e.product);
			}
			UpdateText();
		}

		private void TotalsControl_AddFavouriteProductEvent(object sender, Controller.ProductEventArgs e)
		{
			if (!products.Contains((Product)e.product))
			{
				products.Add((Product)e.product);
			}
			UpdateText();
		}

		/// <summary>
		/// Example: premiums 100 and 50 give a total of 150, shown as currency for the current
		/// culture, and savings of 15; one product at 100 shows savings of 0, because the 10%
		/// saving applies only when more than one product is listed.
		/// </summary>
		private void UpdateText()
		{
			double total = 0.0;
			foreach (Product p in products)
			{
				total += p.Premium;

			}

			PremiumText.Text = String.Format("{0:C}", total);
			double s = 0.0;
			if (products.Count > 1)
			{
				s = total * 0.10;
			}
			SavingsText.Text = String.Format("{0:C}", s);
		}
		protected override string ResourceName
		{
			get { return "Controls.TotalsControl.xaml"; }
		}
	}
}
