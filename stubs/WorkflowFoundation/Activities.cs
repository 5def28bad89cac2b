// Stand-in for Windows Workflow Foundation 3's base activities and conditions.
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Workflow.ComponentModel;
using System.Xml;

namespace System.Workflow.Activities
{
    public class SequenceActivity : CompositeActivity { }

    public class SequentialWorkflowActivity : SequenceActivity { }

    // Runs every branch; the branches here are code only, so they run one after another.
    public class ParallelActivity : CompositeActivity { }

    // Runs the first branch whose condition holds; a branch without a condition always holds.
    public class IfElseActivity : CompositeActivity
    {
        protected internal override void Execute(ActivityExecutionContext context)
        {
            foreach (IfElseBranchActivity branch in Activities)
            {
                if (branch.Condition == null || branch.Condition.Evaluate(branch, context))
                {
                    context.ExecuteActivity(branch);
                    return;
                }
            }
        }
    }

    public class IfElseBranchActivity : SequenceActivity
    {
        public ActivityCondition Condition { get; set; }
    }

    public class CodeActivity : Activity
    {
        public event EventHandler ExecuteCode;

        protected internal override void Execute(ActivityExecutionContext context)
        {
            if (ExecuteCode != null)
                ExecuteCode(this, EventArgs.Empty);
        }
    }

    public class ConditionalEventArgs : EventArgs
    {
        public bool Result { get; set; }
    }

    public class CodeCondition : ActivityCondition
    {
        public event EventHandler<ConditionalEventArgs> Condition;

        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            ConditionalEventArgs e = new ConditionalEventArgs();
            if (Condition != null)
                Condition(activity, e);
            return e.Result;
        }
    }
}

namespace System.Workflow.Activities.Rules
{
    // A condition named in the workflow's rules, the embedded resource <workflow type>.rules.
    public class RuleConditionReference : ActivityCondition
    {
        private const string CodeDomPrefix = "clr-namespace:System.CodeDom";

        public string ConditionName { get; set; }

        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            Activity root = activity.Root;
            Type type = root.GetType();
            XmlDocument rules = new XmlDocument();
            using (Stream stream = type.Assembly.GetManifestResourceStream(type.FullName + ".rules"))
            {
                if (stream == null)
                    throw new InvalidOperationException("No rules resource for " + type.FullName);
                rules.Load(stream);
            }
            foreach (XmlElement condition in rules.GetElementsByTagName("RuleExpressionCondition"))
            {
                if (condition.GetAttribute("Name") == ConditionName)
                    return (bool)Eval(FirstChild(FirstChild(condition)), root);
            }
            throw new InvalidOperationException("No rule condition " + ConditionName);
        }

        private static XmlElement FirstChild(XmlElement e)
        {
            foreach (XmlNode n in e.ChildNodes)
                if (n is XmlElement)
                    return (XmlElement)n;
            return null;
        }

        // The child element <Type.Part> of a CodeDom element, and the expression inside it.
        private static XmlElement Part(XmlElement e, string part)
        {
            foreach (XmlNode n in e.ChildNodes)
                if (n is XmlElement && n.LocalName == e.LocalName + "." + part)
                    return FirstChild((XmlElement)n);
            return null;
        }

        // Evaluates the System.CodeDom expressions that rule conditions are written in.
        private static object Eval(XmlElement e, object self)
        {
            switch (e.LocalName)
            {
                case "CodeThisReferenceExpression":
                    return self;
                case "CodePrimitiveExpression":
                    XmlElement value = Part(e, "Value");
                    return value == null ? null : Convert.ChangeType(value.InnerText, Type.GetType("System." + value.LocalName));
                case "CodeFieldReferenceExpression":
                case "CodePropertyReferenceExpression":
                    object target = Eval(Part(e, "TargetObject"), self);
                    string name = e.GetAttribute(e.LocalName == "CodeFieldReferenceExpression" ? "FieldName" : "PropertyName");
                    MemberInfo member = target.GetType().GetMember(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)[0];
                    return member is FieldInfo ? ((FieldInfo)member).GetValue(target) : ((PropertyInfo)member).GetValue(target, null);
                case "CodeBinaryOperatorExpression":
                    object left = Eval(Part(e, "Left"), self), right = Eval(Part(e, "Right"), self);
                    switch ((CodeBinaryOperatorType)Enum.Parse(typeof(CodeBinaryOperatorType), e.GetAttribute("Operator")))
                    {
                        case CodeBinaryOperatorType.IdentityEquality: return ReferenceEquals(left, right);
                        case CodeBinaryOperatorType.IdentityInequality: return !ReferenceEquals(left, right);
                        case CodeBinaryOperatorType.ValueEquality: return Equals(left, right);
                        case CodeBinaryOperatorType.BooleanAnd: return (bool)left && (bool)right;
                        case CodeBinaryOperatorType.BooleanOr: return (bool)left || (bool)right;
                    }
                    break;
            }
            throw new NotSupportedException("Rule expression " + e.LocalName + " " + e.GetAttribute("Operator"));
        }
    }
}
