/*
 * Reads channel data out of a JSON session, an array of channel tokens whose metadata sits either
 * in a header object or on the token itself. Names and the model identifier are stored as arrays
 * of hex character codes and decoded by ConvertVarDataToString; lookups by name scan the array and
 * compare decoded names. Other helpers pull table values and axis points as floats, reshape 2D
 * tables and resolve input channel references given as IDs into names.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public static class JSONSessionHelper
    {
        /// <summary>
        /// Prefers a header child; a token without one counts as its own header only when it has a
        /// type field. Otherwise returns null, and callers that index the result then throw.
        /// </summary>
        public static JToken GetHeader(JToken token)
        {
            if (token["header"] != null)
                return token["header"];
            else if (token["type"] != null)
                return token;

            return null;
        }

        /// <summary>
        /// Each var_data element is parsed as base-16 text into one character and trailing NULs are
        /// trimmed; for example the elements 41, 42, 0 give AB.
        /// </summary>
        public static String ConvertVarDataToString(JToken token)
        {
            var intDatas = from i in (JArray)token["var_data"] select Convert.ToInt32(i.ToString(), 16);
            return new string((from i in intDatas select (char)i).ToArray()).TrimEnd('\0');
        }

        public static String GetModelIDString(JArray session, string str)
        {
            // Takes the first element whose header type is Model identifier and decodes its field
            // named by str; returns an empty string when no such element exists.
            var modelIDToken = (from o in session where string.Equals(GetHeader(o)["type"].ToString(), "Model identifier") select o).FirstOrDefault();
            if (modelIDToken == null)
                return String.Empty;
            return ConvertVarDataToString(modelIDToken[str]);
        }

        /// <summary>
        /// Returns the header's outputValueInitial as text.
        /// </summary>
        public static String GetOutputValue(JToken token)
        {
            return GetHeader(token)["outputValueInitial"].ToString();
        }
        /// <summary>
        /// A name that is not found gives a null token, which then throws inside GetHeader.
        /// </summary>
        public static String GetOutputValue(JArray testArray, string name)
        {
            var token = GetTokenByName( testArray, name);
            return GetOutputValue(token);
        }

        /// <summary>
        /// Linear scan that decodes every element's name; the first match wins and null means none
        /// matched.
        /// </summary>
        public static JToken GetTokenByName(JArray testArray, string name)
        {
            foreach (var jv in testArray)
            {
                if (string.Equals(GetChannelName(jv), name))
                    return jv;
            }
            return null;
        }

        public static String GetChannelName(JToken token)
        {
            return ConvertVarDataToString(GetHeader(token)["channel_name"]);
        }

        /// <summary>
        /// id is compared as text with each header's outputChannel, so its formatting must match
        /// exactly; an empty string means no element matched.
        /// </summary>
        public static string GetChannelNameByID(JArray array, string id)
        {
            foreach (var por in array)
            {
                if (string.Equals( id, GetHeader(por)["outputChannel"].ToString()))
                    return GetChannelName(por);
            }

            return string.Empty;
        }

        public static String GetType(JToken token)
        {
            return GetHeader(token)["type"].ToString();
        }

        public static String GetType(JArray testArray, string name)
        {
            var token = GetTokenByName(testArray, name);
            return GetType(token);
        }

        /// <summary>
        /// Each var_data element's text is parsed with Convert.ToSingle, which uses the current
        /// culture.
        /// </summary>
        public static float[] Get1DTableData(JToken token)
        {
            var table = from e in (JArray)token["var_data"] select Convert.ToSingle(e.ToString());
            return table.ToArray();
        }

        public static float[] Get1DTableData(JArray testArray, string name)
        {
            var token = GetTokenByName(testArray, name);
            if (token == null)
                return null;

            return Get1DTableData(token);
        }

        public static float[] GetAxisPoints(JToken token)
        {
            var table = from e in (JArray)token["axis_points"] select Convert.ToSingle(e.ToString());
            return table.ToArray();
        }

        public static float[] GetAxisPoints(JArray testArray, string name)
        {
            var token = GetTokenByName(testArray, name);
            if (token == null)
                return null;

            return GetAxisPoints(token);
        }

        public static float[] GetAxis0Points(JToken token)
        {
            var table = from e in (JArray)token["axis0_points"] select Convert.ToSingle(e.ToString());
            return table.ToArray();
        }

        public static float[] GetAxis0Points(JArray testArray, string name)
        {
            var token = GetTokenByName(testArray, name);
            if (token == null)
                return null;

            return GetAxis0Points(token);
        }

        public static float[] GetAxis1Points(JToken token)
        {
            var table = from e in (JArray)token["axis1_points"] select Convert.ToSingle(e.ToString());
            return table.ToArray();
        }

        public static float[] GetAxis1Points(JArray testArray, string name)
        {
            var token = GetTokenByName(testArray, name);
            if (token == null)
                return null;

            return GetAxis1Points(token);
        }

        public static float[][] Get2DTableData(JArray testArray, string name)
        {
            var token = GetTokenByName(testArray, name);
            if (token == null)
                return null;
            return Get2DTableData(token);
        }

        /// <summary>
        /// Returns an array indexed [axis1][axis0], with axis0 varying fastest in var_data. With 3
        /// axis0 points and 2 axis1 points, element [1][2] is data[1*3+2], that is data[5].
        /// </summary>
        public static float[][] Get2DTableData(JToken token)
        {
            //The values along the first dimension are transmitted first, followed by the second dimension. 
            //The first value in the transmission is followed by the next value of the second dimension 
            //before starting the second value across the first dimension

            int rowCount = (token["axis0_points"] as JArray).Count();
            int colCount = (token["axis1_points"] as JArray).Count();
            var table = from e in (JArray)token["var_data"] select Convert.ToSingle(e.ToString());
            var data = table.ToArray();
            var IntData = new float[colCount][];
            for (var i = 0; i < colCount; i++)
            {
                IntData[i] = new float[rowCount];
                for(var j=0;j<rowCount;j++)
                    IntData[i][j] = data[i*rowCount+j];
            }
            return IntData;
        }

        /// <summary>
        /// An empty entry gives an empty string; an entry starting with 0x is an ID resolved
        /// through the outputChannel of another element, and any other entry is already a name.
        /// </summary>
        public static string GetInputChannelName(JArray array, JToken token, int index)
        {
            var inputName = GetHeader(token)["input_channels"][index].ToString();
            if (string.IsNullOrEmpty(inputName))
                return string.Empty;
            if (!inputName.StartsWith("0x"))
                return inputName;
            else
                return GetChannelNameByID(array, inputName);

        }

        /// <summary>
        /// The result has one slot per input_channels entry, in the same order.
        /// </summary>
        public static string[] GetInputChannelNames(JArray array, JToken token)
        {
            var input_channels = (JArray)GetHeader(token)["input_channels"];
            string[] input_names = new string[input_channels.Count];
            for (int i = 0; i < input_names.Length; i++)
            {
                input_names[i] = GetInputChannelName(array, token, i);
            }
            return input_names;
        }

        /// <summary>
        /// Same scan as GetTokenByName, reporting only whether a match exists.
        /// </summary>
        public static bool Contains(JArray testArray, string name)
        {
            foreach (var jv in testArray)
            {
                if (string.Equals(GetChannelName(jv), name))
                    return true;
            }
            return false;
        }
    }
}
