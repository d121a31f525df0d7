/*
 * Reads the NameAttribute attached to an enum member and returns its text, falling back to the
 * member's own name. ResultInfo's CSV output gets the display text for error types and check items
 * this way.
 */
using System;
using System.Linq;

namespace ObriTix.Common
{
    public static class EnumExtention
    {
        /// <summary>
        /// Name属性を取得します。
        /// </summary>
        public static string GetName(this Enum value)
        {
            var attribute = GetAttribute<NameAttribute>(value);
            return attribute?.Name ?? value.ToString();
        }

        /// <summary>
        /// 列挙体から属性を取得します。
        /// </summary>
        private static TAttribute GetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
        {
            // Finds the field whose name is the value's ToString text, which works for a single
            // defined member; attributes are read without inheritance.
            var attributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(TAttribute), false).Cast<TAttribute>();

            // Returns the first attribute or null; AllowMultiple is false, so a field carries at
            // most one.
            return attributes?.Count() > 0 ?  attributes.First() : null;
        }

        [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
        public sealed class NameAttribute : Attribute
        {
            public string Name { get; private set; }
            public NameAttribute(string name)
            {
                this.Name = name;
            }
        }
    }
}
