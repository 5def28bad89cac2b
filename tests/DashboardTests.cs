/*
 * Loads the dashboard through the host program into a page of hidden inputs that hold one
 * customer's products, premiums and claim. It then plays mouse and key events on the dashboard's
 * elements and checks the tiles, totals, estimators, claims viewer and search panel. The host is
 * aliased because the web-part host also exposes a Program. Load builds the page, and Tile, Totals
 * and Money read results back in the terms the assertions use. Drag and MoveSlider each raise a
 * press, a move and a release, in that order, as one gesture. Every test loads its own window.
 */
extern alias DashboardHost;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using Mellelix.Silverlight.Ixrelix.Insurance;
using Mellelix.Silverlight.Ixrelix.Insurance.Aspects;
using Mellelix.Silverlight.Ixrelix.Insurance.Controls;
using Mellelix.Silverlight.Ixrelix.Insurance.Graphs;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;
using Xunit;
using Host = DashboardHost::Program;

// The dashboard of 003 loaded as the plug-in host example loads it, into a page with the hidden
// fields that VelneRix's Default.aspx writes; the mouse and keys are played on its elements.
public class DashboardTests
{
    /// <summary>
    /// The vehicle and home premiums, 1200 and 950, belong to the two tiles that start in the ring,
    /// and they give the 2150 the tests expect. Comments, Coverage_Amount and the two photo URLs
    /// make up the claim the viewer shows.
    /// </summary>
    static readonly Dictionary<string, string> JaneDoe = new Dictionary<string, string> {
        { "Vehicle_Name", "Sedan 2008" }, { "Vehicle_Premium", "1200" }, { "Home_Name", "Ocean Drive Home" }, { "Home_Premium", "950" },
        { "Covered_Item", "Retirement Annuity" }, { "Annuity_Premium", "3000" }, { "College_Name", "College Fund" }, { "College_Premium", "400" },
        { "Life_Name", "Term Life" }, { "Life_Premium", "600" }, { "Umbrella_Name", "Umbrella Cover" }, { "Umbrella_Premium", "300" },
        { "Policy_Date", "2008-06-21" }, { "Coverage_Amount", "1750" }, { "Comments", "Rear-ended at a traffic light" },
        { "PhotoUrl_1", "images/front.jpg" }, { "PhotoUrl_2", "images/rear.jpg" } };

    static MainWindow Load(Dictionary<string, string> fields)
    {
        // Writes a hidden input for each of the seventeen ids, whether or not the dictionary has
        // it. An absent key gives an input with no value attribute, so a test leaves a field empty
        // by removing its key.
        string html = "<form>" + string.Concat(new[] { "Vehicle_Name", "Vehicle_Premium", "Home_Name", "Home_Premium", "Covered_Item", "Annuity_Premium",
            "College_Name", "College_Premium", "Life_Name", "Life_Premium", "Umbrella_Name", "Umbrella_Premium", "Policy_Date", "Coverage_Amount",
            "Comments", "PhotoUrl_1", "PhotoUrl_2" }.Select(id => "<input name=\"" + id + "\" id=\"" + id + "\" type=\"hidden\"" +
            (fields.ContainsKey(id) ? " value=\"" + fields[id] + "\"" : "") + " />")) + "<input type=\"submit\" name=\"Button1\" value=\"Reload\" id=\"Button1\" /></form>";
        // The customer name goes into the query string URL-encoded, with the space as %20.
        return Host.Load(new Uri(Host.SiteUrl + "?CustomerName=Jane%20Doe"), html);
    }

    static Aspect Tile(MainWindow window, ProductType type)
    {
        // Single throws unless exactly one tile has that product type.
        return Host.Find<Aspect>(window).Single(a => a.Model.Type == type);
    }

    // Drags the tile with the mouse onto the place of another.
    static void Drag(Aspect tile, Aspect onto)
    {
        UIElement canvas = (UIElement)VisualTreeHelper.GetChild(tile, 0);
        // The move is the offset between the two tiles' Left and Top, starting from the pressed
        // point (0,0). For example, a tile at (300, 40) dropped onto one at (100, 40) moves by
        // (-200, 0).
        Point to = new Point(onto.Left - tile.Left, onto.Top - tile.Top);
        canvas.RaiseMouseEvent("MouseLeftButtonDown", new Point(0, 0));
        canvas.RaiseMouseEvent("MouseMove", to);
        canvas.RaiseMouseEvent("MouseLeftButtonUp", to);
    }

    // Drags the slider's thumb so that its middle stands at that share of the slider's width.
    static void MoveSlider(Slider slider, double share)
    {
        Ellipse thumb = (Ellipse)slider.FindName("thumb");
        Point origin = new MouseEventArgs(new Point(0, 0)).GetPosition(thumb);
        // Origin is where (0,0) falls in the thumb's coordinates. x takes the target distance,
        // share times width, less that origin and the thumb's Canvas.Left. For example, with a
        // width of 200, Left 20 and origin (0,0), a share of 0.5 gives 100 - 0 - 20 = 80.
        double x = share * slider.Width - origin.X - (double)thumb.GetValue(Canvas.LeftProperty);
        thumb.RaiseMouseEvent("MouseLeftButtonDown", new Point(x, 0));
        thumb.RaiseMouseEvent("MouseMove", new Point(x, 0));
        thumb.RaiseMouseEvent("MouseLeftButtonUp", new Point(x, 0));
    }

    static string Totals(MainWindow window, string name)
    {
        // Single expects exactly one totals control, and the name picks a text block inside it,
        // such as Premium or Total.
        return ((TextBlock)Host.Find<TotalsControl>(window).Single().FindName(name)).Text;
    }

    static string Money(double amount)
    {
        // Uses the current culture's currency format, so the expected strings follow the culture
        // the tests run under.
        return string.Format("{0:C}", amount);
    }

    [Fact]
    public void LoadingShowsATilePerProductTheFirstTwoInTheRing()
    {
        MainWindow window = Load(JaneDoe);
        List<Aspect> tiles = Host.Find<Aspect>(window).ToList();
        Assert.Equal(new[] { "Sedan 2008", "Ocean Drive Home", "Retirement Annuity", "College Fund", "Term Life", "Umbrella Cover" },
            tiles.Select(t => ((TextBlock)t.FindName("TitleText")).Text));
        Assert.Equal("Monthly Premium:    " + Money(400), ((TextBlock)Tile(window, ProductType.College).FindName("DetailsText2")).Text);
        // Only the first two tiles start in the ring.
        Assert.Equal(new[] { true, true, false, false, false, false }, tiles.Select(t => t.Owner is FaveAspectContainer));
        // 1200 + 950 = 2150, since only tiles in the ring count toward Premium.
        Assert.Equal(Money(2150), Totals(window, "Premium"));
        Assert.Equal(Colors.Yellow, ((SolidColorBrush)((Path)Host.Find<Man>(window).Single().FindName("ClaimHistoryOutline")).Fill).Color);
    }

    [Fact]
    public void DraggingATileIntoTheRingMakesItAFavouriteAndBackRemovesIt()
    {
        MainWindow window = Load(JaneDoe);
        Aspect college = Tile(window, ProductType.College);
        // Dropping the college tile on the home tile's place, inside the ring, makes it a
        // favourite.
        Drag(college, Tile(window, ProductType.Home));
        Assert.True(college.Model.Favourite);
        Assert.IsType<FaveAspectContainer>(college.Owner);
        Assert.Equal(Money(2550), Totals(window, "Premium"));
        // 2150 + 400 = 2550, and Total reads a tenth of that, 255.
        Assert.Equal(Money(255), Totals(window, "Total"));

        // Dropping it on the annuity tile's place, outside the ring, returns it to the crescent
        // and takes its 400 off again.
        Drag(college, Tile(window, ProductType.Annuity));
        Assert.False(college.Model.Favourite);
        Assert.IsType<CrescentAspectContainer>(college.Owner);
        Assert.Equal(Money(2150), Totals(window, "Premium"));
    }

    [Fact]
    public void CollegeEstimatorRedrawsOnItsSlidersAndAcceptSetsThePremium()
    {
        MainWindow window = Load(JaneDoe);
        CollegeEstimator estimator = Host.Find<CollegeEstimator>(window).Single();
        // The estimator stays hidden until the college tile enters the ring.
        Assert.Equal(Visibility.Collapsed, estimator.Visibility);
        Aspect college = Tile(window, ProductType.College);
        Drag(college, Tile(window, ProductType.Home));
        Assert.Equal(Visibility.Visible, estimator.Visibility);

        Canvas lines = (Canvas)((LineChart)estimator.FindName("lineChart")).FindName("UserData");
        // The first drawn line's markup is kept so the test can show that the slider redraws it.
        string before = ((PathGeometry)((Path)lines.Children[0]).Data).Markup;
        MoveSlider((Slider)estimator.FindName("sldYearsUntil"), 1.0);
        Assert.Equal("20", ((TextBlock)estimator.FindName("txtYearsUntil")).Text);
        Assert.NotEqual(before, ((PathGeometry)((Path)lines.Children[0]).Data).Markup);
        Assert.Equal("20 Years", ((TextBlock)estimator.FindName("lblCostYears")).Text);

        ((Button)estimator.FindName("btnAccept")).RaiseClick();
        // Accept replaces the 400 with the estimate, which must fall between 10 and 1000. The
        // Premium total becomes 2150 plus that new figure, and the estimator closes.
        Assert.InRange(college.Model.Premium, 10, 1000);
        Assert.NotEqual(400, college.Model.Premium);
        Assert.Equal(Money(2150 + college.Model.Premium), Totals(window, "Premium"));
        Assert.Equal(Visibility.Collapsed, estimator.Visibility);
    }

    [Fact]
    public void UmbrellaEstimatorCancelLeavesThePremiumAndLifeEstimatorAcceptSetsIt()
    {
        MainWindow window = Load(JaneDoe);
        UmbrellaEstimator umbrellaEstimator = Host.Find<UmbrellaEstimator>(window).Single();
        Aspect umbrella = Tile(window, ProductType.Umbrella);
        Drag(umbrella, Tile(window, ProductType.Home));
        Assert.Equal(Visibility.Visible, umbrellaEstimator.Visibility);
        MoveSlider((Slider)umbrellaEstimator.FindName("liabilitySlider"), 0.5);
        // Replace drops a .00 cents part, because the liability text shows whole amounts.
        Assert.Equal(Money(5000000).Replace(".00", ""), ((TextBlock)umbrellaEstimator.FindName("liabilityText")).Text);
        ((Button)umbrellaEstimator.FindName("btnCancel")).RaiseClick();
        // Cancel keeps the page's 300, but the umbrella tile stays in the ring, so its 300 still
        // counts in the last total.
        Assert.Equal(300, umbrella.Model.Premium);
        Assert.Equal(Visibility.Collapsed, umbrellaEstimator.Visibility);

        LifeEstimator lifeEstimator = Host.Find<LifeEstimator>(window).Single();
        Aspect life = Tile(window, ProductType.Life);
        Drag(life, Tile(window, ProductType.Home));
        Assert.Equal(Visibility.Visible, lifeEstimator.Visibility);
        MoveSlider((Slider)lifeEstimator.FindName("sldMonthly"), 1.0);
        Assert.Equal(Money(10000).Replace(".00", ""), ((TextBlock)lifeEstimator.FindName("txtMonthly")).Text);
        ((Button)lifeEstimator.FindName("btnAccept")).RaiseClick();
        Assert.Equal(1000, life.Model.Premium);
        // Vehicle, home, umbrella and life are now in the ring: 1200 + 950 + 300 + 1000 = 3450.
        Assert.Equal(Money(1200 + 950 + 300 + 1000), Totals(window, "Premium"));
    }

    [Fact]
    public void TheClaimHistoryOpensTheViewerWithThePagesClaimOrTheSampleOnes()
    {
        MainWindow window = Load(JaneDoe);
        ClaimsViewer viewer = Host.Find<ClaimsViewer>(window).Single();
        ((UIElement)Host.Find<Man>(window).Single().FindName("ClaimHistory")).RaiseMouseEvent("MouseLeftButtonDown", new Point(0, 0));
        Assert.Equal(Visibility.Visible, viewer.Visibility);
        // The first claim item comes from the page's Comments and Coverage_Amount fields.
        ClaimItem claim = Host.Find<ClaimItem>(viewer).First();
        Assert.Equal("Rear-ended at a traffic light", ((TextBlock)claim.FindName("Description")).Text);
        Assert.Equal(Money(1750), ((TextBlock)claim.FindName("Amount")).Text);

        ((UIElement)claim.FindName("MoreInformation")).RaiseMouseEvent("MouseLeftButtonDown", new Point(0, 0));
        Image main = (Image)claim.FindName("MainImage");
        Assert.Equal("images/front.jpg", main.Source.OriginalString);
        // More information shows the media canvas fully opaque, and next and previous then step
        // between the two photo URLs.
        Assert.Equal(1.0, ((Canvas)claim.FindName("MediaCanvas")).Opacity);
        ((UIElement)claim.FindName("NextCanvas")).RaiseMouseEvent("MouseLeftButtonDown", new Point(0, 0));
        Assert.Equal("images/rear.jpg", main.Source.OriginalString);
        ((UIElement)claim.FindName("PrevCanvas")).RaiseMouseEvent("MouseLeftButtonDown", new Point(0, 0));
        Assert.Equal("images/front.jpg", main.Source.OriginalString);

        ((UIElement)viewer.FindName("btnClose")).RaiseMouseEvent("MouseLeftButtonDown", new Point(0, 0));
        Assert.Equal(Visibility.Collapsed, viewer.Visibility);

        // Removes the claim fields and blanks the policy date, after which the viewer shows a
        // sample claim instead.
        Dictionary<string, string> noClaim = JaneDoe.Where(f => !new[] { "Comments", "PhotoUrl_1", "PhotoUrl_2" }.Contains(f.Key)).ToDictionary(f => f.Key, f => f.Value);
        noClaim["Policy_Date"] = "";
        ClaimItem sample = Host.Find<ClaimItem>(Host.Find<ClaimsViewer>(Load(noClaim)).Single()).First();
        Assert.Equal("Minor Accident. Damaged fender in two car collision.", ((TextBlock)sample.FindName("Description")).Text);

        // Builds three claim items directly, without a page. The first takes two children, and
        // removing one reports true and leaves one.
        ClaimItem[] chain = Enumerable.Range(1, 3).Select(i => new ClaimItem(new Claim(i, DateTime.Today, i, "claim " + i))).ToArray();
        chain[0].AddChild(chain[1]);
        chain[0].AddChild(chain[2]);
        Assert.True(chain[0].RemoveChild(chain[1]));
        Assert.Equal(1, chain[0].ChildCount);
    }

    [Fact]
    public void TypingANameAndEnterSearchesForItEscapeClosesThePanelAndScaleContainerScales()
    {
        MainWindow window = Load(JaneDoe);
        Canvas panel = (Canvas)window.FindName("NavPanel");
        panel.RaiseMouseEvent("MouseEnter", new Point(10, 10));
        Assert.Equal(0.0, panel.GetValue(Canvas.TopProperty));
        ((UIElement)window.FindName("SearchBox")).RaiseMouseEvent("MouseLeftButtonDown", new Point(610, 70));
        foreach (char c in "ann")
            window.RaiseKeyEvent("KeyDown", 30 + c - 'a', 0, false);
        Assert.Equal("ann", ((TextBlock)window.FindName("txtSearch")).Text);
        // The next key sends the search: the plug-in host's location becomes the site URL with the
        // typed text as CustomerName.
        window.RaiseKeyEvent("KeyDown", 3, 0, false);
        Assert.Equal(Host.SiteUrl + "?CustomerName=ann", PluginHost.Location);
        // The key after that sends the panel back up to Top -60.
        window.RaiseKeyEvent("KeyDown", 8, 0, false);
        Assert.Equal(-60.0, panel.GetValue(Canvas.TopProperty));

        window.ScaleContainer(600, 900);
        Assert.Equal(0.75, ((ScaleTransform)window.FindName("MainWindowScale")).ScaleX);
    }
}
