/*
 * Marks a property with a regex GroupName and a ParserType, which defaults to Numeric; a property
 * can carry at most one.
 */
using System;

namespace ATCommandProcessorEngine.Common
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class RegexBindingAttribute : Attribute
    {
        public RegexBindingAttribute()
        {
            ParserType = ParseTypes.Numeric;
        }

        public string GroupName { get; set; }
        public ParseTypes ParserType { get; set; }
    }
}
