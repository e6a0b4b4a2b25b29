using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GALRILOR.Metric
{
    /// <summary>
    /// Implements IXmlSerializable specific to the type of unitcollection we want to serialize
    /// </summary>
    [XmlRoot("SerializableDictionary")]
    public class SerializableDictionary : Dictionary<ushort, string>, IXmlSerializable
    {
        // For this example we are passing in IDs to rebuild the unit list
        #region Data Members
        private static readonly string XML_KEY_NAME = "ID";
        private static readonly string XML_VALUE_NAME = "Unit";
        #endregion

        #region Debug

        /// <summary>
        /// Hides the base indexer. A missing key reads as null instead of throwing, and assigning
        /// null removes the key.
        /// </summary>
        public void DebugOutContent()
        {
            foreach(KeyValuePair<ushort, string> kv in this)
            {

            }
        }
        #endregion

        #region Properties

        public string this[ushort key]
        {
            get
            {
                string retStr;
                if (this.TryGetValue(key, out retStr))
                    return retStr;
                else
                    return null;
            }
            set
            {
                if (value != null)
                    base[key] = value;
                else
                    this.Remove(key);
            }
        }

        #endregion

        #region Logic

        public new void Clear()
        {
            base.Clear();
        }

        public void Add(ushort key, string value)
        {
            base.Add(key, value);
        }

        public void Remove(ushort key)
        {
            base.Remove(key);
        }
        #endregion

        #region IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Entries are added to the current contents, not replacing them. A repeated ID throws from
        /// Add.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // We are passing in the unit IDs and then building the unit list from them
            // This is so we don't save the static data of the unit list. There will be an IUnit
            // class to contain the static data and we will keep a dictionary<ushort, IUnit>
            // as our active unit list

            // Move past container
            bool wasEmpty = reader.IsEmptyElement;
            // A self-closing container has no children and no end tag. Without this early return
            // the loop would read past it.
            reader.Read();
            if (wasEmpty) 
            {
                return;
            }
            reader.MoveToContent();

            // Expects a sequence of Unit elements, each shaped like the ones WriteXml writes.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // Assign the key
                ushort key = Convert.ToUInt16(reader.GetAttribute(XML_KEY_NAME));

                // Read the value, go into the element
                reader.ReadStartElement(XML_VALUE_NAME);
                string value = reader.ReadString();

                // Add to dictionary
                this.Add(key, value);

                // Go to next node
                reader.ReadEndElement();
                // Skips whitespace so the loop test sees the next Unit element or the container's
                // end tag.
                reader.MoveToContent();
            }
            // Consumes the container end tag so the caller's reader is left after this element.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the child elements. The serializer writes the enclosing element.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            foreach (var kv in this)
            {
                writer.WriteStartElement(XML_VALUE_NAME);

                // Add the key as an attribute
                writer.WriteAttributeString(XML_KEY_NAME, kv.Key.ToString());

                // Add the value as the element text
                writer.WriteString(kv.Value);

                // End Add unit
                writer.WriteEndElement();
            }        
        }
        #endregion
    }
}
