/*
 * Runs the form host example in a fresh copy whose config points at a user-info file and a form
 * library made in temp folders. Each test then reads back the form the host submitted.
 * OpenAndSubmit writes the user-info file, rewrites the config, runs the host and loads the file
 * named in its last output line. Values queries that form below the TXLife request's OLifE
 * element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

// Runs the InfoPath form's code in the InfoPath host example, with its settings pointed at a
// UserInfoData.xml and a form library made here.
public class InfoPathFormTests
{
    /// <summary>
    /// Two Address elements in different cities, so the tests can check that both are copied in
    /// order.
    /// </summary>
    const string UserInfo = @"<Party xmlns='http://ACORD.org/Standards/Life/2'>
  <Person><FirstName>Jane</FirstName><LastName>Doe</LastName></Person>
  <Address><Line1>12 Ocean Drive</Line1><City>Miami</City></Address>
  <Address><Line1>400 Pine Street</Line1><City>Seattle</City></Address>
  <Phone><AreaCode>305</AreaCode><DialNumber>555-0142</DialNumber></Phone>
  <EMailAddress><AddrLine>jane.doe@example.com</AddrLine></EMailAddress>
</Party>";

    static string TempFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    // Opens the form (a new one from the template when none is given) and submits it; returns the
    // host's last line and the submitted form.
    static XmlDocument OpenAndSubmit(string form, string library, out string result)
    {
        string userInfo = Path.Combine(TempFolder(), "UserInfoData.xml");
        File.WriteAllText(userInfo, UserInfo);
        // An empty argument makes the host start from its template, and quotes keep a path with
        // spaces whole. Both Replace calls must match the copied config's text exactly, or the
        // host keeps its own settings.
        result = Examples.Run("InfoPathFormHost", form == null ? "" : "\"" + form + "\"", Examples.Copy("InfoPathFormHost", config => config
            .Replace("file:///tmp/Insurance%20Library/", library)
            .Replace("http://127.0.0.1:8080/SilverlightComponent/XMLData/UserInfoData.xml", userInfo))).Last();
        // Any other last line, such as a cancelled submit, yields null and leaves only the result
        // to check.
        if (!result.StartsWith("Form submitted to "))
            return null;
        XmlDocument submitted = new XmlDocument();
        submitted.Load(result.Substring("Form submitted to ".Length));
        return submitted;
    }

    static List<string> Values(XmlDocument form, string xpath)
    {
        XmlNamespaceManager ns = new XmlNamespaceManager(form.NameTable);
        ns.AddNamespace("ns1", "http://ACORD.org/Standards/Life/2");
        return form.SelectNodes("ns1:TXLife/ns1:TXLifeRequest/ns1:OLifE/" + xpath, ns).Cast<XmlNode>().Select(n => n.InnerText.Trim()).ToList();
    }

    [Fact]
    public void ANewFormIsPrefilledAndSubmittedUnderAFreshStamp()
    {
        string library = TempFolder(), result;
        XmlDocument form = OpenAndSubmit(null, library, out result);
        string stamp = Values(form, "ns1:Holding/ns1:Policy/ns1:PolNumber").Single();
        // The policy number is a fresh 14-digit stamp, and it is also the submitted file's name in
        // the library.
        Assert.Matches("^[0-9]{14}$", stamp);
        Assert.Equal("Form submitted to " + Path.Combine(library, stamp), result);
        Assert.Equal(new[] { "Jane" }, Values(form, "ns1:Party/ns1:Person/ns1:FirstName"));
        Assert.Equal(new[] { "12 Ocean Drive", "400 Pine Street" }, Values(form, "ns1:Party/ns1:Address/ns1:Line1"));
        Assert.Equal(new[] { "Seattle" }, Values(form, "ns1:Party/ns1:Address[2]/ns1:City"));
        Assert.Equal(new[] { "555-0142" }, Values(form, "ns1:Party/ns1:Phone/ns1:DialNumber"));
        Assert.Equal(new[] { "jane.doe@example.com" }, Values(form, "ns1:Party/ns1:EMailAddress/ns1:AddrLine"));
    }

    [Fact]
    public void AFormWithAPolicyNumberIsNotPrefilledAndKeepsItsNumber()
    {
        string existing = Path.Combine(TempFolder(), "form.xml"), library = TempFolder(), result;
        File.WriteAllText(existing, File.ReadAllText(Path.Combine(Examples.Root, "004_InsuranceLifeFormNew", "template.xml"))
            .Replace("<ns1:PolNumber></ns1:PolNumber>", "<ns1:PolNumber>01122026093000</ns1:PolNumber>")
            .Replace("<ns1:FirstName></ns1:FirstName>", "<ns1:FirstName>Ann</ns1:FirstName>"));
        XmlDocument form = OpenAndSubmit(existing, library, out result);
        Assert.Equal("Form submitted to " + Path.Combine(library, "01122026093000"), result);
        Assert.Equal(new[] { "Ann" }, Values(form, "ns1:Party/ns1:Person/ns1:FirstName"));
        // Only one Address is left, so the two from the user-info file were not added to a form
        // that already had a number.
        Assert.Single(Values(form, "ns1:Party/ns1:Address"));
    }

    [Fact]
    public void ASubmitWhoseConnectionFailsIsCancelled()
    {
        string result;
        // With an http library the host prints Submit cancelled, and no submitted form comes back.
        Assert.Null(OpenAndSubmit(null, "http://127.0.0.1:8080/Insurance%20Library/", out result));
        Assert.Equal("Submit cancelled", result);
    }
}
