/*
 * Each test starts the ACORDWorkflowHost example with a form file, a fresh policy number and a net
 * income. It splits the console output into the status history and the final Workflow line, then
 * checks the orders each fulfiller service filed and the rows saved in PostgreSQL. Orders and rows
 * remain between runs, so every lookup filters by the test's own policy number or by its
 * underwriting order's TransRefGUID. Editing the form through Form, or the config through Run's
 * callback, lets a test force a parse failure, a database failure or an unreachable service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ACORD_TXLife;
using Npgsql;
using Xunit;

// Runs the ACORD workflow as the host example does, against the fulfiller services served on
// 127.0.0.1:8080 and the SQL Server stand-in in front of PostgreSQL (.ci/run starts them).
public class ACORDWorkflowTests
{
    static readonly string Root = Examples.Root;
    static readonly string SampleForm = Path.Combine(Root, "examples", "ACORDWorkflowHost", "SampleForm.xml");

    /// <summary>
    /// The number is T plus the first 12 hex digits of a new GUID, 13 characters in all, so rows
    /// and order files left by earlier runs do not match it.
    /// </summary>
    static string NewPolicyNumber()
    {
        return "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
    }

    /// <summary>
    /// Applies the change to the sample form's text and writes the result to a new temporary file,
    /// whose path is then passed on the command line.
    /// </summary>
    static string Form(Func<string, string> change)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, change(File.ReadAllText(SampleForm)));
        return path;
    }

    // Runs the host example; returns the history list and the last line (completed or why not).
    static List<string> Run(string form, string policyNumber, string netIncome, out string result, Func<string, string> config = null)
    {
        // The form path is quoted because temp paths may contain spaces. A given config callback
        // is handed to Examples.Copy and its result to Examples.Run, while null runs the example
        // as it is. Lines starting with Found OLifE are dropped before anything else.
        List<string> lines = Examples.Run("ACORDWorkflowHost", "\"" + form + "\" " + policyNumber + " " + netIncome,
            config == null ? null : Examples.Copy("ACORDWorkflowHost", config))
            .Where(l => !l.StartsWith("Found OLifE")).ToList();
        // The first line starting with Workflow is the outcome; if there is no such line,
        // FindIndex gives -1 and lines[end] throws ArgumentOutOfRangeException.
        int end = lines.FindIndex(l => l.StartsWith("Workflow "));
        result = lines[end];
        // Each earlier line is cut at its last ': Success', so 'MIB Complete: Success' becomes
        // 'MIB Complete'; a line without that suffix makes Substring throw.
        return lines.Take(end).Select(l => l.Substring(0, l.LastIndexOf(": Success"))).ToList();
    }

    // The orders a fulfiller service kept for this policy number.
    static List<TXLifeRequest_Type> Orders(string service, string policyNumber)
    {
        string folder = Path.Combine(Root, "stubs", "FulfillerServices", "App_Data", "orders", service);
        XmlSerializer serializer = new XmlSerializer(typeof(TXLifeRequest_Type));
        List<TXLifeRequest_Type> orders = new List<TXLifeRequest_Type>();
        // A service that has filed no orders has no folder, which gives an empty list.
        if (Directory.Exists(folder))
            foreach (string file in Directory.GetFiles(folder))
                using (Stream s = File.OpenRead(file))
                {
                    TXLifeRequest_Type order = (TXLifeRequest_Type)serializer.Deserialize(s);
                    // Items[0] is taken to be the holding, as in the builder's output; the cast
                    // throws for any other item.
                    if (((Holding_Type)order.OLifE.Items[0]).Policy.PolNumber == policyNumber)
                        orders.Add(order);
                }
        return orders;
    }

    static List<object[]> Rows(string sql, string value)
    {
        List<object[]> rows = new List<object[]>();
        using (NpgsqlConnection connection = new NpgsqlConnection("Host=127.0.0.1;Username=acord;Password=acord;Database=ACORD"))
        using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
        {
            connection.Open();
            command.Parameters.AddWithValue("v", value);
            using (NpgsqlDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
        }
        return rows;
    }

    [Fact]
    public void AboveNetIncomeOrdersEveryServiceAndSavesTheApplication()
    {
        string policy = NewPolicyNumber();
        string result;
        // A net income of 75000 takes the branch that includes the APS step, which 40000 in the
        // next test skips.
        List<string> history = Run(SampleForm, policy, "75000", out result);
        Assert.Equal("Workflow completed", result);
        Assert.Equal(new[] { "APS in Progress", "APS Complete", "Underwriting in Progress", "Underwriting Complete",
            "MIB in Progress", "MIB Complete", "Credit Check in Progress", "Credit Check Complete",
            "Param in Progress", "Param Complete", "Saving to Database", "Saved to Database" }, history);

        // Single also checks that the underwriting service filed exactly one order for this
        // policy, a 103 submission.
        TXLifeRequest_Type underwriting = Orders("UnderwritingService", policy).Single();
        Assert.Equal("103", underwriting.TransType.tc);
        // Each fulfiller gets one order, whose first requirement carries that service's code.
        foreach (KeyValuePair<string, string> service in new Dictionary<string, string> {
            { "FulfillerMIBService", "21" }, { "FulfillerCreditService", "334" }, { "FulfillerParamedService", "10" }, { "FulfillerAPSService", "11" } })
            Assert.Equal(service.Value, ((Holding_Type)Orders(service.Key, policy).Single().OLifE.Items[0]).Policy.RequirementInfo[0].ReqCode.tc);

        object[] row = Rows("select PolicyStatus, FullName, TransRefGuid from PolicyRequestorDetails where Policy_Number = @v", policy).Single();
        // The saved full name has two spaces between the first and last names, and the row is
        // keyed to the underwriting order's TransRefGUID.
        Assert.Equal(new object[] { "Approved", "Ann  Lee", underwriting.TransRefGUID }, row);
        Assert.Equal("1 Main St", Rows("select Line1 from PolicyRequestorAddressDetails where TransRefGuid = @v", underwriting.TransRefGUID).Single()[0]);
    }

    [Fact]
    public void BelowNetIncomeOrdersNoAPS()
    {
        string policy = NewPolicyNumber();
        string result;
        List<string> history = Run(SampleForm, policy, "40000", out result);
        Assert.Equal("Workflow completed", result);
        Assert.DoesNotContain("APS in Progress", history);
        Assert.Contains("Param Complete", history);
        Assert.Contains("Saved to Database", history);
        Assert.Empty(Orders("FulfillerAPSService", policy));
        Assert.Single(Orders("FulfillerMIBService", policy));
    }

    [Fact]
    public void AFormThatIsNotXmlStopsAtProcessReqForm()
    {
        string result;
        // Cutting the form to 200 characters breaks its XML, so the run ends with the parser's
        // message before any status line is written.
        List<string> history = Run(Form(xml => xml.Substring(0, 200)), NewPolicyNumber(), "75000", out result);
        Assert.StartsWith("Workflow terminated: Unexpected end of file", result);
        Assert.Empty(history);
    }

    [Fact]
    public void AFailedInsertRollsTheApplicationBack()
    {
        string policy = NewPolicyNumber();
        string result;
        // Lengthening the postal code makes the insert fail with PostgreSQL error 22001; the run
        // stops after Saving to Database, and no row for the policy remains.
        List<string> history = Run(Form(xml => xml.Replace("33101", "33101-0000-0000")), policy, "75000", out result);
        Assert.StartsWith("Workflow terminated: 22001: value too long", result);
        Assert.Equal("Saving to Database", history.Last());
        Assert.Empty(Rows("select 1 from PolicyRequestorDetails where Policy_Number = @v", policy));
    }

    [Fact]
    public void AServiceThatCannotBeReachedFailsItsStep()
    {
        string result;
        // The MIB service address is moved to port 9, where the test expects the connection to be
        // refused; the earlier steps still run, so MIB in Progress is the last line.
        List<string> history = Run(SampleForm, NewPolicyNumber(), "75000", out result,
            config => config.Replace("8080/FulfillerMIBService", "9/FulfillerMIBService"));
        Assert.Equal("Workflow terminated: Error: ConnectFailure (Connection refused)", result);
        Assert.Equal("MIB in Progress", history.Last());
    }
}
