using System;
using System.IO;
using InsuranceLifeFormNew;
using Microsoft.Office.InfoPath;

// Plays InfoPath's part (Forms Services, in a browser) for the insurance application form: opens a
// new form from the template, or the form file given, raises Loading, then Submit through the
// "SharePoint Library Submit" connection, and prints where the form went.
// Usage: InfoPathFormHost [form.xml]
public static class Program
{
    public static int Main(string[] args)
    {
        string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "template.xml");
        FormHost host = new FormHost(args.Length > 0 ? args[0] : template, template, true);
        FileSubmitConnection submit = new FileSubmitConnection("SharePoint Library Submit", host);
        host.DataConnections.Add(submit);
        FormCode form = new FormCode(host);
        form.Initialize();
        host.Open();
        bool submitted = host.Submit();
        form.Close();
        Console.WriteLine(submitted ? "Form submitted to " + submit.SubmittedFile : "Submit cancelled");
        return submitted ? 0 : 1;
    }
}
