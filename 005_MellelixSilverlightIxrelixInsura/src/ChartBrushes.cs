/*
 * Supplies the fill colours for the pie chart by turning an index into a SolidColorBrush, cycling
 * through a fixed palette. PieSlice and PieLegendItem both call GetBrush with the same slice
 * index, so a wedge and its legend swatch always get the same colour. A second table keeps linear
 * gradient brush definitions as XAML markup text rather than as brush objects.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
    using System.Windows.Media;
    
    public class ChartBrushes
    {
        /// <summary>
        /// GetBrush indexes this palette modulo its length, so adding or removing an entry changes
        /// which colour each index gets. With the three entries here, index 3 wraps back to the
        /// first colour.
        /// </summary>
        private static Color[] PieColors = new Color[]{
                                                     Color.FromRgb(87,166,218),  //light blue
                                                     Color.FromRgb(0,81,28),
                                                     Color.FromRgb(172, 93, 27),
                                                };

        /// <summary>
        /// Each entry is LinearGradientBrush markup that declares the x namespace prefix.
        /// StartPoint sits just above the top and EndPoint just below the bottom, so the gradient
        /// runs roughly top to bottom. The stops are white at offset 0, a tint from about 0.15 to
        /// about 0.9, and white again at 0.966 or 1. This gives a coloured band that fades to white
        /// at both ends.
        /// </summary>
        private static string[] Gradients = new string[] { "<LinearGradientBrush  xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'" + 
                            "  EndPoint='0.541,1.055'" +
                            " StartPoint='0.534,-0.035'>" +
                            "<GradientStop Color='#FFFFF0A5' Offset='0.159'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0.966'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0'/>" +
                            "<GradientStop Color='#FFFFF0A5' Offset='0.856'/>" +
                            "</LinearGradientBrush>",
                            "<LinearGradientBrush xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' " +
                            " EndPoint='0.542,1.082'" +
                            " StartPoint='0.534,-0.035'>" +
                            "<GradientStop Color='#FFFFB03B' Offset='0.159'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0.966'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0'/>" +
                            "<GradientStop Color='#FFFFB03B' Offset='0.837'/>" +
                            "</LinearGradientBrush>", 
                            "<LinearGradientBrush xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' " + 
                            "  EndPoint='0.509,1.082'" +
                            " StartPoint='0.534,-0.035'>" +
                            "<GradientStop Color='#FFB64926' Offset='0.159'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0.966'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0'/>" +
                            "<GradientStop Color='#FFB64926' Offset='0.889'/>" +
                            "</LinearGradientBrush>",
                            "<LinearGradientBrush xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' " + 
                            "  EndPoint='0.491,1.055'" +
                            " StartPoint='0.534,-0.035'>" +
                            "<GradientStop Color='#FFC03000' Offset='0.154'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0.966'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0'/>" +
                            "<GradientStop Color='#FFC03000' Offset='0.904'/>" +
                            "</LinearGradientBrush>",
                            "<LinearGradientBrush xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' " + 
                            "  EndPoint='0.545,1.07'" +
                            " StartPoint='0.534,-0.035'>" +
                            "<GradientStop Color='#FF32331D' Offset='0.154'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='1'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0'/>" +
                            "<GradientStop Color='#FF32331D' Offset='0.899'/>" +
                            "</LinearGradientBrush>",
                            "<LinearGradientBrush xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'" + 
                            "  EndPoint='0.545,1.07'" +
                            " StartPoint='0.534,-0.035'>" +
                            "<GradientStop Color='#FF787746' Offset='0.154'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='1'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0'/>" +
                            "<GradientStop Color='#FF787746' Offset='0.899'/>" +
                            "</LinearGradientBrush>",
                            "<LinearGradientBrush xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' " + 
                            "  EndPoint='0.545,1.07'" +
                            " StartPoint='0.534,-0.035'>" +
                            "<GradientStop Color='#FFB4AF91' Offset='0.154'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='1'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0'/>" +
                            "<GradientStop Color='#FFB4AF91' Offset='0.899'/>" +
                            "</LinearGradientBrush>",
                            "<LinearGradientBrush xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'" + 
                            "   EndPoint='0.527,1.077'" +
                            " StartPoint='0.534,-0.035'>" +
                            "<GradientStop Color='#FF8E2800' Offset='0.154'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0.966'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0'/>" +
                            "<GradientStop Color='#FF8E2800' Offset='0.889'/>" +
                            "</LinearGradientBrush>"+
                            "<LinearGradientBrush xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'" + 
                            "   EndPoint='0.545,1.07'" +
                            " StartPoint='0.534,-0.035'>" +
                            "<GradientStop Color='#FF40411E' Offset='0.154'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='1'/>" +
                            "<GradientStop Color='#FFFFFFFF' Offset='0'/>" +
                            "<GradientStop Color='#FF40411E' Offset='0.899'/>" +
                            "</LinearGradientBrush>"};

        /// <summary>
        /// Every call returns a new brush, so callers never share an instance. x must be
        /// non-negative, because C# % keeps the sign of the dividend: x = -1 gives -1, and the
        /// array access throws IndexOutOfRangeException. Example: x = 5 with three colours gives 5
        /// % 3 = 2, the third colour.
        /// </summary>
        public static SolidColorBrush GetBrush(int x)
        {
            //Congruence class mod the length of Colors array - don't pass over the end
            return new SolidColorBrush(PieColors[x % PieColors.Length]);
        }
        

    }
}
