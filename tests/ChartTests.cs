/*
 * Tests build charts in code, feed them data, and read back what they drew from the named
 * canvases: line paths as geometry markup, bar rectangles and their positions, and pie wedges and
 * legend items. The line chart checks trace how data maps onto a 340 by 200 pixel plot. The pie
 * check raises mouse events to see the hovered wedge and its legend item animate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Mellelix.Silverlight.Ixrelix.Insurance.Graphs;
using Xunit;

// The chart controls of 005 on the Silverlight stand-in.
public class ChartTests
{
    static List<string> Lines(LineChart chart)
    {
        // Reads each line's PathGeometry markup in drawing order, trimmed, so that series can be
        // compared as strings.
        return ((Canvas)chart.FindName("UserData")).Children.Cast<Path>().Select(p => ((PathGeometry)p.Data).Markup.Trim()).ToList();
    }

    [Fact]
    public void LineChartParsesSeriesAndDrawsOneScaledLineEachWithItsLegend()
    {
        PointSeries series = new PointSeries();
        // Values pair up as x,y; the lone trailing 3 has no partner and is dropped, leaving two
        // points whose extremes give MinX 1, MaxX 2, MinY 5 and MaxY 7.
        LineChart.CreateSeries("odd", "1,5,2,7,3", ref series);
        Assert.Equal(new[] { new Point(1, 5), new Point(2, 7) }, series.Points);
        Assert.Equal(new[] { 1.0, 2, 5, 7 }, new[] { series.MinX, series.MaxX, series.MinY, series.MaxY });

        LineChart chart = new LineChart();
        chart.AddSeries("Target", "0,0, 5,40, 10,100");
        chart.AddSeries(series);
        // All series share one scale over the combined range of x 0 to 10 and y 0 to 100: 34
        // pixels per x unit and 2 per y unit, with y counted down from 200. So (5,40) lands at
        // 170,120, and the odd series' (1,5) lands at 34,190.
        Assert.Equal(new[] { "M 0,200 L  170,120  340,0", "M 34,190 L  68,186" }, Lines(chart));
        Assert.Equal(new[] { "Target", "odd" }, ((Canvas)chart.FindName("LegendsCanvas")).Children.Cast<Canvas>().Select(c => ((TextBlock)c.Children[1]).Text));

        LineChart.CreateSeries("odd", "0,0, 10,50", ref series);
        chart.UpdateData();
        // Re-parsing into the series the chart holds and calling UpdateData redraws it: (10,50)
        // maps to 340,100, and no legend entry is added.
        Assert.Equal("M 0,200 L  340,100", Lines(chart)[1]);
        Assert.Equal(2, ((Canvas)chart.FindName("LegendsCanvas")).Children.Count);

        chart.AddSeries("None", "");
        // A series with no points draws no line.
        Assert.Equal(2, Lines(chart).Count);

        LineChart losses = new LineChart();
        losses.AddSeries("Loss", "0,-37, 10,60");
        // The y range widens from -37 down to -40, giving 100 units over 200 pixels: -37 maps to
        // 200 - 3 × 2 = 194, and 60 maps to 0.
        Assert.Equal("M 0,194 L  340,0", Lines(losses).Single());

        LineChart shares = new LineChart();
        shares.AddSeries("Share", "0,0, 10,1");
        List<string> labels = ((Canvas)shares.FindName("YAxisLabels")).Children.OfType<TextBlock>().Select(t => t.Text).ToList();
        // A 0 to 1 range must still give every y label its own text.
        Assert.Equal(labels.Count, labels.Distinct().Count());
    }

    [Fact]
    public void LineChartReadsAndWritesPointsTheSameUnderADecimalCommaCulture()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, which would clash with the comma between values. The
        // chart must read and write numbers as the invariant culture does, as 1.5 × 34 = 51 and
        // 200 - 50.25 × 2 = 99.5 show.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            LineChart chart = new LineChart();
            chart.AddSeries("Half", "0,0, 1.5,50.25, 10,100");
            Assert.Equal("M 0,200 L  51,99.5  340,0", Lines(chart).Single());
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void BarGraphDrawsAJsonSeriesAndDropsOneWithoutPoints()
    {
        BarGraph graph = new BarGraph();
        int drawn = 0;
        graph.DrawCompleted += (sender, e) => drawn++;
        // A series with no points raises no DrawCompleted.
        graph.AddJSONSeries("{\"Name\":\"Empty\",\"Points\":[]}");
        Assert.Equal(0, drawn);
        graph.AddJSONSeries("{\"Name\":\"Premiums\",\"Points\":[{\"Value\":120,\"Name\":\"Auto\"},{\"Value\":95,\"Name\":\"Home\"}]}");
        Assert.Equal(1, drawn);
        List<Rectangle> bars = ((Canvas)graph.FindName("UserData")).Children.Cast<Rectangle>().ToList();
        // Each bar's height equals its value here, and the second bar starts 170 pixels to the
        // right of the first.
        Assert.Equal(new[] { 120.0, 95 }, bars.Select(b => b.Height));
        Assert.Equal(new[] { 0.0, 170 }, bars.Select(b => (double)b.GetValue(Canvas.LeftProperty)));
        // The empty series left no legend entry.
        Assert.Single(((Canvas)graph.FindName("LegendsCanvas")).Children);

        BarGraph twelve = new BarGraph();
        for (int series = 0; series < 12; series++)
            twelve.AddJSONSeries("{\"Name\":\"S" + series + "\",\"Points\":[" +
                string.Join(",", Enumerable.Range(1, 12).Select(v => "{\"Value\":" + v + ",\"Name\":\"P" + v + "\"}")) + "]}");
        // Twelve series of twelve points give 144 bars, each with its own name.
        Assert.Equal(144, ((Canvas)twelve.FindName("UserData")).Children.Cast<Rectangle>().Select(b => b.Name).Distinct().Count());
    }

    [Fact]
    public void PieChartDrawsAWedgePerSliceAndAnimatesTheOneTheMouseEnters()
    {
        PieChart pie = new PieChart();
        pie.AddSlice(60, "Auto");
        pie.AddSlice(30, "Home");
        pie.AddSlice(10, "Life");
        // Each slice's percent is its share of the total, so the percents sum to 100 within 6
        // decimal places.
        Assert.Equal(100, pie.Slices.Sum(s => s.Percent), 6);
        Assert.Equal(3, ((Canvas)pie.FindName("Data")).Children.Count);
        Assert.Equal(new[] { "Auto", "Home", "Life" }, ((Canvas)pie.FindName("Legend")).Children.Cast<PieLegendItem>().Select(l => l.Text));

        PieSlice home = pie.Slices[1];
        TranslateTransform move = (TranslateTransform)((TransformGroup)home.Path.RenderTransform).Children[0];
        ScaleTransform legendScale = (ScaleTransform)home.LegendItem.FindName("ScaleGraph");
        // Home starts after Auto's 60 percent and spans 30 percent, so its middle lies at 0.75 of
        // a turn, expressed in radians.
        double middle = (0.6 + 0.15) * 2 * Math.PI;
        home.Path.RaiseMouseEvent("MouseEnter", new Point(200, 240));
        // Entering moves the wedge 20 pixels against the cosine and sine of that angle and scales
        // its legend item to 1.2; leaving resets both.
        Assert.Equal(-20 * Math.Cos(middle), move.X, 6);
        Assert.Equal(-20 * Math.Sin(middle), move.Y, 6);
        Assert.Equal(1.2, legendScale.ScaleX);
        home.Path.RaiseMouseEvent("MouseLeave", new Point(0, 0));
        Assert.Equal(0, move.X);
        Assert.Equal(1.0, legendScale.ScaleX);
    }
}
