// Stand-in for Windows Workflow Foundation 3's runtime: runs one workflow instance at a time,
// synchronously, to its end, and raises WorkflowTerminated when it fails.
using System;
using System.Collections.Generic;
using System.Workflow.ComponentModel;

namespace System.Workflow.Runtime
{
    public class WorkflowRuntime : IServiceProvider
    {
        private readonly List<object> services = new List<object>();

        public event EventHandler<WorkflowTerminatedEventArgs> WorkflowTerminated;

        public void AddService(object service)
        {
            services.Add(service);
        }

        public object GetService(Type serviceType)
        {
            foreach (object service in services)
                if (serviceType.IsInstanceOfType(service))
                    return service;
            return null;
        }

        public WorkflowInstance CreateWorkflow(Type workflowType)
        {
            return new WorkflowInstance(this, (Activity)Activator.CreateInstance(workflowType));
        }

        internal void Run(WorkflowInstance instance)
        {
            try
            {
                new ActivityExecutionContext(this).ExecuteActivity(instance.Workflow);
            }
            catch (Exception e)
            {
                if (WorkflowTerminated != null)
                    WorkflowTerminated(this, new WorkflowTerminatedEventArgs(e));
                return;
            }
        }
    }

    public class WorkflowInstance
    {
        private readonly WorkflowRuntime runtime;

        internal WorkflowInstance(WorkflowRuntime runtime, Activity workflow)
        {
            this.runtime = runtime;
            Workflow = workflow;
        }

        internal Activity Workflow { get; private set; }

        public void Start()
        {
            // Start returns only after the workflow has finished or WorkflowTerminated has been
            // raised, while WF3's Start queues the instance and returns at once.
            runtime.Run(this);
        }
    }

    public class WorkflowTerminatedEventArgs : EventArgs
    {
        public WorkflowTerminatedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
