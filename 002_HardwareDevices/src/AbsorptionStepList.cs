/*
 * A list of program steps whose Clone copies each step into a new list; null entries stay null at
 * the same index, so step numbers in the copy match the original.
 */
using System.Collections.Generic;
using System.Reflection;

namespace HardwareDevices
{
    [DefaultMember("Item")]
    public class AbsorptionStepList : List<AbsorptionStep>
    {
        /// <summary>
        /// Глубокое копирование
        /// </summary>
        public AbsorptionStepList Clone()
        {
            var newList = new AbsorptionStepList();
            foreach (var step in this)
            {
                if (step != null)
                {
                    newList.Add(step.Clone());
                }
                else
                {
                    newList.Add(step);
                }
            }
            return newList;
        }
    }
}
