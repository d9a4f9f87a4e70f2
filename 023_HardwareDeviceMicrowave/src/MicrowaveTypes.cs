/*
 * Defines plain data holders for a microwave plasma device's errors, status, sensor readings and
 * plasma settings, plus a static converter between settings values, device codes and temperatures.
 * The holders that have a Clone method copy their nested lists, arrays and sub-objects, so a copy
 * can be changed without touching the source. PlasmaSettingsConverter turns valve arrays and
 * flow-check flags into bit masks, and turns pump speed and flows into codes from 0 to 4095 using
 * formulas. Its static constructor fills a 4096-entry table mapping ADC counts to temperatures.
 * ConvertAdcToTemperature reads that table, and ConvertAdcTemperatureForXML clamps its sentinel
 * results to 0 or 125.
 */
namespace HardwareDevice_Microwave {
    /// <summary>
    /// Reason numbers restart within each group (Temperature_, Input_, NoPlasma_ and so on), so the
    /// same number appears in several groups and a reason value alone does not tell which group it
    /// came from.
    /// </summary>
    public class MicrowaveErrorReason {
        public static ushort Temperature_Megnetron = 0;
        public static ushort Temperature_Resonator = 1;
        public static ushort Temperature_ConePreoptics = 2;
        public static ushort Temperature_Water = 3;
        public static ushort Input_LowPressureN = 0;
        public static ushort Input_LowPressureAr = 1;
        public static ushort Input_LowPressureAir = 2;
        public static ushort Input_PreopticsProtectedWindowIsOpen = 3;
        public static ushort Input_LimitSwitch1 = 4;
        public static ushort Input_DoorIsOpen = 5;
        public static ushort Input_NoDraft = 7;
        public static ushort NoPlasma_Photodiode = 1;
        public static ushort NoPlasma_BurningTimeout = 2;
        public static ushort GasFlow_Plasma = 1;
        public static ushort GasFlow_Nebulizer = 2;
        public static ushort GasFlow_Auxiliary = 3;
        public static ushort BurningError_PlasmaIsOff = 1;
        public static ushort BurningError_ParamsNotLoaded = 2;
        public static ushort BurningError_OngoingBlow = 3;
        public static ushort ProgramExecutionError_ProgramNotLoaded = 1;
        public static ushort ProgramExecutionError_AlreadyBusy = 2;
        public static ushort ProgramExecutionError_NoSteps = 3;
        public static ushort ProgramLoadError_InvalidIndex = 1;
    }

    public class MicrowaveError {
        public ushort Code;

        public ushort Reason;

        public ushort Value;

        /// <summary>
        /// All three fields are ushort values, so the memberwise copy already shares nothing with
        /// the source.
        /// </summary>
        public MicrowaveError Clone() {
            return ((MicrowaveError)(this.MemberwiseClone()));
        }
    }

    public class MicrowaveErrorList : System.Collections.Generic.List<MicrowaveError> {
    }

    public class MicrowaveDeviceStatus {
        public byte RawState;

        public PlasmaStatus PlasmaStatus = PlasmaStatus.Unknown;

        public bool IsBlowing;

        public decimal BlowingSecondsLeft;

        public bool IsProgramInProcess;

        public bool IsBusy;

        public MicrowaveErrorList Errors = new MicrowaveErrorList();

        public MicrowaveDeviceStatus Clone() {
            var copy = ((MicrowaveDeviceStatus)(this.MemberwiseClone()));
            // MemberwiseClone would leave both objects sharing one Errors list, so a fresh list is
            // built. Each entry is cloned, and null entries stay null so the copy keeps the same
            // count and positions.
            copy.Errors = new MicrowaveErrorList();
            foreach (var error in this.Errors) {
                MicrowaveError errorCopy;
                if ((error != null)) {
                    errorCopy = error.Clone();
                }
                else {
                    errorCopy = null;
                }
                copy.Errors.Add(errorCopy);
            }
            // Keeps the source object reachable until the copy is complete.
            System.GC.KeepAlive(this);
            return copy;
        }
    }

    public class MicrowaveSensorStatus {
        public decimal FlowPlasma;

        public decimal FlowAuxiliary;

        public decimal FlowNebulizer;

        public uint AdcThermoMagnetron;

        public uint AdcThermoResonator;

        public uint AdcThermoWaveguide;

        public uint PhotoDiode;

        public uint TempAdcT3;

        public uint TempAdcT4;

        public uint TempAdcT5;

        public uint TempAdcT6;

        public uint TempAdcT7;

        public decimal TempUF3;

        public decimal TempUF4;

        public decimal TempUF5;

        public decimal TempUF6;

        public decimal TempUF7;

        public MicrowaveSensorStatus Clone() {
            return ((MicrowaveSensorStatus)(this.MemberwiseClone()));
        }

        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool IsAdcConnected(uint adc) {
            return (adc <= 4000);
        }

        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool IsAdcDecimal(uint adc) {
            return ((adc >= 135) 
                        && ((adc <= 4000) 
                        && (adc <= 3133)));
        }

        public decimal ConvertAdcToNumber(uint adc) {
            // Outside 135..3133 this throws. Inside that range the raw count is returned unchanged
            // as a decimal, e.g. 2000 gives 2000m, not a temperature.
            if (((adc < 135) 
                        || ((adc > 4000) 
                        || (adc > 3133)))) {
                throw new System.ArgumentException("Not a valid ADC value for convertion to decimal", "adc");
            }
            return ((decimal)(adc));
        }
    }

    public class MicrowaveVezuviiStatus {
        public byte RawState;

        public VezuviiState State = VezuviiState.Unknown;

        public decimal Power;

        public decimal Current;

        public decimal Voltage;

        public decimal PowerOld;

        public MicrowaveVezuviiStatus Clone() {
            return ((MicrowaveVezuviiStatus)(this.MemberwiseClone()));
        }
    }

    public class MicrowaveStatus {
        public MicrowaveDeviceStatus Device;

        public MicrowaveSensorStatus Sensors;

        public MicrowaveVezuviiStatus Vezuvii;

        public MicrowaveStatus Clone() {
            // The memberwise copy still points at the source's parts, so each non-null part is
            // replaced with its own clone. Null parts stay null.
            var copy = ((MicrowaveStatus)(this.MemberwiseClone()));
            if ((this.Device != null)) {
                copy.Device = this.Device.Clone();
            }
            if ((this.Sensors != null)) {
                copy.Sensors = this.Sensors.Clone();
            }
            if ((this.Vezuvii != null)) {
                copy.Vezuvii = this.Vezuvii.Clone();
            }
            System.GC.KeepAlive(this);
            return copy;
        }
    }

    public class PlasmaSettings {
        public float Burning_FlowPlasma;

        /// <summary>
        /// ConvertValves reads indexes 0 to 7, so this array needs at least eight entries.
        /// </summary>
        public bool[] Burning_Valves = new bool[8];

        public float Burning_Limit_FlowPlasma;

        public float Burning_Limit_FlowNEB;

        public float Burning_Limit_FlowAUX;

        public bool Burning_CheckFlowPlasma = true;

        public bool Burning_CheckFlowNEB = true;

        public bool Burning_CheckFlowUAX = true;

        public ushort ADC_Limit_Photodiode = 200;

        public float Working_FlowPlasma;

        public float Working_FlowNEB;

        public float Working_FlowAUX;

        public bool[] Working_Valves = new bool[8];

        public float Working_PumpSpeed;

        public float Working_Limit_FlowPlasma;

        public float Working_Limit_FlowNEB;

        public float Working_Limit_FlowAUX;

        public bool Working_CheckFlowPlasma = true;

        public bool Working_CheckFlowNEB = true;

        public bool Working_CheckFlowUAX = true;

        public PlasmaSettings Clone() {
            // The bool arrays are cloned so that toggling a valve in the copy does not change the
            // original.
            var copy = ((PlasmaSettings)(this.MemberwiseClone()));
            if ((this.Burning_Valves != null)) {
                copy.Burning_Valves = ((bool[])(this.Burning_Valves.Clone()));
            }
            if ((this.Working_Valves != null)) {
                copy.Working_Valves = ((bool[])(this.Working_Valves.Clone()));
            }
            return copy;
        }
    }

    public class PlasmaSettingsConverter {
        /// <summary>
        /// Entry i sets bit i. For example, entries 0 and 2 true and the rest false give 1 | 4 = 5.
        /// Any entries past index 7 are ignored.
        /// </summary>
        public static ushort ConvertValves(bool[] Burning_Valves) {
            ushort result = 0;
            result = ((ushort)((Burning_Valves[0] ? 1 : 0)));
            if (Burning_Valves[1]) {
                result = ((ushort)((result | 2)));
            }
            if (Burning_Valves[2]) {
                result = ((ushort)((result | 4)));
            }
            if (Burning_Valves[3]) {
                result = ((ushort)((result | 8)));
            }
            if (Burning_Valves[4]) {
                result = ((ushort)((result | 16)));
            }
            if (Burning_Valves[5]) {
                result = ((ushort)((result | 32)));
            }
            if (Burning_Valves[6]) {
                result = ((ushort)((result | 64)));
            }
            if (Burning_Valves[7]) {
                result = ((ushort)((result | 128)));
            }
            return result;
        }

        public static ushort ConvertFlowChecks([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool flow_plasma, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool flow_NEB, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool flow_AUX) {
            // Plasma sets bit 0, NEB sets bit 1 and AUX sets bit 2, so all three true gives 7.
            ushort result = 0;
            result = ((ushort)((flow_plasma ? 1 : 0)));
            if (flow_NEB) {
                result = ((ushort)((result | 2)));
            }
            if (flow_AUX) {
                result = ((ushort)((result | 4)));
            }
            return result;
        }

        public static ushort ConvertPumpSpeed(float pump_speed) {
            float code = 0F;
            ushort result;
            // Speed is divided into a ratio, turned into a voltage with ratio * 0.4206 - 0.0082,
            // and scaled as voltage * 4095 / 5. For example, a speed of 67.95 gives a ratio of
            // about 10, a voltage of 4.1978 and a code of about 3438. A ratio or voltage at or
            // below zero leaves the code at 0.
            float ratio = ((float)((pump_speed / 6.79508771929824)));
            if ((ratio > 0)) {
                float voltage = ((float)(((ratio * ((double)0.4206F)) - ((double)0.0082F))));
                if ((voltage > 0)) {
                    code = ((float)(((voltage * 4095d) / 5d)));
                    if ((code > 4095F)) {
                        code = 4095F;
                    }
                }
            }
            // The cast drops the fraction. The final test caps the result at 4095 a second time.
            result = ((ushort)(((uint)(((double)(code))) & 65535u)));
            return ((result <= 4095) ? result : ((ushort)(4095)));
        }

        public static ushort ConvertFlowPlasma(float flow) {
            ushort result;
            var clamped = flow;
            // Only an exact zero returns 0. A negative flow passes this test and is then clamped
            // to 0, so it maps to 1 V and ends as 820.
            if ((flow == 0)) {
                return 0;
            }
            if ((flow < 0)) {
                clamped = 0F;
            }
            else if ((flow > 25F)) {
                clamped = 25F;
            }
            // Flow 0..25 maps linearly to 1..5 V, then V * 4095 / 5, truncated, then plus one
            // unless already 4095. For example, 12.5 gives 3 V, then 2457, then 2458, while 25
            // gives 5 V and stays at 4095.
            result = ((ushort)(((uint)(((double)(((float)(((((float)((((clamped * 4d) / 25d) + 1d))) * 4095d) / 5d)))))) & 65535u)));
            if ((result < 4095)) {
                result = ((ushort)((result + 1)));
            }
            else {
                result = 4095;
            }
            return result;
        }

        public static ushort ConvertFlowNebAux(float flow) {
            return PlasmaSettingsConverter.CalcFlow510(flow);
        }
        /// <summary>
        /// Flow is clamped to 0..1, then codes are tried upward from 0. Each code becomes a voltage
        /// code * 5 / 4095 and is fed to the cubic 0.006v^3 - 0.0023v^2 + 0.0757v - 0.0794. The
        /// first code above 1 V whose cubic exceeds the flow is kept and incremented by one. At 5 V
        /// the cubic is only about 0.99, so a flow of 1 never breaks the loop and yields 4095. A
        /// call can take up to 4095 iterations.
        /// </summary>
        private static ushort CalcFlow510(float flow) {
            if ((flow == 0)) {
                return 0;
            }
            if ((flow < 0)) {
                flow = 0F;
            }
            else if ((flow > 1F)) {
                flow = 1F;
            }
            ushort result = 0;
            while (true) {
                float voltage = ((float)(((result * 5d) / 4095d)));
                if (((voltage > 1) 
                            && (((double)((float)((((voltage * ((double)0.006F)) * voltage) * voltage) - ((voltage * ((double)0.0023F)) * voltage) + (voltage * ((double)0.0757F)) - ((double)0.0794F)))) > flow))) {
                    break;
                }
                result = ((ushort)((result + 1)));
                if ((result >= 4095)) {
                    return 4095;
                }
            }
            if ((result < 4095)) {
                result = ((ushort)((result + 1)));
            }
            else {
                result = 4095;
            }
            return result;
        }
        /// <summary>
        /// Indexed by ADC count from 0 to 4095. Each slot holds a temperature in steps of 0.01.
        /// </summary>
        private static double[] termoTablePrecalculated = new double[4096L];

        /// <summary>
        /// Runs before any static member is used, so lookups always see a filled table.
        /// </summary>
        static PlasmaSettingsConverter() {
            PlasmaSettingsConverter.FillTermoTablePrecalculated();
        }

        private static void FillTermoTablePrecalculated() {
            double temperature = 0d;
            // Temperatures from 0 up to just under 125 are visited in steps of 0.01.
            do {
                // The polynomial gives the ADC count for this temperature, 3133.02 at 0, which
                // lines up with the 3133 lookup bound.
                ulong count = ((ulong)((temperature * 2.83476e-07 * temperature * temperature * temperature * temperature - temperature * 0.000111486 * temperature * temperature * temperature + temperature * 0.0152234 * temperature * temperature - temperature * 0.619368 * temperature - temperature * 35.8861 + 3133.02)));
                if ((temperature < 0.001)) {
                    // At 0 degrees the count is forced to 4096, so every slot starts at 0. Capping
                    // at 4096 keeps the indexes inside the array.
                    count = 4096;
                }
                else if ((count > 4096)) {
                    count = 4096;
                }
                // Each pass overwrites every slot below the count. A slot therefore ends with the
                // last, highest temperature whose count exceeded its index.
                for (uint index = 0; (index < count); index++) {
                    PlasmaSettingsConverter.termoTablePrecalculated[((int)(index))] = temperature;
                }
                temperature = temperature + 0.01;
            } while ((temperature < 125d));
        }

        public static decimal ConvertAdcToTemperature(uint adc) {
            // Out-of-table counts return sentinels: below 135 gives decimal.MaxValue, above 4000
            // gives decimal.MinValue, and 3134..4000 gives zero.
            if ((adc < 135)) {
                return decimal.MaxValue;
            }
            if ((adc > 4000)) {
                return decimal.MinValue;
            }
            if ((adc > 3133)) {
                return decimal.Zero;
            }
            return ((decimal)(PlasmaSettingsConverter.termoTablePrecalculated[((int)(adc))]));
        }

        public static decimal ConvertAdcTemperatureForXML(uint adc_t) {
            int maxTemperature = 125;
            int minTemperature = 0;
            decimal temperature = PlasmaSettingsConverter.ConvertAdcToTemperature(adc_t);
            // decimal.MaxValue becomes 125. Zero and decimal.MinValue both become 0, so the
            // sentinels never reach the output.
            if ((temperature == decimal.MaxValue)) {
                return ((decimal)(maxTemperature));
            }
            if ((temperature == decimal.Zero)) {
                return ((decimal)(minTemperature));
            }
            if ((temperature == decimal.MinValue)) {
                return ((decimal)(minTemperature));
            }
            return temperature;
        }

        public static decimal MyDecimalRoundForXML(decimal num, int decimals) {
            // Midpoints round away from zero, so 2.345 at two decimals gives 2.35 and -2.345 gives
            // -2.35, instead of decimal's default to-even result of 2.34.
            return decimal.Round(num, decimals, System.MidpointRounding.AwayFromZero);
        }
    }
}
