using System;
using RalviVik.FileCabinet.Settings;

namespace RalviVik.BusinessProcessWorkflow.Common
{
    /// <summary>
    /// This is a utility class that allows to map a
    /// RalviVikType to a .net type
    /// </summary>
    public static class DWToDotNetMarshal
    {
        /// <summary>
        /// This method maps the specified RalviVikType to
        /// a dotnet type
        /// </summary>
        public static Type MapDWTypeToDotNetType(RalviVikType ralviVikType)
        {
            switch (ralviVikType)
            {
                case RalviVikType.DATE:
                    {
                        return typeof(DateTime);
                    }
                case RalviVikType.INT:
                    {
                        return typeof(int);
                    }
                // Long text and single-line fields both map to string, so the .NET type alone
                // cannot tell them apart.
                case RalviVikType.LONGTEXT:
                case RalviVikType.SINGLELINE:
                    {
                        return typeof(string);
                    }
                // A multi-keyword field holds several values, so it maps to a string array rather
                // than a single string.
                case RalviVikType.MULTIKEYWORD:
                    {
                        return typeof(string[]);
                    }
                default:
                    // Any other field type has no mapping here and yields null, so callers must
                    // check the result before using it as a type.
                    return null;
            }
        }

        /// <summary>
        /// This will maps a given ralvivik type to a dot net type
        /// </summary>
        public static Type MapDWTypeToDotNetType(object ralviVikType)
        {
            // The cast only succeeds when the boxed value is a RalviVikType; a boxed int or other
            // type throws InvalidCastException, and null throws NullReferenceException.
            return MapDWTypeToDotNetType((RalviVikType)ralviVikType);
        }
    }
}
