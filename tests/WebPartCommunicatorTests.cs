/*
 * Renders the web part through the host example's Program.Render and checks the underlined link
 * markup. An empty target renders no href at all.
 */
extern alias WebPartHost;
using Xunit;

public class WebPartCommunicatorTests
{
    [Fact]
    public void RendersTheUnderlinedLinkToCustomerCareOrNoTargetWithoutOne()
    {
        string html = WebPartHost::Program.Render("sip:care@example.com");
        Assert.Contains("<td><a class=\"ms-announcementtitle\" href=\"sip:care@example.com\" style=\"text-decoration:underline;\">IM with Customer Service Now</a></td>", html);
        Assert.StartsWith("<table>", html);
        Assert.DoesNotContain("href", WebPartHost::Program.Render(""));
    }
}
