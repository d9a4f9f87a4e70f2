/*
 * Builds the program's folder and settings-file paths once, when the type is initialized. They
 * start from the folder two levels above the executing assembly's directory (where it was loaded
 * from, also when a test runner runs a shadow copy of it) and cover the Temp log
 * folders and the Ini folder with its XML files. Path.Combine does not resolve "..\..", so that
 * segment stays in every path.
 */
using System.IO;
using System.Reflection;

namespace AutoWL
{
    public static class Pathes
    {
        public static readonly string AtomRoot = Path.Combine(Path.GetDirectoryName(new System.Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), @"..\..");
        public static readonly string WLLog = Path.Combine(AtomRoot, @"Temp\AutoWL");
        public static readonly string SubWLLog = Path.Combine(AtomRoot, @"Temp\SubAutoWL");
        public static readonly string Ini = Path.Combine(AtomRoot, "Ini");
        
        public static readonly string CalibrationSettingsFullName = Path.Combine(Ini, "AutoWL.WLSettings.xml");
        public static readonly string ColibriCalibrationSettingsFullName = Path.Combine(Ini, "AutoWL.ColibriWLSettings.xml");
        public static readonly string SubCalibrationSettingsFullName = Path.Combine(Ini, "AutoWL.SubWLSettings.xml");
        
        public static readonly string StandardDevicesFullName = Path.Combine(Ini, "AutoWL.StandardDevices.xml");
		public static readonly string StandardFunctionDevicesFullName = Path.Combine(Ini, "AutoWL.StandardFunctionDevices.xml");
		
		public static readonly string UserDevicesFullName = Path.Combine(Ini, "AutoWL.UserDevices.xml");
    }
}
