/*
 * Keeps one shared Controller that compares the browser host's current size with an original
 * layout size to give scale factors, and passes favourite-product changes to subscribers through
 * events. The constructor hooks the host's Resize event, so the stored size changes only when a
 * resize fires and stays zero until then. Set OriginalWidth and OriginalHeight before reading
 * ScaleX or ScaleY.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Windows.Ink;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;
using System.Windows.Resources;

namespace Mellelix.Silverlight.Ixrelix.Insurance
{
    public class Controller
    {
        private static Controller instance = null;

        private Controller()
        {
            BrowserHost.Resize += new EventHandler(BrowserHost_Resize);
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards, so the
        /// Resize handler is attached only once.
        /// </summary>
        public static Controller GetInstance()
        {
            if (instance == null)
            {
                instance = new Controller();
            }
            return instance;

        }

        private void BrowserHost_Resize(object sender, EventArgs e)
        {
            actualHeight = BrowserHost.ActualHeight;
            actualWidth = BrowserHost.ActualWidth;
        }
  
        /// <summary>
        /// For example, an original width of 800 and a host width of 1200 give 1.5. An original
        /// width of zero gives infinity, or NaN when the current width is also zero.
        /// </summary>
        public double ScaleX 
        { get { return actualWidth / originalWidth; } }
      
        public double ScaleY 
        { get { return actualHeight / originalHeight; } }
 
        double originalHeight = 0;
        double originalWidth = 0;
        
        uint actualWidth = 0;
        uint actualHeight = 0;
 

        public double OriginalHeight
        { get { return originalHeight; } set { originalHeight = value; } }
        public double OriginalWidth
        { get { return originalWidth; } set { originalWidth = value; } }


        public class ProductEventArgs : EventArgs
        {
            Product p;

            public ProductEventArgs(Product p)
            {
                this.p = p;
            }
            public Product product
            { get { return p; } }
        }

        public event EventHandler<ProductEventArgs> AddFavouriteProductEvent;
        public event EventHandler<ProductEventArgs> RemoveFavouriteProductEvent;
        public event EventHandler<ProductEventArgs> UpdateFavouriteProductEvent;

        /// <summary>
        /// Sets the flag before raising the event, so handlers see the product already marked. With
        /// no subscribers, only the flag changes.
        /// </summary>
        public void AddFavouriteProduct(Product p)
        {
            p.Favourite = true;
            if (AddFavouriteProductEvent != null)
            {
                AddFavouriteProductEvent(this, new ProductEventArgs(p));
            }
        }
        public void RemoveFavouriteProduct(Product p)
        {
            p.Favourite = false;
            if (RemoveFavouriteProductEvent != null)
            {
                RemoveFavouriteProductEvent(this, new ProductEventArgs(p));
            }
        }

        /// <summary>
        /// Leaves the product as it is and only tells subscribers.
        /// </summary>
        public void UpdateFavouriteProduct(Product p)
        {
            if (UpdateFavouriteProductEvent != null)
            {
                UpdateFavouriteProductEvent(this, new ProductEventArgs(p));
            }
        }

    }


}
