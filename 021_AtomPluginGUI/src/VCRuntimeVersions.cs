using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace AtomPluginGUI
{
	class VCRuntimeVersions
	{
		#region Service classes

		internal class VersionInfo
		{
			public string KeyVersion;
			public int? Installed;
			public string Version;
			public string Platform;
			public int? Major;
			public int? Minor;
			public bool IsTheSame(VCRuntimeVersions.VersionInfo other)
			{
				if (other == null)
					return false;
				if ((KeyVersion == other.KeyVersion
					&& Installed == other.Installed
					&& Version == other.Version
					&& Platform == other.Platform
					&& Major == other.Major)
					&& Minor == other.Minor)
					return true;
				return false;
			}
		}

		#endregion


		#region Static methods

		/// <summary>
		/// Возвращает список VC-платформ, установленных в системе или null, если произошла ошибка.
		/// </summary>
		public static List<VersionInfo> GetAllInstalledVersions()
		{
			try
			{
				var retval = new List<VersionInfo>();
				string[] keys_to_search = new string[]
				{
					@"SOFTWARE\Wow6432Node\Microsoft\VisualStudio",
					@"SOFTWARE\Microsoft\VisualStudio",
				};
				foreach (string main_key in keys_to_search)
				{
					using (var main_subkey = Registry.LocalMachine.OpenSubKey(main_key))
					{
					if (main_subkey == null)
						continue;
					var main_subkey_keys_names = main_subkey.GetSubKeyNames();
					foreach (var item in main_subkey_keys_names)
					{
						List<VersionInfo> versions;
						using (var version_key = main_subkey.OpenSubKey(item))
							versions = GetRuntimeVersions(version_key, item);
						// Не добавляем повторно, если в системе два раза установлено одной и той же версии.
						foreach (var new_ver in versions)
							if (retval.Find(p => p.IsTheSame(new_ver)) == null)
								retval.Add(new_ver);
					}
					}
				}
				return retval;
			}
			catch (Exception)
			{
				return null;
			}
		}
		
		/// <summary>
		/// Возвращает список VC-платформ VisualStudio в выбранном (по ключу из реестра vs_key) для подключа key_version.
		/// </summary>
		public static List<VersionInfo> GetRuntimeVersions(RegistryKey vs_key, string key_version)
		{
			// Пути, которые нужно перебрать, в соответствии со сложившейся традицией для реестра Windows.
			string[] contents_to_search = new string[]
			{
				@"VC\VCRedist",
				@"VC\Runtimes",
			};
			// Что именно выводить.
			string[] platforms_to_search = new string[]
			{
				"x86",
				"x64"
			};
			// Перебираем все подключи.
			var retval = new List<VersionInfo>();
			foreach (var cts in contents_to_search)
			{
				foreach (var p in platforms_to_search)
				{
					try
					{
						using (var subkey = vs_key.OpenSubKey(cts + @"\" + p))
						if (subkey != null)
						{
							var item = new VersionInfo();
							item.Installed = GetIntFromRegistry(subkey, "Installed");
							// Нужно, чтобы число версий не выросло, при большом количестве ключей, которые не содержат значений.
							if (item.Installed == null)
								continue;
							item.KeyVersion = key_version;
							item.Platform = p;
							item.Version = GetStringFromRegistry(subkey, "Version");
							item.Major = GetIntFromRegistry(subkey, "MajorVersion");
							item.Minor = GetIntFromRegistry(subkey, "MinorVersion");
							retval.Add(item);
						}
					}
					catch (Exception)
					{
					}
				}
			}
			return retval;
		}

		/// <summary>
		/// Это вспомогательный метод: возвращает значение name из записи реестра key или null, если не вышло.
		/// </summary>
		/// <returns>Строка из реестра или null, если получить не удалось.</returns>
		public static string GetStringFromRegistry(RegistryKey key, string name)
		{
			try
			{
				// Ошибку вернут либо null либо любое значение типа int / string - возможна проблема только в Convert, но вряд ли этот вариант рассматривать стоит.
				return key.GetValue(name, null)?.ToString();
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Это вспомогательный метод: возвращает значение name из записи реестра key или null, если не вышло.
		/// </summary>
		public static int? GetIntFromRegistry(RegistryKey key, string name)
		{
			try
			{
				object value = key.GetValue(name, null);
				if (value == null)
					return null;
				return Convert.ToInt32(value);
			}
			catch (Exception)
			{
				return null;
			}
		}

		#endregion
	}
}
