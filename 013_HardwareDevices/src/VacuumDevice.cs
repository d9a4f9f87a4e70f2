/*
 * Holds sensor readings, device status and settings as plain data classes, and wraps a native
 * device pointer whose public commands go to the hardware or, when EmulationMode is set, to an
 * in-memory simulation. Status arrives as a packed integer: bits 0x1 to 0x20 pick one controller
 * state by priority, and bits 6 and 16 to 20 become separate boolean flags. The simulation keeps a
 * strong-blow timer and an idle-to-sleep timer in instance fields. Emulation_RecalculateState
 * brings both timers up to date, and each emulated query calls it before reading them.
 */
using System;
using System.Runtime.InteropServices;

namespace HardwareDevices
{
    public class DetectorsData
    {
        public float Pressure;
        public float FlowSpeed;
        public int StrongBlow_Time;
        public int StrongBlow_TimeRemaining;

        public DetectorsData()
        {
        }

        /// <summary>
        /// MemberwiseClone gives a shallow copy; every field here is a float or int, so the copy is
        /// independent of the original.
        /// </summary>
        public DetectorsData Clone()
        {
            return (DetectorsData)MemberwiseClone();
        }
    }

    public class VacuumDeviceState
    {
        public VacuumDeviceControllerState ControllerState;
        public bool CheckProbe;
        public bool CheckExternalStart;
        public bool CheckGasEntrance;
        public bool CheckGasInside;
        public bool CheckNoGasFlow;
        public bool StatusOfPump;

        public VacuumDeviceState()
        {
            ControllerState = VacuumDeviceControllerState.Offline;
            CheckProbe = false;
            CheckExternalStart = false;
            CheckGasEntrance = false;
            CheckGasInside = false;
            CheckNoGasFlow = false;
            StatusOfPump = false;
        }

        /// <summary>
        /// Shallow copy of all seven fields.
        /// </summary>
        public VacuumDeviceState Clone()
        {
            return (VacuumDeviceState)MemberwiseClone();
        }
    }

    public class DeviceSettings
    {
        public decimal StrongBlow;
        public decimal NormalBlow;
        public decimal WeakBlow;
        public int StrongBlowTime;
        public decimal VacuumLow;
        public decimal VacuumHigh;
        public int TimeBeforeSleep;

        public DeviceSettings()
        {
            const decimal a_strongBlow = 3;
            const decimal a_normalBlow = 1;
            const decimal a_weakBlow = 0.5M;
            const decimal a_vacuumLow = 5;
            const decimal a_vacuumHigh = 100;
            StrongBlow = a_strongBlow;
            NormalBlow = a_normalBlow;
            WeakBlow = a_weakBlow;
            // Both times are in milliseconds: 5000 ms for the strong blow, and 5 * 60 * 1000 =
            // 300000 ms, which is five minutes, before sleep.
            StrongBlowTime = 5000;
            VacuumLow = a_vacuumLow;
            VacuumHigh = a_vacuumHigh;
            TimeBeforeSleep = 5 * 60 * 1000;
        }
    }

    public partial class VacuumDevice : IDisposable
    {
        protected unsafe IDevice* _Device;

        /// <summary>
        /// A per-instance lock object that each constructor creates before the device pointer is
        /// checked.
        /// </summary>
        protected object lockDeviceCommand;

        public VacuumDevice(IntPtr device_intptr)
        {
            lockDeviceCommand = new object();
            unsafe
            {
                var device_ptr = (IDevice*) device_intptr.ToPointer();
                Init(device_ptr);
            }
            // Keeps this instance reachable until the constructor has finished.
            GC.KeepAlive(this);
        }

        public unsafe VacuumDevice(IDevice* device_ptr)
        {
            lockDeviceCommand = new object();
            Init(device_ptr);
        }

        private unsafe void Init(IDevice* device_ptr)
        {
            // The field is cleared first, so a null argument leaves it null when the exception is
            // thrown.
            _Device = null;
            if (device_ptr == null)
                throw new ArgumentNullException("IDevice is null");

            _Device = device_ptr;
        }

        /// <summary>
        /// The lowest set bit among 0x1 to 0x20 decides the state, and a value with none of them
        /// maps to Offline. For example, 0x0C has both 0x4 and 0x8 set, and it gives
        /// WaitingForMeasurement because 0x4 is tested first.
        /// </summary>
        private VacuumDeviceState ConvertStatusInt(int status_int)
        {
            var _status = new VacuumDeviceState();
            VacuumDeviceControllerState _state;

            if ((status_int & 0x1) != 0)
                _state = VacuumDeviceControllerState.InSleep;
            else
                if ((status_int & 0x2) != 0)
                    _state = VacuumDeviceControllerState.StrongBlow;
                else
                    if ((status_int & 0x4) != 0)
                        _state = VacuumDeviceControllerState.WaitingForMeasurement;
                    else
                        if ((status_int & 0x8) != 0)
                            _state = VacuumDeviceControllerState.Measurement;
                        else
                            if ((status_int & 0x10) != 0)
                                _state = VacuumDeviceControllerState.PumpDown;
                            else
                                _state = (status_int & 0x20) != 0 
                                    ? VacuumDeviceControllerState.Error 
                                    : VacuumDeviceControllerState.Offline;

            _status.ControllerState = _state;
            FillBitsState(_status, status_int);
            return _status;
        }

        /// <summary>
        /// Uses the same priority order as ConvertStatusInt but returns only the controller state,
        /// without the flag bits.
        /// </summary>
        private VacuumDeviceControllerState ConvertControllerState(int status_int)
        {
            if ((status_int & 0x1) != 0)
                return VacuumDeviceControllerState.InSleep;

            if ((status_int & 0x2) != 0)
                return VacuumDeviceControllerState.StrongBlow;

            if ((status_int & 0x4) != 0)
                return VacuumDeviceControllerState.WaitingForMeasurement;

            if ((status_int & 0x8) != 0)
                return VacuumDeviceControllerState.Measurement;

            if ((status_int & 0x10) != 0)
                return VacuumDeviceControllerState.PumpDown;

            if ((status_int & 0x20) != 0)
                return VacuumDeviceControllerState.Error;

            return VacuumDeviceControllerState.Offline;
        }

        /// <summary>
        /// Bit 6 (0x40) lies outside the state bits, so the pump flag never changes the chosen
        /// controller state. For example, 0x50000 has bits 16 and 18 set, which makes CheckProbe
        /// and CheckGasEntrance true and leaves the rest false.
        /// </summary>
        private void FillBitsState(VacuumDeviceState status, int status_int)
        {
            var CheckProbe = (status_int >> 16) & 0x1;
            var CheckExternalStart = (status_int >> 17) & 0x1;
            var CheckGasEntrance = (status_int >> 18) & 0x1;
            var CheckGasInside = (status_int >> 19) & 0x1;
            var CheckNoGasFlow = (status_int >> 20) & 0x1;
            var StatusOfPump = (status_int >> 6) & 0x1;

            status.CheckProbe = CheckProbe != 0;
            status.CheckExternalStart = CheckExternalStart != 0;
            status.CheckGasEntrance = CheckGasEntrance != 0;
            status.CheckGasInside = CheckGasInside != 0;
            status.CheckNoGasFlow = CheckNoGasFlow != 0;
            status.StatusOfPump = StatusOfPump != 0;
        }

        /// <summary>
        /// In emulation mode only the simulated timers change; otherwise command 4 is sent with
        /// argument 0.
        /// </summary>
        public void RunStrongBlow()
        {
            if (EmulationMode)
                Emulation_RunStrongBlow();
            else
                RunDeviceExternalCommandEx(4, 0);
        }

        /// <summary>
        /// In emulation mode only the simulated flags change; otherwise command 9 is sent with
        /// argument 0.
        /// </summary>
        public void PutToSleep()
        {
            if (EmulationMode)
                Emulation_PutToSleep();
            else
                RunDeviceExternalCommandEx(9, 0);
        }

        public void BMKhwareErrorMessages([MarshalAs(UnmanagedType.U1)]bool show)
        {
            if (!EmulationMode)
            {
                var show_int = show ? 0 : 1;
                RunDeviceCommand(0x75, show_int);
            }
        }

        private bool emulationMode;

        /// <summary>
        /// A plain flag, false by default. Each command reads it at call time, so changing it
        /// redirects later calls.
        /// </summary>
        public bool EmulationMode
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return emulationMode; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { emulationMode = value; }
        }

        private static readonly Random emulationRandom = new Random();

        /// <summary>
        /// Nothing shown sets this flag. While it is true, about 5% of Emulation_GetStatus calls
        /// return an Offline state.
        /// </summary>
        private bool emulationCreateProblemsRandomly;

        private static readonly DateTime InvalidDateTime = DateTime.MinValue;

        private bool emulationBlow_Active;

        /// <summary>
        /// DateTime.MinValue marks that no blow has been timed.
        /// </summary>
        private DateTime emulationBlow_TimeStarted = InvalidDateTime;

        private bool emulationSleep_Active;

        /// <summary>
        /// Starts at construction time, so the simulated device falls asleep after TimeBeforeSleep
        /// with no activity.
        /// </summary>
        private DateTime emulationSleep_LastSleepPreventionTime = DateTime.Now;

        /// <summary>
        /// Caller-set simulated flags, reported by Emulation_GetStatus only while the simulation is
        /// not asleep.
        /// </summary>
        public bool Emulation_CheckProbe;

        public bool Emulation_CheckExternalStart;

        public bool Emulation_CheckGasEntrance;

        public bool Emulation_CheckGasInside;

        public bool Emulation_CheckNoGasFlow;

        public bool Emulation_StatusOfPump;

        private DeviceSettings emulatedSettings;

        /// <summary>
        /// Built lazily once; its values differ from the DeviceSettings defaults (3000 ms blow,
        /// NormalBlow 0.5, WeakBlow 1).
        /// </summary>
        private DeviceSettings EmulatedSettings
        {
            get
            {
                if (emulatedSettings == null)
                {
                    emulatedSettings = new DeviceSettings
                    {
                        StrongBlow = 3,
                        NormalBlow = 0.5M,
                        WeakBlow = 1,
                        StrongBlowTime = 3000,
                        VacuumLow = 10,
                        VacuumHigh = 15,
                        TimeBeforeSleep = 5 * 60 * 1000
                    };
                }
                return emulatedSettings;
            }
        }

        /// <summary>
        /// A blow ends only once start plus StrongBlowTime is strictly earlier than now. For
        /// example, a blow started at t=0 with 3000 ms is still active at exactly t=3000 ms.
        /// </summary>
        private void Emulation_RecalculateState()
        {
            var now = DateTime.Now;
            if (emulationBlow_Active)
            {
                var timeOfStrongBlow = TimeSpan.FromMilliseconds(EmulatedSettings.StrongBlowTime);
                if (emulationBlow_TimeStarted + timeOfStrongBlow < now)
                {
                    emulationBlow_Active = false;
                    emulationBlow_TimeStarted = InvalidDateTime;
                }
            }
            // An active blow keeps refreshing the idle timestamp, so the device cannot fall asleep
            // during a blow.
            if (emulationBlow_Active)
                emulationSleep_LastSleepPreventionTime = DateTime.Now;

            // InvalidDateTime, set by Emulation_PutToSleep, turns off the idle timer until
            // something wakes the device.
            if (!emulationSleep_Active && 
                emulationSleep_LastSleepPreventionTime != InvalidDateTime)
            {
                var timeOfSleep = TimeSpan.FromMilliseconds(EmulatedSettings.TimeBeforeSleep);
                if (emulationSleep_LastSleepPreventionTime + timeOfSleep < now)
                    emulationSleep_Active = true;
            }
        }

        /// <summary>
        /// Wakes the simulated device and restarts the 300000 ms idle countdown from now.
        /// </summary>
        public void Emulation_ExternalSleepPreventingEventHappened()
        {
            emulationSleep_Active = false;
            emulationSleep_LastSleepPreventionTime = DateTime.Now;
            Emulation_RecalculateState();
        }

        public VacuumDeviceState Emulation_GetStatus()
        {
            Emulation_RecalculateState();

            // The early return skips the normal status encoding, so every flag stays false in this
            // result.
            if (emulationCreateProblemsRandomly && emulationRandom.NextDouble() < 0.05)
            {
                var result = new VacuumDeviceState();
                result.ControllerState = VacuumDeviceControllerState.Offline;
                GC.KeepAlive(this);
                return result;
            }
            {
                int status_int;
                // Asleep gives 1, which maps to InSleep with all flags false. Awake gives 6
                // (0x2|0x4) during a blow, which maps to StrongBlow because 0x2 is tested first,
                // or 4 otherwise, which maps to WaitingForMeasurement.
                if (emulationSleep_Active)
                    status_int = 1;
                else
                {
                    status_int = emulationBlow_Active ? 6 : 4;

                    int CheckProbe = Emulation_CheckProbe ? 1 : 0;
                    int CheckExternalStart = Emulation_CheckExternalStart ? 1 : 0;
                    int CheckGasEntrance = Emulation_CheckGasEntrance ? 1 : 0;
                    int CheckGasInside = Emulation_CheckGasInside ? 1 : 0;
                    int CheckNoGasFlow = Emulation_CheckNoGasFlow ? 1 : 0;
                    int StatusOfPump = Emulation_StatusOfPump ? 1 : 0;
                    // Packs the flags at the same bit positions that FillBitsState reads. For
                    // example, a blow with the pump on gives 6 | 0x40 = 70, which decodes to
                    // StrongBlow with StatusOfPump true.
                    status_int |= (CheckProbe << 16);
                    status_int |= (CheckExternalStart << 17);
                    status_int |= (CheckGasEntrance << 18);
                    status_int |= (CheckGasInside << 19);
                    status_int |= (CheckNoGasFlow << 20);
                    status_int |= (StatusOfPump << 6);
                }

                var status = ConvertStatusInt(status_int);
                return status;
            }
        }

        /// <summary>
        /// Starting a blow also wakes the device and resets the idle timestamp, so the sleep check
        /// starts over.
        /// </summary>
        public void Emulation_RunStrongBlow()
        {
            emulationBlow_Active = true;
            emulationBlow_TimeStarted = DateTime.Now;

            emulationSleep_Active = false;
            emulationSleep_LastSleepPreventionTime = DateTime.Now;
            Emulation_RecalculateState();
        }

        /// <summary>
        /// Unlike the other emulation calls, this one does not recalculate state. The sleep lasts
        /// until a strong blow or a sleep-preventing event clears it.
        /// </summary>
        public void Emulation_PutToSleep()
        {
            emulationSleep_Active = true;
            emulationSleep_LastSleepPreventionTime = InvalidDateTime;
            emulationBlow_Active = false;
        }

        public DetectorsData Emulation_RequestDetectorsData()
        {
            Emulation_RecalculateState();

            var detectorsData = new DetectorsData();
            // Pressure is always VacuumLow (10) in the simulation. Flow is StrongBlow (3) during a
            // blow and NormalBlow (0.5) otherwise.
            detectorsData.Pressure = (float) EmulatedSettings.VacuumLow;
            detectorsData.FlowSpeed = (float) (emulationBlow_Active ? EmulatedSettings.StrongBlow : EmulatedSettings.NormalBlow);
            detectorsData.StrongBlow_Time = EmulatedSettings.StrongBlowTime;
            if (emulationBlow_Active)
            {
                var timeOfStrongBlow = TimeSpan.FromMilliseconds(EmulatedSettings.StrongBlowTime);
                var timeElapsedFromStrongBlowStart = DateTime.Now - emulationBlow_TimeStarted;
                // DateTime.Now is read again here, so the result can fall slightly below zero at
                // the end of a blow; Math.Max clamps it. For example, 1200 ms into a 3000 ms blow
                // gives 1800.
                var remainingTime = ((int) ((timeOfStrongBlow - timeElapsedFromStrongBlowStart).TotalMilliseconds));
                detectorsData.StrongBlow_TimeRemaining = Math.Max(0, remainingTime);
            }
            else
                detectorsData.StrongBlow_TimeRemaining = 0;
            GC.KeepAlive(this);
            return detectorsData;
        }

        /// <summary>
        /// Returns the shared lazily built instance, so changes the caller makes to it change later
        /// emulated readings.
        /// </summary>
        public DeviceSettings Emulation_ReadSettings()
        {
            return EmulatedSettings;
        }

        public void Emulation_BMKhwareErrorMessages([MarshalAs(UnmanagedType.U1)]bool show)
        {
        }

        /// <summary>
        /// With disposing false nothing is released; with true ReleaseDevice is called.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                ReleaseDevice();
            }
        }

        /// <summary>
        /// SuppressFinalize runs after the release so the finalizer does not run for an
        /// already-disposed instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
