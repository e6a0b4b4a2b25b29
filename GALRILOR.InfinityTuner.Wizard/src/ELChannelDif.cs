/*
 * Compares the channel lists of two ELChannel objects and records the differences as JSON in
 * Channels. The constructor seeds four empty arrays and runs CompareChannels. For each of the
 * NoOps, 1DTables and 2DTables sections, that method pairs entries by their "name" token. An entry
 * with no partner goes to Missing, tagged with its section. A pair whose contents differ goes into
 * its section's array as a current/compare object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class ELChannelDif
    {
        public JObject Channels;
        public ELChannelDif(ELChannel current, ELChannel compare)
        {
            Channels = new JObject(new JProperty("Missing", new JArray()), 
                                   new JProperty("NoOps", new JArray()),
                                   new JProperty("1DTables", new JArray()),
                                   new JProperty("2DTables", new JArray()));
            CompareChannels(current, compare);
        }

        void Add(string type, JToken current, JToken compare)
        {
            JArray result = (JArray)Channels[type];

            JObject ret = new JObject(new JProperty("current", current),
                                      new JProperty("compare", compare));
            result.Add(ret);
        }

        void AddMissing(string type, JToken current, JToken compare)
        {
            JArray result = (JArray)Channels["Missing"];

            JObject ret = new JObject(new JProperty("current", current),
                                      new JProperty("compare", compare),
                                      new JProperty("type", type));
            result.Add(ret);
        }

        void CompareChannels(ELChannel current, ELChannel compare)
        {
            List<string> sources = new List<string>() { "NoOps", "1DTables", "2DTables" };

            foreach (string source in sources)
            {
                foreach (var ci in (JArray)current.Channels[source])
                {
                    // Names are compared as JValue values, so equal names on both sides pair up.
                    // When a name repeats in compare, only its first entry is used.
                    JObject ss = (JObject)((JArray)compare.Channels[source]).Where(j => object.Equals(j["name"], ci["name"])).FirstOrDefault();
                    if (ss == null)
                    {
                        AddMissing(source, ci, ss);
                        continue;
                    }
                    else if (!JToken.DeepEquals(ci, ss))
                    {
                        Add(source, ci, ss);
                    }
                }

                // also check for reverse add
                foreach (var ci in (JArray)compare.Channels[source])
                {
                    // This pass only looks for entries that are absent from current. Pairs present
                    // on both sides were already compared above, so their differences are not
                    // added twice.
                    JObject ss = (JObject)((JArray)current.Channels[source]).Where(j => object.Equals(j["name"], ci["name"])).FirstOrDefault();
                    if (ss == null)
                    {
                        AddMissing(source, ss, ci);
                        continue;
                    }
                }
            }
        }
    }
}
