/*
 * Holds a list of probes, each with its list index, name and parallel measurement count; cloning
 * the list clones every entry, so changing entries in the copy leaves the original list's entries
 * untouched.
 */
using System;
using System.Collections.Generic;

namespace StarterGUI
{
    public class ProbeForList : ICloneable
    {
        /// <summary>
        /// Номер пробы в списке
        /// </summary>
        public Int32 Index = 1;

        /// <summary>
        /// Имя пробы
        /// </summary>
        public string Name = String.Empty;

        /// <summary>
        /// Количество параллельных измерений
        /// </summary>
        public int ParallelsCount = 1;

        public ProbeForList(Int32 index, String name, int parallels_count)
        {
            Index = index;
            Name = name;
            ParallelsCount = parallels_count;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    public class ProbeList : List<ProbeForList>
    {
        public ProbeList Clone()
        {
            ProbeList newList = new ProbeList();
            foreach (ProbeForList item in this)
            {
                // ProbeForList.Clone returns object, hence the as cast; each item gets a new entry
                // rather than a shared reference.
                newList.Add(item.Clone() as ProbeForList);
            }
            return newList;
        }
    }
}
