/*
 * Extension methods that check whether two sequences split a third one, and that turn DateTime,
 * TimeSpan and IDumpableToCode objects into C# source text. HasComplementaryElements first
 * compares counts. It then checks each element of either part against the whole and against the
 * other part, matching TaEvent items by EventID and everything else by default equality. The
 * IDumpableToCode overload of ToCSharpCode walks the object's properties through TypeDescriptor
 * and calls DumpToCode on nested dumpable values. Many classes' DumpToCode methods in turn call
 * the overloads here, so the two recurse into each other.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NUnit.Framework.Constraints;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public static class BoExtensions
    {
        /// <summary>
        /// Returns true when l1 and l2 share no element, every element of each appears in sum, and
        /// their counts add up to sum's count. Any null argument gives false rather than an
        /// exception.
        /// </summary>
        public static bool HasComplementaryElements<T>(this IEnumerable<T> l1, IEnumerable<T> l2, IEnumerable<T> sum)
        {
            if (l1 == null || l2 == null || sum == null)
                return false;

            // Count check first: for l1 {1,2,3,2}, l2 {1,2,3} and a sum of six items, 4 + 3 = 7
            // differs from 6, so the result is false before any element is compared. The loops
            // below enumerate each sequence again.
            if ((l1.Count() + l2.Count()) != sum.Count())
                return false;

            // Takes the element type from the runtime type of l1, not from T, by scanning its
            // interfaces for IEnumerable<>; if several match, the last one found wins.
            Type gType = null;
            {
                Type[] types = l1.GetType().GetInterfaces();

                foreach (Type t in types)
                {
                    if (t.IsGenericType && t.GetGenericTypeDefinition().Equals(typeof(IEnumerable<>)))
                    {
                        gType = t.GetGenericArguments()[0];

                    }
                }
            }

            // TaEvent does not override Equals, so default Contains would compare references and
            // never match separately built events with the same EventID. This branch is picked by
            // the element type's simple name only.
            if (gType.Name == "TaEvent")
            {
                // All three arguments are copied into lists of TaEvent, so arrays and other
                // enumerables of TaEvent are accepted.
                var tal1 = l1.Cast<TaEvent>().ToList();
                var tal2 = l2.Cast<TaEvent>().ToList();
                var tal3 = sum.Cast<TaEvent>().ToList();

                foreach (TaEvent te in tal1)
                {
                    // Each event of l1 needs an event with the same EventID in sum and none in l2;
                    // the first failure returns false.
                    if (tal3.FirstOrDefault(e => e.EventID == te.EventID) == null)
                        return false;

                    if (tal2.FirstOrDefault(e => e.EventID == te.EventID) != null)
                        return false;
                }

                // The same two checks for l2, with l1 as the other part; the first loop never
                // visits elements that are only in l2, so this pass is needed too.
                foreach (TaEvent te in tal2)
                {
                    if (tal3.FirstOrDefault(e => e.EventID == te.EventID) == null)
                        return false;

                    if (tal1.FirstOrDefault(e => e.EventID == te.EventID) != null)
                        return false;
                }
                return true;

            }
            else
            {
                // Other element types use Enumerable.Contains with default equality, so value
                // types such as int compare by value and classes without an Equals override
                // compare by reference.
                foreach (var el in l1)
                {
                    if (!sum.Contains(el))
                        return false;

                    if (l2.Contains(el))
                        return false;

                }

                foreach (var el in l2)
                {
                    if (!sum.Contains(el))
                        return false;

                    if (l1.Contains(el))
                        return false;
                }
                return true;
            }
        }


        /// <summary>
        /// Returns text for a C# expression, not the value. Milliseconds are dropped.
        /// </summary>
        public static string ToCSharpCode(this DateTime taObject)
        {
            string result = "";
            // The two extreme values are written as the named constants instead of constructor
            // text.
            if (taObject == DateTime.MinValue)
            {
                return "DateTime.MinValue";
            }
            else if (taObject == DateTime.MaxValue)
            {
                return "DateTime.MaxValue";
            }
            else
            {
                // Only the fields from year through second are written, so a value at 8:30:15.250
                // ends in the arguments 8,30,15 and the fraction is lost.
                result = string.Format("new DateTime({0},{1},{2},{3},{4},{5})", taObject.Year, taObject.Month, taObject.Day, taObject.Hour, taObject.Minute, taObject.Second);
            }
            return result;
        }

        public static string ToCSharpCode(this TimeSpan taObject)
        {
            string result = "";

            // Only the Hours, Minutes and Seconds components are written, without Days or
            // fractions, so a span of 26 hours 5 minutes becomes new TimeSpan(2,5,0).
            result = string.Format("new TimeSpan({0},{1},{2})", taObject.Hours, taObject.Minutes, taObject.Seconds);

            return result;
        }

        /// <summary>
        /// Builds brace-enclosed text of Name=value entries from the properties returned by
        /// TypeDescriptor.GetProperties, in that order. Each written entry ends with a comma, and
        /// most also end with a newline. A value that matches no branch, including null, adds
        /// nothing, so the output lists only the properties it can express.
        /// </summary>
        public static string ToCSharpCode(this IDumpableToCode taObject)
        {
            string result = "{";

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(taObject.GetType());

            object[] values = new object[properties.Count];

            for (int i = 0; i < values.Length; i++)
            {
                // Boxing a nullable property gives either null or the underlying value, so a
                // DateTime? with a value takes the DateTime branch and an empty one is skipped.
                values[i] = properties[i].GetValue(taObject);

                // Nested dumpable values are tested first and written as Name= new TypeName {…},
                // using the declared property type's full name and the value's own DumpToCode.
                if (values[i] is IDumpableToCode)
                {
                    result = string.Format("{0}{1}= new {2} {3},{4}",
                        result,
                        properties[i].Name,
                        properties[i].PropertyType,
                        ((IDumpableToCode)values[i]).DumpToCode(),
                        Environment.NewLine);
                }
                else if (values[i] != null && values[i].GetType().GetInterfaces().Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IList<>)))
                {
                    // For list properties, the element type of the list goes into the List<>
                    // text.
                    result = string.Format("{0}{1}= new List<{2}>(), {3}",
                        result,
                        properties[i].Name,
                        values[i].GetType().GetInterfaces().First(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IList<>)).GetGenericArguments()[0],
                        Environment.NewLine);


                    string commented = "/* ";

                    // Items are tested in the same order as scalar properties: dumpable, string,
                    // numeric, DateTime, TimeSpan. The first item of any other type stops the
                    // loop, so later items are not written even if they would match. DateTime and
                    // TimeSpan items are written as Name= assignments rather than Add calls.
                    for (int j = 0; j < ((IList)values[i]).Count; ++j)
                    {
                        IList list = (IList)values[i];
                        if (list != null)
                        {
                            object listItem = list[j];
                            if (listItem is IDumpableToCode)
                            {
                                // Uses the item's runtime type in the new expression, unlike the
                                // property branch above, which uses the declared property type.
                                result = string.Format("{0}{1}.Add(new {2} {3}),{4}",
                                result,
                                properties[i].Name,
                                listItem.GetType(),
                                ((IDumpableToCode)listItem).DumpToCode(),
                                Environment.NewLine);
                            }
                            else if (listItem is string)
                            {
                                string strValueStart = "\"";
                                string strValueEnd = "\"";

                                // String items are wrapped in double quotes with their characters
                                // copied unchanged, and unlike the other branches no newline
                                // follows.
                                result = string.Format("{0}{1}.Add({2}{3}{4}),",
                                    result,
                                    properties[i].Name,
                                    strValueStart,
                                    listItem,
                                    strValueEnd
                                    );
                            }
                            else if (Numerics.IsNumericType(listItem))
                            {
                                result = string.Format("{0}{1}.Add({2}),{3}",
                                    result,
                                    properties[i].Name,
                                    listItem,
                                    Environment.NewLine
                                    );
                            }
                            else if (listItem is DateTime)
                            {
                                result = string.Format("{0}{1}= new DateTime({2},{3},{4},{5},{6},{7}),{8}",
                                                                    result,
                                                                    properties[i].Name,
                                                                    ((DateTime)listItem).Year,
                                                                    ((DateTime)listItem).Month,
                                                                    ((DateTime)listItem).Day,
                                                                    ((DateTime)listItem).Hour,
                                                                    ((DateTime)listItem).Minute,
                                                                    ((DateTime)listItem).Second,
                                                                    Environment.NewLine
                                                                    );
                            }
                            else if (listItem is TimeSpan)
                            {
                                result = string.Format("{0}{1}= new TimeSpan({2},{3},{4}),{5}",
                                                                    result,
                                                                    properties[i].Name,
                                                                    ((TimeSpan)listItem).Hours,
                                                                    ((TimeSpan)listItem).Minutes,
                                                                    ((TimeSpan)listItem).Seconds,
                                                                    Environment.NewLine
                                                                    );
                            }
                            else {
                                break;   // if one item is not dumpable the others are not either
                            }
                        }
                    } //end for



                    commented += "*/;";
                    result = string.Format("{0},{1},{2}",
                                                result,
                                                commented,
                                                Environment.NewLine
                                                );
                }
                else if (values[i] is string)
                {
                    string strValueStart = "\"";
                    string strValueEnd = "\"";

                    // Scalar strings become Name="text", with the text copied unchanged.
                    result = string.Format("{0}{1}={2}{3}{4},{5}",
                        result,
                        properties[i].Name,
                         strValueStart,
                       (string)(values[i]),
                        strValueEnd,
                        Environment.NewLine
                        );
                }
                else if (Numerics.IsNumericType(values[i]))
                {
                    // Numbers use string.Format's default conversion of the boxed value.
                    result = string.Format("{0}{1}={2},{3}",
                        result,
                        properties[i].Name,
                        values[i],
                        Environment.NewLine
                        );
                }
                else if (values[i] is DateTime)
                {
                    // Same layout as the DateTime overload but without the MinValue and MaxValue
                    // special cases.
                    result = string.Format("{0}{1}= new DateTime({2},{3},{4},{5},{6},{7}),{8}",
                        result,
                        properties[i].Name,
                        ((DateTime)values[i]).Year,
                        ((DateTime)values[i]).Month,
                        ((DateTime)values[i]).Day,
                        ((DateTime)values[i]).Hour,
                        ((DateTime)values[i]).Minute,
                        ((DateTime)values[i]).Second,
                        Environment.NewLine
                        );
                }
                else if (values[i] is TimeSpan)
                {
                    // As in the TimeSpan overload, only hours, minutes and seconds are kept.
                    result = string.Format("{0}{1}= new TimeSpan({2},{3},{4}),{5}",
                        result,
                        properties[i].Name,
                        ((TimeSpan)values[i]).Hours,
                        ((TimeSpan)values[i]).Minutes,
                        ((TimeSpan)values[i]).Seconds,
                        Environment.NewLine
                        );
                }
            }

            // The entry before the closing brace keeps its trailing comma, which a C# object
            // initializer accepts.
            return result + '}';
        }
    }
}
