using System;
using System.Activities;
using System.ComponentModel;
using RalviVik.BPW.Infrastructure.Extensions;
using RalviVik.Common.Logging;
using System.Linq;

namespace RalviVik.BPW.Infrastructure.Helpers
{
    /// <summary>
    /// Finds workflow data-context properties by name.
    /// </summary>
    public static class ContextPropertyHelper
    {
        /// <summary>
        /// Gets Property object from context
        /// </summary>
        /// <param name="context">Running context</param>
        /// <param name="propertyName">Name of the property</param>
        /// <returns>PropertyDescriptor of the Property</returns>
        public static PropertyDescriptor GetPropertyFromContext(NativeActivityContext context, string propertyName)
        {
            PropertyDescriptorCollection props = context.DataContext.GetProperties();
            // The true argument makes the name lookup case-insensitive.
            return props.Find(propertyName, true);
        }

        /// <summary>
        /// Gets Property Value from context
        /// </summary>
        /// <typeparam name="T">Type of the value</typeparam>
        /// <param name="context">Runnning context</param>
        /// <param name="property">Name of property</param>
        /// <returns>Value of the property in T type</returns>
        public static T GetPropertyValue<T>(NativeActivityContext context, String property)
        {
            PropertyDescriptor propDesc = ContextPropertyHelper.GetPropertyFromContext(context, property);
            // A missing property is logged and the default value of T is returned.
            if (propDesc == null)
            {
                DWLog.Error(string.Format("Missing property in context {0}", property));
                return default(T);
            }

            // The cast throws when the stored value is not of type T.
            return (T)propDesc.GetValue(context.DataContext);
        }


    }
}
