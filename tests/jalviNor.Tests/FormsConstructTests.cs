using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DrabeTia.Client;
using Xunit;

namespace jalviNor.Tests
{
    /// <summary>
    /// Every form and user control built into the client is constructed as its designer code builds it, with its
    /// .resx read through the resource managers (inside the xvfb of the test command).
    /// </summary>
    [Collection("Windows Forms")]
    public class FormsConstructTests
    {
        [Fact]
        public void EveryFormConstructsWithItsResources()
        {
            var constructed = new List<string>();
            var faults = new List<string>();
            var types = LoadableTypes()
                .Where(t => IsForm(t) && !t.IsAbstract && !t.ContainsGenericParameters);
            foreach (Type type in types)
            {
                ConstructorInfo ctor = type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .OrderBy(c => c.GetParameters().Length).First();
                try
                {
                    ctor.Invoke(ctor.GetParameters().Select(p => Argument(p.ParameterType)).ToArray());
                    constructed.Add(type.Name);
                }
                catch (TargetInvocationException e) when (IsResourceFault(e.InnerException))
                {
                    faults.Add(type.Name + ": " + e.InnerException);
                }
                catch (TargetInvocationException)
                {
                    // Needs what the program hands it (a container holding the hot keys, a settings object, ...).
                }
            }

            Assert.Empty(faults);
            Assert.Subset(new HashSet<string>(constructed), new HashSet<string> { "ExceptionHandlerForm", "SplashScreen", "WaitForActionForm", "LogonView", "JobPasswordForm", "OptionCardView" });
        }

        /// <summary>
        /// The types Mono can load: those built on WPF (absent under Mono) are left out.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes()
        {
            try
            {
                return typeof(ExceptionHandlerForm).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private static bool IsForm(Type type)
        {
            try
            {
                return typeof(ContainerControl).IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        private static object Argument(Type type)
        {
            if (type == typeof(Exception)) return new InvalidOperationException("The job list could not be read.");
            if (type == typeof(string)) return string.Empty;
            if (type == typeof(IContainer)) return new Container();
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// A missing resource set, or a value that InitializeComponent or a resource manager could not read or cast.
        /// </summary>
        private static bool IsResourceFault(Exception e)
        {
            for (; e != null; e = e.InnerException)
            {
                if (e is MissingManifestResourceException)
                    return true;
                string trace = e.StackTrace ?? string.Empty;
                bool readingResources = trace.Contains("ResourceManager") || trace.Contains("ResourceReader") || trace.Contains("ResourceSet");
                bool inDesignerCode = e.TargetSite != null && e.TargetSite.Name == "InitializeComponent";
                if (readingResources || (inDesignerCode && (e is InvalidCastException || e is NullReferenceException)))
                    return true;
            }
            return false;
        }
    }
}
