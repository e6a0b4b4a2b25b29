/*
 * Converts between .NET arrays and JavaScript arrays, and pulls a JSON object out of delimited
 * text. The outgoing converters build each array by evaluating an empty array literal in one
 * shared static V8 engine and pushing the elements, so the results belong to that engine and not
 * to any engine created elsewhere. The incoming converters read the script array's length and
 * indexes and convert each element with System.Convert. They can also append a bracketed listing
 * of the result to a log the caller supplies.
 */
using Microsoft.ClearScript;
using Microsoft.ClearScript.V8;
using System;
using System.Linq;
using System.Text;

namespace GALRILOR.InfinityTuner.Wizard
{
    public static class JSInterop
    {
        /// <summary>
        /// Created once, when the class is first used, and kept for the life of the process; here
        /// it only makes empty arrays.
        /// </summary>
        private static ScriptEngine _engine = new V8ScriptEngine();

        public static dynamic ConvertSingleArrayToJSArray(float[] array)
        {
            dynamic jsArray = _engine.Evaluate("[]");
            for (int i = 0; i < array.Length; i++)
            {
                jsArray.push(array[i]);
            }
            return jsArray;
        }
        public static dynamic ConvertSingle2DArrayToJSArray(float[][] array)
        {
            dynamic jsArray = _engine.Evaluate("[]");
            // For a jagged array GetLength(0) equals Length, the number of rows; each row keeps
            // its own length.
            for (int i = 0; i < array.GetLength(0); i++)
            {
                dynamic subArray = _engine.Evaluate("[]");
                for (int j = 0; j < array[i].Length; j++)
                {
                    subArray.push(array[i][j]);
                }
                jsArray.push(subArray);
            }
            return jsArray;
        }


        public static byte[] ConvertJSArrayToByteArray(dynamic array, StringBuilder logBuilder = null)
        {
            var byteArray = new byte[array.length];
            for (int i = 0; i < byteArray.Length; i++)
            {
                // Convert.ToByte throws OverflowException for values outside 0 to 255 and rounds
                // fractional numbers to the nearest value with ties to even, so 2.5 becomes 2.
                byteArray[i] = System.Convert.ToByte(array[i]);
            }
            if (logBuilder != null)
            {
                // For the input [1, 2, 3] this logs "[ 1, 2, 3 ]" followed by a line break.
                logBuilder.Append("[ ").Append(string.Join(", ", byteArray.Select(i => i.ToString()))).AppendLine(" ]");
            }
            return byteArray;
        }
        public static dynamic ConvertByteArrayToJSArray(byte[] array)
        {
            dynamic jsArray = _engine.Evaluate("[]");
            for (int i = 0; i < array.Length; i++)
            {
                jsArray.push(array[i]);
            }
            return jsArray;
        }

        public static float[] ConvertJSArrayToSingleArray(dynamic array, StringBuilder logBuilder = null)
        {
            var floatArray = new float[array.length];
            for (int i = 0; i < floatArray.Length; i++)
            {
                // If an element cannot be converted, the exception leaves the method before
                // anything is logged.
                floatArray[i] = System.Convert.ToSingle(array[i]);
            }
            if (logBuilder != null)
            {
                logBuilder.Append("[").Append(string.Join(", ", floatArray.Select(i => i.ToString()))).AppendLine(" ]");
            }
            return floatArray;
        }

        public static float[][] ConvertJSArrayToSingle2DArray(dynamic array, StringBuilder logBuilder = null)
        {
            var floatArray = new float[array.length][];
            for (int i = 0; i < floatArray.Length; i++)
            {
                floatArray[i] = new float[array[i].length];
                for (int j = 0; j < floatArray[i].Length; j++)
                {
                    floatArray[i][j] = System.Convert.ToSingle(array[i][j]);
                }
            }
            if (logBuilder != null)
            {
                // Each row is written comma-separated, rows are separated by newlines, and the
                // whole listing sits inside one pair of brackets.
                logBuilder.Append("[ ").Append(string.Join("\n", floatArray.Select(i => string.Join(", ", i.Select(j => j.ToString()))))).AppendLine(" ]");
            }

            return floatArray;
        }

        /// <summary>
        /// Takes the last complete segment between begin and end and parses it into jObject.
        /// jObject is assigned only when parsing succeeds, and false is returned for empty
        /// arguments, when no segment is found, or for invalid JSON.
        /// </summary>
        internal static bool GetJsonFromString(string input,
            string begin, string end, ref Newtonsoft.Json.Linq.JObject jObject)
        {
            if (string.IsNullOrEmpty(input) ||
                string.IsNullOrEmpty(begin) || string.IsNullOrEmpty(end))
            {
                return false;
            }
            string tmpStr = "";
            var beginIdx = input.IndexOf(begin, 0);
            // Each pass records the text after the current begin and then looks for the next begin
            // after its end, so later segments replace earlier ones; with
            // "<j>{"a":1}</j><j>{"a":2}</j>" and the delimiters "<j>" and "</j>", the result is
            // {"a":2}.
            while (beginIdx >= 0)
            {
                var tmpIdx = beginIdx + begin.Length;
                var endIdx = input.IndexOf(end, tmpIdx);
                if (endIdx < 0)
                {
                    // A begin with no end after it throws away any segment found earlier, so the
                    // method returns false.
                    tmpStr = "";
                    break;
                }
                tmpStr = input.Substring(tmpIdx, endIdx - tmpIdx);
                beginIdx = input.IndexOf(begin, endIdx + end.Length);
            }
            if (string.IsNullOrEmpty(tmpStr))
            {
                return false;
            }
            try
            {
                // JObject.Parse throws for text that is not a JSON object, an array for example;
                // the exception is caught and reported as false.
                jObject = Newtonsoft.Json.Linq.JObject.Parse(tmpStr);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
