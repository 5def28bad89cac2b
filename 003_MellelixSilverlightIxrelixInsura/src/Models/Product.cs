/*
 * Holds the details of one product and raises DetailChanged whenever one of its property setters
 * runs. Every setter except Favourite's stores the value and then calls Notify, which builds fresh
 * EventArgs and passes them through the overridable OnDetailChanged. Constructors write the fields
 * directly, so creating a product never raises the event.
 */
using System;
using System.Windows.Controls;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Models
{
    public class Product
    {
        public delegate void DetailChangedEventHandler(object sender, EventArgs e);
        private int id;
        private ProductType type;
        private double premium;
        private string coveredItem;
        private string name;
        private string visualType;
        private bool favourite = false;

        public event DetailChangedEventHandler DetailChanged;

        /// <summary>
        /// Subclasses can override this to intercept notifications; the null check means raising
        /// with no subscribers does nothing.
        /// </summary>
        protected virtual void OnDetailChanged(EventArgs e)
        {
            if (DetailChanged != null)
                DetailChanged(this, e);
        }

        public int Id
        {
            get { return id; }
            // The event fires even when the new value equals the old one, since no comparison is
            // made.
            set { id = value; Notify(); }
        }

        public string CoveredItem
        {
            get { return coveredItem; }
            set { coveredItem = value; Notify(); }
        }

        public string Name
        {
            get { return name; }
            set { name = value; Notify(); }
        }

        public double Premium
        {
            get { return premium; }
            set { premium = value; Notify(); }
        }

        public ProductType Type
        {
            get { return type; }
            set { type = value; Notify(); }
        }

        public string VisualType
        {
            get { return visualType; }
            set { visualType = value; Notify(); }
        }

        public bool Favourite
        {
            get { return favourite; }
            // Unlike the other setters, this one does not call Notify, so changing Favourite
            // raises no DetailChanged.
            set {favourite = value; }
        }

        public Product() : this(0, string.Empty, ProductType.Auto, "Aspects.Auto", string.Empty, 0)
        {
        }

        /// <summary>
        /// Leaves name, coveredItem and visualType null, premium 0 and favourite false.
        /// </summary>
        public Product(int id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public Product(int id, string name, ProductType type, string visualType, string coveredItem, double premium)
        {
            this.id = id;
            this.name = name;
            this.coveredItem = coveredItem;
            this.premium = premium;
            this.type = type;
            this.visualType = visualType;
        }

        protected void Notify()
        {
            EventArgs args = new EventArgs();
            OnDetailChanged(args);
        }
    }
}
