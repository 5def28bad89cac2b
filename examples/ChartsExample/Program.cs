using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Mellelix.Silverlight.Ixrelix.Insurance.Graphs;

// Places the three charts as a page's script would, gives them data and prints what they drew:
// the line chart's lines and legend, the bar graph's bars, the pie chart's wedges and legend.
// Usage: ChartsExample ["x,y, x,y, ..." ...]
public static class Program
{
    public static void Main(string[] args)
    {
        LineChart line = new LineChart();
        string[] series = args.Length > 0 ? args : new[] { "0,0, 5,40, 10,100", "0,10, 5,20, 10,30" };
        for (int i = 0; i < series.Length; i++)
            line.AddSeries("Series " + (i + 1), series[i]);
        foreach (Path path in ((Canvas)line.FindName("UserData")).Children)
            Console.WriteLine("line: " + ((PathGeometry)path.Data).Markup);
        foreach (Canvas legend in ((Canvas)line.FindName("LegendsCanvas")).Children)
            Console.WriteLine("legend: " + ((TextBlock)legend.Children[1]).Text);

        BarGraph bars = new BarGraph();
        bars.AddJSONSeries("{\"Name\":\"Premiums\",\"Points\":[{\"Value\":120,\"Name\":\"Auto\"},{\"Value\":95,\"Name\":\"Home\"}]}");
        foreach (Rectangle bar in ((Canvas)bars.FindName("UserData")).Children)
            Console.WriteLine("bar: left " + bar.GetValue(Canvas.LeftProperty) + ", height " + bar.Height);

        PieChart pie = new PieChart();
        pie.AddSlice(60, "Auto");
        pie.AddSlice(30, "Home");
        pie.AddSlice(10, "Life");
        foreach (PieSlice slice in pie.Slices)
            Console.WriteLine("wedge: " + slice.LegendItem.Text + " " + slice.Percent + "%");
    }
}
