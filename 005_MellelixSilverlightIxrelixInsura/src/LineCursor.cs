/*
 * Cursor styles a chart can show; the bar graph's mouse handler acts only on HorizontalLine.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
    public enum LineCursor : int
    {
        None = 0,
        HorizontalLine = 1,
        VerticalLine = 2,
        TextTip = 3,
        Dot = 4,
    }
}
