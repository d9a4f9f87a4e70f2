/*
 * Defines the plugin's display and internal names, along with the relative paths for its options
 * file and service-settings file under "ini" and the method-templates folder. TModulePage numbers
 * the module's pages explicitly. Because the paths are relative, they depend on the directory they
 * are combined with or resolved against.
 */
using System.IO;
using AtomPluginNet;
using Path = System.IO.Path;

namespace ICPSpectrometerGUI
{
	public partial class MainUserControl : AtomPluginNetBaseClass, IMeasurementEventReceiverNet
	{
		protected static readonly string ExternalNameDefault = "ИСП спектрометр";
		protected static readonly string InternalNameDefault = "ICPSpectrometer";
		protected static readonly string OptionsFilename = "ICPSpectrometer.xml";
		protected static readonly string ServiceSettingsFilename = "ICPServiceSettings.xml";
		private static readonly string WebCamera_Plugin_InnerName = "CameraPlugin.NET";


		protected static readonly string PATH_FILE_OPTIONS_XML = Path.Combine("ini", OptionsFilename);
		protected static readonly string PATH_FILE_SERVICESETTINGS_XML = Path.Combine("ini", ServiceSettingsFilename);
		protected static readonly string internalName = InternalNameDefault;

		protected static readonly string PATH_METHODS_FOLDER = Path.Combine("Templates", "ICP");

		public enum TModulePage
		{
			Method = 0,
			MethodEdit = 1,
			ServiceSettings = 2,
			Analysis = 3,
		}
	}
}
