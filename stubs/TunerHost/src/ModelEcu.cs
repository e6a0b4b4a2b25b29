// Stand-in for the tuning application's engine control unit ("model"), the side that answers
// ELApi.GetELBaseTarget. It keeps everything in memory, seeded from a JSON model file.
using GALRILOR.InfinityTuner;
using GALRILOR.InfinityTuner.Wizard;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace TunerHost
{
    /// <summary>
    /// An in-memory model: one 16 KB image per item with the data of its arrays inside the image,
    /// hidden/locked flags, a live value, input values, a logbook map and the cam/crank pins. What
    /// is written is what is read back. All requests are served under one lock.
    /// </summary>
    public class ModelEcu
    {
        private class ItemArray
        {
            public int At;
            public int Size;
            public int Count;
            public int Payload;
        }

        private class Item
        {
            public readonly byte[] Image = new byte[ELApi.ITEM_BUFFER_SIZE];
            public readonly List<ItemArray> Arrays = new List<ItemArray>();
            public bool Hidden;
            public bool Locked;
            public float? Live;
            public List<float> Inputs = new List<float>();
            public Dictionary<uint, float> Logbook;
        }

        private readonly object _lock = new object();
        private readonly Dictionary<string, Item> _items = new Dictionary<string, Item>();
        private readonly List<KeyValuePair<string, byte>> _pins = new List<KeyValuePair<string, byte>>();
        private readonly Dictionary<string, IntPtr> _messages = new Dictionary<string, IntPtr>();
        private readonly ELApi.GetELTargetDelegate _target;

        public ModelEcu()
        {
            _target = Serve;
        }

        /// <summary>
        /// Whether the engine application runs (EALStop/EALStart).
        /// </summary>
        public bool Running { get; private set; } = true;

        /// <summary>
        /// How often the configuration was committed.
        /// </summary>
        public int Commits { get; private set; }

        /// <summary>
        /// Read a model file: {"pins": {name: number}, "items": [{"name", "f32"/"u16"/"u8": {offset: value},
        /// "arrays": [{"at", "size", "count", "data" | "text"}], "hidden", "locked", "live", "inputs", "logbook": {entry: value}}]}.
        /// Offsets are decimal or 0x hex strings; array data are the stored numbers.
        /// </summary>
        public static ModelEcu Load(string path)
        {
            ModelEcu ecu = new ModelEcu();
            JObject model = JObject.Parse(File.ReadAllText(path));
            foreach (JProperty pin in (model["pins"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
            {
                ecu._pins.Add(new KeyValuePair<string, byte>(pin.Name, (byte)pin.Value));
            }
            foreach (JObject def in model["items"])
            {
                ecu._items.Add((string)def["name"], CreateItem(def));
            }
            return ecu;
        }

        private static int Offset(string text) =>
            text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? int.Parse(text.Substring(2), NumberStyles.HexNumber) : int.Parse(text);

        private static IEnumerable<KeyValuePair<int, JToken>> Fields(JObject def, string kind) =>
            ((def[kind] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>()).Select(p => new KeyValuePair<int, JToken>(Offset(p.Name), p.Value));

        private static Item CreateItem(JObject def)
        {
            Item item = new Item();
            foreach (var f in Fields(def, "f32"))
            {
                BitConverter.GetBytes((float)f.Value).CopyTo(item.Image, f.Key);
            }
            foreach (var f in Fields(def, "u16"))
            {
                BitConverter.GetBytes((ushort)f.Value).CopyTo(item.Image, f.Key);
            }
            foreach (var f in Fields(def, "u8"))
            {
                item.Image[f.Key] = (byte)f.Value;
            }
            int payload = ELItemLayout.PayloadStart;
            foreach (JObject a in (def["arrays"] as JArray) ?? new JArray())
            {
                JArray data = a["data"] as JArray;
                byte[] text = a["text"] == null ? null : System.Text.Encoding.ASCII.GetBytes((string)a["text"]);
                ItemArray array = new ItemArray { At = Offset((string)a["at"]), Size = (int?)a["size"] ?? 1 };
                array.Count = (int?)a["count"] ?? data?.Count ?? text?.Length ?? 0;
                array.Payload = payload;
                // One zero byte after the data ends a string; the next array starts 4-aligned.
                payload += (array.Count * array.Size + 4) & ~3;
                if (payload > item.Image.Length)
                {
                    throw new InvalidDataException(string.Format("the arrays of '{0}' do not fit into its image", def["name"]));
                }
                text?.Take(array.Count).ToArray().CopyTo(item.Image, array.Payload);
                for (int i = 0; data != null && i < array.Count; i++)
                {
                    byte[] cell = array.Size == 1 ? new[] { (byte)data[i] } : array.Size == 2 ? BitConverter.GetBytes((ushort)data[i]) : BitConverter.GetBytes((float)data[i]);
                    cell.CopyTo(item.Image, array.Payload + (i * array.Size));
                }
                item.Arrays.Add(array);
            }
            item.Hidden = (bool?)def["hidden"] ?? false;
            item.Locked = (bool?)def["locked"] ?? false;
            item.Live = (float?)def["live"];
            item.Inputs = def["inputs"]?.Select(v => (float)v).ToList() ?? new List<float>();
            item.Logbook = (def["logbook"] as JObject)?.Properties().ToDictionary(p => uint.Parse(p.Name), p => (float)p.Value);
            return item;
        }

        /// <summary>
        /// Make this model the one behind ELApi.
        /// </summary>
        public void Attach()
        {
            ELApi.GetELBaseTarget = _target;
        }

        /// <summary>
        /// Change a live value, as the running engine would.
        /// </summary>
        public void SetLive(string itemName, float value)
        {
            lock (_lock)
            {
                _items[itemName].Live = value;
            }
        }

        /// <summary>
        /// The error text handed back to ELApi; one host-owned copy per text.
        /// </summary>
        private IntPtr Fail(string format, params object[] args)
        {
            string message = string.Format(format, args);
            IntPtr text;
            if (!_messages.TryGetValue(message, out text))
            {
                text = Marshal.StringToHGlobalAnsi(message);
                _messages.Add(message, text);
            }
            return text;
        }

        private IntPtr Serve(ref tag_ELItemInstanceId pSource, ref GetELItemUnion pTarget)
        {
            string name = pSource.itemName == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(pSource.itemName);
            lock (_lock)
            {
                switch (pSource.request)
                {
                    case ELRequest.Commit:
                        Commits++;
                        return IntPtr.Zero;

                    case ELRequest.Start:
                        Running = true;
                        return IntPtr.Zero;

                    case ELRequest.Stop:
                        Running = false;
                        return IntPtr.Zero;

                    case ELRequest.GetPins:
                        return GetPins(ref pTarget);
                }
                Item item;
                if (name == null || !_items.TryGetValue(name, out item))
                {
                    return Fail("Item '{0}' does not exist in the model", name);
                }
                return Serve(pSource.request, name, item, pSource.index, ref pTarget);
            }
        }

        private unsafe IntPtr Serve(ELRequest request, string name, Item item, int index, ref GetELItemUnion pTarget)
        {
            byte* pItem = (byte*)pTarget.pItem;
            switch (request)
            {
                case ELRequest.Exists:
                    return IntPtr.Zero;

                case ELRequest.GetItem:
                    if (pTarget.size < item.Image.Length)
                    {
                        return Fail("The buffer for '{0}' is too small", name);
                    }
                    Marshal.Copy(item.Image, 0, pTarget.pItem, item.Image.Length);
                    foreach (ItemArray array in item.Arrays)
                    {
                        tag_GenericArray_DTS* header = (tag_GenericArray_DTS*)(pItem + array.At);
                        header->generic_array_type = (byte)(array.Size == 4 ? 3 : array.Size);
                        header->dataSize = (byte)array.Size;
                        header->number = (byte)(array.Count >> 8);
                        header->numberofEntries = (byte)array.Count;
                        header->pData = pItem + array.Payload;
                    }
                    return IntPtr.Zero;

                case ELRequest.SetItem:
                    if (pTarget.size < item.Image.Length)
                    {
                        return Fail("The buffer for '{0}' is too small", name);
                    }
                    byte[] image = new byte[item.Image.Length];
                    Marshal.Copy(pTarget.pItem, image, 0, image.Length);
                    foreach (ItemArray array in item.Arrays)
                    {
                        tag_GenericArray_DTS* header = (tag_GenericArray_DTS*)(pItem + array.At);
                        if (header->pData == null)
                        {
                            return Fail("The arrays of '{0}' were not read before writing", name);
                        }
                        Marshal.Copy((IntPtr)header->pData, image, array.Payload, array.Count * array.Size);
                        Array.Copy(item.Image, array.At, image, array.At, sizeof(tag_GenericArray_DTS));
                    }
                    // A test output in use becomes the output value.
                    ushort flags = BitConverter.ToUInt16(image, ELItemLayout.Flags);
                    if ((flags & ELItemLayout.TestOutputFlag) != 0)
                    {
                        Array.Copy(image, 8, image, 0, 4);
                        BitConverter.GetBytes((ushort)(flags & ~ELItemLayout.TestOutputFlag)).CopyTo(image, ELItemLayout.Flags);
                    }
                    image.CopyTo(item.Image, 0);
                    return IntPtr.Zero;

                case ELRequest.GetLive:
                    pTarget.value = item.Live ?? BitConverter.ToSingle(item.Image, 0);
                    return IntPtr.Zero;

                case ELRequest.GetHidden:
                    pTarget.flag = item.Hidden ? 1 : 0;
                    return IntPtr.Zero;

                case ELRequest.SetHidden:
                    item.Hidden = pTarget.flag != 0;
                    return IntPtr.Zero;

                case ELRequest.GetLocked:
                    pTarget.flag = item.Locked ? 1 : 0;
                    return IntPtr.Zero;

                case ELRequest.Lock:
                    item.Locked = true;
                    return IntPtr.Zero;

                case ELRequest.GetInput:
                case ELRequest.SetInput:
                    if (index < 0 || index >= item.Inputs.Count)
                    {
                        return Fail("Item '{0}' has no input {1}", name, index);
                    }
                    if (request == ELRequest.GetInput)
                    {
                        pTarget.value = item.Inputs[index];
                    }
                    else
                    {
                        item.Inputs[index] = pTarget.value;
                    }
                    return IntPtr.Zero;

                case ELRequest.ReadLogbook:
                case ELRequest.ResetLogbook:
                    if (item.Logbook == null)
                    {
                        return Fail("Item '{0}' is no logbook", name);
                    }
                    for (int i = 0; i + 8 <= pTarget.size; i += 8)
                    {
                        uint entry = *(uint*)(pItem + i);
                        float* value = (float*)(pItem + i + 4);
                        if (request == ELRequest.ResetLogbook)
                        {
                            item.Logbook[entry] = *value;
                        }
                        else
                        {
                            float stored;
                            *value = item.Logbook.TryGetValue(entry, out stored) ? stored : 0;
                        }
                    }
                    return IntPtr.Zero;
            }
            return Fail("Request {0} is not known", request);
        }

        private unsafe IntPtr GetPins(ref GetELItemUnion pTarget)
        {
            byte* pRecords = (byte*)pTarget.pItem;
            int size = 0;
            foreach (KeyValuePair<string, byte> pin in _pins)
            {
                byte[] name = System.Text.Encoding.ASCII.GetBytes(pin.Key);
                if (size + name.Length + 2 > pTarget.size)
                {
                    return Fail("The pin list does not fit into {0} bytes", pTarget.size);
                }
                pRecords[size++] = pin.Value;
                Marshal.Copy(name, 0, (IntPtr)(pRecords + size), name.Length);
                size += name.Length;
                pRecords[size++] = 0;
            }
            pTarget.size = size;
            return IntPtr.Zero;
        }
    }
}
