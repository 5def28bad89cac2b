// Stand-in for Windows Workflow Foundation 3's runtime: runs one workflow instance at a time,
// synchronously, to its end, then raises WorkflowCompleted or WorkflowTerminated.
using System;
using System.Collections.Generic;
using System.Workflow.ComponentModel;

namespace System.Workflow.Runtime
{
    public class WorkflowRuntime : IServiceProvider
    {
        private readonly List<object> services = new List<object>();

        public event EventHandler<WorkflowEventArgs> WorkflowCompleted;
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

        public void StartRuntime() { }

        public void StopRuntime() { }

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
                    WorkflowTerminated(this, new WorkflowTerminatedEventArgs(instance, e));
                return;
            }
            if (WorkflowCompleted != null)
                WorkflowCompleted(this, new WorkflowEventArgs(instance));
        }
    }

    public class WorkflowInstance
    {
        private readonly WorkflowRuntime runtime;

        internal WorkflowInstance(WorkflowRuntime runtime, Activity workflow)
        {
            this.runtime = runtime;
            Workflow = workflow;
            InstanceId = Guid.NewGuid();
        }

        public Guid InstanceId { get; private set; }

        internal Activity Workflow { get; private set; }

        public WorkflowRuntime WorkflowRuntime { get { return runtime; } }

        public Activity GetWorkflowDefinition()
        {
            return Workflow;
        }

        public void Start()
        {
            runtime.Run(this);
        }
    }

    public class WorkflowEventArgs : EventArgs
    {
        public WorkflowEventArgs(WorkflowInstance instance)
        {
            WorkflowInstance = instance;
        }

        public WorkflowInstance WorkflowInstance { get; private set; }
    }

    public class WorkflowTerminatedEventArgs : WorkflowEventArgs
    {
        public WorkflowTerminatedEventArgs(WorkflowInstance instance, Exception exception) : base(instance)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
