// Stand-in for the configuration framework of the dictation core library
// (Drabetia.Dictation.Core.Services.Serialization), which is not in the repository: the mapping of one
// configuration property to the name (or names) it has in a store, with an optional transformation of the
// stored text, and the class maps built from them with Map(x => x.Property).Named("...").
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class PropertyMap
    {
        public PropertyMap(PropertyInfo property)
        {
            Property = property;
            Names = new[] { property.Name };
        }

        public PropertyInfo Property { get; private set; }

        /// <summary>The stored names; several when the property combines them.</summary>
        public string[] Names { get; private set; }

        public Func<string, string> Transformation { get; private set; }

        public PropertyMap Named(string name)
        {
            Names = new[] { name };
            return this;
        }

        /// <summary>The property is read as the stored values of these names joined by a space.</summary>
        public PropertyMap Combine(params string[] names)
        {
            Names = names;
            return this;
        }

        public PropertyMap TransformWith(Func<string, string> transformation)
        {
            Transformation = transformation;
            return this;
        }

        /// <summary>
        /// Sets the property from the stored texts (lookup gives null for a missing name); nothing is set when
        /// no name was found, the text is empty or it doesn't convert to the property's type.
        /// </summary>
        public void Apply(object configuration, Func<string, string> lookup)
        {
            var values = new List<string>();
            foreach (var name in Names)
            {
                var value = lookup(name);
                if (value != null)
                {
                    values.Add(value);
                }
            }

            if (values.Count == 0)
            {
                return;
            }

            var text = String.Join(" ", values.ToArray()).Trim();
            if (Transformation != null)
            {
                text = Transformation(text);
            }

            object converted;
            if (!String.IsNullOrEmpty(text) && SettingValueConverter.TryConvert(text, Property.PropertyType, out converted))
            {
                Property.SetValue(configuration, converted, null);
            }
        }

        public string Read(object configuration)
        {
            return SettingValueConverter.ToText(Property.GetValue(configuration, null));
        }
    }

    public abstract class ClassMap<T>
    {
        private readonly List<PropertyMap> maps = new List<PropertyMap>();

        protected IList<PropertyMap> Maps
        {
            get { return maps; }
        }

        protected PropertyMap Map<TProperty>(Expression<Func<T, TProperty>> property)
        {
            var member = property.Body as MemberExpression;
            var info = member == null ? null : member.Member as PropertyInfo;
            if (info == null)
            {
                throw new ArgumentException("The expression must name a property of " + typeof(T).Name + ".", "property");
            }

            var map = new PropertyMap(info);
            maps.Add(map);
            return map;
        }
    }
}
