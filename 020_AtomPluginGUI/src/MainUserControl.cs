/*
 * Runs as a plugin panel for the host application, reached through a MiddleMan object: it keeps an
 * external program's path, its arguments and a send-mode flag in an XML options file, and on
 * button clicks starts that program and writes data to its standard input through an
 * AtomBinaryStreamer. Settings flow from ATOM_FormFirstTimeCreate into Config_Initialization,
 * which loads or creates the file, then through Config_OnChanged, which saves, pushes the values
 * into the controls and refreshes. Control edits write back into config and repeat that cycle,
 * with SuppressGUIChanges breaking the loop. Each send button checks the path, starts the process
 * and writes the header, then writes nested named brackets of probe, parallel, column, spectrum
 * and kinetic data, and closes the stream and waits for the program to exit. ATOM_SetMiddleMan
 * must run before any send button or support event 82 is handled, since those paths dereference
 * middleMan.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using Stuff;
using AuxiliaryStuffNet;
using AtomPluginNet;
using System.Drawing;
using AtomNET;
using System.Collections.ObjectModel;


namespace AtomPluginGUI
{
	/// <summary>
	/// The host drives this control through the ATOM_* overrides below; the designer region wires
	/// its buttons and boxes to the handlers in the GUI regions.
	/// </summary>
	public class MainUserControl : AtomPluginNetBaseClass
	{
		protected MyExceptionManager myExceptionManager = new MyExceptionManager();
		/// <summary>
		/// Created here and again in Config_Initialization; the control handlers write into it
		/// without a null check, so it must exist before any of them can fire.
		/// </summary>
		protected Config config = new Config();

		/// Значения по умолчанию для переменных.
		protected static readonly string ExternalNameDefault = "Выполнение внешних программ";
		protected static readonly string InternalNameDefault = "RunExternal";
		protected static readonly string OptionsFilename = "RunExternal.xml";
		/// <summary>
		/// Relative to the startup folder; Config_FindFullPath turns it into, e.g.,
		/// &lt;startup&gt;\ini\RunExternal.xml.
		/// </summary>
		protected static readonly string PATH_FILE_OPTIONS_XML = Path.Combine("ini", OptionsFilename);
		/// <summary>
		/// Folder under the startup folder that becomes the working directory of every started
		/// external program.
		/// </summary>
		protected static readonly string PATH_EXTERNAL_SUBDIR = "External";

		/// Указатель на менеджера. 
		private AtomNET.MiddleMan middleMan;

		/// Внутреннее имя плагина.
		protected static readonly string internalName = InternalNameDefault;

		/// Внешнее имя плагина.
		protected string externalName = ExternalNameDefault;

		/// Текст подсказки для кнопки и иконки панели.
		private string panelAtomTooltip = string.Empty;

		/// <summary>
		/// Last visibility reported by the host through ATOM_Plugin_VisibleChanged.
		/// </summary>
		private bool pluginVisible = false;

		/// <summary>
		/// Был ли виден плагин хоть раз?
		/// </summary>
		private bool pluginWasOpenedAtLeastOnce = false;

		/// <summary>
		/// Автозапуск плагина был сделан?
		/// </summary>
		private bool pluginAutorunWasMade = false;

		/// <summary>
		/// Флаг для предотвращения цикликом. Когда мы меняем галочку программно, то пытаемся её сохранить, потом программно сохраняем её на панели, и так до бесконечности.
		/// </summary>
		bool SuppressGUIChanges = false;


		/// <summary>
		/// Sets up names, the designer layout, sizing flags and the thread exception hook; the
		/// settings file is not touched until the host calls ATOM_FormFirstTimeCreate.
		/// </summary>
		public MainUserControl() 
		{
			// ATOM_Plugin_GetExternalName returns the field as initialized, so this assigns the
			// default name to itself and to the tooltip.
			externalName = ATOM_Plugin_GetExternalName();
			panelAtomTooltip = externalName;
			InitializeComponent();

			/// Нет ограничений на минимальный размер вдоль оси.
			AtomModuleAutoSizeHorizontally = false;
			AtomModuleAutoSizeVertically = false;

			/// Перехватываются исключения, возникающие в обычных методах.
			Application.ThreadException += new ThreadExceptionEventHandler(MyExceptionManager.OnThreadException);

			FixControlFlickering();
		}


		#region Методы для АТОМ               


		/// <summary>
		/// Получить внешнее имя плагина для показа в списке плагинов.
		/// </summary>
		/// <returns></returns>
		public override string ATOM_Plugin_GetExternalName()
		{
			return externalName;
		}


		/// <summary>
		/// Внутреннее имя для использования плагином, может не совпадать с именем типа. 
		/// </summary>
		/// <returns></returns>
		public override string ATOM_Plugin_GetInternalName()
		{
			return internalName;
		}


		/// <summary>
		/// Вывод класса мидл-мена в панель.
		/// </summary>
		/// <param name="_middleman">Указатель на постоянное хранилище мидл-мена и его методов.</param>
		public override void ATOM_SetMiddleMan(AtomNET.MiddleMan _middleman)
		{
			// Stored for the event handler and every transmission; all of them call it without a
			// null check.
			this.middleMan = _middleman;
		}


		/// <summary>
		/// Этот метод вызывается один раз при первом создании формы. 
		/// </summary>
		public override void ATOM_FormFirstTimeCreate()
		{
			// Initialization must come first so that config holds the file's values before
			// Config_OnChanged saves them and copies them into the controls.
			Config_Initialization();
			Config_OnChanged();
		}


		/// <summary>
		/// Флаги поведения панели.
		/// </summary>
		public override ulong ATOM_Plugin_GetWindowPluginFlags()
		{
			return 1ul;
		}


		/// <summary>
		/// Метод реагирующий на закрытие панели.
		/// </summary>
		public override void ATOM_OnDestroy()
		{
		}


		/// <summary>
		/// Метод реагирующий на выгрузку панели.
		/// </summary>
		public override void ATOM_PluginUnload()
		{
		}


        /// <summary>
        /// Обработка сообщений окна.
        /// </summary>
        /// <param name="code">Код сообщения.</param>
        /// <param name="pv">Дополнительный параметр.</param>
        /// <returns></returns>
        public override bool ATOM_Event_Window(ulong code, IntPtr pv)
        {
            return true;
        }

        /// <summary>
        /// Обработка сообщений поддержки плагина. 
        /// </summary>
        /// <param name="code"></param>
        /// <param name="pv"></param>
        /// <returns></returns>
        public override bool ATOM_Event_SupportPlugin(ulong code, IntPtr pv)
        {
            // Code 82 starts the plugin through the manager the first time it arrives; later
            // arrivals are acknowledged without starting it again.
            if (code == 82ul)
            {
                if (!pluginAutorunWasMade)
                {
                    // The flag is set before the call, so a repeat of code 82 raised while the
                    // start is running finds it already set.
                    pluginAutorunWasMade = true;
                    middleMan.MAIN_StartPlugin(internalName);
                }

                return true;
            }

            return true;
        }
        /// <summary>
        /// Реакция вкладки на запрос закрытия.
        /// </summary>
        /// <returns></returns>
        public override bool ATOM_FormClosing()
        {
            return true;
        }


        /// <summary>
        /// Метод заполнения структуры данных о изображении и тексте, который будет показываться в списке кнопок.
        /// </summary>
        /// <param name="image">Изображение.</param>
        /// <param name="resource_id">Идентификатор ресурса, если используется.</param>
        /// <param name="tooltip">Текст в подсказке, если нет ресурса на строку.</param>
        /// <returns></returns>
        public override bool ATOM_Plugin_GetPanelButton(out Image image, out int resource_id, out string tooltip)
        {
            image = Properties.Resources.AtomButtonImage;
            // The resource string is parsed as an integer; a non-numeric value makes
            // Convert.ToInt32 throw.
            resource_id = Convert.ToInt32(Properties.Resources.AtomButtonBarID);
            tooltip = panelAtomTooltip;
            return true;
        }


        /// <summary>
        /// Метод реагирующий на скрытие или наоборот. 
        /// </summary>
        public override void ATOM_Plugin_VisibleChanged(bool visible)
        {
            pluginVisible = visible;
            // Set on hide as well as on show, so after any visibility change it stays true.
            pluginWasOpenedAtLeastOnce = true;
        }


        #region  Методы для интеграции Иконок.		
        /// <summary>
        /// Эта функция задаёт категорию иконки. От неё зависит местоположение иконок в системе. 
        /// </summary>
        /// <returns>Категория иконки.</returns>
        public override AtomIconToolbarCategory ATOM_Icon_ToolbarCategory()
        {
            return AtomIconToolbarCategory.Instrument;
        }


        /// <summary>
        /// Эта функция возвращает изображение для иконки.
        /// </summary>
        /// <returns>Иконка для размещения.</returns>
        public override Image ATOM_Icon_GetIcon()
        {
            return Properties.Resources.AtomButtonImage;
        }


        /// <summary>
        /// Эта функция возвращает текст для подсказки иконки.
        /// </summary>
        /// <returns>Текст подсказки.</returns>
        public override string ATOM_Icon_GetTooltip()
        {
            return panelAtomTooltip;
        }
        #endregion

        #endregion

        #region Подписки на Дизайнера Гуя



        private void MainUserControl_Load(object sender, EventArgs e)
		{
		}
		#endregion

		#region Configuration

		/// <summary>
		/// Seeds a fresh Config from the current control values, so a missing file is created with
		/// what the controls show, and a present file overrides those values through LoadFromFile.
		/// </summary>
		private void Config_Initialization()
		{
			config = new Config();

			/// Client data.
			config.ExternalApplicationPath = textBoxApplicationPath.Text;
			config.ExternalApplicationArguments = textBoxApplicationArguments.Text;
			config.SendSpectraViaOneCall = checkBoxSettingsSendSpectraViaOneCall.Checked;

			/// Read options file.
			string fullPath = Config_FindFullPath();
			// A missing file is written at once from the seeded values and nothing is read.
			if (!File.Exists(fullPath)) 
			{
				Config_Save();
				return;
			}

			/// Read file.
			try
			{
				config.LoadFromFile(fullPath);
			}
			catch (Exception exc)
			{
				MessageBox.Show("Не удалось загрузить файл конфигурации:\n" + fullPath + "\n\nОшибка:\n" + exc.Message);
				// After a failed load the file is overwritten with whatever the object holds at
				// that point, so the next start reads a file this code wrote.
				Config_Save();
			}
		}

		/// <summary>
		/// Save errors are shown in a message box and swallowed, so callers such as
		/// Config_OnChanged go on to update the controls.
		/// </summary>
		private void Config_Save()
		{
			if (config == null)
				return;

			string fullPath = Config_FindFullPath();

			try
			{
				config.SaveToFile(fullPath);
			}
			catch (Exception exc)
			{
				MessageBox.Show
				(
					"Не удалось сохранить файл конфигурации:\n" + fullPath + "\n\n" +
					"Ошибка:\n" + exc.Message
				);
			}
		}

		/// <summary>
		/// Copies config into the controls; setting Text and Checked raises the change handlers,
		/// which return early while SuppressGUIChanges is true instead of writing back and saving
		/// again.
		/// </summary>
		private void ConfigToGUI()
		{
			if (config == null)
				return;

            /// Suspend layout
            SuppressGUIChanges = true;
			SuspendLayout();

			try
			{
				/// Changed Ui
				textBoxApplicationPath.Text = config.ExternalApplicationPath;
				textBoxApplicationArguments.Text = config.ExternalApplicationArguments;
				checkBoxSettingsSendSpectraViaOneCall.Checked = config.SendSpectraViaOneCall;
			}
			finally
			{
				/// Resume with ~SuppressGUIChanges
				SuppressGUIChanges = false;
				ResumeLayout();
			}
		}

		/// <summary>
		/// Runs after first creation and after each control edit, so every keystroke in either text
		/// box rewrites the options file and copies the same values back into the controls.
		/// </summary>
		private void Config_OnChanged()
		{
			/// Сохранить файл настроек
			Config_Save();

			/// Передать настройки в GUI
			ConfigToGUI();

			/// Обновить GUI
			GUI_UpdateAll();
		}

		#endregion

		#region Utils

		/// <summary>
		/// Example: with the startup folder at &lt;startup&gt;, the result is
		/// &lt;startup&gt;\ini\RunExternal.xml; the ini folder is not created here.
		/// </summary>
		private static string Config_FindFullPath()
		{
			string exePath = FindFullExePath();
			string optionsFullPath = Path.Combine(exePath, PATH_FILE_OPTIONS_XML);
			return optionsFullPath;
		}
		private static string FindExternalSubdir()
		{
			string exePath = FindFullExePath();
			string relPath = Path.Combine(exePath, PATH_EXTERNAL_SUBDIR);
			// GetFullPath normalizes the combined path before it becomes the working directory in
			// StartTransmission.
			string fullPath = Path.GetFullPath(relPath);
			return fullPath;
		}

		private static string FindFullExePath()
		{
			string result = Path.GetFullPath(Application.StartupPath);
			return result;
		}

		#endregion


		#region GUI для внешних классов
		private void GUI_UpdatePanelTooltip()
		{
		}


		/// <summary>
		/// Layout is suspended around the refresh so several control updates cause a single layout
		/// pass.
		/// </summary>
		private void GUI_UpdateAll()
		{
			SuspendLayout();

			/// panel tooltip
			GUI_UpdatePanelTooltip();

			ResumeLayout();
		}

		#endregion


		#region GUI
		private void buttonExit_Click(object sender, EventArgs e)
		{
			// Asks the host, through the manager and by internal name, to stop this plugin.
			middleMan.MAIN_StopPlugin(internalName);
		}

		/// <summary>
		/// Replaces '.' or ',' with the current culture's decimal separator, so either key types a
		/// separator the control can parse; with ',' as the culture separator, a typed '.' becomes
		/// ','.
		/// </summary>
		void numericUpDown_CustomMode_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
				e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
		}

		#endregion



		#region Transmission

		/// <summary>
		/// Written right after the stream header by every transmission; a null current file path is
		/// sent as an empty string, so the Filename field is always present.
		/// </summary>
		private static void SendGeneralHeaderData(AtomBinaryStream.AtomBinaryStreamer abs, AtomNET.MiddleMan middleMan)
		{
			abs.SendString("FormatVersion", "20230131");
			abs.SendString("Filename", middleMan.MAIN_GetCurrentFilePath() ?? string.Empty);
		}

		/// <summary>
		/// Writes one parallel's sections in this order: Probe, Parallel, Column if the kinetic
		/// column exists, Spectrum if the table has one, and Kinetic only when spectrum, kinetic
		/// and column are all found. If the probe or parallel ID does not resolve, nothing is
		/// written.
		/// </summary>
		private static void SendSpectrumData(AtomBinaryStream.AtomBinaryStreamer abs, AtomNET.MiddleMan middleMan, int parallel_id, int probe_id, int current_kinetic_columnid)
		{
			TProbe parallel = middleMan.DATAITEM_GetProbeByID(parallel_id);
			TProbe probe = middleMan.DATAITEM_GetProbeByID(probe_id);
			if (parallel == null || probe == null) return;

			/// Cache some commonly used vars
			string parallel_xml = middleMan.STORAGE_GetXML_FromParallel(parallel.ID, 1329);
			// Both lookups were checked above, so the throwing null guards in these two writers do
			// not fire here.
			_SendProbeDesc(abs, probe);
			_SendParallelDesc(abs, parallel, parallel_xml);

			TColumn column = middleMan.TABLE_Get_ColumnByID(current_kinetic_columnid);
			if (column != null) _SendColumnDesc(abs, column);

			TSPE_Net spe = middleMan.SPE_Get_FromTable(parallel_id, probe_id, true);
			if (spe != null) _SendSpe(abs, spe);

			/// Send kinetic
			TKinetics_Net kin = spe != null ? spe.GetKinetic(current_kinetic_columnid) : null;
			// The kinetic is taken from spe and scaled by its SPDMax, so this must run before
			// spe.Destroy below.
			if (spe != null && kin != null && column != null) _SendKinetic(abs, kin, spe.SPDMax, column);

			// Releases the spectrum object once both the Spectrum and Kinetic sections are
			// written.
			if (spe != null) spe.Destroy();
			spe = null;
		}

		static void _SendProbeDesc(AtomBinaryStream.AtomBinaryStreamer abs, TProbe probe)
		{
			if (probe == null) throw new ArgumentNullException("probe");
			abs.SendBracketBegin("Probe");
			abs.SendInt("ID", probe.ID);
			abs.SendString("Name", probe.Name);
			abs.SendBracketEnd();
		}

		static void _SendParallelDesc(AtomBinaryStream.AtomBinaryStreamer abs, TProbe parallel, string parallel_xml)
		{
			if (parallel == null) throw new ArgumentNullException("parallel");
			abs.SendBracketBegin("Parallel");
			abs.SendInt("ID", parallel.ID);
			abs.SendString("Name", parallel.Name);
			abs.SendString("XML", parallel_xml);
			abs.SendBracketEnd();
		}

		static void _SendColumnDesc(AtomBinaryStream.AtomBinaryStreamer abs, TColumn column)
		{
			if (column == null) throw new ArgumentNullException("column");
			abs.SendBracketBegin("Column");
			abs.SendInt("ID", column.ID);
			abs.SendString("Title", column.Title);
			abs.SendBracketEnd();
		}

		/// <summary>
		/// Writes kinetic settings and sizes, then the whole kinetic as one flat array in
		/// time-major order: index = x * DiodesLength + y. Example: 3 time points by 4 diodes gives
		/// 12 values, and x = 2, y = 1 lands at index 9.
		/// </summary>
		static void _SendKinetic(AtomBinaryStream.AtomBinaryStreamer abs, TKinetics_Net kinetic, int spd_max, TColumn column)
		{
			if (kinetic == null) throw new ArgumentNullException("kinetic");
			abs.SendBracketBegin("Kinetic");
			abs.SendInt("DiodesStart", kinetic.GetDiodesStart());
			abs.SendFloat("PeakPos", kinetic.GetPeakPos());
			abs.SendInt("LineID", kinetic.GetLineID());
			abs.SendInt("ScintillationType", column.KineticSettings.ScintillationType);
			abs.SendDouble("IntensityBound", column.KineticSettings.IntensityBound);
			abs.SendInt("TimeLength", kinetic.GetCount());
			abs.SendInt("DiodesLength", kinetic.GetDiodesLength());

			int xLength = kinetic.GetCount();
			int yDiodes = kinetic.GetDiodesLength();
			int totalLength = xLength * yDiodes;
			// With zero time points or zero diodes the Data array is left out but the bracket is
			// still closed.
			if (totalLength > 0)
			{
				var allData = new double[totalLength];
				for (int x = 0; x < xLength; x++)
				{
					int[] kinSpectrum = kinetic.GetKineticSpectrum(x);
					if (kinSpectrum == null) return;
					if (kinSpectrum.Length != yDiodes) return;
					for (int y = 0; y < yDiodes; y++)
					{
						double intensityAsDouble = 0;
						int intensityAsInt32 = kinSpectrum[y];
						if (intensityAsInt32 != TSPE_Net.SpdNoData)
						{
							// The overload bit is masked off and the raw value becomes a
							// percentage of spd_max: raw 250 with spd_max 1000 gives 25.0. No-data
							// samples stay 0.
							double intensity = ((double)(intensityAsInt32 & ~TSPE_Net.SpdOverload)) / ((double)spd_max) * 100;
							intensityAsDouble = intensity;
						}
						allData[x * yDiodes + y] = intensityAsDouble;
					}
				}
				abs.SendArray_Doubles("Data", allData);
			}
			abs.SendBracketEnd();
		}

		/// <summary>
		/// Writes spectrum metadata and then four parallel arrays of NumLines * NumDiodesInLine
		/// entries each, nested in a Data bracket inside the Spectrum bracket.
		/// </summary>
		static void _SendSpe(AtomBinaryStream.AtomBinaryStreamer abs, TSPE_Net spe)
		{
			if (spe == null) return;
			abs.SendBracketBegin("Spectrum");
			abs.SendInt("NumLines", spe.NumLines);
			abs.SendInt("NumDiodesInLine", spe.NumDiodesInLine);
			abs.SendInt("SPDMax", spe.SPDMax);
			abs.SendInt("Exposition", spe.Exposition);
			abs.SendLong("Time", spe.Time);
			abs.SendInt("NumSPE", spe.NumSPE);
			abs.SendInt("NumSums", spe.NumSums);
			abs.SendInt("RealRead", spe.RealRead);
			abs.SendInt("SPDMax", spe.SPDMax);
			abs.SendInt("WLPow", spe.WLPow);
			abs.SendLong("WLTime", spe.WLTime);
			abs.SendBool("HasProfiling", spe.HasProfiling);
			// If either count is zero, totalLength is zero, the loop does not run and no division
			// by diodesPerCrystal happens.
			int totalLength = spe.NumLines * spe.NumDiodesInLine;
			var wavelengths = new double[totalLength];
			var intensities = new double[totalLength];
			var crystals = new byte[totalLength];
			var flags = new byte[totalLength];
			double spdMax = spe.SPDMax;
			int diodesPerCrystal = spe.NumDiodesInLine;
			for (int i = 0; i < totalLength; i++)
			{
				double wavelength = spe.GetWavelength(i);
				// A missing wavelength is replaced by the diode index, so the Wavelengths array
				// never holds NaN.
				if (double.IsNaN(wavelength)) wavelength = i;
				wavelengths[i] = wavelength;
				// The crystal number is the line index: with 512 diodes per line, diode 1030
				// belongs to crystal 2.
				crystals[i] = (byte)((i) / diodesPerCrystal);
				int val32 = spe.GetIntensityAsInt32(i);
				if (val32 == TSPE_Net.SpdNoData)
				{
					intensities[i] = 0.0;
					// Flags: 2 means no data with intensity 0, 1 means the overload bit was set, 0
					// means a normal reading.
					flags[i] = 2;
				}
				else
				{
					bool overflow = (val32 & TSPE_Net.SpdOverload) != 0;
					// Same scaling as the kinetic data: overload bit cleared, then a percentage of
					// SPDMax.
					double intensity = ((val32) & ~(TSPE_Net.SpdOverload)) / spdMax * 100;
					intensities[i] = intensity;
					flags[i] = (byte)(overflow ? 1 : 0);
				}
			}
			abs.SendBracketBegin("Data");
			abs.SendArray_Doubles("Wavelengths", wavelengths);
			abs.SendArray_Doubles("Intensities", intensities);
			abs.SendArray_Bytes("Crystals", crystals);
			abs.SendArray_Bytes("Flags", flags);
			abs.SendBracketEnd();
			// Closes Data and then Spectrum, matching the two brackets opened in this method.
			abs.SendBracketEnd();
		}

		/// <summary>
		/// For each probe, writes a Probe bracket and, for each of its parallels that has a table
		/// spectrum, a Parallel bracket with one Column entry per column of the current bookmark
		/// holding intensity, active state, concentration and peak overflow.
		/// </summary>
		private static void SendAllParalells(AtomBinaryStream.AtomBinaryStreamer abs, AtomNET.MiddleMan middleMan)
		{
			var probesList = middleMan.DATAITEM_Get_ProbeCollection(2); //Probe:= 2 Probes Collection )
			int numSpectra = 0;
			foreach (var atomProbe in probesList)
			{
				var parallelsList = middleMan.DATAITEM_GetParallelsOfProbeID(atomProbe.ID);
				abs.SendBracketBegin("Probe");
				abs.SendString("ProbeName", atomProbe.Name);
				foreach (var atomParallel in parallelsList)
				{
					// The spectrum only decides whether the parallel is written; none of its data
					// is sent here.
					var singlePurePolyParallelSpe = middleMan.SPE_Get_FromTable(atomParallel.ID, atomParallel.ParentID, true);
					if (singlePurePolyParallelSpe != null)
					{
						abs.SendBracketBegin("Parallel");
						abs.SendString("ParallelName", atomParallel.Name);
						if (singlePurePolyParallelSpe != null)
						{
							TColumnCollection columns = middleMan.COLUMN_Get_Columns_OfCurrentBookmark();
							if (columns == null) continue;
							foreach (TColumn col in columns)
							{
								abs.SendBracketBegin("Column");
								abs.SendInt("ColumnID", col.ID);
								double? intensity = middleMan.TABLE_GetIntensity(col.ID, atomParallel.ID);
								// A missing intensity is sent as 0.0, so the receiver cannot tell
								// it from a measured zero.
								if (!intensity.HasValue) intensity = 0.0;
								abs.SendDouble("Intensity", intensity.Value);
								byte active = 0;
								TCell cell = col.GetCellByDataID(atomParallel.ID);
								// A column counts as active for this parallel only when a cell
								// exists for it and is not disabled.
								if (cell != null && !cell.IsDisabled) active = 1;
								abs.SendByte("Active", active);
								int el = middleMan.COLUMN_Get_Element(col.ID);
								// The concentration is looked up for the probe and the column's
								// element, so every parallel of a probe gets the same value.
								double? coc = middleMan.TABLE_GetCOC(atomProbe.ID, el);
								if (!coc.HasValue) coc = 0.0;
								abs.SendDouble("Concentration", coc.Value);
								bool? peakOverflowed = middleMan.TABLE_IsPeakOverflowed(col.ID, atomParallel.ID);
								// Sent only when known, so the receiver must accept Column entries
								// without this field.
								if (peakOverflowed.HasValue) abs.SendBool("IsPeakOverflowed", peakOverflowed.Value);

                                abs.SendBracketEnd();
							}
						}
						abs.SendBracketEnd();
						numSpectra++;
					}
				}
				abs.SendBracketEnd();
			}
		}

		/// <summary>
		/// Writes the Columns bracket only when both the column list and the element table are
		/// available; otherwise nothing is written.
		/// </summary>
		private static void SendAllColumns(AtomBinaryStream.AtomBinaryStreamer abs, AtomNET.MiddleMan middleMan)
		{
			var columns = middleMan.COLUMN_Get_Columns_OfCurrentBookmark();
			if (columns == null) return;
			var periodicTable = middleMan.ELEM_GetAllElements();
			if (periodicTable == null) return;
			abs.SendBracketBegin("Columns");
			foreach (var col in columns)
			{
				SendColumn(abs, middleMan, periodicTable, col);
			}
			abs.SendBracketEnd();
		}

		/// <summary>
		/// Writes one column's line data; a column whose line cannot be found is skipped entirely,
		/// with no empty bracket.
		/// </summary>
		private static void SendColumn(AtomBinaryStream.AtomBinaryStreamer abs, AtomNET.MiddleMan middleMan, TElementCollection periodicTable, TColumn column)
		{
			var line = middleMan.COLUMN_Get_LineFromColumn(column);
			if (line == null) return;
			abs.SendBracketBegin("Column");
			abs.SendInt("ColumnID", column.ID);
			int elementIndex = middleMan.COLUMN_Get_Element(column.ID);
			abs.SendInt("ElementIndex", elementIndex);
			var element = periodicTable.FindFromNumber(elementIndex);
			if (element != null)
			{
				abs.SendString("ElementShortName", element.ShortName);
			}
			abs.SendDouble("Wavelength", line.WL);
			abs.SendString("WavelengthString", line.WavelengthString);
			abs.SendInt("Precision", line.Precision);
			// A NaN database intensity is sent as 0.
			double intensity = double.IsNaN(line.Intensity) ? 0 : line.Intensity;
			abs.SendDouble("DatabaseIntensity", intensity);
			abs.SendInt("DatabaseIonizationDegree", line.IonizationDegree);
			abs.SendBracketEnd();
		}

		private static void SendKinetic(AtomBinaryStream.AtomBinaryStreamer abs, TKinetics_Net kinetic)
		{

		}

		#endregion

		#region GUI
		/// <summary>
		/// Edits made by the user update config and trigger a save and refresh; edits made by
		/// ConfigToGUI return here at once.
		/// </summary>
		private void textBoxApplicationPath_TextChanged(object sender, EventArgs e)
		{
			if (SuppressGUIChanges) return;
			config.ExternalApplicationPath = textBoxApplicationPath.Text;
			Config_OnChanged();
		}

		private void textBoxApplicationArguments_TextChanged(object sender, EventArgs e)
		{
			if (SuppressGUIChanges) return;
			config.ExternalApplicationArguments = textBoxApplicationArguments.Text;
			Config_OnChanged();
		}

		/// <summary>
		/// Empty or whitespace text is returned unchanged so CheckAppPathAndWarn can warn about it.
		/// A relative path is resolved against the process's current directory, not the External
		/// folder used as the child's working directory. Invalid path characters make GetFullPath
		/// throw, which the button handlers catch.
		/// </summary>
		private string GetAppPath()
		{
			string path = textBoxApplicationPath.Text;
			if (string.IsNullOrWhiteSpace(path)) return path;
			string result = Path.GetFullPath(path);
			return result;
		}
		private string GetAppArguments()
		{
			return textBoxApplicationArguments.Text;
		}

		/// <summary>
		/// Shows a warning and returns false for an empty path or a file that does not exist;
		/// callers then abort without starting anything.
		/// </summary>
		static bool CheckAppPathAndWarn(string app_path)
		{
			if (string.IsNullOrWhiteSpace(app_path))
			{
				MyMessageBox.ShowWarning("Укажите относительный или абсолютный путь до исполняемого файла, который будет запущен для передачи данных.");
				return false;
			}
			if (!File.Exists(app_path))
			{
				MyMessageBox.ShowWarning("Указанный файл для запуска не существует.\n\nУкажите относительный или абсолютный путь до существующего исполняемого файла.");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Shell execute must be off for standard input to be redirected. The streamer wraps the
		/// child's input, and the header and version go first, before any Send call.
		/// </summary>
		void StartTransmission(string app_path, string app_arguments, out Process proc, out AtomBinaryStream.AtomBinaryStreamer abs)
		{
			proc = new Process();
			proc.StartInfo.UseShellExecute = false;
			proc.StartInfo.WorkingDirectory = FindExternalSubdir();
			proc.StartInfo.FileName = app_path;
			proc.StartInfo.Arguments = app_arguments;
			proc.StartInfo.RedirectStandardInput = true;
			proc.Start();

			abs = new AtomBinaryStream.AtomBinaryStreamer(proc.StandardInput);
			abs.SendHeaderAndVersion();
		}

		void FinishTransmission(Process proc)
		{
			// Closing the input ends the data the child reads; WaitForExit then blocks the UI
			// thread until the external program exits.
			proc.StandardInput.Close();
			proc.WaitForExit();
		}

		/// <summary>
		/// Sends the general header, then the Columns section, then every probe and parallel, all
		/// to one started process.
		/// </summary>
		private void buttonSendWholeTable_Click(object sender, EventArgs e)
		{
			try
			{
				string app_path = GetAppPath();
				if (!CheckAppPathAndWarn(app_path))
					return;

				Process proc;
				AtomBinaryStream.AtomBinaryStreamer abs;
				StartTransmission(app_path, GetAppArguments(), out proc, out abs);
				SendGeneralHeaderData(abs, middleMan);
				SendAllColumns(abs, middleMan);
				SendAllParalells(abs, middleMan);
				FinishTransmission(proc);
			}
			catch (Exception exc)
			{
				MyMessageBox.ShowException(exc);
			}
		}

		/// <summary>
		/// Sends the spectrum for the table's current parallel, probe and column selection.
		/// </summary>
		private void buttonSendCurrentSpectrum_Click(object sender, EventArgs e)
		{
			try
			{
				string app_path = GetAppPath();
				if (!CheckAppPathAndWarn(app_path))
					return;

				Process proc;
				AtomBinaryStream.AtomBinaryStreamer abs;
				StartTransmission(app_path, GetAppArguments(), out proc, out abs);
				SendGeneralHeaderData(abs, middleMan);
				int atomParallel_id = middleMan.TABLE_DataItem_Get_CurrentSelectedID();
				int atomProbe_id = middleMan.TABLE_Get_CurrentProbeID();
				int current_kinetic_columnid = middleMan.TABLE_Get_CurrentColumnID();
				SendSpectrumData(abs, middleMan, atomParallel_id, atomProbe_id, current_kinetic_columnid);
				FinishTransmission(proc);
			}
			catch (Exception exc)
			{
				MyMessageBox.ShowException(exc);
			}
		}

		private void buttonSendAllParallels_Click(object sender, EventArgs e)
		{
			try
			{
				string app_path = GetAppPath();
				if (!CheckAppPathAndWarn(app_path))
					return;

				// With the option on, one process gets every parallel, each inside its own
				// ParallelData bracket. With it off, each parallel gets its own process, header
				// and wait, one after another. The kinetic column is read once, so all parallels
				// use the same column.
				if (config.SendSpectraViaOneCall)
				{
					Process proc;
					AtomBinaryStream.AtomBinaryStreamer abs;
					StartTransmission(app_path, GetAppArguments(), out proc, out abs);
					SendGeneralHeaderData(abs, middleMan);
					int current_kinetic_columnid = middleMan.TABLE_Get_CurrentColumnID();
					var probesList = middleMan.DATAITEM_Get_ProbeCollection(2); //Probe:= 2 Probes Collection )
					foreach (var atomProbe in probesList)
					{
						var parallelsList = middleMan.DATAITEM_GetParallelsOfProbeID(atomProbe.ID);
						foreach (var atomParallel in parallelsList)
						{
							// The bracket is written even when SendSpectrumData finds nothing, so
							// the receiver can get empty ParallelData entries.
							abs.SendBracketBegin("ParallelData");
							int parallel_id = atomParallel.ID;
							int probe_id = atomProbe.ID;
							SendSpectrumData(abs, middleMan, parallel_id, probe_id, current_kinetic_columnid);
							abs.SendBracketEnd();
						}
					}
					FinishTransmission(proc);
				}
				else
				{
					int current_kinetic_columnid = middleMan.TABLE_Get_CurrentColumnID();
					var probesList = middleMan.DATAITEM_Get_ProbeCollection(2); //Probe:= 2 Probes Collection )
					foreach (var atomProbe in probesList)
					{
						var parallelsList = middleMan.DATAITEM_GetParallelsOfProbeID(atomProbe.ID);
						foreach (var atomParallel in parallelsList)
						{
							int parallel_id = atomParallel.ID;
							int probe_id = atomProbe.ID;
							Process proc;
							AtomBinaryStream.AtomBinaryStreamer abs;
							StartTransmission(app_path, GetAppArguments(), out proc, out abs);
							SendGeneralHeaderData(abs, middleMan);
							SendSpectrumData(abs, middleMan, parallel_id, probe_id, current_kinetic_columnid);
							FinishTransmission(proc);
						}
					}
				}
			}
			catch (Exception exc)
			{
				MyMessageBox.ShowException(exc);
			}
		}

		/// <summary>
		/// Follows the same suppression rule as the text box handlers.
		/// </summary>
		private void checkBoxSettingsSendSpectraViaOneCall_CheckedChanged(object sender, EventArgs e)
		{
			if (SuppressGUIChanges) return;
			config.SendSpectraViaOneCall = checkBoxSettingsSendSpectraViaOneCall.Checked;
			Config_OnChanged();
		}
		#endregion

		#region Designer

		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableMain;
		private CheckBox checkBoxSettingsSendSpectraViaOneCall;
		private TableLayoutPanel tableControls;
		private TextBox textBoxApplicationPath;
		private Label label2;
		private Label label1;
		private Label label3;
		private TextBox textBoxApplicationArguments;
		private ImageList imageListButtons;
		private TableLayoutPanel tableButtons;
		private Button buttonSendCurrentSpectrum;
		private Button buttonSendWholeTable;
		private Button buttonSendAllParallels;
		private Label label4;

		/// <summary>
		/// Disposes the designer container, which owns the image list, before the base class
		/// dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: texts, positions and images come from the resource file; the event
		/// wiring at the end of each block ties the buttons, boxes and checkbox to their handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUserControl));
			this.tableMain = new TableLayoutPanel();
			this.tableButtons = new TableLayoutPanel();
			this.buttonSendCurrentSpectrum = new Button();
			this.imageListButtons = new ImageList(this.components);
			this.buttonSendWholeTable = new Button();
			this.buttonSendAllParallels = new Button();
			this.tableControls = new TableLayoutPanel();
			this.label2 = new Label();
			this.label1 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.textBoxApplicationPath = new TextBox();
			this.textBoxApplicationArguments = new TextBox();
			this.checkBoxSettingsSendSpectraViaOneCall = new CheckBox();
			this.tableMain.SuspendLayout();
			this.tableButtons.SuspendLayout();
			this.tableControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableMain
			// 
			resources.ApplyResources(this.tableMain, "tableMain");
			this.tableMain.Controls.Add(this.tableControls, 0, 0);
			this.tableMain.Controls.Add(this.tableButtons, 0, 1);
			this.tableMain.Name = "tableMain";
			// 
			// tableButtons
			// 
			resources.ApplyResources(this.tableButtons, "tableButtons");
			this.tableButtons.Controls.Add(this.buttonSendCurrentSpectrum, 0, 0);
			this.tableButtons.Controls.Add(this.buttonSendWholeTable, 0, 1);
			this.tableButtons.Controls.Add(this.buttonSendAllParallels, 1, 0);
			this.tableButtons.Name = "tableButtons";
			// 
			// buttonSendCurrentSpectrum
			// 
			resources.ApplyResources(this.buttonSendCurrentSpectrum, "buttonSendCurrentSpectrum");
			this.buttonSendCurrentSpectrum.ImageList = this.imageListButtons;
			this.buttonSendCurrentSpectrum.Name = "buttonSendCurrentSpectrum";
			this.buttonSendCurrentSpectrum.UseVisualStyleBackColor = true;
			this.buttonSendCurrentSpectrum.Click += new EventHandler(this.buttonSendCurrentSpectrum_Click);
			// 
			// imageListButtons
			// 
			this.imageListButtons.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
			this.imageListButtons.TransparentColor = Color.Transparent;
			this.imageListButtons.Images.SetKeyName(0, "execute");
			// 
			// buttonSendWholeTable
			// 
			resources.ApplyResources(this.buttonSendWholeTable, "buttonSendWholeTable");
			this.tableButtons.SetColumnSpan(this.buttonSendWholeTable, 2);
			this.buttonSendWholeTable.ImageList = this.imageListButtons;
			this.buttonSendWholeTable.Name = "buttonSendWholeTable";
			this.buttonSendWholeTable.UseVisualStyleBackColor = true;
			this.buttonSendWholeTable.Click += new EventHandler(this.buttonSendWholeTable_Click);
			// 
			// buttonSendAllParallels
			// 
			resources.ApplyResources(this.buttonSendAllParallels, "buttonSendAllParallels");
			this.buttonSendAllParallels.ImageList = this.imageListButtons;
			this.buttonSendAllParallels.Name = "buttonSendAllParallels";
			this.buttonSendAllParallels.UseVisualStyleBackColor = true;
			this.buttonSendAllParallels.Click += new EventHandler(this.buttonSendAllParallels_Click);
			// 
			// tableControls
			// 
			resources.ApplyResources(this.tableControls, "tableControls");
			this.tableControls.Controls.Add(this.checkBoxSettingsSendSpectraViaOneCall, 0, 6);
			this.tableControls.Controls.Add(this.label2, 0, 0);
			this.tableControls.Controls.Add(this.label1, 0, 2);
			this.tableControls.Controls.Add(this.label3, 0, 3);
			this.tableControls.Controls.Add(this.label4, 0, 5);
			this.tableControls.Controls.Add(this.textBoxApplicationPath, 0, 1);
			this.tableControls.Controls.Add(this.textBoxApplicationArguments, 0, 4);
			this.tableControls.Name = "tableControls";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = SystemColors.ControlDark;
			this.label1.Name = "label1";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.ForeColor = SystemColors.ControlDark;
			this.label4.Name = "label4";
			// 
			// textBoxApplicationPath
			// 
			resources.ApplyResources(this.textBoxApplicationPath, "textBoxApplicationPath");
			this.textBoxApplicationPath.Name = "textBoxApplicationPath";
			this.textBoxApplicationPath.TextChanged += new EventHandler(this.textBoxApplicationPath_TextChanged);
			// 
			// textBoxApplicationArguments
			// 
			resources.ApplyResources(this.textBoxApplicationArguments, "textBoxApplicationArguments");
			this.textBoxApplicationArguments.Name = "textBoxApplicationArguments";
			this.textBoxApplicationArguments.TextChanged += new EventHandler(this.textBoxApplicationArguments_TextChanged);
			// 
			// checkBoxSettingsSendSpectraViaOneCall
			// 
			resources.ApplyResources(this.checkBoxSettingsSendSpectraViaOneCall, "checkBoxSettingsSendSpectraViaOneCall");
			this.checkBoxSettingsSendSpectraViaOneCall.Name = "checkBoxSettingsSendSpectraViaOneCall";
			this.checkBoxSettingsSendSpectraViaOneCall.UseVisualStyleBackColor = true;
			this.checkBoxSettingsSendSpectraViaOneCall.CheckedChanged += new EventHandler(this.checkBoxSettingsSendSpectraViaOneCall_CheckedChanged);
			// 
			// MainUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableMain);
			this.DoubleBuffered = true;
			this.Name = "MainUserControl";
			this.Load += new EventHandler(this.MainUserControl_Load);
			this.tableMain.ResumeLayout(false);
			this.tableMain.PerformLayout();
			this.tableButtons.ResumeLayout(false);
			this.tableButtons.PerformLayout();
			this.tableControls.ResumeLayout(false);
			this.tableControls.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
