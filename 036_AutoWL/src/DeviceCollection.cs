/*
 * The device lists DeviceManager reads and writes (Ini\AutoWL.StandardDevices.xml,
 * AutoWL.StandardFunctionDevices.xml, AutoWL.UserDevices.xml), and the type converter that names a
 * crystal group ("12 x 2580") where it is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace AutoWL
{
    [XmlRoot("Devices")]
    public class DeviceCollection : List<Device>
    {
    }

    [XmlRoot("FunctionDevices")]
    public class FunctionDeviceCollection : List<FunctionDevice>
    {
    }

    public class CrystalGroupInfoConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            CrystalGroupInfo info = value as CrystalGroupInfo;
            if (destinationType == typeof(string) && info != null)
            {
                return Utility.GetGroupsInfo(new[] { info });
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
