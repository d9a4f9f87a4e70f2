/*
 * Loads the standard, standard-function and user device lists from the files named in Pathes, and
 * saves the user list. After each load it sets the IsStandard and edit flags on every device,
 * because those flags are excluded from XML. Every call passes a new empty collection and a
 * Russian error message that names the file.
 */
namespace AutoWL
{
	public static class DeviceManager
	{
		public static DeviceCollection LoadStandardDevices()
		{
			string deviceFileName = Pathes.StandardDevicesFullName;
			string errorMessage = string.Format("Ошибка при загрузке стандартных устройств \"{0}\".", deviceFileName);
			DeviceCollection devices = SerializationUtility.FromFileXmlUnthrowGui(
				deviceFileName, new DeviceCollection(), errorMessage);
			foreach (Device device in devices)
			{
				// Standard devices are locked for editing, but their groups can still be edited.
				device.IsStandard = true;
				device.CanEditDevice = false;
				device.CanEditGroups = true;
			}
			return devices;
		}

		public static FunctionDeviceCollection LoadStandardFunctionDevices()
		{
			string file = Pathes.StandardFunctionDevicesFullName;
			string errorMessage = string.Format("Ошибка при загрузке стандартных устройств \"{0}\".", file);
			FunctionDeviceCollection devices = SerializationUtility.FromFileXmlUnthrowGui(
				file, new FunctionDeviceCollection(), errorMessage);
			foreach (Device device in devices)
			{
				// Unlike plain standard devices, standard function devices stay fully editable.
				device.IsStandard = true;
				device.CanEditDevice = true;
				device.CanEditGroups = true;
			}
			return devices;
		}

		public static DeviceCollection LoadUserDevices()
		{
			string deviceFileName = Pathes.UserDevicesFullName;
			string errorMessage = string.Format("Ошибка при загрузке устройств пользователя \"{0}\".", deviceFileName);
			DeviceCollection devices = SerializationUtility.FromFileXmlUnthrowGui(
				deviceFileName, new DeviceCollection(), errorMessage);
			foreach (Device device in devices)
			{
				// User devices are the only ones marked as not standard.
				device.IsStandard = false;
				device.CanEditDevice = true;
				device.CanEditGroups = true;
			}
			return devices;
		}
		public static void SaveUserDevices(DeviceCollection devices)
		{
			string deviceFileName = Pathes.UserDevicesFullName;
			string errorMessage = string.Format("Ошибка при сохранении устройств пользователя \"{0}\".", deviceFileName);
			// The IsStandard and edit flags are not written, since Device marks them XmlIgnore.
			SerializationUtility.ToFileXmlUnthrowGui(deviceFileName, devices, errorMessage);
		}
	}
}
