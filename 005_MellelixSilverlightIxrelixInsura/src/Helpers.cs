/*
 * Static layout helpers: a counter-based name generator and routines that centre an element inside
 * a Canvas along one or both axes.
 */
using System.Windows;
using System.Windows.Controls;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
    public static class Helpers
    {
        private static int count;
        /// <summary>
        /// Appends a static counter that grows by one per call across all prefixes, so "bar" then
        /// "line" give bar0 and line1.
        /// </summary>
        public static string GetUnique(string prefix)
        {
            return prefix + count++;
        }

        public static void CenterX(FrameworkElement e, Canvas container)
        {
            Center(e, container, true, false);
        }

        public static void CenterY(FrameworkElement e, Canvas container)
        {
            Center(e, container, false, true);
        }

        /// <summary>
        /// TextBlocks are measured by ActualWidth and ActualHeight, and other elements by their set
        /// Width and Height. The offset is (container size - element size) / 2, so a 40-wide
        /// element in a 100-wide canvas gets Left 30.
        /// </summary>
        public static void Center(FrameworkElement e, Canvas container, bool x, bool y)
        {
            double xOffset;
            double yOffset;

            if (!(e is TextBlock))
            {
                xOffset = e.Width;
                yOffset = e.Height;
            }
            else
            {
                TextBlock t = e as TextBlock;
                xOffset = t.ActualWidth;
                yOffset = t.ActualHeight;
            }

            if (x)
            {
                    e.SetValue(Canvas.LeftProperty, (container.Width - xOffset) / 2.0);
            }
            if (y)
            {
                    e.SetValue(Canvas.TopProperty, (container.Height - yOffset) / 2.0);
            }
        }
    
    }
}
