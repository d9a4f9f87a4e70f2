using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.IO.Compression;
using System.Threading;

using Stuff;
using AuxiliaryStuffNet;
using MAPI;

namespace AtomPluginGUI.Program
{
	/// <summary>
	/// Класс, описывающий и обеспечивающий работу всей системы.
	/// </summary>
	public class AtomReportBackend
	{
		#region Constants

		private static readonly string ExternalNameDefault = "Отправка данных из Атома";
		private static readonly string InternalNameDefault = "AtomReport";
		private static readonly string OptionsFilename = InternalNameDefault + ".xml";

		/// <summary>
		/// Максимальный размер выходного пакета данных при отправке по почте, выдаётся предупреждение при превышении этого число.
		/// </summary>
		public const long DataSizeLimit_SendViaEmail_Warning = 20 * 1024 * 1024;

		/// <summary>
		/// DataSizeLimit_SendViaEmail_Warning (строковое представление для показа пользователю)
		/// </summary>
		public const string DataSizeLimit_SendViaEmail_Warning_String = "20 МиБ";

		/// <summary>
		/// Максимальный размер выходного пакета данных при отправке на сервер, выдаётся предупреждение при превышении этого число.
		/// </summary>
		public const long DataSizeLimit_SendToServer_Warning = 200 * 1024 * 1024;

		/// <summary>
		/// DataSizeLimit_SendToServer_Warning (строковое представление для показа пользователю)
		/// </summary>
		public const string DataSizeLimit_SendToServer_Warning_String = "200 МиБ";
		
		/// <summary>
		/// Максимальный размер выходного пакета данных при отправке на сервер, отправка и создание пакета не разрешается при превышении этого число.
		/// </summary>
		public const long DataSizeLimit_SendToServer_Error = 4000L * 1024L * 1024L;

		/// <summary>
		/// DataSizeLimit_SendToServer_Error (строковое представление для показа пользователю).
		/// </summary>
		public const string DataSizeLimit_SendToServer_Error_String = "4000 МиБ";
		#endregion


		#region Private members

		private static readonly string internalName = InternalNameDefault;
		private string externalName = ExternalNameDefault;
		private DataStorage dataStorage = new DataStorage();
		private Config config = new Config();
		private string _xmlSystemInfo;

		#endregion


		#region Properties
		
		/// <summary>
		/// Информация, необходимая для идентификации этого модуля и отображения пользователю. Каждый разработчик может поменять 
		/// название модуля для отобрадения пользователю по своему усмотрению.
		/// </summary>
		public string ExternalName
		{
			get { return externalName; }
		}

		/// <summary>
		/// Информация, необходимая для идентификации этого модуля и отображения пользователю. Изменять нельзя!
		/// </summary>
		public string InternalName
		{
			get { return internalName; }
		}

		/// <summary>
		/// Ссылка на хранилище данных (только для чтения).
		/// </summary>
		public DataStorage DataS
		{
			get { return dataStorage; }	
		}

		/// <summary>
		/// Ссылка на конфигурацию (только для чтения).
		/// </summary>
		public Config Config
		{
			get { return config; }
		}

		#endregion


		#region Public methods

		/// <summary>
		/// Возвращает строку XML с информацией о состоянии системы.
		/// Ссылка на строку кэшируется и при наличии результат возвращается немедленно (без анализа и формирования).
		/// </summary>
		public string GetXmlSystemInfo()
		{
			if (_xmlSystemInfo == null)
				_xmlSystemInfo = InfoXMLCreator.MakeAtomSystemInfoString();
			return _xmlSystemInfo;
		}

		/// <summary>
		/// Возвращает предполагаемый размер выходных данных определённого типа и состояния.
		/// </summary>
		public long? GetSize(DataType data)
		{
			string type_id = data.ID;
			if (type_id == dataStorage.SystemInfo.ID)
				return GetSize_SystemInfo();
			if (type_id == dataStorage.IniDir.ID)
				return GetSize_IniDir();
			if (type_id == dataStorage.AtomDir.ID)
				return GetSize_AtomDir();
			if (type_id == dataStorage.Bmkhware.ID)
				return GetSize_Bmkhware();
			if (type_id == dataStorage.Crashdump.ID)
				return GetSize_Crashdump();
			if (type_id == dataStorage.SPDFile.ID)
				return GetSize_SPDFile();
			return null;
		}


		#region Static helpers

		/// <summary>
		/// Возвращает SPD файл, если он включает путь к нему и путь указан.
		/// </summary>
		private long? GetSize_SPDFile()
		{
			long? retval = null;
			try
			{
				string filepath = GetSPDFilePath();
				if (string.IsNullOrEmpty(filepath))
					return null;
				retval = new FileInfo(filepath).Length;
			}
			catch(Exception)
			{
				// Любая ошибка, скорее всего нет доступа.
				return null;
			}
			return retval;
		}		

		/// <summary>
		/// Возвращает размер пакета информации о настройках.
		/// </summary>
		private long? GetSize_SystemInfo()
		{
			// Немного избыточная защита, но всё таки если возникнет непредвиденное исключение, то оно другими способами будет сложно распознаваемо 
			// в стеке главного модуля, поэтому имеет смысл его перехватывать здесь.
			long? retval = null;
			try // try
			{
				string xml = GetXmlSystemInfo();
				if(!string.IsNullOrEmpty(xml))
					retval = Encoding.UTF8.GetByteCount(xml);
			} // try
			catch(Exception)
			{
				// Немного избыточная защита, но строка выше всё таки небезопасная, в роли XMLSerializer может оказаться любой объект класса IXmlSerializable.
				retval = null;
			}
			return retval;
		}

		/// <summary>
		/// Размер директории IniDir, по умолчанию возвращает null.
		/// </summary>
		private long? GetSize_IniDir()
		{
			long? retval = null;
			try
			{
				var tree_list = MakeIniDirectoryTreeList();
				long sizeSum = 0;
				if (tree_list?.Files != null)
					foreach (string file in tree_list.Files)
						sizeSum += new FileInfo(file).Length;
				retval = sizeSum;
			}
			catch(Exception)
			{
				// Скорее всего нет доступа.
				retval = null;
			}
			return retval;
		}

		/// <summary>
		/// Возвращает размер директории Atom, если есть доступ к информации, иначе null.
		/// </summary>
		private long? GetSize_AtomDir()
		{
			long? retval = null;
			try
			{
				var tree_list = MakeAtomDirectoryTreeList();
				long sizeSum = 0;
				foreach (string file in tree_list.Files)
					sizeSum += new FileInfo(file).Length;
				retval = sizeSum;
			}
			catch(Exception)
			{
				// Скорее всего нет доступа.
				retval = null;
			}
			return retval;
		}

		/// <summary>
		/// Возвращает размер списка файлов, относящихся к Bmkhware, если есть доступ к информации, иначе null.
		/// </summary>
		private long? GetSize_Bmkhware()
		{
			long? retval = null;
			try
			{
				var tree_list = MakeBmkhwareTreeList();
				long sizeSum = 0;
				foreach(string file in tree_list.Files)
					sizeSum += new FileInfo(file).Length;
				retval = sizeSum;
			}
			catch(Exception)
			{
				// Скорее всего нет доступа.
				retval = null;
			}
			return retval;
		}

		/// <summary>
		/// Возвращает размер архива crash-данных, если есть доступ к информации, иначе null.
		/// </summary>
		private long? GetSize_Crashdump()
		{
			long? retval = null;
			try
			{
				retval = new FileInfo(GetCrashdumpFilename()).Length;
			}
			catch(Exception)
			{
				// Скорее всего нет доступа.
				retval = null;
			}
			return retval;
		}

		/// <summary>
		/// Возвращает полный путь к SPD файлу, если он включён и его удалось определить, иначе null.
		/// </summary>
		public string GetSPDFilePath()
		{
			try
			{
				return Config.SPDFilePath;
			}
			catch(Exception)
			{
				// Скорее всего нет доступа.
				return null;
			}
		}

		#endregion

		#endregion


		#region Static methods

		/// <summary>
		/// Проверяет, что программа выполняется из директории Атома.
		/// </summary>
		public static bool IsRunningFromAtomDirectory()
		{
			return File.Exists(Path.Combine(AtomPathHelper.AtomDir, "Atom.exe"));
		}

		/// <summary>
		/// Путь к файлу crashdump.dmp, в котором должны находится данные отладки от Atom.
		/// </summary>
		private static string GetCrashdumpFilename()
		{
			return Path.Combine(AtomPathHelper.TempDir, "crashdump.dmp");
		}

		#region Tree lists

		/// <summary>
		/// Создаёт список файлов и директорий для директории Ini Атома.
		/// </summary>
		private static FileTreeList MakeIniDirectoryTreeList()
		{
			return MakeFileTreeLists(Path.Combine(AtomPathHelper.AtomDir, "ini"));
		}

		/// <summary>
		/// Создаёт список файлов и директорий для директории Атома: содержимое директорий
		/// AlloyBase, Doc, HDLL, Ini, Methods, Plugins, Templates, директории Distrib (кроме .exe файлов),
		/// а также файлы, лежащие непосредственно в директории Атома.
		/// </summary>
		private static FileTreeList MakeAtomDirectoryTreeList()
		{
			FileTreeList retval = new FileTreeList();
			
			string base_path = AtomPathHelper.AtomDir;
			string[] usual_directories = new string[]{
				"AlloyBase",
				"Doc",
				"HDLL",
				"ini",
				"Methods",
				"Plugins",
				"Templates"
			};
			foreach (string part in usual_directories)
				retval.Append(MakeFileTreeLists(Path.Combine(base_path, part)));
			retval.Append(MakeFileTreeLists(Path.Combine(base_path, "Distrib"), ".exe"));
			foreach (FileInfo file in new DirectoryInfo(base_path).GetFiles())
				retval.Files.Add(file.FullName);

			return retval;
		}

		/// <summary>
		/// Создаёт список файлов и директорий для директории Bmkhware (<AtomPath>/HDLL) в Атоме, а также файлов bmkhw64.dll и bmkhware.dll в директоией Атома.
		/// </summary>
		private static FileTreeList MakeBmkhwareTreeList()
		{
			FileTreeList retval = new FileTreeList();

			string base_path = AtomPathHelper.AtomDir;
			retval.Append(MakeFileTreeLists(Path.Combine(base_path, "HDLL")));
			foreach (string file in new string[] { "bmkhw64.dll", "bmkhware.dll" })
			{
				string filename = Path.Combine(base_path, file);
				if (File.Exists(filename))
					retval.Files.Add(filename);
			}
			return retval;
		}

		/// <summary>
		/// Вернёт родительскую директорию и все поддиректории, а также файлы из этих директорий в виде двух списков,
		/// которые потом, при необходимости, можно сравнивать, сортировать и проч.
		/// </summary>
		private static FileTreeList MakeFileTreeLists(string base_path)
		{
			return MakeFileTreeLists(base_path, null);
		}

		/// <summary>
		/// Вернёт родительскую директорию и все поддиректории, а также файлы из этих директорий в виде двух списков,
		/// которые потом, при необходимости, можно сравнивать, сортировать и проч.
		/// </summary>
		private static FileTreeList MakeFileTreeLists(string base_path, string files_extension_to_skip)
		{
			if (string.IsNullOrEmpty(base_path)) // В лог не выводим, вызывается периодически и в принципе нормальная ситуация для вызывающего кода.
				return null;
			List<string> sub_dirs_list = new List<string>();
			List<string> files_list = new List<string>();
			DirectoryInfo di = new DirectoryInfo(base_path);
			if (!di.Exists)
			{
				// В лог не выводим, вызывается периодически и в принципе нормальная ситуация для вызывающего кода.
				return null;
			}

			// Пошаговоый обход директорий.
			DirectoryListingStateList dls_list = new DirectoryListingStateList();
			dls_list.Add(new DirectoryListingState(new DirectoryInfo[] { di }, 0));
			while (true)
			{
				DirectoryListingState dls = dls_list[dls_list.Count - 1];
				if (!dls.IsValid())
				{
					// Если в директории закончились поддиректории, идём к следующей итерации.
					if (dls_list.Count == 1)
						break;
					dls_list.RemoveAt(dls_list.Count - 1);
					dls_list[dls_list.Count - 1].CurrentSubDir++;
				}
				else
				{
					DirectoryInfo subdir = dls.GetCurrentSubdir();
					sub_dirs_list.Add(subdir.FullName);
					foreach (FileInfo item in subdir.GetFiles())
						if (string.IsNullOrEmpty(files_extension_to_skip) || (string.Compare(Path.GetExtension(item.Name), files_extension_to_skip, true) != 0))
							files_list.Add(item.FullName);
					DirectoryInfo[] subsubdirs = subdir.GetDirectories();
					dls_list.Add(new DirectoryListingState(subsubdirs, 0));
				}
			}
			return new FileTreeList(sub_dirs_list, files_list);
		}

		#endregion

		#region Copying

		/// <summary>
		/// Копирует файлы Atom из директории Ini атома в указанную директорию.
		/// </summary>
		private static bool MakeIniCopy(string dest_path)
		{
			try
			{
				bool overwrite = false;
				string base_path = AtomPathHelper.AtomDir;
				var tree_list = MakeIniDirectoryTreeList();
				if (tree_list == null)
					throw new MyExceptionError("Директория Ini отсутствует. Не удалось сделать копию.");
				long files_failed;
				CopyFilesUsingList(tree_list, Path.Combine(base_path, "ini"), dest_path, overwrite, true, out files_failed);
				if (files_failed > 0)
					MyMessageBox.ShowWarning(string.Format("Не все файлы были скопированы.\nПропущено файлов: {0}", files_failed));
				return true;
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Копирует файлы Atom из директории Атома в указанную директорию (содержимое директорий
		/// AlloyBase, Doc, HDLL, Ini, Methods, Plugins, Templates, директории Distrib без .exe файлов,
		/// а также файлы, лежащие непосредственно в директории Атома). 
		/// </summary>
		private static bool MakeAtomCopy(string dest_path)
		{
			try
			{
				bool overwrite = false;
				string base_path = AtomPathHelper.AtomDir;
				long files_failed;
				CopyFilesUsingList(MakeAtomDirectoryTreeList(), base_path, dest_path, overwrite, true, out files_failed);
				if (files_failed > 0)
					MyMessageBox.ShowWarning(string.Format("Не все файлы были скопированы.\nПропущено файлов: {0}", files_failed));
				return true;
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
				return false;
			}
		}
		
		/// <summary>
		/// Копирует файлы Bmkhware (<AtomPath>/HDLL) в указанную директорию.
		/// </summary>
		private static bool MakeBmkhwareCopy(string dest_path)
		{
			try
			{
				bool overwrite = false;
				string base_path = AtomPathHelper.AtomDir;
				var tree_list = MakeBmkhwareTreeList();
				if (tree_list == null || tree_list.IsEmpty())
					throw new MyExceptionWarning("Не удалось найти файлы библиотеки Bmkhware.\nОтправка этих данных будет пропущена.");
				long files_failed;
				CopyFilesUsingList(tree_list, base_path, dest_path, overwrite, true, out files_failed);
				if (files_failed > 0)
					MyMessageBox.ShowWarning(string.Format("Не все файлы были скопированы.\nПропущено файлов: {0}", files_failed));
				return true;
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
				return false;
			}
		}


		#endregion


		/// <summary>
		/// Возвращает полный путь к директории (в табличке), который будет использоваться при копировании (Copy) какого-либо типа данных.
		/// </summary>
		private static string GetCopyFilePath(PackState pack_state, DataType data)
		{
			return Path.GetFullPath(Path.Combine(pack_state.Path, data.OutputFileName));
		}

		/// <summary>
		/// Возвращает полный путь к файлу архива (файл в формате ZIP), который будет отправляться.
		/// </summary>
		private static string GetSendFilePath(PackState pack_state, DataType data)
		{
			string retval = Path.GetFullPath(Path.Combine(pack_state.Path, data.OutputFileName));
			if(data.SendZipped)
				retval += ".zip";
			return retval;
		}

		/// <summary>
		/// Копирует список файлов из исходного расположения в указанную директорию, сохраняя структуру директорий.
		/// </summary>
		private static void CopyFilesUsingList(FileTreeList tree_list, string list_base_path, string dest_path, bool overwrite, bool tolerate_copy_errors, out long files_failed)
		{
			// Копируем структуру директорий.
			Directory.CreateDirectory(dest_path);
			foreach (string dir in tree_list.Directories)
			{
				string relative = PathHelper.GetRelativePath(list_base_path, PathHelper.NormalizePath(dir));
				string full_dest = Path.Combine(dest_path, relative);
				try
				{
					// В лог не выводим, так как вызывается часто и нужно только для отладки.
					Directory.CreateDirectory(full_dest);
				}
				catch(Exception)
				{
					// В лог не выводим, так как вызывается часто и нужно только для отладки.
					if (!tolerate_copy_errors)
						throw;
				}
			}

			// Копируем файлы из списка.
			files_failed = 0;
			foreach(string file in tree_list.Files)
			{
				string relative = PathHelper.GetRelativePath(list_base_path, PathHelper.NormalizePath(file));
				string full_dest = Path.Combine(dest_path, relative);
				try
				{
					// В лог не выводим, так как вызывается часто и нужно только для отладки.
					File.Copy(PathHelper.NormalizePath(file), full_dest, overwrite);
				}
				catch(Exception)
				{
					// В лог не выводим, так как вызывается часто и нужно только для отладки.
					if(!tolerate_copy_errors)
						throw;
					else
						++files_failed; // Мы выбрали продолжать при ошибке, потому выясним число ошибок.
				}
			}
		}


		#region Copying old version

		/// <summary>
		/// Копирует файлы и папки, вложенные в from, в dest.
		/// </summary>
		private static void CopyAll(DirectoryInfo from, DirectoryInfo dest, bool overwrite)
		{
			// Защита
			if(String.Compare(from.FullName, dest.FullName, true) == 0)
				throw new Exception("Source directory is the same as target");

			// Проверяем, создана ли директория dest 
			if(!Directory.Exists(dest.FullName))
				Directory.CreateDirectory(dest.FullName);

			foreach(FileInfo fi in from.GetFiles())
				fi.CopyTo(Path.Combine(dest.FullName, fi.Name), overwrite);

			foreach(DirectoryInfo diSourceSubDir in from.GetDirectories())
			{
				DirectoryInfo nextTargetSubDir = dest.CreateSubdirectory(diSourceSubDir.Name);
				CopyAll(diSourceSubDir, nextTargetSubDir, overwrite);
			}
		}

		#endregion


		#endregion


		#region Public methods

		#region Configuration

		/// <summary>
		/// Вызывается при запуске (не сразу после запуска программы, чтобы в любом случае пользователю показалось открытие окна).
		/// </summary>
		public void Config_Initialization()
		{
			config = new Config();
			string config_path = AtomPathHelper.GetConfigPath(OptionsFilename);
			if (File.Exists(config_path))
			{
				try
				{
					config.LoadFromFile(config_path);
				}
				// Unavoidable broad catch
				catch (Exception ex)
				{
					MyMessageBox.ShowError(string.Format("Не удалось загрузить файл конфигурации:\n{0}\n\nОшибка:\n{1}", config_path, ex.Message));
					Config_Save(); //< Перезаписываем файл правильной версией конфигурации.
				}
			}
			else
				Config_Save();
		}

		/// <summary>
		/// Сохраняет файл конфигурации.
		/// </summary>
		public void Config_Save()
		{
			if (config == null)
				return;
			string config_path = AtomPathHelper.GetConfigPath(OptionsFilename);
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(config_path));
				config.SaveToFile(config_path);
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowError(string.Format("Не удалось сохранить файл конфигурации:\n{0}\n\nОшибка:\n{1}", config_path, ex.Message));
			}
		}

		#endregion


		/// <summary>
		/// Возвращает имя пакета без комментария. Комментарий добавится, если указан.
		/// </summary>
		/// <returns>Имя пакета (с отформатированным комментарием, если он указан).</returns>
		public static string GeneratePackName_WithCommentIfNeeded(string comment)
		{
			string tmp_path = AtomPathHelper.TempDir;
			DateTime now = DateTime.Now;
			string name = "AR_" + now.ToString("yyyyMMdd_HHmmss");
			string comment_sanitized = SanitizeCommentForDirname(comment);
			if (!string.IsNullOrEmpty(comment_sanitized))
				name += "_[" + comment_sanitized + "]";
			return name;
		}

		/// <summary>
		/// Вернёт обычный путь к директории пакета (без проверки наличия).
		/// </summary>
		public static string MakePackPath(string pack_name)
		{
			return Path.Combine(AtomPathHelper.TempDir, pack_name);
		}

		/// <summary>
		/// Создаёт полностью новый пакет.
		/// </summary>
		public static void CreateNewPack(BackgroundWorker worker, PackState pack_state, DataStorage data_storage, string xml_system_info, string spd_file)
		{
			try
			{
				Directory.CreateDirectory(pack_state.Path);
				ThrowOnCancellationPending(worker);
				foreach(var item in data_storage.AllData)
				{
					item.CopyFilePath = GetCopyFilePath(pack_state, item); // Копируются как есть
					item.SendFilePath = GetSendFilePath(pack_state, item); // Могут быть заархивированны 		
				}
				ThrowOnCancellationPending(worker);

				// Копируем файл с настройками во временную директорию. (При любом подобном вызове полный путь должен быть определён).
				if (data_storage.SystemInfo.IsChecked && xml_system_info != null)
				{
					File.WriteAllText(data_storage.SystemInfo.CopyFilePath, xml_system_info);
					data_storage.SystemInfo.Done = true; //< Подтверждение выполнения задания.
				}
				ThrowOnCancellationPending(worker);

				// Копируем SPD-файл.
				if(data_storage.SPDFile.IsChecked && !string.IsNullOrEmpty(spd_file) && File.Exists(spd_file))
				{
					// Не требует подтверждения, так как файл уже в исходном формате и размере.
					// SPDFilename пока не меняем, но при прр необходимости всё равно меняем…
					File.Copy(spd_file, data_storage.SPDFile.CopyFilePath, false);
					data_storage.SPDFile.Done = true;
				}
				ThrowOnCancellationPending(worker);

				// Копируем файлы из директории Ini.
				if(data_storage.IniDir.IsChecked && MakeIniCopy(data_storage.IniDir.CopyFilePath))
				{
					ZipFile.CreateFromDirectory(data_storage.IniDir.CopyFilePath, data_storage.IniDir.SendFilePath);
					Directory.Delete(data_storage.IniDir.CopyFilePath, true);
					data_storage.IniDir.Done = true; //< Подтверждение выполнения задания.
				}
				ThrowOnCancellationPending(worker);

				// Копируем файлы из директории Atom.
				if(data_storage.AtomDir.IsChecked && MakeAtomCopy(data_storage.AtomDir.CopyFilePath))
				{
					ZipFile.CreateFromDirectory(data_storage.AtomDir.CopyFilePath, data_storage.AtomDir.SendFilePath);
					Directory.Delete(data_storage.AtomDir.CopyFilePath, true);
					data_storage.AtomDir.Done = true; //< Подтверждение выполнения задания.
				}
				ThrowOnCancellationPending(worker);

				// Копируем файлы библиотек Bmkhware.
				if(data_storage.Bmkhware.IsChecked && MakeBmkhwareCopy(data_storage.Bmkhware.CopyFilePath))
				{
					ZipFile.CreateFromDirectory(data_storage.Bmkhware.CopyFilePath, data_storage.Bmkhware.SendFilePath);
					Directory.Delete(data_storage.Bmkhware.CopyFilePath, true);
					data_storage.Bmkhware.Done = true; //< Подтверждение выполнения задания.
				}
				ThrowOnCancellationPending(worker);

				// Копируем файл crashdump.dmp, если такой есть. 
				if(data_storage.Crashdump.IsChecked)
				{
					string crashdump_filename = GetCrashdumpFilename();
					if(!string.IsNullOrEmpty(crashdump_filename) && File.Exists(crashdump_filename))
					{
						// Не требует подтверждения, так как файл уже в исходном формате и размере.
						File.Copy(crashdump_filename, data_storage.Crashdump.CopyFilePath, false);
						data_storage.Crashdump.Done = true;
					}
				}
				ThrowOnCancellationPending(worker);
				pack_state.WasMade = true;
			}
			catch(Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Отправляет выбранный пакет данных на диск. Имеет смысл вызывать после CreateNewPack.
		/// </summary>
		public static void SendToDisk(BackgroundWorker worker, PackState pack_state, DataStorage data_storage, string location, out string disk_pack_path)
		{
			bool overwrite = false;
			string inp_location = location; // Входной аргумент
			if(string.IsNullOrWhiteSpace(location))
				throw new MyExceptionWarning("Не указана директория для сохранения");
			string dist_dir = Path.GetFullPath(inp_location);
			Directory.CreateDirectory(dist_dir);
			if(!Directory.Exists(dist_dir))
				throw new MyExceptionWarning("Указанная директория для сохранения не существует и её не удалось создать: \n" + dist_dir);

			// Создаём директорию.
			string dest_dirname = Path.Combine(dist_dir, pack_state.Name);
			disk_pack_path = dest_dirname;
			Directory.CreateDirectory(dest_dirname);
			ThrowOnCancellationPending(worker);

			// Копируем файлы.
			foreach(DataType dt in data_storage.AllData)
			{
				if(dt.Done)
				{
					ThrowOnCancellationPending(worker);
					string src_path = dt.SendFilePath;
					string dest_filename = Path.GetFileName(src_path);
					if (dt.ID == data_storage.SPDFile.ID)
						dest_filename = SanitizeAndCropSPDFilename(dest_dirname, pack_state.SPDFilename);
					string dest_path = Path.Combine(dest_dirname, dest_filename);
					File.Copy(src_path, dest_path, overwrite);
				}
			}
			ThrowOnCancellationPending(worker);
			
			// Создаётся отдельный файл.
			File.WriteAllText(Path.Combine(dest_dirname, "comment.txt"), pack_state.Comment);
			ThrowOnCancellationPending(worker);
		}

		/// <summary>
		/// Вызывает отмену фоновой задачи, если указанно запрашивает остановку.
		/// </summary>
		public static void ThrowOnCancellationPending(BackgroundWorker worker)
		{
			if (worker.CancellationPending)
				throw new ProcessingCanceledException();
		}

		/// <summary>
		/// Передаёт данные с использованием MAPI.
		/// </summary>
		public static void SendViaEmail(IntPtr hwnd, BackgroundWorker worker, PackState pack_state, DataStorage data_storage)
		{
			MAPINativeMethods mapi = new MAPINativeMethods();
			foreach(DataType item in data_storage.AllData)
				AddAttachmentIfNeeded(mapi, pack_state, item);
			mapi.AddRecipientTo("reports@support.example");
			ThrowOnCancellationPending(worker);
			string comment_part = string.IsNullOrEmpty(pack_state.Comment) ? "Комментарий пуст." : ("Комментарий: «" + pack_state.Comment + "».");
			int ret = mapi.SendMailPopup(hwnd, "Пакет данных из Атома (" + pack_state.Name + ")", "Данные во вложениях.\n" + comment_part);
			if(ret != 0 && ret != 1)
				throw new MyExceptionWarning("Не удалось отправить письмо через Microsoft MAPI: " + mapi.GetLastError(ret));
		}

		/// <summary>
		/// Добавляет файл во вложения, если его нужно отправлять.
		/// </summary>
		private static bool AddAttachmentIfNeeded(MAPINativeMethods mapi, PackState pack_state, DataType data)
		{ 
			if(!data.Done)
				return false;
			mapi.AddAttachment(data.SendFilePath);
			return true;
		}

		/// <summary>
		/// Отправляет данные на сервер (url из конфигурации), результат передаётся в результирующем аргументе.
		/// </summary>
		public static void SendToServer(BackgroundWorker worker, PackState pack_state, DataStorage data_storage, string url, Action<long, long> update_callback)
		{
			// Создаём MultipartFormDataContent
			MultipartFormDataContent mfdc = new MultipartFormDataContent();

			// Добавляем фиксированные строки с параметрами.
			mfdc.Add(new StringContent("<SERVER_AUTH_TOKEN>", Encoding.UTF8), "auth");
			mfdc.Add(new StringContent("101", Encoding.UTF8), "api_version");
			string comment = pack_state.Comment ?? string.Empty;
			mfdc.Add(new StringContent(comment, Encoding.UTF8), "comment");

			// Добавляем строки заголовок SPD-файла, если отправляем SPD-файл.
			if (data_storage.SPDFile.Done)
			{
				string spd_filename = pack_state.SPDFilename ?? string.Empty;
				mfdc.Add(new StringContent(spd_filename, Encoding.UTF8), "spd_filename");
			}

			// Добавляем каждый файл на отправку.
			foreach (DataType item in data_storage.AllData)
				if (item.Done && item.FileStream != null)
					mfdc.Add(new StreamContent(item.FileStream), item.ID, item.OutputFileName);

			// Прогресс.
			var prog_content = new ProgressableStreamContent(mfdc, 128 * 1024, (sent, total) => update_callback?.Invoke(sent, total));

			// Отправка POST-запроса.
			CancellationTokenSource cts = new CancellationTokenSource();
			var result_task = new HttpClient { Timeout = TimeSpan.FromSeconds(36000) }.PostAsync(url, prog_content, cts.Token).ConfigureAwait(false);
			while (true)
			{
				if (result_task.GetAwaiter().IsCompleted)
					break;
				if (worker.CancellationPending)
				{
					cts.Cancel();
					throw new ProcessingCanceledException();
				}
				// Здесь необходимо, так как при отсутсвии блокировки программа работает без подвисаний,
				// но просто не отвечает на внешние запросы. А если блокировка есть, то фоновая задача почему то не может сразу отменяться.
				Thread.Sleep(100);
			}
			HttpResponseMessage response_message = null;
			try
			{
				response_message = result_task.GetAwaiter().GetResult();
			}
			catch(Exception ex)
			{
				throw new MyExceptionError("Не удалось получить ответ от сервера. Нет связи? (" + ex.Message + ")");
			}
			if (response_message == null)
			{
				throw new MyExceptionError("Не удалось получить ответ от сервера. Нет связи?");
			}
			if (!response_message.IsSuccessStatusCode)
			{
				throw new MyExceptionError(string.Format("Ошибка отправки на сервер: {0} (код: {1})", response_message.ReasonPhrase, response_message.StatusCode));
			}
		}

		/// <summary>
		/// Открывает на чтение общесистемные свойства FileStream, которые выходят при отправке на сервер.
		/// </summary>
		public static void DataStorageFileReadOpenAll(DataStorage data_storage)
		{
			foreach (DataType item in data_storage.AllData)
				if (item.Done)
					item.FileStream = File.OpenRead(item.SendFilePath);
		}

		/// <summary>
		/// Закрывает общесистемные свойства FileStream, которые выходят при отправке на сервер (если они определены).
		/// </summary>
		public static void DataStorageFileReadCloseAll(DataStorage data_storage)
		{
			foreach (DataType item in data_storage.AllData)
			{
				if (item.FileStream != null)
				{
					item.FileStream.Close();
					item.FileStream = null;
				}
			}
		}

		/// <summary>
		/// Пытается удалить пакет. Вернёт true, если получилось сделать это успешно, иначе - false (любая ошибка полагается ошибкой отмены).
		/// NB: Директория должна существовать!
		/// </summary>
		public static bool TryToRemovePackDirectory(string pack_path)
		{
			try
			{
				Directory.Delete(pack_path, true);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		#region Sanitizing

		/// <summary>
		/// Производит замену небезопасных символов в строке, возвращает санитизированную версию строки.
		/// </summary>
		public static string SanitizeFileOrDirectoryName(string str)
		{
			// При развитии имеет смысл сделать разные фукции для замены а для ограничения длины.
			// - <SubstitutionForbidden>
			// Замена запрещённых в Windows символов (обычно это частые неправильно прочитанные с клавиатуры символы)
			// - <SubstitutionForbidden_End>
			// Дефис '-'
			str = Regex.Replace(str, @"[–—:\/|]", "-");
			// Точка '.'
			str = Regex.Replace(str, @"[?*]", ".");

			// Замена любых символов, которые не удовлетворяет выражению.
			// - [^-0-9A-Za-zА-Яа-я ,.'"`_!@#$%^&()~№;]
			// Разрешены только следующие символы:
			// - 0-9
			// - A-Z и А-Я, a-z и а-я
			// - Различные символы пунктуации, кавычки, общезначимые спецсимволы.
			// - Пробелы и дефисы (не обычные минусы или тире).
			str = Regex.Replace(str, @"[^-0-9A-Za-zА-Яа-я ,.'""`_!@#$%^&()~№;]", "");

			// Удаление последовательных повторяющихся запрещённых символов: пробелов и т.д.
			// - [ ]{2,}
			str = Regex.Replace(str, @"[ ]{2,}", " ");

			return str;
		}

		/// <summary>
		/// Возвращает строку комментария, подготовленный для использования для генерации имени пакета,
		/// либо пустую строку, если комментарий пустой.
		/// </summary>
		/// <returns>Санитизированный и отформатированный комментарий (при превышении длины обрезается и дополняется многоточием).</returns>
		public static string SanitizeCommentForDirname(string comment)
		{
			if (string.IsNullOrEmpty(comment))
				return comment;
			string comment_tmp = AtomReportBackend.SanitizeFileOrDirectoryName(comment);
			// Ограничение на длину имени папки: выбиралось 40 на основании заведомо меньшей длиф пути и имени по умолчанию.
			if (comment_tmp.Length > 40)
			{
				// Получаем строку длиной 39 символов.
				comment_tmp = comment_tmp.Substring(0, 39);
				// Если на конце пробел, удаляем еще, чтобы не вызвать проблем.
				comment_tmp = comment_tmp.Trim();
				// Обозначаем многоточием, что это сокращение.
				comment_tmp += "…";
			}
			// Обрезка пробелов в начале и конце.
			comment_tmp = comment_tmp.Trim();
			return comment_tmp;
		}

		/// <summary>
		/// Возвращает (и выполняет все необходимые операции по) нормализованное и обрезанное (если необходимо) имя файла SPD.
		/// Результат sanitized-версии обрезанного имени файла, заполнение, замена расширения и добавлением postfix выполняется в методе,
		/// полученный результат используется для последующего заполнения имени файла и пути к файлу в pack_state.
		/// Результат в пределах допустимой длины пути; если места для имени не остаётся, возвращается null.
		/// </summary>
		public static string SanitizeAndCropSPDFilename(string dir_path, string filename)
		{
			if (string.IsNullOrEmpty(filename))
				return filename; //< Пустой или null входной параметр.
			string dir_path_tmp = dir_path ?? string.Empty;
			string spd_file = SanitizeFileOrDirectoryName(filename);
			spd_file = Path.GetFileNameWithoutExtension(spd_file);
			int modifier_part_length = "spdfile_".Length + ".spd".Length;
			const int max_allowed_path_length = 255;
			int dir_path_length = dir_path_tmp.Length;
			int directory_separator_length;
			directory_separator_length = Path.DirectorySeparatorChar.ToString().Length;
			var max_allowed_part_length = max_allowed_path_length - modifier_part_length - directory_separator_length - dir_path_length;
			if (max_allowed_part_length <= 0)
				return null; //< Строка бессмысленная.
			if (spd_file.Length > max_allowed_part_length)
				// Обрезка
				spd_file = spd_file.Substring(0, max_allowed_part_length);
			// Обрезка конечных пробелов.
			spd_file = spd_file.Trim();
			// Если на конце пробел, удаляем еще, чтобы не вызвать проблем.
			// Если пустая строка, возвращает пустую строку.
			return "spdfile_" + spd_file + ".spd";
		}

		#endregion

		#endregion
	}
}
