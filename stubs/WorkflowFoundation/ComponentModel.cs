// Stand-in for Windows Workflow Foundation 3's component model: activities, composites,
// dependency properties and activity binds, with the members the ACORD workflow uses.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace System.Workflow.ComponentModel
{
    public sealed class DependencyProperty
    {
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
        {
            // Register ignores its name, type and owner and just returns a new object, while WF3
            // records the property under its name and owner type; here each property serves only
            // as a dictionary key.
            return new DependencyProperty();
        }
    }

    // Binds a property to the field or property named Path of the activity named Name.
    public sealed class ActivityBind
    {
        public string Name { get; set; }
        public string Path { get; set; }

        internal void SetValue(Activity from, object value)
        {
            Activity target = from.Root;
            while (target != null && target.Name != Name)
                target = target.Parent;
            if (target == null)
                target = from.Root;
            MemberInfo[] members = target.GetType().GetMember(Path, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (members.Length == 0)
                throw new InvalidOperationException("No member " + Path + " on " + target.GetType().Name);
            if (members[0] is FieldInfo)
                ((FieldInfo)members[0]).SetValue(target, value);
            else
                ((PropertyInfo)members[0]).SetValue(target, value, null);
        }
    }

    public class Activity
    {
        private readonly Dictionary<DependencyProperty, ActivityBind> bindings = new Dictionary<DependencyProperty, ActivityBind>();

        public string Name { get; set; }
        public CompositeActivity Parent { get; internal set; }

        public Activity Root
        {
            get { Activity a = this; while (a.Parent != null) a = a.Parent; return a; }
        }

        public void SetBinding(DependencyProperty property, ActivityBind bind)
        {
            bindings[property] = bind;
        }

        // Sets the value and hands it on to the member that the property is bound to.
        public void SetValue(DependencyProperty property, object value)
        {
            ActivityBind bind;
            // Only a bound property has any effect here: an unbound value is dropped, whereas WF3
            // keeps it on the activity to be read back with GetValue.
            if (bindings.TryGetValue(property, out bind))
                bind.SetValue(this, value);
        }

        protected internal virtual void Execute(ActivityExecutionContext context)
        {
        }
    }

    public sealed class ActivityCollection : List<Activity>
    {
        private readonly CompositeActivity owner;

        internal ActivityCollection(CompositeActivity owner)
        {
            this.owner = owner;
        }

        public new void Add(Activity activity)
        {
            activity.Parent = owner;
            base.Add(activity);
        }
    }

    public class CompositeActivity : Activity
    {
        public CompositeActivity()
        {
            Activities = new ActivityCollection(this);
        }

        public ActivityCollection Activities { get; private set; }
        public bool CanModifyActivities { get; set; }

        // Runs the children in order.
        protected internal override void Execute(ActivityExecutionContext context)
        {
            foreach (Activity child in Activities)
                context.ExecuteActivity(child);
        }
    }

    public abstract class ActivityCondition
    {
        public abstract bool Evaluate(Activity activity, IServiceProvider provider);
    }

    // What the runtime hands each activity it runs: the services of its runtime, and the
    // activity currently running.
    public sealed class ActivityExecutionContext : IServiceProvider
    {
        private readonly IServiceProvider services;

        public ActivityExecutionContext(IServiceProvider services)
        {
            this.services = services;
        }

        public Activity Activity { get; private set; }

        public object GetService(Type serviceType)
        {
            return services.GetService(serviceType);
        }

        public T GetService<T>()
        {
            return (T)GetService(typeof(T));
        }

        public void ExecuteActivity(Activity activity)
        {
            Activity previous = Activity;
            Activity = activity;
            try { activity.Execute(this); }
            finally { Activity = previous; }
        }
    }
}


namespace System.Workflow.Activities
{
    public class CorrelationToken
    {
        public string Name { get; set; }
        public string OwnerActivityName { get; set; }
    }
}
