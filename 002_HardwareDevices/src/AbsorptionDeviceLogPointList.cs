/*
 * A list of log points whose Clone builds a new list holding a copy of each point; null entries
 * stay null at the same position, so indexes in the copy match the original.
 */
using System.Collections.Generic;
using System.Reflection;

namespace HardwareDevices
{
    [DefaultMember("Item")]
    public class AbsorptionDeviceLogPointList : List<AbsorptionDeviceLogPoint>
    {
        /// <summary>
        /// Глубокое копирование
        /// </summary>
        public AbsorptionDeviceLogPointList Clone()
        {
            var newList = new AbsorptionDeviceLogPointList();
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
