/*
 * Drives the site's pages over HTTP as a browser would. Browser keeps one cookie container across
 * its requests and replays ASP.NET postbacks by copying the page's hidden state fields. Field
 * reads a hidden input's value out of the returned HTML. The tests cover the customer fields a
 * page writes, the saved user-info file, concurrent lookups, the error page and the test page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

// Over HTTP against the VelneRix site served on 127.0.0.1:8080 (stubs/web/serve.sh), with the
// Business Data Catalog stand-in's customers.
public class VelneRixSiteTests
{
    const string Site = "http://127.0.0.1:8080/SilverlightComponent/";

    class Browser
    {
        /// <summary>
        /// One cookie container per Browser keeps the session across its requests, which the
        /// error-page test depends on.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

        public string Get(string page)
        {
            return client.GetStringAsync(Site + page).Result;
        }

        // Posts the page's form back with its hidden fields, the values given and the button named.
        public string PostBack(string page, string html, string button, Dictionary<string, string> values)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Copies every hidden input whose name starts with two underscores, the postback
            // state, HTML-decoded because the page encodes attribute values.
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            // The submit button is found by its value, and its name is posted with that value as
            // the clicked button.
            form[Regex.Match(html, "<input type=\"submit\" name=\"(\\w+)\" value=\"" + button + "\"").Groups[1].Value] = button;
            foreach (KeyValuePair<string, string> v in values)
                form[v.Key] = v.Value;
            return client.PostAsync(Site + page, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }
    }

    static string Field(string html, string id)
    {
        // The value group is optional, so an input without a value attribute gives an empty
        // string. A missing input fails with the id as the message.
        Match m = Regex.Match(html, "id=\"" + id + "\" type=\"hidden\"(?: value=\"([^\"]*)\")?");
        Assert.True(m.Success, id);
        return WebUtility.HtmlDecode(m.Groups[1].Value);
    }

    [Fact]
    public void DefaultShowsTheInfoPathLinkAndAKnownCustomersProductsAndClaim()
    {
        Browser browser = new Browser();
        string html = browser.Get("Default.aspx");
        Assert.StartsWith("http://127.0.0.1:8080/_layouts/FormServer.aspx?XsnLocation=", Field(html, "InfoPath_URL"));
        Assert.Contains("&OpenIn=Browser", Field(html, "InfoPath_URL"));
        Assert.Equal("", Field(html, "Vehicle_Name"));

        html = browser.Get("Default.aspx?CustomerName=Jane%20Doe");
        Assert.Equal("Sedan 2008", Field(html, "Vehicle_Name"));
        Assert.Equal("950", Field(html, "Home_Premium"));
        Assert.Equal("Retirement Annuity", Field(html, "Covered_Item"));
        Assert.Equal("400", Field(html, "College_Premium"));
        Assert.Equal("Term Life", Field(html, "Life_Name"));
        Assert.Equal("300", Field(html, "Umbrella_Premium"));
        Assert.Equal("2008-06-21", Field(html, "Policy_Date"));
        Assert.Equal("Rear-ended at a traffic light", Field(html, "Comments"));
        Assert.Equal("images/rear.jpg", Field(html, "PhotoUrl_2"));
        Assert.Equal("1750", Field(html, "Coverage_Amount"));
        // The lookup also writes the example's UserInfoData.xml with that customer's first name in
        // it.
        string saved = File.ReadAllText(Path.Combine(Examples.Root, "009_VelneRix", "XMLData", "UserInfoData.xml"));
        Assert.Contains("<FirstName>Jane</FirstName>", saved);

        // A postback of another customer's page returns that customer's vehicle and claim.
        html = browser.PostBack("Default.aspx?CustomerName=John%20Smith", browser.Get("Default.aspx?CustomerName=John%20Smith"), "Reload", new Dictionary<string, string>());
        Assert.Equal("Pickup 2005", Field(html, "Vehicle_Name"));
        Assert.Equal("Hail damage", Field(html, "Comments"));
    }

    [Fact]
    public void LookUpsOfTwoCustomersAtOnceAllSucceed()
    {
        HttpClient client = new HttpClient();
        // Forty requests start at once on one client without cookies, alternating two customers,
        // and every one must answer 200 OK.
        Task<HttpResponseMessage>[] answers = Enumerable.Range(0, 40)
            .Select(i => client.GetAsync(Site + "Default.aspx?CustomerName=" + (i % 2 == 0 ? "Jane%20Doe" : "John%20Smith"))).ToArray();
        Assert.All(answers, a => Assert.Equal(HttpStatusCode.OK, a.Result.StatusCode));
    }

    [Fact]
    public void AnUnknownCustomerEndsOnTheErrorPageOnce()
    {
        Browser browser = new Browser();
        string html = browser.Get("Default.aspx?CustomerName=Nobody");
        Assert.Contains("<span id=\"lblErrorMessage\">No UserInfo instance was found for 'Nobody'</span>", html);
        // The same browser's next visit to the error page finds the label empty, so the message
        // shows once.
        Assert.Contains("<span id=\"lblErrorMessage\"></span>", browser.Get("ErrorPage.aspx"));
    }

    [Fact]
    public void TestPageShowsWhatTheLookUpReturnsForTheSite()
    {
        Browser browser = new Browser();
        string html = browser.PostBack("TestPage.aspx", browser.Get("TestPage.aspx"), "Test", new Dictionary<string, string> { { "TextBox2", "http://127.0.0.1:8080/" } });
        Assert.Contains("value=\"Success\" name=\"TextBox1\"", html);
        html = browser.PostBack("TestPage.aspx", html, "Test", new Dictionary<string, string> { { "TextBox2", "http://127.0.0.1:9999/" } });
        // The failure text comes back HTML-encoded, with apostrophes as &#39;.
        Assert.Contains("value=\"The Business Data Catalog has no site &#39;http://127.0.0.1:9999/&#39;\" name=\"TextBox1\"", html);
    }
}
