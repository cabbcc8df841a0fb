using System;
using System.Reflection;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Casts an instance to a type that is only known at runtime by invoking
    /// the generic method Cast&lt;T&gt;() via reflection.
    /// </summary>
    public class DynamicCast
    {
        public T Cast<T>(Object instance)
        {
            return (T)instance;
        }

        /// <summary>
        /// Throws if the instance cannot be cast to interfaceType; the cast exception arrives
        /// wrapped by Invoke.
        /// </summary>
        public static Object CastReflectively(Type interfaceType, Object instance)
        {
            DynamicCast cast = new DynamicCast();

            // Looks up the public method by the name "Cast"; renaming it breaks this lookup.
            MethodInfo method = cast.GetType().GetMethod("Cast").MakeGenericMethod(new Type[] { interfaceType });

            return method.Invoke(cast, new object[] { instance });
        }
    }
}
