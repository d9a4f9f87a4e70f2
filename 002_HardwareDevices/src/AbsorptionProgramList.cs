/*
 * A list of programs whose Clone copies each program, including its own step list, so the copy can
 * be edited freely; null entries stay null at the same index.
 */
using System.Collections.Generic;
using System.Reflection;

namespace HardwareDevices
{
    [DefaultMember("Item")]
    public class AbsorptionProgramList : List<AbsorptionProgram>
    {
        /// <summary>
        /// Глубокое копирование
        /// </summary>
        public AbsorptionProgramList Clone()
        {
            var newList = new AbsorptionProgramList();
            foreach (var unit in this)
            {
                if (unit != null)
                {
                    newList.Add(unit.Clone());
                }
                else
                {
                    newList.Add(unit);
                }
            }
            return newList;
        }
    }
}
