using System;
using SettingsStuff;
using System.IO;
using System.Xml.Linq;
using XMLAdvanced_Net;

namespace StarterGUI
{
    public class Config
    {
        /// <summary>
        /// Флаг: спрашивать перед началом измерения
        /// </summary>
        public Boolean AskBeforeMeasurement = false;

        /// <summary>
        /// Флаг: сохранять спектры в выбранную таблицу
        /// </summary>
        public Boolean SaveSpectraToTable = true;

        /// <summary>
        /// Флаг: экспортировать данные спектров в файлы
        /// </summary>
        public Boolean ExportSpectrumData = false;

        /// <summary>
        /// Версия 1. первоначальная версия формата
        /// </summary>
        public static readonly int FormatVersion_1 = 1;

        /// <summary>
        /// Версия 2. Добавлен флаг ExportSpectrumData
        /// </summary>
        public static readonly int FormatVersion_2 = 2;

        /// <summary>
        /// Версия 3. Добавлены флаги IgnoreMeasurementErrors и MoveProbesToDatabase, параметр MoveProbesToDatabase_LeaveProbes.
        /// </summary>
        public static readonly int FormatVersion_3 = 3;

        /// <summary>
        /// Версия 4. Добавлены флаги DocumentChanging_Use и DocumentChanging_MeasurementsCount
        /// </summary>
        public static readonly int FormatVersion_4 = 4;

        /// <summary>
        /// Текущая версия формата
        /// </summary>
        public static readonly int CurrentFormatVersion = FormatVersion_4;

        /// <summary>
        /// В случае ошибки продолжать работу
        /// </summary>
        public Boolean IgnoreMeasurementErrors = true;

        /// <summary>
        /// Автоматически перемещать пробы в архив
        /// </summary>
        public Boolean MoveProbesToDatabase = false;

        /// <summary>
        /// Количество минут между измерениями
        /// </summary>
        public int DelayMinutes = 0;

        /// <summary>
        /// Количество секунд между измерениями
        /// </summary>
        public int DelaySeconds = 10;

        /// <summary>
        /// Использовать список проб для выбора входного образца
        /// </summary>
        public Boolean Mode_UseProbeList = true;

        /// <summary>
        /// Автоматически разделить пробу на подпробы для проведения параллельных измерений
        /// </summary>
        public Boolean ModeSimple_AutoDivideToProbes = false;

        /// <summary>
        /// Количество параллельных измерений при автоматическом разделении пробы
        /// </summary>
        public int ModeSimple_AutoDivideParallelsCount = 4;

        /// <summary>
        /// Количество оставшихся на последней параллели проб при Move Probes to Database
        /// </summary>
        public int MoveProbesToDatabase_LeaveProbes = 0;

        /// <summary>
        /// Количество проб на один этап. Режим Probes
        /// </summary>
        public int ModeProbes_ProbesCount = 4;

        /// <summary>
        /// Количество параллельных измерений на одну пробу. Режим Probes
        /// </summary>
        public int ModeProbes_ParallelsCount = 4;

        /// <summary>
        /// Смена документов. Проводить измерения.
        /// </summary>
        public Boolean DocumentChanging_Use = false;

        /// <summary>
        /// Смена документов. Количество измерений за одну смену.
        /// </summary>
        public Int32 DocumentChanging_MeasurementsCount = 10;

        /// <summary>
        /// Конструктор
        /// </summary>
        public Config()
        {
        }

        /// <summary>
        /// Делает копию объекта конфигурации
        /// </summary>
        /// <returns></returns>
        public Config Clone()
        {
            Config conf = this.MemberwiseClone() as Config;
            return conf;
        }

        /// <summary>
        /// Сохраняет конфигурацию в файле
        /// </summary>
        /// <param name="filepath">Путь к файлу</param>
        public void SaveToFile(String filepath)
        {
            try
            {
                XMLAdvancedNet xl = new XMLAdvancedNet();

                xl.SetRaw("version", CurrentFormatVersion);

                xl.SetRaw("options/ask_before_measurement", this.AskBeforeMeasurement);
                xl.SetRaw("options/save_spectra_to_table", this.SaveSpectraToTable);
                xl.SetRaw("options/export_spectrum_data", this.ExportSpectrumData);

                xl.SetRaw("options/ignore_measurement_errors", this.IgnoreMeasurementErrors);
                xl.SetRaw("options/move_probes_to_database", this.MoveProbesToDatabase);
                xl.SetRaw("options/move_probes_to_database_leave_probes", this.MoveProbesToDatabase_LeaveProbes);

                xl.SetRaw("options/use_probe_list", this.Mode_UseProbeList);

                xl.SetRaw("interval/delay_minutes", this.DelayMinutes);
                xl.SetRaw("interval/delay_seconds", this.DelaySeconds);

                xl.SetRaw("mode_simple/auto_divide_to_probes", this.ModeSimple_AutoDivideToProbes);
                xl.SetRaw("mode_simple/auto_divide_parallels_count", this.ModeSimple_AutoDivideParallelsCount);

                xl.SetRaw("mode_probes/probes_count", this.ModeProbes_ProbesCount);
                xl.SetRaw("mode_probes/parallels_count", this.ModeProbes_ParallelsCount);

                xl.SetRaw("document_changing/use", this.DocumentChanging_Use);
                xl.SetRaw("document_changing/measurements_count", this.DocumentChanging_MeasurementsCount);

                String text = xl.SaveMainToString();
                XDocument xdoc = XDocument.Parse(text);
                xdoc.Save(filepath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        /// <summary>
        /// Читает конфигурацию из файла
        /// </summary>
        /// <param name="filepath">Путь к файлу</param>
        public void LoadFromFile(String filepath)
        {
            try
            {
                String text = System.IO.File.ReadAllText(filepath);
                XMLAdvancedNet xl = new XMLAdvancedNet();

                xl.LoadFromStringUnrooted(text, String.Empty);

                Int32 version = xl.GetInt("version");

                if (version > CurrentFormatVersion)
                {
                    String s = String.Format("Файл конфигурации имеет неподдерживаемую версию: {0}", version);
                    throw new Exception(s);
                }

                this.AskBeforeMeasurement = xl.GetBool("options/ask_before_measurement");
                this.SaveSpectraToTable = xl.GetBool("options/save_spectra_to_table");
                this.Mode_UseProbeList = xl.GetBool("options/use_probe_list");

                this.DelayMinutes = xl.GetInt("interval/delay_minutes");
                this.DelaySeconds = xl.GetInt("interval/delay_seconds");

                this.ModeSimple_AutoDivideToProbes = xl.GetBool("mode_simple/auto_divide_to_probes");
                this.ModeSimple_AutoDivideParallelsCount = xl.GetInt("mode_simple/auto_divide_parallels_count");

                this.ModeProbes_ProbesCount = xl.GetInt("mode_probes/probes_count");
                this.ModeProbes_ParallelsCount = xl.GetInt("mode_probes/parallels_count");

                if (version >= FormatVersion_2)
                {
                    this.ExportSpectrumData = xl.GetBool("options/export_spectrum_data");
                }

                if (version >= FormatVersion_3)
                {
                    this.IgnoreMeasurementErrors = xl.GetBool("options/ignore_measurement_errors");
                    this.MoveProbesToDatabase = xl.GetBool("options/move_probes_to_database");
                    this.MoveProbesToDatabase_LeaveProbes = xl.GetInt("options/move_probes_to_database_leave_probes");
                }

                if (version >= FormatVersion_4)
                {
                    this.DocumentChanging_Use = xl.GetBool("document_changing/use");
                    this.DocumentChanging_MeasurementsCount = xl.GetInt("document_changing/measurements_count");
                }

            }
            catch (Exception)
            {
                throw;
            }

        }

        protected String DecimalToString(Decimal d)
        {
            String s = SettingsXMLNumberFormater.ToStr(d);
            return s;
        }

        protected Decimal StringToDecimal(String s)
        {
            Object obj = (Object)(Decimal)0.0M;
            SettingsXMLNumberFormater.FromStr(s, ref obj);
            Decimal d = (Decimal)obj;
            return d;
        }

        
    }
}
