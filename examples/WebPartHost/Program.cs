using System;
using System.IO;
using System.Web.UI;
using StartCommunicator;

// Plays the page's part for the IM web part: sets its CustomerCare address, has it create its
// controls and prints them rendered as HTML. (Mono's WebPart can't render its own frame.)
// Usage: WebPartHost [sip:address]
public static class Program
{
    public static void Main(string[] args)
    {
        Console.WriteLine(Render(args.Length > 0 ? args[0] : ""));
    }

    public static string Render(string customerCare)
    {
        WebPartCommunicator part = new WebPartCommunicator();
        part.CustomerCare = customerCare;
        // FindControl makes the part create its child controls, as the page does before rendering.
        part.FindControl("lnkStartIM");
        StringWriter html = new StringWriter();
        HtmlTextWriter writer = new HtmlTextWriter(html);
        foreach (Control control in part.Controls)
            control.RenderControl(writer);
        return html.ToString();
    }
}
