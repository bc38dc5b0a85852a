/*
 * Turns a matched reply into a response of type T. AtCommand.ParseResponse calls
 * ParseExpectedSuccesfullResponse with the match. That method creates T, then copies each named
 * group into the public property whose RegexBinding names it, converting through ParseGroup.
 * Because typeof(T) is also handed to the base, an error reply builds a T through its string
 * constructor instead.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using ATCommandProcessorEngine.AtCommands.Sms;
using ATCommandProcessorEngine.Common;

namespace ATCommandProcessorEngine.AtCommands
{
    /// <summary>
    /// A command whose response is filled from the named groups of its regular expression,
    /// through the RegexBinding attributes of the response's properties
    /// </summary>
    /// <typeparam name="T">The response type</typeparam>
    public abstract class RegexParsedCommand<T> : AtCommand where T : AtCommandResponse
    {
        #region Constructors
        /// <summary>
        /// Without an expression the base matches CommonOkResponseRegex, which has no named groups,
        /// so every bound property keeps the value T's constructor gave it.
        /// </summary>
        protected RegexParsedCommand(string atCommandToExecute)
            : base(atCommandToExecute, typeof(T))
        {
        }

        protected RegexParsedCommand(string atCommandToExecute, string regularExpression)
            : base(atCommandToExecute, typeof(T), regularExpression)
        {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// T needs a public parameterless constructor, since Activator.CreateInstance(typeof(T))
        /// throws without one.
        /// </summary>
        protected override AtCommandResponse ParseExpectedSuccesfullResponse(Match match)
        {
            var response = (T)Activator.CreateInstance(typeof(T));

            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                var binding = Utilities.GetCustomAttribute<RegexBindingAttribute>(property);
                if (binding == null)
                {
                    continue;
                }

                // A binding whose name is not in the pattern gets a group with Success false, so
                // that property is skipped rather than failing.
                Group group = match.Groups[binding.GroupName];
                if (group.Success)
                {
                    property.SetValue(response, ParseGroup(group.Value, binding.ParserType, property.PropertyType), null);
                }
            }

            return response;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Converts one group's text by parser type. ParseTypes.String, or any type not listed,
        /// returns the raw text.
        /// </summary>
        private static object ParseGroup(string value, ParseTypes parserType, Type propertyType)
        {
            switch (parserType)
            {
                case ParseTypes.Numeric:
                    int number = int.Parse(value.Trim());
                    // For an enum property the number is boxed as that enum, so "1" becomes the
                    // member with value 1, defined or not. Other types go through
                    // Convert.ChangeType.
                    return propertyType.IsEnum ? Enum.ToObject(propertyType, number) : Convert.ChangeType(number, propertyType);
                case ParseTypes.StringWithoutQuotes:
                    // Only quotes at either end are removed, so "\"ABC\"" becomes ABC.
                    return value.Trim('"');
                case ParseTypes.SimStatusType:
                    return Utilities.ParseStringToSimStatus(value);
                case ParseTypes.CgmlResponse:
                    var items = new List<SmsItem>();
                    // The listing is cut at each "+CMGL:" marker. Empty pieces are dropped, and
                    // every other piece is parsed as one SMS item with the flag true.
                    foreach (string item in value.Split(new[] { "+CMGL:" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        items.Add(SmsItem.ParseModemSmsItemResponse(item, true));
                    }
                    return items;
                case ParseTypes.CmgrResponse:
                    return SmsItem.ParseModemSmsItemResponse(value, false);
                default:
                    return value;
            }
        }
        #endregion
    }
}
