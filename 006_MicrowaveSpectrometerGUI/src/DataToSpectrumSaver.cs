/*
 * Adds the spectrometer's context to the spectrum in the host's current storage. The XML is
 * fetched from the MiddleMan with 1329 and loaded into an XMLAdvancedNet tree. The method, service
 * settings, and latest sensor and generator readings are added under spe/microwave_spectrometer,
 * and the result is written back with the same 1329. Each source is optional, and its group is
 * left out when it is null or invalid. Any failure to get, parse or store the XML is raised as an
 * ApplicationException.
 */
using System;
using System.Text;
using AtomNET;
using XMLAdvanced_Net;
using HardwareDevice_Microwave;

namespace MicrowaveSpectrometerGUI
{
    class DataToSpectrumSaver
    {
        /// <summary>
        /// Only middleman is required; method, settings and status may each be null. settings is
        /// also what supplies the mirror calibrations for physical positions.
        /// </summary>
        public static void SaveDataToSpectrumSPD (MiddleMan middleman, MicrowaveMethod method, ServiceSettings settings, MicrowaveStatus status)
        {
            if (middleman == null)
            {
                throw new System.ApplicationException("MiddleMan is not initialized");
            }

            string xml_string;
            // The same 1329 is passed to the put call at the end, so the read and the write stay
            // paired only while both use this value.
            xml_string = middleman.STORAGE_GetXML_FromCurrentStorage(1329);
            if (String.IsNullOrEmpty(xml_string))
            {
                throw new System.ApplicationException("Could not get XML from current storage");
            }

            // Загружаем полученный XML в XmlAdvancedNet
            XMLAdvancedNet xml = new XMLAdvancedNet();
            // On a failed load the tree is destroyed before the exception is thrown.
            if (!xml.LoadFromString(xml_string, string.Empty, false, false))
            {
                xml.Destroy();
                throw new System.ApplicationException("Failed to init XMLAdvancedNet with the XML of current storage");
            }

            // Method values are written only when MicrowaveMethod.IsValid accepts the method;
            // otherwise the whole method group is left out of the spectrum.
            if (MicrowaveMethod.IsValid(method))
            {
                xml.SetRaw("spe/microwave_spectrometer/method/general/PumpSpeed", method.PumpSpeed);
                xml.SetRaw("spe/microwave_spectrometer/method/general/TakeTime", method.TakeTime);
                xml.SetRaw("spe/microwave_spectrometer/method/general/TakeTurbo", method.TakeTurbo);
                xml.SetRaw("spe/microwave_spectrometer/method/general/WashingTime", method.WashingTime);
                xml.SetRaw("spe/microwave_spectrometer/method/general/WashingTurbo", method.WashingTurbo);
                xml.SetRaw("spe/microwave_spectrometer/method/general/StabilizingTime", method.StabilizingTime);
                xml.SetRaw("spe/microwave_spectrometer/method/general/PumpAutoStop", method.PumpAutoStop);

                xml.SetRaw("spe/microwave_spectrometer/method/plasma/Power", method.Power);
                xml.SetRaw("spe/microwave_spectrometer/method/plasma/FlowSpeed_Plasma", method.FlowSpeed_Plasma);
                // Tag names are part of the saved format and differ from the property names.
                // FlowSpeed_Auxiliary is written as FlowSpeed_Intermediate,
                // FlowSpeed_NebulizerGeneralSpeed as FlowSpeed_Nebulizer, and UseAuxiliaryAir as
                // UseIntermediateAir, so renaming either side changes what saved spectra contain.
                xml.SetRaw("spe/microwave_spectrometer/method/plasma/FlowSpeed_Intermediate", method.FlowSpeed_Auxiliary);
                xml.SetRaw("spe/microwave_spectrometer/method/plasma/FlowSpeed_Nebulizer", method.FlowSpeed_NebulizerGeneralSpeed);
                xml.SetRaw("spe/microwave_spectrometer/method/plasma/UseNebulizerAr", method.UseNebulizerAr);
                xml.SetRaw("spe/microwave_spectrometer/method/plasma/UseIntermediateAir", method.UseAuxiliaryAir);

                xml.SetRaw("spe/microwave_spectrometer/method/plasma_view/UseAxial", method.MirrorUseAxial);
                xml.SetRaw("spe/microwave_spectrometer/method/plasma_view/StepsAxial", method.MirrorPositionStepsAxial);
                xml.SetRaw("spe/microwave_spectrometer/method/plasma_view/StepsRadial", method.MirrorPositionStepsRadial);

                // Physical mirror positions need the axial and radial calibrations from the
                // service settings, so without settings only raw step counts are saved. With From
                // 0, To 1000, StepSize 0.01 and ZeroValue 200, 500 steps is written as 3.00.
                if (settings != null)
                {
                    xml.SetRaw("spe/microwave_spectrometer/method/plasma_view/PhysAxial", MirrorCalibration.ConvertStepsToPhys(settings.MirrorCalibrationAxial, method.MirrorPositionStepsAxial));
                    xml.SetRaw("spe/microwave_spectrometer/method/plasma_view/PhysRadial", MirrorCalibration.ConvertStepsToPhys(settings.MirrorCalibrationRadial, method.MirrorPositionStepsRadial));
                }
            }

            if (settings != null)
            {
                xml.SetRaw("spe/microwave_spectrometer/servicesettings/burning/flow_plasma", settings.Burning_FlowPlasma);

                // The seven burning valve flags become one dot-separated string of 1s and 0s. For
                // example, true, false, false, true, false, false, false gives "1.0.0.1.0.0.0".
                // Burning_Valves must hold at least seven entries or the indexing throws.
                System.Text.StringBuilder sb2 = new System.Text.StringBuilder(10);
                sb2.Append(settings.Burning_Valves[0] ? "1" : "0"); sb2.Append(".");
                sb2.Append(settings.Burning_Valves[1] ? "1" : "0"); sb2.Append(".");
                sb2.Append(settings.Burning_Valves[2] ? "1" : "0"); sb2.Append(".");
                sb2.Append(settings.Burning_Valves[3] ? "1" : "0"); sb2.Append(".");
                sb2.Append(settings.Burning_Valves[4] ? "1" : "0"); sb2.Append(".");
                sb2.Append(settings.Burning_Valves[5] ? "1" : "0"); sb2.Append(".");
                sb2.Append(settings.Burning_Valves[6] ? "1" : "0");
                xml.SetRaw("spe/microwave_spectrometer/servicesettings/burning/valves", sb2.ToString());

                // A limit whose check flag is off is written as zero. A zero in the spectrum can
                // therefore mean either a disabled check or a limit that really is zero, as with
                // the default Burning_Limit_FlowNebulizer.
                decimal burn_flow_plasma = settings.CheckLimits.Burning_Check_FlowPlasma ? settings.CheckLimits.Burning_Limit_FlowPlasma : System.Decimal.Zero;
                xml.SetRaw("spe/microwave_spectrometer/servicesettings/blocks/burning/flow_plasma_limit", burn_flow_plasma);

                decimal burn_flow_nebulizer = settings.CheckLimits.Burning_Check_FlowNebulizer ? settings.CheckLimits.Burning_Limit_FlowNebulizer : System.Decimal.Zero;
                xml.SetRaw("spe/microwave_spectrometer/servicesettings/blocks/burning/flow_nebulizer_limit", burn_flow_nebulizer);

                decimal burn_flow_auxiliary = settings.CheckLimits.Burning_Check_FlowAuxiliary ? settings.CheckLimits.Burning_Limit_FlowAuxiliary : System.Decimal.Zero;
                xml.SetRaw("spe/microwave_spectrometer/servicesettings/blocks/burning/flow_auxiliary_limit", burn_flow_auxiliary);

                decimal work_flow_plasma = settings.CheckLimits.Working_Check_FlowPlasma ? settings.CheckLimits.Working_Limit_FlowPlasma : System.Decimal.Zero;
                xml.SetRaw("spe/microwave_spectrometer/servicesettings/blocks/working/flow_plasma_limit", work_flow_plasma);

                decimal work_flow_nebulizer = settings.CheckLimits.Working_Check_FlowNebulizer ? settings.CheckLimits.Working_Limit_FlowNebulizer : System.Decimal.Zero;
                xml.SetRaw("spe/microwave_spectrometer/servicesettings/blocks/working/flow_nebulizer_limit", work_flow_nebulizer);

                decimal work_flow_auxiliary = settings.CheckLimits.Working_Check_FlowAuxiliary ? settings.CheckLimits.Working_Limit_FlowAuxiliary : System.Decimal.Zero;
                xml.SetRaw("spe/microwave_spectrometer/servicesettings/blocks/working/flow_auxiliary_limit", work_flow_auxiliary);

                xml.SetRaw("spe/microwave_spectrometer/servicesettings/vezuvii/use", settings.UseVezuvii);
                xml.SetRaw("spe/microwave_spectrometer/servicesettings/vezuvii/magnetron/burning_time", settings.MagnetronBurningTime);
                xml.SetRaw("spe/microwave_spectrometer/servicesettings/vezuvii/magnetron/burning_power", settings.MagnetronBurningPower);
                xml.SetRaw("spe/microwave_spectrometer/servicesettings/vezuvii/magnetron/working_power", settings.MagnetronWorkingPower);
            }

            // Sensor values are written only when a status with a Sensors block is given. Flows
            // and converted temperatures are rounded to two decimals; the photodiode and the T3–T7
            // and UF3–UF7 values are stored as read.
            if (status != null && status.Sensors != null)
            {
                xml.SetRaw("spe/microwave_spectrometer/measurements/flow_plasma", PlasmaSettingsConverter.MyDecimalRoundForXML(status.Sensors.FlowPlasma, 2));
                xml.SetRaw("spe/microwave_spectrometer/measurements/flow_nebulizer", PlasmaSettingsConverter.MyDecimalRoundForXML(status.Sensors.FlowNebulizer, 2));
                xml.SetRaw("spe/microwave_spectrometer/measurements/flow_auxiliary", PlasmaSettingsConverter.MyDecimalRoundForXML(status.Sensors.FlowAuxiliary, 2));
                // The temperatures are not stored as raw ADC values: each is converted by
                // ConvertAdcTemperatureForXML first and then rounded.
                xml.SetRaw("spe/microwave_spectrometer/measurements/temperature_magnetron", PlasmaSettingsConverter.MyDecimalRoundForXML(PlasmaSettingsConverter.ConvertAdcTemperatureForXML(status.Sensors.AdcThermoMagnetron), 2));
                xml.SetRaw("spe/microwave_spectrometer/measurements/temperature_resonator", PlasmaSettingsConverter.MyDecimalRoundForXML(PlasmaSettingsConverter.ConvertAdcTemperatureForXML(status.Sensors.AdcThermoResonator), 2));
                xml.SetRaw("spe/microwave_spectrometer/measurements/temperature_waveguide", PlasmaSettingsConverter.MyDecimalRoundForXML(PlasmaSettingsConverter.ConvertAdcTemperatureForXML(status.Sensors.AdcThermoWaveguide), 2));
                xml.SetRaw("spe/microwave_spectrometer/measurements/photodiode", status.Sensors.PhotoDiode);

                xml.SetRaw("spe/microwave_spectrometer/measurements/adcT3", status.Sensors.TempAdcT3);
                xml.SetRaw("spe/microwave_spectrometer/measurements/adcT4", status.Sensors.TempAdcT4);
                xml.SetRaw("spe/microwave_spectrometer/measurements/adcT5", status.Sensors.TempAdcT5);
                xml.SetRaw("spe/microwave_spectrometer/measurements/adcT6", status.Sensors.TempAdcT6);
                xml.SetRaw("spe/microwave_spectrometer/measurements/adcT7", status.Sensors.TempAdcT7);
                xml.SetRaw("spe/microwave_spectrometer/measurements/uF3", status.Sensors.TempUF3);
                xml.SetRaw("spe/microwave_spectrometer/measurements/uF4", status.Sensors.TempUF4);
                xml.SetRaw("spe/microwave_spectrometer/measurements/uF5", status.Sensors.TempUF5);
                xml.SetRaw("spe/microwave_spectrometer/measurements/uF6", status.Sensors.TempUF6);
                xml.SetRaw("spe/microwave_spectrometer/measurements/uF7", status.Sensors.TempUF7);
            }

            // Generator current, voltage, power and PowerOld are rounded to whole numbers. They
            // are written whenever a Vezuvii block is present, independently of the sensor block.
            if (status != null && status.Vezuvii != null)
            {
                xml.SetRaw("spe/microwave_spectrometer/measurements/generator/current", PlasmaSettingsConverter.MyDecimalRoundForXML(status.Vezuvii.Current, 0));
                xml.SetRaw("spe/microwave_spectrometer/measurements/generator/voltage", PlasmaSettingsConverter.MyDecimalRoundForXML(status.Vezuvii.Voltage, 0));
                xml.SetRaw("spe/microwave_spectrometer/measurements/generator/power", PlasmaSettingsConverter.MyDecimalRoundForXML(status.Vezuvii.Power, 0));
                xml.SetRaw("spe/microwave_spectrometer/measurements/generator/power_old", PlasmaSettingsConverter.MyDecimalRoundForXML(status.Vezuvii.PowerOld, 0));
            }

            // The tree is serialised from the spe root and written back; a false result from the
            // put becomes an exception, so the caller learns the spectrum was not updated.
            string xml_string_to_save = xml.SaveToString("spe");
            xml.Destroy();
            if (!middleman.STORAGE_PutXML_ToCurrentStorage(1329, xml_string_to_save))
            {
                throw new System.ApplicationException("Failed to save modified XMLAdvancedNet to the current storage");
            }
        }

    }
}
