// Stand-in for the maker's XML helper XMLAdvancedNet: one XML tree in which values are set and read by
// slash-separated paths ("options/max_integral", "steps/step[2]/time": element names, a 1-based index
// among same-named siblings), relative to the current context. The tree has a main element:
// SaveMainToString gives it, LoadFromStringUnrooted makes the loaded root element the main one (its
// children are the top-level paths), LoadFromString puts the loaded root element under the main one
// (a spectrum's "spe/..."), SaveToString(path) gives one element. Arrays are elements holding items of
// one name; their functions return the items' absolute paths, to be used as contexts. Numbers are
// written with a dot whatever the regional settings, booleans as 1/0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace XMLAdvanced_Net
{
    public class XMLAdvancedNet
    {
        private XElement main = new XElement("main");
        private readonly Stack<string> contexts = new Stack<string>();
        private readonly Dictionary<string, string> arrayItemNames = new Dictionary<string, string>();

        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        #region Loading and saving

        public void LoadFromStringUnrooted(string xml, string context)
        {
            main = XElement.Parse(xml);
            SetContext(context);
        }

        /// <summary>False when the text is no XML. The callers' two flags (both false) ask for nothing more.</summary>
        public bool LoadFromString(string xml, string context, bool flag1, bool flag2)
        {
            try
            {
                main = new XElement("main", XElement.Parse(xml));
            }
            catch (XmlException)
            {
                return false;
            }
            SetContext(context);
            return true;
        }

        public string SaveMainToString()
        {
            return main.ToString();
        }

        /// <summary>The element at the path with everything in it, or null when there is none.</summary>
        public string SaveToString(string path)
        {
            return Find(path)?.ToString();
        }

        public void Destroy()
        {
            main = new XElement("main");
            contexts.Clear();
            arrayItemNames.Clear();
        }

        #endregion

        #region Context

        private string Context => contexts.Count == 0 ? string.Empty : contexts.Peek();

        public void SetContext(string path)
        {
            contexts.Clear();
            if (!string.IsNullOrEmpty(path))
            {
                contexts.Push(path);
            }
        }

        public void ResetContext()
        {
            contexts.Clear();
        }

        public void Context_Set_Relative(string path)
        {
            contexts.Push(FullPath(path));
        }

        public void Context_Set_Absolute(string path)
        {
            contexts.Push(path ?? string.Empty);
        }

        public void Context_Revert()
        {
            if (contexts.Count > 0)
            {
                contexts.Pop();
            }
        }

        #endregion

        #region Values

        public void SetRaw(string path, string value) { Make(path).Value = value ?? string.Empty; }
        public void SetRaw(string path, int value) { SetRaw(path, value.ToString(Invariant)); }
        public void SetRaw(string path, long value) { SetRaw(path, value.ToString(Invariant)); }
        public void SetRaw(string path, bool value) { SetRaw(path, value ? "1" : "0"); }
        public void SetRaw(string path, decimal value) { SetRaw(path, value.ToString(Invariant)); }
        public void SetRaw(string path, double value) { SetRaw(path, value.ToString("R", Invariant)); }

        /// <summary>A physical quantity: the value, with its unit in the attribute "unit".</summary>
        public void SetPhys(string path, PhysUnit unit, decimal value)
        {
            SetRaw(path, value);
            Make(path).SetAttributeValue("unit", unit.Symbol);
        }

        public string GetString(string path)
        {
            XElement element = Find(path);
            if (element == null)
            {
                throw new FormatException("В XML нет значения " + FullPath(path));
            }
            return element.Value;
        }

        public string GetString(string path, string default_value)
        {
            return Find(path) == null ? default_value : GetString(path);
        }

        public int GetInt(string path) { return int.Parse(GetString(path).Trim(), Invariant); }
        public long GetInt64(string path) { return long.Parse(GetString(path).Trim(), Invariant); }
        public double GetDouble(string path) { return double.Parse(GetString(path), NumberStyles.Float, Invariant); }
        public decimal GetDecimal(string path) { return decimal.Parse(GetString(path), NumberStyles.Float, Invariant); }

        public decimal GetDecimal(string path, decimal default_value)
        {
            return Find(path) == null ? default_value : GetDecimal(path);
        }

        public bool GetBool(string path)
        {
            string text = GetString(path).Trim();
            return text == "1" || (text != "0" && bool.Parse(text));
        }

        public bool GetBool(string path, bool default_value)
        {
            return Find(path) == null ? default_value : GetBool(path);
        }

        #endregion

        #region Arrays

        /// <summary>Makes the array element with count empty items; an existing one is replaced, or kept (false) when replace is false.</summary>
        public bool Array_Create(string path, string item_name, int count = 0, bool replace = true)
        {
            XElement existing = Find(path);
            if (existing != null)
            {
                if (!replace)
                {
                    return false;
                }
                existing.Remove();
            }
            XElement array = Make(path);
            for (int i = 0; i < count; i++)
            {
                array.Add(new XElement(item_name));
            }
            arrayItemNames[FullPath(path)] = item_name;
            return true;
        }

        /// <summary>Appends an item; returns its absolute path.</summary>
        public string Array_AddItem(string path)
        {
            string full = FullPath(path);
            XElement array = Make(path);
            string item_name;
            if (!arrayItemNames.TryGetValue(full, out item_name))
            {
                item_name = array.Elements().First().Name.LocalName;
            }
            array.Add(new XElement(item_name));
            return full + "/" + item_name + "[" + array.Elements(item_name).Count() + "]";
        }

        /// <summary>The number of items (of the name, or of any name).</summary>
        public int Array_GetLength(string path, string item_name = null)
        {
            XElement array = Find(path);
            return array == null ? 0 : Items(array, item_name).Count();
        }

        /// <summary>The absolute path of the 1-based index-th item, or an empty string when there is none.</summary>
        public string Array_Get(string path, int index, string item_name = null)
        {
            XElement array = Find(path);
            XElement item = array == null || index < 1 ? null : Items(array, item_name).ElementAtOrDefault(index - 1);
            if (item == null)
            {
                return string.Empty;
            }
            string name = item.Name.LocalName;
            return FullPath(path) + "/" + name + "[" + (item.ElementsBeforeSelf(name).Count() + 1) + "]";
        }

        private static IEnumerable<XElement> Items(XElement array, string item_name)
        {
            return item_name == null ? array.Elements() : array.Elements(item_name);
        }

        #endregion

        #region Paths

        private string FullPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return Context;
            }
            return Context.Length == 0 ? path : Context + "/" + path;
        }

        private XElement Find(string path)
        {
            return Walk(path, false);
        }

        private XElement Make(string path)
        {
            return Walk(path, true);
        }

        private XElement Walk(string path, bool create)
        {
            XElement element = main;
            foreach (string step in FullPath(path).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = step;
                int index = 1;
                int bracket = step.IndexOf('[');
                if (bracket > 0)
                {
                    name = step.Substring(0, bracket);
                    index = int.Parse(step.Substring(bracket + 1, step.Length - bracket - 2), Invariant);
                }
                while (create && element.Elements(name).Count() < index)
                {
                    element.Add(new XElement(name));
                }
                element = element.Elements(name).ElementAtOrDefault(index - 1);
                if (element == null)
                {
                    return null;
                }
            }
            return element;
        }

        #endregion
    }
}
