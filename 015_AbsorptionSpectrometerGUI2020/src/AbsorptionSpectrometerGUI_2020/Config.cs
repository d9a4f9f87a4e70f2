using System;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Xml.Linq;
using XMLAdvanced_Net;

namespace AbsorptionSpectrometerGUI_2020
{
    //Структура содержит значения всех настроек программы. 
    //Коэффициенты (а не значения!) ПИД-регулятора .
    //Каждый коэффициент ПИД-рег. задается пользователем в строках на форме DevID
    //Коэфф-ты ПИД-регулятора передаются изпередается из DevID, коэффициенты сохраняются в файл конфигурации
    public class Config
    {
        //Версии формата файла конфигурации. Значения используются только для совместимости
        public static readonly int FormatVersion_1 = 1;  //Версия формата "Файл конфигурации". Опции: все столбцы вычислений включены
        public static readonly int FormatVersion_2 = 2;  //Версия формата "Файл конфигурации". Опции: отображать сырые данные
        public static readonly int FormatVersion_3 = 3;  //Версия формата "Файл конфигурации". Опции: аттачить температуру к спектру
        public static readonly int FormatVersion_4 = 4;  //Версия формата "Файл конфигурации". 
        public static readonly int FormatVersion_5 = 5;  //Версия формата "Файл конфигурации". Управление столбцами на странице с графиками  
        public static readonly int FormatVersion_6 = 6;  //Версия формата "Файл конфигурации". Управление столбцами на странице с графиками  
        public static readonly int CurrentFormatVersion = FormatVersion_6;

        public bool
            AutoOpenOnMeasurementStart = true,                  //Автоматически открывать окно с результатами измерения
            SaveRawDataLogs,                                    //сохранять сырые данные
            AttachTemperatureToSpectrum,                        //аттачить использованную в измерении температуру к спектру       
            HideColumnPWMLimit,                                 // Отображать столбец PWM Limit, да/нет (true/false)
            HideColumnFreqDiv,                                  // Отображать столбец count F/div, да/нет (true/false)
            CuvetteCyclesMonitoring;                            // опция отключения\включения учета циклов кюветы, да/нет (true/false)
        
        //Коэффициенты калибровки ШИМ.
        public decimal//В калибровочном файле хранятся 4 числа x0,x1,x2,x3: T0,T1,T2,T3. Запись в файле настроек параметров выполняется с помощью SettingsData.SaveAllSettings()
            PWM_Coeff_T0,                               //x0
            PWM_Coeff_T1 = 1,                           //x1
            PWM_Coeff_T2,                               //x2
            PWM_Coeff_T3,                               //x3
            SpeedToPWM_Coeff_S0,                        //x0
            SpeedToPWM_Coeff_S1 = 1,                    //x1
            SpeedToPWM_Coeff_S2,                        //x2
            SpeedToPWM_Coeff_S3;                        //x3

        public int
            PWM_TemperatureSwitch = 400,                //температура (в градусах К), при которой происходит переключение коэффициентов x0,x1,x2,x3 для ШИМ = x0(t) + x1(t)*T + x2(t)*T^2 + x3(t)*T^3 + Pid
            MaxIntegral = 100,                          //максимальное значение (в штуках делений, 100 ед. = 50 град. К), которое может принять инт. состав. в ПИД-рег.? Пусть пока будет 100.
            CuvetteCyclesUsed,                          // пройденные ксеноновой лампой циклы
            CuvetteCyclesLifetime = 1000;                // количество циклов безопасной работы ксеноновой лампы
         

        //Создает объект, заполняет его дефолтными значениями
        public Config()
        {
        }

        //Создает копию данного объекта
        public Config Clone()
        {
            return (Config)this.MemberwiseClone();
        }

        //Сохраняет конфигурацию в файл
        public void SaveToFile(string filepath)
        {
            try
            {
                var doc = new XMLAdvancedNet();
                doc.SetRaw("version", CurrentFormatVersion);
                doc.SetRaw("program/name", "AbsorptionGUI");
                doc.SetRaw("options/auto_open_on_measurement_start", AutoOpenOnMeasurementStart);
                doc.SetRaw("options/save_raw_data_logs", SaveRawDataLogs);
                doc.SetRaw("options/attach_temperature_to_spectrum", AttachTemperatureToSpectrum);
                doc.SetRaw("options/max_integral", MaxIntegral);
                doc.SetRaw("options/hide_column_pwm_limit", HideColumnPWMLimit); 
                doc.SetRaw("options/hide_column_freq_div", HideColumnFreqDiv); 
                doc.SetRaw("stats/cuvette_cycles_used", CuvetteCyclesUsed);
                doc.SetRaw("stats/cuvette_cycles_lifetime", CuvetteCyclesLifetime);
                doc.SetRaw("stats/cuvette_cycles_monitoring", CuvetteCyclesMonitoring);
                doc.SetRaw("pwm_calibration/temperature_switch", this.PWM_TemperatureSwitch);
                doc.SetRaw("pwm_calibration/coeff/t0", Convert.ToDouble(this.PWM_Coeff_T0));    //Записываем в файл
                doc.SetRaw("pwm_calibration/coeff/t1", Convert.ToDouble(this.PWM_Coeff_T1));    //Записываем в файл
                doc.SetRaw("pwm_calibration/coeff/t2", Convert.ToDouble(this.PWM_Coeff_T2));    //Записываем в файл
                doc.SetRaw("pwm_calibration/coeff/t3", Convert.ToDouble(this.PWM_Coeff_T3));    //Записываем в файл
                doc.SetRaw("pwm_calibration/speed_to_pwm_coeff/s0", Convert.ToDouble(this.SpeedToPWM_Coeff_S0));    //Записываем в файл
                doc.SetRaw("pwm_calibration/speed_to_pwm_coeff/s1", Convert.ToDouble(this.SpeedToPWM_Coeff_S1));    //Записываем в файл
                doc.SetRaw("pwm_calibration/speed_to_pwm_coeff/s2", Convert.ToDouble(this.SpeedToPWM_Coeff_S2));    //Записываем в файл
                doc.SetRaw("pwm_calibration/speed_to_pwm_coeff/s3", Convert.ToDouble(this.SpeedToPWM_Coeff_S3));    //Записываем в файл
                var docXML = XDocument.Parse(doc.SaveMainToString());
                docXML.Save(filepath);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        //Загружает конфигурацию из файла
        public void LoadFromFile(string filepath)
        {
            try
            {
                var doc = new XMLAdvancedNet();
                var content = File.ReadAllText(filepath);
                doc.LoadFromStringUnrooted(content, string.Empty);
                var version = doc.GetInt("version");
                if (version > CurrentFormatVersion) throw new Exception("Файл конфигурации имеет неподдерживаемую версию: " + version);
                AutoOpenOnMeasurementStart = doc.GetBool("options/auto_open_on_measurement_start");
                if (version >= FormatVersion_2) SaveRawDataLogs = doc.GetBool("options/save_raw_data_logs");
                if (version >= FormatVersion_3) AttachTemperatureToSpectrum = doc.GetBool("options/attach_temperature_to_spectrum");
                if (version >= FormatVersion_4) MaxIntegral = doc.GetInt("options/max_integral");
                PWM_TemperatureSwitch = doc.GetInt("pwm_calibration/temperature_switch");               //темп.переключения из файла настроек
                PWM_Coeff_T0 = Convert.ToDecimal(doc.GetDouble("pwm_calibration/coeff/t0")); //коэфф pwm_t0 из файла настроек
                PWM_Coeff_T1 = Convert.ToDecimal(doc.GetDouble("pwm_calibration/coeff/t1")); //коэфф pwm_t1 из файла настроек
                PWM_Coeff_T2 = Convert.ToDecimal(doc.GetDouble("pwm_calibration/coeff/t2")); //коэфф pwm_t2 из файла настроек
                PWM_Coeff_T3 = Convert.ToDecimal(doc.GetDouble("pwm_calibration/coeff/t3")); //коэфф pwm_t3 из файла настроек
                if (version >= FormatVersion_4) SpeedToPWM_Coeff_S0 = Convert.ToDecimal(doc.GetDouble("pwm_calibration/speed_to_pwm_coeff/s0")); //коэфф speed_s0 из файла настроек
                if (version >= FormatVersion_4) SpeedToPWM_Coeff_S1 = Convert.ToDecimal(doc.GetDouble("pwm_calibration/speed_to_pwm_coeff/s1")); //коэфф speed_s1 из файла настроек
                if (version >= FormatVersion_4) SpeedToPWM_Coeff_S2 = Convert.ToDecimal(doc.GetDouble("pwm_calibration/speed_to_pwm_coeff/s2")); //коэфф speed_s2 из файла настроек
                if (version >= FormatVersion_4) SpeedToPWM_Coeff_S3 = Convert.ToDecimal(doc.GetDouble("pwm_calibration/speed_to_pwm_coeff/s3")); //коэфф speed_s3 из файла настроек
                if (version >= FormatVersion_5) HideColumnPWMLimit = doc.GetBool("options/hide_column_pwm_limit");
                if (version >= FormatVersion_5) HideColumnFreqDiv = doc.GetBool("options/hide_column_freq_div");
                if (version >= FormatVersion_6) CuvetteCyclesUsed = doc.GetInt("stats/cuvette_cycles_used");
                if (version >= FormatVersion_6) CuvetteCyclesLifetime = doc.GetInt("stats/cuvette_cycles_lifetime");
                if (version >= FormatVersion_6) CuvetteCyclesMonitoring = doc.GetBool("stats/cuvette_cycles_monitoring");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        //Предназначение перевода decimal <> string в два этапа - точность вычислений
        /// </summary>
        protected string DecimalToString(decimal d)
        {
            return SettingsStuff.SettingsXMLNumberFormater.ToStr(d);
        }

        protected decimal StringToDecimal(string s)
        { 
            object d = 0m;
            SettingsStuff.SettingsXMLNumberFormater.FromStr(s, ref d);
            return (decimal)d;
        }
    }
}
