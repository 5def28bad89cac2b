/*
 * Declares an empty Page class whose constructor does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Browser;
namespace DataViz
{
    public class Page
    {
        public Page()
        {
        }
    }
}
