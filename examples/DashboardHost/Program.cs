using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using Mellelix.Silverlight.Ixrelix.Insurance;
using Mellelix.Silverlight.Ixrelix.Insurance.Aspects;
using Mellelix.Silverlight.Ixrelix.Insurance.Controls;

// Plays the Silverlight plug-in's part for the customer dashboard: loads the hosting page (VelneRix's
// Default.aspx, from the running site or a saved file) into the browser bridge, loads the page XAML
// MainWindow.xaml into MainWindow, raises Loaded and prints the tiles, the claim outline and the totals.
// Usage: DashboardHost [page URL or saved page file]
public static class Program
{
    public const string SiteUrl = "http://127.0.0.1:8080/SilverlightComponent/Default.aspx";

    public static void Main(string[] args)
    {
        MainWindow window = Load(args.Length > 0 ? args[0] : SiteUrl);
        foreach (Aspect tile in Find<Aspect>(window))
            Console.WriteLine((tile.Owner is FaveAspectContainer ? "favourite" : "crescent") + " tile: " +
                ((TextBlock)tile.FindName("TitleText")).Text + ", " + ((TextBlock)tile.FindName("DetailsText2")).Text);
        foreach (Man man in Find<Man>(window))
            Console.WriteLine("claim history: " + ((SolidColorBrush)((System.Windows.Shapes.Path)man.FindName("ClaimHistoryOutline")).Fill).Color);
        foreach (TotalsControl totals in Find<TotalsControl>(window))
            Console.WriteLine("totals: premium " + ((TextBlock)totals.FindName("Premium")).Text + ", saving " + ((TextBlock)totals.FindName("Total")).Text);
    }

    public static MainWindow Load(string page)
    {
        if (File.Exists(page))
            return Load(new Uri(SiteUrl), File.ReadAllText(page));
        using (HttpClient client = new HttpClient())
            return Load(new Uri(page), client.GetStringAsync(page).Result);
    }

    public static MainWindow Load(Uri page, string html)
    {
        string xaml = File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MainWindow.xaml"));
        return (MainWindow)PluginHost.Start(page, html, xaml, 1000, 800);
    }

    // The elements of that type in the tree, in order.
    public static IEnumerable<T> Find<T>(DependencyObject root) where T : DependencyObject
    {
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(root); i++)
        {
            DependencyObject child = VisualTreeHelper.GetChild(root, i);
            if (child is T)
                yield return (T)child;
            foreach (T found in Find<T>(child))
                yield return found;
        }
    }
}
