using System;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.WorkflowActions;

namespace ACORDWorkflowLibrary
{
    public sealed partial class ACORDWorkflow
    {
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            CodeCondition apsSuccessCondition = new CodeCondition();
            CodeCondition apsFailureCondition = new CodeCondition();
            RuleConditionReference processUnderwritingCondition = new RuleConditionReference();
            RuleConditionReference bypassUnderwritingCondition = new RuleConditionReference();
            ActivityBind workflowIdBind = new ActivityBind();
            CorrelationToken workflowToken = new CorrelationToken();
            ActivityBind workflowPropertiesBind = new ActivityBind();

            this.logToHistoryListAPSWSCompleteActivity = new LogToHistoryListActivity();
            this.APSWSRequest = new CodeActivity();
            this.logToHistoryListAPSWSInvokeActivity = new LogToHistoryListActivity();
            this.ifElseConditionAPS_Success = new IfElseBranchActivity();
            this.ifElseConditionAPS_Failure = new IfElseBranchActivity();
            this.logToHistoryListParamedWSCompleteActivity = new LogToHistoryListActivity();
            this.ParamedWSRequest = new CodeActivity();
            this.logToHistoryListParamedInvokeActivity = new LogToHistoryListActivity();
            this.logToHistoryListCreditWSCompleteActivity = new LogToHistoryListActivity();
            this.CreditWSRequest = new CodeActivity();
            this.logToHistoryListCreditWSInvokeActivity = new LogToHistoryListActivity();
            this.logToHistoryListMIBWSCompleteActivity = new LogToHistoryListActivity();
            this.MIBWSRequest = new CodeActivity();
            this.logToHistoryListMIBWSInvokeActivity = new LogToHistoryListActivity();
            this.logToHistoryListUWWSCompleteActivity = new LogToHistoryListActivity();
            this.UWWSRequest = new CodeActivity();
            this.logToHistoryListUWWSInvokeActivity = new LogToHistoryListActivity();
            this.CheckIncomeAmount = new IfElseActivity();
            this.ParamedWSCallActivity = new SequenceActivity();
            this.CreditWSCallActivity = new SequenceActivity();
            this.MIBWSCallActivity = new SequenceActivity();
            this.UWWSCallActivity = new SequenceActivity();
            this.APSWSCallActivity = new SequenceActivity();
            this.parallelActivity1 = new ParallelActivity();
            this.ProcessUnderwritingServices = new IfElseBranchActivity();
            this.BypassUnderwritingService = new IfElseBranchActivity();
            this.logToHistoryListSaveToDatabaseCompleted = new LogToHistoryListActivity();
            this.SaveToDataBase = new CodeActivity();
            this.logToHistoryListSaveToDatabaseInProgress = new LogToHistoryListActivity();
            this.UWProcessBypassCheck = new IfElseActivity();
            this.ProcessReqForm = new CodeActivity();
            this.onWorkflowActivated = new OnWorkflowActivated();

            // APS branch
            SetUpHistoryLog(this.logToHistoryListAPSWSCompleteActivity, "logToHistoryListAPSWSCompleteActivity", "APS Complete");
            this.APSWSRequest.Name = "APSWSRequest";
            this.APSWSRequest.ExecuteCode += new EventHandler(this.InvokeAPSWS);
            SetUpHistoryLog(this.logToHistoryListAPSWSInvokeActivity, "logToHistoryListAPSWSInvokeActivity", "APS in Progress");
            this.ifElseConditionAPS_Success.Activities.Add(this.logToHistoryListAPSWSInvokeActivity);
            this.ifElseConditionAPS_Success.Activities.Add(this.APSWSRequest);
            this.ifElseConditionAPS_Success.Activities.Add(this.logToHistoryListAPSWSCompleteActivity);
            apsSuccessCondition.Condition += new EventHandler<ConditionalEventArgs>(this.CheckNetIncomeAmount_Success);
            this.ifElseConditionAPS_Success.Condition = apsSuccessCondition;
            this.ifElseConditionAPS_Success.Name = "ifElseConditionAPS_Success";
            apsFailureCondition.Condition += new EventHandler<ConditionalEventArgs>(this.CheckNetIncomeAmount_Failure);
            this.ifElseConditionAPS_Failure.Condition = apsFailureCondition;
            this.ifElseConditionAPS_Failure.Name = "ifElseConditionAPS_Failure";

            // Paramed
            SetUpHistoryLog(this.logToHistoryListParamedWSCompleteActivity, "logToHistoryListParamedWSCompleteActivity", "Param Complete");
            this.ParamedWSRequest.Name = "ParamedWSRequest";
            this.ParamedWSRequest.ExecuteCode += new EventHandler(this.InvokeParamedWS);
            SetUpHistoryLog(this.logToHistoryListParamedInvokeActivity, "logToHistoryListParamedInvokeActivity", "Param in Progress");

            // Credit
            SetUpHistoryLog(this.logToHistoryListCreditWSCompleteActivity, "logToHistoryListCreditWSCompleteActivity", "Credit Check Complete");
            this.CreditWSRequest.Name = "CreditWSRequest";
            this.CreditWSRequest.ExecuteCode += new EventHandler(this.InvokeCreditWS);
            SetUpHistoryLog(this.logToHistoryListCreditWSInvokeActivity, "logToHistoryListCreditWSInvokeActivity", "Credit Check in Progress");

            // MIB
            SetUpHistoryLog(this.logToHistoryListMIBWSCompleteActivity, "logToHistoryListMIBWSCompleteActivity", "MIB Complete");
            this.MIBWSRequest.Name = "MIBWSRequest";
            this.MIBWSRequest.ExecuteCode += new EventHandler(this.InvokeMIBWS);
            SetUpHistoryLog(this.logToHistoryListMIBWSInvokeActivity, "logToHistoryListMIBWSInvokeActivity", "MIB in Progress");

            // Underwriting
            SetUpHistoryLog(this.logToHistoryListUWWSCompleteActivity, "logToHistoryListUWWSCompleteActivity", "Underwriting Complete");
            this.UWWSRequest.Name = "UWWSRequest";
            this.UWWSRequest.ExecuteCode += new EventHandler(this.InvokeUWWS);
            SetUpHistoryLog(this.logToHistoryListUWWSInvokeActivity, "logToHistoryListUWWSInvokeActivity", "Underwriting in Progress");

            this.CheckIncomeAmount.Activities.Add(this.ifElseConditionAPS_Failure);
            this.CheckIncomeAmount.Activities.Add(this.ifElseConditionAPS_Success);
            this.CheckIncomeAmount.Name = "CheckIncomeAmount";

            SetUpSequence(this.ParamedWSCallActivity, "ParamedWSCallActivity",
                this.logToHistoryListParamedInvokeActivity, this.ParamedWSRequest, this.logToHistoryListParamedWSCompleteActivity);
            SetUpSequence(this.CreditWSCallActivity, "CreditWSCallActivity",
                this.logToHistoryListCreditWSInvokeActivity, this.CreditWSRequest, this.logToHistoryListCreditWSCompleteActivity);
            SetUpSequence(this.MIBWSCallActivity, "MIBWSCallActivity",
                this.logToHistoryListMIBWSInvokeActivity, this.MIBWSRequest, this.logToHistoryListMIBWSCompleteActivity);
            SetUpSequence(this.UWWSCallActivity, "UWWSCallActivity",
                this.logToHistoryListUWWSInvokeActivity, this.UWWSRequest, this.logToHistoryListUWWSCompleteActivity);
            SetUpSequence(this.APSWSCallActivity, "APSWSCallActivity", this.CheckIncomeAmount);

            this.parallelActivity1.Activities.Add(this.APSWSCallActivity);
            this.parallelActivity1.Activities.Add(this.UWWSCallActivity);
            this.parallelActivity1.Activities.Add(this.MIBWSCallActivity);
            this.parallelActivity1.Activities.Add(this.CreditWSCallActivity);
            this.parallelActivity1.Activities.Add(this.ParamedWSCallActivity);
            this.parallelActivity1.Name = "parallelActivity1";

            this.ProcessUnderwritingServices.Activities.Add(this.parallelActivity1);
            processUnderwritingCondition.ConditionName = "ProcessUnderwritingService";
            this.ProcessUnderwritingServices.Condition = processUnderwritingCondition;
            this.ProcessUnderwritingServices.Name = "ProcessUnderwritingServices";
            bypassUnderwritingCondition.ConditionName = "BypassUnderwritingService";
            this.BypassUnderwritingService.Condition = bypassUnderwritingCondition;
            this.BypassUnderwritingService.Name = "BypassUnderwritingService";

            // saving to the database
            SetUpHistoryLog(this.logToHistoryListSaveToDatabaseCompleted, "logToHistoryListSaveToDatabaseCompleted", "Saved to Database");
            this.SaveToDataBase.Name = "SaveToDataBase";
            this.SaveToDataBase.ExecuteCode += new EventHandler(this.SavingReqFormData);
            SetUpHistoryLog(this.logToHistoryListSaveToDatabaseInProgress, "logToHistoryListSaveToDatabaseInProgress", "Saving to Database");

            this.UWProcessBypassCheck.Activities.Add(this.BypassUnderwritingService);
            this.UWProcessBypassCheck.Activities.Add(this.ProcessUnderwritingServices);
            this.UWProcessBypassCheck.Name = "UWProcessBypassCheck";

            this.ProcessReqForm.Name = "ProcessReqForm";
            this.ProcessReqForm.ExecuteCode += new EventHandler(this.ProcessRequestForm);

            // workflow activation
            workflowIdBind.Name = "ACORDWorkflow";
            workflowIdBind.Path = "workflowId";
            workflowToken.Name = "workflowToken";
            workflowToken.OwnerActivityName = "ACORDWorkflow";
            this.onWorkflowActivated.CorrelationToken = workflowToken;
            this.onWorkflowActivated.EventName = "OnWorkflowActivated";
            this.onWorkflowActivated.Name = "onWorkflowActivated";
            workflowPropertiesBind.Name = "ACORDWorkflow";
            workflowPropertiesBind.Path = "workflowProperties";
            this.onWorkflowActivated.SetBinding(OnWorkflowActivated.WorkflowIdProperty, workflowIdBind);
            this.onWorkflowActivated.SetBinding(OnWorkflowActivated.WorkflowPropertiesProperty, workflowPropertiesBind);

            this.Activities.Add(this.onWorkflowActivated);
            this.Activities.Add(this.ProcessReqForm);
            this.Activities.Add(this.UWProcessBypassCheck);
            this.Activities.Add(this.logToHistoryListSaveToDatabaseInProgress);
            this.Activities.Add(this.SaveToDataBase);
            this.Activities.Add(this.logToHistoryListSaveToDatabaseCompleted);
            this.Name = "ACORDWorkflow";
            this.CanModifyActivities = false;
        }

        // sets up a history list entry that records a successful step
        private static void SetUpHistoryLog(LogToHistoryListActivity logActivity, string name, string description)
        {
            logActivity.Duration = TimeSpan.MinValue;
            logActivity.EventId = SPWorkflowHistoryEventType.WorkflowComment;
            logActivity.HistoryDescription = description;
            logActivity.HistoryOutcome = "Success";
            logActivity.Name = name;
            logActivity.OtherData = "";
            logActivity.UserId = -1;
        }

        // fills a sequence with its steps in order
        private static void SetUpSequence(SequenceActivity sequence, string name, params Activity[] steps)
        {
            foreach (Activity step in steps)
                sequence.Activities.Add(step);
            sequence.Name = name;
        }

        private LogToHistoryListActivity logToHistoryListSaveToDatabaseCompleted;
        private LogToHistoryListActivity logToHistoryListSaveToDatabaseInProgress;
        private LogToHistoryListActivity logToHistoryListUWWSInvokeActivity;
        private LogToHistoryListActivity logToHistoryListUWWSCompleteActivity;
        private LogToHistoryListActivity logToHistoryListMIBWSInvokeActivity;
        private LogToHistoryListActivity logToHistoryListMIBWSCompleteActivity;
        private LogToHistoryListActivity logToHistoryListCreditWSCompleteActivity;
        private LogToHistoryListActivity logToHistoryListCreditWSInvokeActivity;
        private LogToHistoryListActivity logToHistoryListParamedInvokeActivity;
        private LogToHistoryListActivity logToHistoryListAPSWSCompleteActivity;
        private LogToHistoryListActivity logToHistoryListAPSWSInvokeActivity;
        private LogToHistoryListActivity logToHistoryListParamedWSCompleteActivity;
        private IfElseBranchActivity ProcessUnderwritingServices;
        private IfElseBranchActivity BypassUnderwritingService;
        private IfElseActivity UWProcessBypassCheck;
        private CodeActivity SaveToDataBase;
        private CodeActivity ProcessReqForm;
        private CodeActivity APSWSRequest;
        private CodeActivity ParamedWSRequest;
        private CodeActivity CreditWSRequest;
        private CodeActivity MIBWSRequest;
        private CodeActivity UWWSRequest;
        private IfElseBranchActivity ifElseConditionAPS_Success;
        private IfElseBranchActivity ifElseConditionAPS_Failure;
        private IfElseActivity CheckIncomeAmount;
        private SequenceActivity UWWSCallActivity;
        private SequenceActivity APSWSCallActivity;
        private ParallelActivity parallelActivity1;
        private SequenceActivity ParamedWSCallActivity;
        private SequenceActivity CreditWSCallActivity;
        private SequenceActivity MIBWSCallActivity;
        private OnWorkflowActivated onWorkflowActivated;
    }
}
