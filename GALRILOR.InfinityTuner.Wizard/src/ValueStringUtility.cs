/*
 * Parses and checks fuzzy value strings in two forms: a number form like "95 allow (80:107)",
 * whose brackets mark open or closed bounds, and a string form like "'A' allow ['B','C']" that
 * lists accepted selections. The Is methods test the form with regexes, the private Decode helpers
 * split the matched groups into exact value, bounds and selections, and the Matches methods
 * combine them to say whether a value is accepted and whether it is the exact value. Each call
 * builds its own Regex and no state is shared. The decode helpers assume a successful match, so
 * the public methods check the form first and throw InvalidOperationException otherwise.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;

namespace GALRILOR.InfinityTuner.Wizard
{
    public static class ValueStringUtility
    {
        /// <summary>
        /// Groups: 1 exact value, 2 opening bracket, 3 lower bound, 4 upper bound, 5 closing
        /// bracket, e.g. "95", "(", "80", "107", ")". Greedy (.+) can keep spaces before "allow",
        /// which is why the decoder trims each group.
        /// </summary>
        public static readonly string FUZZY_VALUE_REGEX = @"\A\s*(.+)\s*allow\s*(\(|\[)(.+):(.+)(\)|\])\s*\Z";
        /// <summary>
        /// Group 1 is the exact value between the quotes; group 2 is the comma list inside square
        /// brackets, the only brackets this form accepts.
        /// </summary>
        public static readonly string STRING_TYPE_FUZZY_VALUE_REGEX = @"\A\s*'(.+)'\s*allow\s*\[(.+)\]\s*\Z";
        /// <summary>
        /// Applied to each comma-separated piece; it allows leading spaces, and group 1 is the
        /// quoted text.
        /// </summary>
        public static readonly string SELECTION_REGEX = @"\s*'(.+)'";

        public static bool IsFuzzyValue(this string valueString)
        {
            return valueString.IsNumberTypeFuzzyValue() || valueString.IsStringTypeFuzzyValue();
        }

        public static bool IsNumberTypeFuzzyValue(this string valueString)
        {
            Regex r = new Regex(FUZZY_VALUE_REGEX);
            return r.IsMatch(valueString);
        }

        public static bool IsStringTypeFuzzyValue(this string valueString)
        {
            Regex r = new Regex(STRING_TYPE_FUZZY_VALUE_REGEX);
            Match m = r.Match(valueString);

            if (!m.Success)
                return false;

            // Every comma piece must hold a quoted item: "['B', 'C']" passes, while "['B', C]"
            // makes the whole string not fuzzy.
            string[] selections = m.Groups[2].Value.Split(new char[] { ',' });

            return selections.All(selection =>
            {
                Regex selectionR = new Regex(SELECTION_REGEX);

                return selectionR.IsMatch(selection);
            });
        }

        /// <summary>
        /// valueComparer compares the current value with the given string and returns the sign of
        /// that comparison. For current 90 and "95 allow (80:107)": comparer("95") is not 0, so the
        /// match is not exact; comparer("80") &gt; 0 passes "("; comparer("107") &lt; 0 passes ")";
        /// the result is true.
        /// </summary>
        public static bool MatchesNumberTypeFuzzyValue(this string valueString, 
            Func<string, int> valueComparer, out bool isExactMatch)
        {
            if (!valueString.IsNumberTypeFuzzyValue())
                throw new InvalidOperationException(valueString + " is not a fuzzy value.");

            var fuzzyValue = valueString.DecodeAsFuzzyValue();
            var testValue = fuzzyValue.Item5;

            // This is set before the range check, so a value equal to the exact value but outside
            // the bounds reports an exact match and still returns false.
            isExactMatch = valueComparer(testValue) == 0;

            var lowerBoundReqString = fuzzyValue.Item1;
            var lowerBounadary = fuzzyValue.Item2;
            var upperBounadary = fuzzyValue.Item3;
            var upperBoundReqString = fuzzyValue.Item4;

            return lowerBoundReqString.DecodeAsRequirementChecker()(
                valueComparer(lowerBounadary)) &&
                upperBoundReqString.DecodeAsRequirementChecker()(
                valueComparer(upperBounadary));
        }

        public static bool MatchesStringTypeFuzzyValue(this string valueString,
            string testValue, out bool isExactMatch)
        {
            if (!valueString.IsStringTypeFuzzyValue())
                throw new InvalidOperationException(valueString + " is not a fuzzy value.");

            var fuzzyValue = valueString.DecodeAsStringTypeFuzzyValue();
            var exactValue = fuzzyValue.Item1;
            var selections = fuzzyValue.Item2;

            isExactMatch = false;

            // The exact value is compared with ordinal, case-sensitive equality and does not have
            // to appear in the selections.
            if (string.Equals(testValue, exactValue))
            {
                isExactMatch = true;
                return true;
            }

            return selections.Contains(testValue);
        }

        public static string GetExactValue(this string valueString)
        {
            // The number form is tested first, so it wins when a string matches both patterns.
            if (valueString.IsNumberTypeFuzzyValue())
            {
                var fuzzyValue = valueString.DecodeAsFuzzyValue();
                var exactValue = fuzzyValue.Item5;

                return exactValue;
            }
            else if (valueString.IsStringTypeFuzzyValue())
            {
                var fuzzyValue = valueString.DecodeAsStringTypeFuzzyValue();
                var exactValue = fuzzyValue.Item1;

                return exactValue;
            }

            throw new InvalidOperationException(valueString + " is not a fuzzy value.");
        }

        private static Tuple<string, string, string, string, string> DecodeAsFuzzyValue(this string valueString)
        {
            Regex r = new Regex(FUZZY_VALUE_REGEX);
            Match m = r.Match(valueString);
            GroupCollection gc = m.Groups;

            // Reorders the groups into (open bracket, lower, upper, close bracket, exact).
            return Tuple.Create<string, string, string, string, string>(
                gc[2].Value.Trim(), 
                gc[3].Value.Trim(), 
                gc[4].Value.Trim(), 
                gc[5].Value.Trim(), 
                gc[1].Value.Trim());
        }

        private static Tuple<string, string[]> DecodeAsStringTypeFuzzyValue(this string valueString)
        {
            Regex r = new Regex(STRING_TYPE_FUZZY_VALUE_REGEX);
            Match m = r.Match(valueString);
            var exactBoundary = m.Groups[1].Value;

            var selections = m.Groups[2].Value.Split(new char[] { ',' });
            var selectionArray = selections.Select(selection =>
            {
                Regex selectionR = new Regex(SELECTION_REGEX);

                // Each piece yields its trimmed quoted text, so "['B', 'C']" gives { "B", "C" }.
                return selectionR.Match(selection).Groups[1].Value.Trim();
            }).ToArray();

            return Tuple.Create<string, string[]>(exactBoundary, selectionArray);            
        }

        /// <summary>
        /// Maps a bracket to a test on the comparer result: "[" requires current &gt;= lower, "("
        /// requires current &gt; lower, "]" requires current &lt;= upper, ")" requires current &lt;
        /// upper. So "[80:107)" accepts 80 and rejects 107.
        /// </summary>
        private static Func<int, bool> DecodeAsRequirementChecker(this string requirementString)
        {
            switch (requirementString)
            {
                case "[":
                    return (int cmp) => cmp >= 0;
                case "(":
                    return (int cmp) => cmp > 0;
                case "]":
                    return (int cmp) => cmp <= 0;
                case ")":
                    return (int cmp) => cmp < 0;
                default:
                    throw new InvalidOperationException(requirementString + " is not a valid string.");
            }
        }

        /// <summary>
        /// Returns true for a square bracket, meaning an inclusive bound, and false for a round
        /// one; any other string throws.
        /// </summary>
        private static bool DecodeAsRequirementInclude(this string requirementString)
        {
            switch (requirementString)
            {
                case "[":
                case "]":
                    return true;
                case "(":
                case ")":
                    return false;
                default:
                    throw new InvalidOperationException(requirementString + " is not a valid string.");
            }
        }
    }
}
