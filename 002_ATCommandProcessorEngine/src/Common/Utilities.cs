/*
 * Stateless static helpers for edit distance and similarity, list difference, SIM status text
 * mapping, regex group checks and attribute lookup. The distance, similarity and list helpers
 * reject null arguments with ArgumentNullException.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using ATCommandProcessorEngine.AtCommands.PinOperations;
using System.Collections.Generic;

namespace ATCommandProcessorEngine.Common
{
    public static class Utilities
    {
        /// <summary>
        /// Returns 1 minus the edit distance divided by the longer length. For example, "kitten"
        /// against "sitting" has distance 3 and length 7, giving about 0.571. Equal strings,
        /// including two empty ones, return 1 before the division, so the divisor is never zero.
        /// </summary>
        public static double GetSimilarity(this string firstString, string secondString)
        {
            if (firstString == null) throw new ArgumentNullException("firstString");
            if (secondString == null) throw new ArgumentNullException("secondString");
            if (firstString == secondString) return 1;

            int maxLen = Math.Max(firstString.Length, secondString.Length);

            var distance = GetLevensteinDistance(firstString, secondString);

            return 1 - (double)distance / maxLen;
        }

        public static int GetLevensteinDistance(this string firstString, string secondString)
        {
            if (firstString == null) throw new ArgumentNullException("firstString");
            if (secondString == null) throw new ArgumentNullException("secondString");
            if (firstString == secondString) return 0;

            var firstLength = firstString.Length;
            var secondLength = secondString.Length;

            // Cell [i, j] holds the edits needed to turn the first i characters of firstString
            // into the first j characters of secondString; it uses (n+1)×(m+1) ints.
            var distances = new int[firstLength + 1, secondLength + 1];

            for (int i = 0; i <= firstLength; i++)
            {
                // Row and column zero hold the cost of deleting or inserting every character up to
                // that point.
                distances[i, 0] = i;
            }

            for (int j = 0; j <= secondLength; j++)
            {
                distances[0, j] = j;
            }

            for (int i = 0; i < firstLength; i++)
            {
                for (int j = 0; j < secondLength; j++)
                {
                    if (firstString[i] == secondString[j])
                    {
                        // Equal characters carry the diagonal cost over unchanged.
                        distances[i + 1, j + 1] = distances[i, j];
                        continue;
                    }

                    // Takes the cheapest of deletion, insertion and substitution, each costing 1.
                    // For "kitten" and "sitting" the last cell becomes 3.
                    distances[i + 1, j + 1] = Math.Min(distances[i, j + 1] + 1, distances[i + 1, j] + 1);
                    distances[i + 1, j + 1] = Math.Min(distances[i + 1, j + 1], distances[i, j] + 1);
                }
            }

            return distances[firstLength, secondLength];
        }

        /// <summary>
        /// Returns a new list that keeps the source's order and duplicates, dropping items the
        /// exception list contains under default equality. An empty exception list copies the
        /// source as is.
        /// </summary>
        public static List<T> Except<T>(this IEnumerable<T> source, IList<T> exceptionList)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (exceptionList == null) throw new ArgumentNullException("exceptionList");

            var retval = new List<T>();
            if (exceptionList.Count == 0)
            {
                retval.AddRange(source);
                return retval;
            }

            foreach (var item in source)
            {
                if (!exceptionList.Contains(item))
                {
                    retval.Add(item);
                }
            }

            return retval;
        }

        public static SimStatusType ParseStringToSimStatus(string text)
        {
            // Null text throws NullReferenceException. Text that matches nothing stays Unassigned.
            string lowered = text.ToLowerInvariant().Trim();
            var simStatus = SimStatusType.Unassigned;
            // Order matters: "ready" wins first, and "sim pin2" and "sim puk2" are tested before
            // "sim pin" and "sim puk", which they also contain. For example, "+CPIN: SIM PUK2"
            // gives Puk2Required.
            if (lowered.Contains("ready"))
            {
                simStatus = SimStatusType.Ready;
            }
            else if (lowered.Contains("sim pin2"))
            {
                simStatus = SimStatusType.Pin2Required;
            }
            else if (lowered.Contains("sim puk2"))
            {
                simStatus = SimStatusType.Puk2Required;
            }
            else if (lowered.Contains("sim pin"))
            {
                simStatus = SimStatusType.PinRequired;
            }
            else if (lowered.Contains("sim puk"))
            {
                simStatus = SimStatusType.PukRequired;
            }

            return simStatus;
        }

        /// <summary>
        /// True only when every group, group 0 included, succeeded, so an unmatched optional group
        /// makes the result false.
        /// </summary>
        public static bool CheckGroupsMatch(Match sourceMatch)
        {
            if (sourceMatch.Groups.Count > 0)
            {
                foreach (Group currentGroup in sourceMatch.Groups)
                {
                    if (!currentGroup.Success)
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Entries set to true name groups that must succeed; entries set to false are not checked.
        /// For example, {true, true, false} accepts a failed group 2. A null array requires all
        /// groups, and a length mismatch throws.
        /// </summary>
        public static bool CheckGroupsMatch(Match sourceMatch, bool[] successfullGroupList)
        {
            if (successfullGroupList == null)
            {
                return CheckGroupsMatch(sourceMatch);
            }

            if (successfullGroupList.Length != sourceMatch.Groups.Count)
            {
                throw new Exception("successfullGroupLists' length must be equal to sourceMatch.Groups Size");
            }

            if (sourceMatch.Groups.Count > 0)
            {
                for (int i = 0; i < sourceMatch.Groups.Count; i++)
                {
                    if (sourceMatch.Groups[i].Success != successfullGroupList[i] && successfullGroupList[i])
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first matching attribute, inherited ones included, or null when there is
        /// none.
        /// </summary>
        public static T GetCustomAttribute<T>(this Type type) where T : Attribute
        {
            var attrs = type.GetCustomAttributes(typeof(T), true) as Attribute[];
            if (attrs != null && attrs.Length > 0)
            {
                return (T)attrs[0];
            }

            return default(T);
        }

        /// <summary>
        /// Tries the single-attribute lookup first, then the array lookup; returns null when
        /// neither finds one.
        /// </summary>
        public static T GetCustomAttribute<T>(this MemberInfo mi) where T : Attribute
        {
            var attr = Attribute.GetCustomAttribute(mi, typeof(T));
            if (attr != null)
                return (T)attr;

            var attrs = mi.GetCustomAttributes(typeof(T), true) as Attribute[];
            if (attrs != null && attrs.Length > 0)
            {
                return (T)attrs[0];
            }

            return default(T);
        }
    }
}
