/*
 * Copies the current ICP method, the device service settings and live readings into the XML that
 * storage holds for the current spectrum. The method reads that XML for the ICP device id, edits
 * it with path-addressed SetRaw calls, and writes the whole text back under the same id, so both
 * storage calls must see the same current storage. Each of method, settings and status is
 * optional: when one is invalid or null, its nodes are not written and stay as they were loaded.
 * Any failure to read, parse or store ends in an ApplicationException.
 */
using AtomNET;
using AuxiliaryStuffNet;
using HardwareDevice_ICP;
using System;
using System.Linq;
using System.Text;
using Stuff;
using XMLAdvanced_Net;

namespace ICPSpectrometerGUI
{
	class DataToSpectrumSaver
	{
		/// <summary>
		/// The storage key for both the read and the write-back, so the edited XML goes back to the
		/// slot it came from.
		/// </summary>
		private const int DeviceId_ICP = 1329;

		/// <summary>
		/// Only middleman must be non-null. A method that fails ICPMethod.IsValid, a null settings
		/// or a null status just skips its own sections.
		/// </summary>
		public static void SaveDataToSpectrumSPD(MiddleMan middleman, ICPMethod method, ServiceSettings settings, ICPStatus status)
		{
			if (middleman is null)
				throw new ApplicationException("MiddleMan is not initialized");

			// Загружаем XML из спектра
			string spectrum_xml = middleman.STORAGE_GetXML_FromCurrentStorage(DeviceId_ICP);
			// A null or empty string from storage is treated the same as a failed read.
			if (string.IsNullOrEmpty(spectrum_xml))
				throw new ApplicationException("Could not get XML from current storage");

			// Подгружаем его в одыркю с XML документом
			XMLAdvancedNet xml_doc = new XMLAdvancedNet();
			// On a parse failure the document object is destroyed before throwing, so it is
			// released on this error path.
			if (!xml_doc.LoadFromString(spectrum_xml, string.Empty, false, false))
			{
				xml_doc.Destroy();
				throw new ApplicationException("Failed to init XMLAdvancedNet with the XML of current storage");
			}

			// Method nodes are written only for a valid method; otherwise whatever method values
			// the spectrum already held are kept.
			if (ICPMethod.IsValid(method))
			{
				// Заполнить значения --- МЕТОД ---
				xml_doc.SetRaw("spe/icp_spectrometer/method/pump/TwoPumpsMode_Use", method.TwoPumpsMode_Use);

				// Два насоса
				if (method.TwoPumpsMode_Use)
				{
					xml_doc.SetRaw("spe/icp_spectrometer/method/pump/two_pumps/Pump1_StartSpeed", method.TwoPumpsMode_Pump1_StartSpeed);
					xml_doc.SetRaw("spe/icp_spectrometer/method/pump/two_pumps/Pump1_FinishSpeed", method.TwoPumpsMode_Pump1_FinishSpeed);
					xml_doc.SetRaw("spe/icp_spectrometer/method/pump/two_pumps/Pump2_StartSpeed", method.TwoPumpsMode_Pump2_StartSpeed);
					xml_doc.SetRaw("spe/icp_spectrometer/method/pump/two_pumps/Pump2_FinishSpeed", method.TwoPumpsMode_Pump2_FinishSpeed);
				}
				// Обычный режим
				else
				{
					xml_doc.SetRaw("spe/icp_spectrometer/method/pump/normal/PumpSpeed", method.PumpSpeed);
					xml_doc.SetRaw("spe/icp_spectrometer/method/pump/normal/TakeTime", method.TakeTime);
					xml_doc.SetRaw("spe/icp_spectrometer/method/pump/normal/TakeTurbo", method.TakeTurbo);
					xml_doc.SetRaw("spe/icp_spectrometer/method/pump/normal/WashingTime", method.WashingTime);
					xml_doc.SetRaw("spe/icp_spectrometer/method/pump/normal/WashingTurbo", method.WashingTurbo);
					xml_doc.SetRaw("spe/icp_spectrometer/method/pump/normal/StabilizingTime", method.StabilizingTime);
					xml_doc.SetRaw("spe/icp_spectrometer/method/pump/normal/PumpAutoStop", method.PumpAutoStop);
				}

				xml_doc.SetRaw("spe/icp_spectrometer/method/plasma/Power", method.Power);
				xml_doc.SetRaw("spe/icp_spectrometer/method/plasma/FlowSpeed_Plasma", method.FlowSpeed_Plasma);       // Потоки газов
				xml_doc.SetRaw("spe/icp_spectrometer/method/plasma/FlowSpeed_Auxiliary", method.FlowSpeed_Auxiliary);
				xml_doc.SetRaw("spe/icp_spectrometer/method/plasma/FlowSpeed_Nebulizer", method.FlowSpeed_Nebulizer);
				xml_doc.SetRaw("spe/icp_spectrometer/method/plasma/UseOpticsBlow", method.UseOpticsBlow);
				xml_doc.SetRaw("spe/icp_spectrometer/method/plasma/UseAuxiliaryO2", method.UseAuxiliaryO2);

				// Mirror positions are written in raw motor steps first; the physical values below
				// need the calibration from settings.
				xml_doc.SetRaw("spe/icp_spectrometer/method/plasma_view/UseAxial", method.MirrorUseAxial);
				xml_doc.SetRaw("spe/icp_spectrometer/method/plasma_view/StepsAxial", method.MirrorPositionStepsAxial);
				xml_doc.SetRaw("spe/icp_spectrometer/method/plasma_view/StepsRadial", method.MirrorPositionStepsRadial);
				// Each physical value comes from MirrorCalibration.ConvertStepsToPhys, which
				// clamps the steps into the calibration range first. With the default axial
				// calibration (301..371, zero 336, step 0.2), 346 steps gives (346 - 336) * 0.2 =
				// 2.0. With the inverted radial one (255..185, zero 255, step 0.25), 225 steps
				// gives -1 * (225 - 255) * 0.25 = 7.5.
				if (settings != null)
				{
					xml_doc.SetRaw("spe/icp_spectrometer/method/plasma_view/PhysAxial", MirrorCalibration.ConvertStepsToPhys(settings.MirrorCalibrationAxial, method.MirrorPositionStepsAxial));
					xml_doc.SetRaw("spe/icp_spectrometer/method/plasma_view/PhysRadial", MirrorCalibration.ConvertStepsToPhys(settings.MirrorCalibrationRadial, method.MirrorPositionStepsRadial));
				}
			}

			// Заполнить значения --- НАСТРОЙКИ УСТРОЙСТВА
			if (settings != null)
			{
				xml_doc.SetRaw("spe/icp_spectrometer/servicesettings/plasma_settings/time1", settings.PlasmaSettings.Time1);
				xml_doc.SetRaw("spe/icp_spectrometer/servicesettings/plasma_settings/time2", settings.PlasmaSettings.Time2);
				xml_doc.SetRaw("spe/icp_spectrometer/servicesettings/plasma_settings/time3", settings.PlasmaSettings.Time3);
				xml_doc.SetRaw("spe/icp_spectrometer/servicesettings/plasma_settings/time4", settings.PlasmaSettings.Time4);
				xml_doc.SetRaw("spe/icp_spectrometer/servicesettings/plasma_settings/time5", settings.PlasmaSettings.Time5);
				xml_doc.SetRaw("spe/icp_spectrometer/servicesettings/plasma_settings/time6", settings.PlasmaSettings.Time6);
				// The powers are stored through a (long) cast, as in
				// ServiceSettingsXMLConverter.SaveToXML.
				xml_doc.SetRaw("spe/icp_spectrometer/servicesettings/plasma_settings/power1", (long)settings.PlasmaSettings.Power1);
				xml_doc.SetRaw("spe/icp_spectrometer/servicesettings/plasma_settings/power2", (long)settings.PlasmaSettings.Power2);
				xml_doc.SetRaw("spe/icp_spectrometer/servicesettings/plasma_settings/power3", (long)settings.PlasmaSettings.Power3);
				xml_doc.SetRaw("spe/icp_spectrometer/servicesettings/plasma_settings/power4", (long)settings.PlasmaSettings.Power4);
				xml_doc.SetRaw("spe/icp_spectrometer/servicesettings/plasma_settings/power5", (long)settings.PlasmaSettings.Power5);
				xml_doc.SetRaw("spe/icp_spectrometer/servicesettings/plasma_settings/power6", (long)settings.PlasmaSettings.Power6);

				// One stage{i} node is written per stage, numbered from 0 in list order, so the
				// node count follows the list's Count.
				ICPStageList stages = settings.PlasmaSettings.Stages;
				for (int i = 0; i < stages.Count; i++)
				{
					ICPStage stage = stages[i];

					// All eight valves go into one dot-separated string of 0/1 flags. For example,
					// valves 0 and 7 open gives "1.0.0.0.0.0.0.1". Each stage must therefore have
					// at least eight valve entries.
					StringBuilder sb = new StringBuilder(12);
					sb.Append(stage.Valves[0] ? "1" : "0");
					sb.Append(".");
					sb.Append(stage.Valves[1] ? "1" : "0");
					sb.Append(".");
					sb.Append(stage.Valves[2] ? "1" : "0");
					sb.Append(".");
					sb.Append(stage.Valves[3] ? "1" : "0");
					sb.Append(".");
					sb.Append(stage.Valves[4] ? "1" : "0");
					sb.Append(".");
					sb.Append(stage.Valves[5] ? "1" : "0");
					sb.Append(".");
					sb.Append(stage.Valves[6] ? "1" : "0");
					sb.Append(".");
					sb.Append(stage.Valves[7] ? "1" : "0");

					xml_doc.SetRaw($"spe/icp_spectrometer/servicesettings/plasma_settings/stages/stage{i}/valves", sb.ToString());
					xml_doc.SetRaw($"spe/icp_spectrometer/servicesettings/plasma_settings/stages/stage{i}/flows/plasma", stage.FlowPlasma);
					xml_doc.SetRaw($"spe/icp_spectrometer/servicesettings/plasma_settings/stages/stage{i}/flows/auxiliary", stage.FlowAuxiliary);
					xml_doc.SetRaw($"spe/icp_spectrometer/servicesettings/plasma_settings/stages/stage{i}/flows/nebulizer", stage.FlowNebulizer);
					xml_doc.SetRaw($"spe/icp_spectrometer/servicesettings/plasma_settings/stages/stage{i}/limits/check/plasma", stage.CheckLimit_FlowPlasma);
					xml_doc.SetRaw($"spe/icp_spectrometer/servicesettings/plasma_settings/stages/stage{i}/limits/check/auxiliary", stage.CheckLimit_FlowAuxiliary);
					xml_doc.SetRaw($"spe/icp_spectrometer/servicesettings/plasma_settings/stages/stage{i}/limits/check/nebulizer", stage.CheckLimit_FlowNebulizer);
					xml_doc.SetRaw($"spe/icp_spectrometer/servicesettings/plasma_settings/stages/stage{i}/limits/limit/plasma", stage.Limit_FlowPlasma);
					xml_doc.SetRaw($"spe/icp_spectrometer/servicesettings/plasma_settings/stages/stage{i}/limits/limit/auxiliary", stage.Limit_FlowAuxiliary);
					xml_doc.SetRaw($"spe/icp_spectrometer/servicesettings/plasma_settings/stages/stage{i}/limits/limit/nebulizer", stage.Limit_FlowNebulizer);
				}
			}

			// The null-conditional lets a null status and a status without sensor data both skip
			// the flow readings.
			if (status?.Sensors != null)
			{
				// Flow readings pass through RoundToDecimals(2) before they are stored.
				xml_doc.SetRaw("spe/icp_spectrometer/measurements/flow_plasma", status.Sensors.FlowPlasma.RoundToDecimals(2));
				xml_doc.SetRaw("spe/icp_spectrometer/measurements/flow_nebulizer", status.Sensors.FlowNebulizer.RoundToDecimals(2));
				xml_doc.SetRaw("spe/icp_spectrometer/measurements/flow_auxiliary", status.Sensors.FlowAuxiliary.RoundToDecimals(2));
				// Pump speed voltages are recorded only when a valid method is in two-pump mode,
				// matching the pump nodes written above.
				if (ICPMethod.IsValid(method) && method.TwoPumpsMode_Use)
				{
					xml_doc.SetRaw("spe/icp_spectrometer/measurements/pumps/pump1_speedvoltage", status.Sensors.Pump1_SpeedVoltage.RoundToDecimals(2));
					xml_doc.SetRaw("spe/icp_spectrometer/measurements/pumps/pump2_speedvoltage", status.Sensors.Pump2_SpeedVoltage.RoundToDecimals(2));
				}
			}

			// Generator readings are written only when status carries Vezuvii data.
			if (status?.Vezuvii != null)
			{
				ICPVezuviiStatus vezuvii = status.Vezuvii;
				// The analogue generator values pass through IntRound before they are stored.
				xml_doc.SetRaw("spe/icp_spectrometer/measurements/generator/power", vezuvii.Power.IntRound());
				xml_doc.SetRaw("spe/icp_spectrometer/measurements/generator/voltage", vezuvii.Voltage.IntRound());
				xml_doc.SetRaw("spe/icp_spectrometer/measurements/generator/plasma_power", vezuvii.PlasmaPower.IntRound());
				xml_doc.SetRaw("spe/icp_spectrometer/measurements/generator/anode_voltage", vezuvii.AnodeVoltage.IntRound());
				xml_doc.SetRaw("spe/icp_spectrometer/measurements/generator/lamp_current", vezuvii.LampCurrent.IntRound());
				xml_doc.SetRaw("spe/icp_spectrometer/measurements/generator/glow_current", vezuvii.GlowCurrent.IntRound());
				// The burning stage and the two blocking-register flags are stored as-is, without
				// rounding.
				xml_doc.SetRaw("spe/icp_spectrometer/measurements/generator/stage", vezuvii.BurningStage);
				xml_doc.SetRaw("spe/icp_spectrometer/measurements/generator/blocks/external_block", vezuvii.BlockingRegister_ExternalBlock);
				xml_doc.SetRaw("spe/icp_spectrometer/measurements/generator/blocks/has_220v", vezuvii.BlockingRegister_Has220V);
			}

			// Сохраняем изменения
			string spectrum_xml_updated = xml_doc.SaveToString("spe");
			// The serialized document replaces the current storage XML. A false result from the
			// put is turned into an exception, so the caller never mistakes an unsaved spectrum
			// for a saved one.
			if (!middleman.STORAGE_PutXML_ToCurrentStorage(DeviceId_ICP, spectrum_xml_updated))
				throw new ApplicationException("Failed to save modified XMLAdvancedNet to the current storage");
		}
	}
}
