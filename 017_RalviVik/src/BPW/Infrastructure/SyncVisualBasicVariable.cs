/*
 * Evaluates a Visual Basic expression string directly as a workflow activity that returns TResult.
 * The Implementation getter wraps the expression in an Assign to the activity's Result argument.
 * GetValue runs the activity synchronously and turns any failure into an exception with a trimmed
 * message.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Statements;
using Microsoft.VisualBasic.Activities;
using System.Linq;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Provides direct access to .Net datatypes from vba expression language (without BootstrapVariable - property context) 
    /// </summary>
    public class SyncVisualBasicVariable<TResult> : Activity<TResult>
    {
        public String Expression { get; set; }

        protected override Func<Activity> Implementation
        {
            get
            {
                // With no expression, the base implementation is used.
                if (string.IsNullOrEmpty(Expression))
                {
                    return base.Implementation;
                }
                // The VisualBasicValue is created once per getter call and is shared by every
                // activity the returned factory builds.
                VisualBasicValue<TResult> vbv = new VisualBasicValue<TResult>(Expression);
                return () =>
                {
                    Assign<TResult> result = new Assign<TResult>();
                    result.Value = vbv;
                    result.To = new OutArgument<TResult>(new ArgumentReference<TResult>("Result"));
                    return result;
                };
            }
            set
            {
                // The implementation is always derived from Expression and cannot be set.
                throw new NotSupportedException();
            }
        }



        public SyncVisualBasicVariable()
        {
            var settings = new VisualBasicSettings();
            // Imports the Microsoft.VisualBasic namespace from its assembly, so expressions can
            // use its members, such as the DateAndTime functions.
            settings.ImportReferences.Add(new VisualBasicImportReference() { Assembly = typeof(Microsoft.VisualBasic.DateAndTime).Assembly.GetName().Name, Import = typeof(Microsoft.VisualBasic.DateAndTime).Namespace });
            VisualBasic.SetSettings(this, settings);
        }

        public TResult GetValue()
        {
            try { 
                var result = WorkflowInvoker.Invoke(this);
                return result;
            }
            catch(Exception ex)
            {
                // Trace: a message with lines A, B and C plus a trailing empty line loses A and B,
                // then loses the empty line, leaving C as the new message; the original exception
                // is kept as the inner one.
                var lines = ex.Message.Split(new string[] { Environment.NewLine }, StringSplitOptions.None).ToList();
                if (lines.Count > 2)
                {
                    lines.RemoveAt(0);
                    lines.RemoveAt(0);
                }

                if (String.IsNullOrEmpty(lines.Last()))
                    lines.RemoveAt(lines.Count-1);


                // If trimming leaves no lines, as with an empty message, the original message is
                // used instead.
                throw new Exception(lines.Count > 0 ? lines[0] : ex.Message, ex);
            }
        }


    }
}
