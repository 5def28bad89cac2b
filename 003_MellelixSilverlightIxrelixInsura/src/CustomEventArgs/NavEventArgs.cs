/*
 * Event arguments carrying a single Product in the Account property, marked Scriptable so browser
 * script can reach them.
 */
using System;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;
using System.Windows.Browser;

namespace Mellelix.Silverlight.Ixrelix.Insurance.CustomEventArgs
{
    [Scriptable]
    public class NavEventArgs : EventArgs
    {
        private Product model;

        public NavEventArgs()
        {
        }

        public Product Account
        {
            get { return model; }
            set { model = value; }
        }
    }
}
