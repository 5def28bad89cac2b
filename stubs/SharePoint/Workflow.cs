// Stand-in for SharePoint's workflow activities. The host adds the SPWorkflowActivationProperties
// to the workflow runtime as a service; OnWorkflowActivated hands them and the workflow id on to
// its binds, and LogToHistoryListActivity writes to their history list.
using System;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;

namespace Microsoft.SharePoint.Workflow
{
    public enum SPWorkflowHistoryEventType
    {
        None, WorkflowStarted, WorkflowCompleted, WorkflowCancelled, WorkflowDeleted,
        TaskCreated, TaskCompleted, TaskModified, TaskRolledBack, TaskDeleted, WorkflowError, WorkflowComment
    }
}

namespace Microsoft.SharePoint.WorkflowActions
{
    using Microsoft.SharePoint.Workflow;

    public class SharePointSequentialWorkflowActivity : SequentialWorkflowActivity { }

    public class OnWorkflowActivated : Activity
    {
        public static DependencyProperty WorkflowIdProperty = DependencyProperty.Register("WorkflowId", typeof(Guid), typeof(OnWorkflowActivated));
        public static DependencyProperty WorkflowPropertiesProperty = DependencyProperty.Register("WorkflowProperties", typeof(SPWorkflowActivationProperties), typeof(OnWorkflowActivated));

        public CorrelationToken CorrelationToken { get; set; }
        public string EventName { get; set; }

        /// <summary>
        /// Unlike SharePoint's OnWorkflowActivated, which waits for the activation event named by
        /// its correlation token and event name, this stub ignores both and reads the properties
        /// from a runtime service at once.
        /// </summary>
        protected override void Execute(ActivityExecutionContext context)
        {
            SPWorkflowActivationProperties properties = context.GetService<SPWorkflowActivationProperties>();
            SetValue(WorkflowIdProperty, properties.WorkflowId);
            SetValue(WorkflowPropertiesProperty, properties);
        }
    }

    public class LogToHistoryListActivity : Activity
    {
        public TimeSpan Duration { get; set; }
        public SPWorkflowHistoryEventType EventId { get; set; }
        public string HistoryDescription { get; set; }
        public string HistoryOutcome { get; set; }
        public string OtherData { get; set; }
        public int UserId { get; set; }

        protected override void Execute(ActivityExecutionContext context)
        {
            SPListItem entry = context.GetService<SPWorkflowActivationProperties>().HistoryList.AddItem();
            entry["Event"] = EventId;
            entry["Description"] = HistoryDescription;
            entry["Outcome"] = HistoryOutcome;
            entry["Data"] = OtherData;
            entry["User"] = UserId;
        }
    }
}
