using System;
using System.Workflow.Runtime;
using ACORDWorkflowLibrary;
using Microsoft.SharePoint;

// Plays SharePoint's part for the ACORD workflow: puts the form file into the "Insurance Library"
// with its "Pol Number" and "Net Income Amt" columns, runs ACORDWorkflow on that item to its end
// and prints the workflow's history list.
// Usage: ACORDWorkflowHost form.xml PolNumber NetIncomeAmt
public static class Program
{
    public static int Main(string[] args)
    {
        Exception error;
        SPList history = Run(args[0], args[1], args[2], out error);
        foreach (SPListItem entry in history.Items)
            Console.WriteLine(entry["Description"] + ": " + entry["Outcome"]);
        Console.WriteLine(error == null ? "Workflow completed" : "Workflow terminated: " + error.Message);
        return error == null ? 0 : 1;
    }

    public static SPList Run(string formPath, string polNumber, string netIncomeAmt, out Exception error)
    {
        SPListItem item = new SPList("Insurance Library").AddItem();
        item.File = new SPFile(formPath);
        item["Pol Number"] = polNumber;
        item["Net Income Amt"] = netIncomeAmt;
        SPWorkflowActivationProperties properties = new SPWorkflowActivationProperties();
        properties.WorkflowId = Guid.NewGuid();
        properties.Item = item;
        properties.HistoryList = new SPList("Workflow History");

        WorkflowRuntime runtime = new WorkflowRuntime();
        runtime.AddService(properties);
        Exception failure = null;
        runtime.WorkflowTerminated += delegate(object sender, WorkflowTerminatedEventArgs e) { failure = e.Exception; };
        runtime.CreateWorkflow(typeof(ACORDWorkflow)).Start();
        error = failure;
        return properties.HistoryList;
    }
}
