using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Devices;
using HardwareDevice_ICP;
using HardwareDevice_Microwave;
using HardwareDevice_OptoSwitch;
using Xunit;
using MicrowavePlasmaStatus = HardwareDevice_Microwave.PlasmaStatus;
using ICPPlasmaStatus = HardwareDevice_ICP.PlasmaStatus;

namespace Tests
{
    /// <summary>The microwave, ICP and opto switch wrappers as their GUIs call them, each test on a rack of its own
    /// (the plug-ins' tests leave the host's devices configured and moved).</summary>
    public class DeviceLibrariesTests
    {
        private readonly IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(new DeviceRack()));
        private static void Wait(int ms) { Thread.Sleep(ms); }

        [Fact]
        public void MicrowavePlasmaIgnitesBurnsAndBlows()
        {
            ushort blowTime = MicrowaveDevice.BlowTimeMilliseconds;
            using (var device = new MicrowaveDevice(handle))
            {
                device.Plasma_Start();
                device.Plasma_Start();
                var status = device.GetStatus(false);
                Assert.Equal(MicrowavePlasmaStatus.Off, status.Device.PlasmaStatus);
                Assert.Equal(new[] { "6-2", "6-2" }, status.Device.Errors.Select(e => e.Code + "-" + e.Reason));
                Assert.Empty(device.GetStatus(false).Device.Errors);

                device.SendConfiguration(new PlasmaSettings { Burning_FlowPlasma = 10, Working_FlowPlasma = 15, Working_FlowNEB = 0.5f, Working_FlowAUX = 0.3f });
                device.Plasma_Start();
                status = device.GetStatus(false);
                Assert.Equal(MicrowavePlasmaStatus.Burning, status.Device.PlasmaStatus);
                Assert.True(status.Device.IsProgramInProcess);
                Assert.InRange(status.Sensors.FlowPlasma, 9.95m, 10.05m);
                Assert.Equal(0m, status.Sensors.FlowNebulizer);
                Assert.True(Ui.WaitUntil(() => device.GetStatus(false).Device.PlasmaStatus == MicrowavePlasmaStatus.On, 2000));
                status = device.GetStatus(false);
                Assert.InRange(status.Sensors.FlowPlasma, 14.95m, 15.05m);
                Assert.InRange(status.Sensors.FlowNebulizer, 0.49m, 0.52m);
                Assert.InRange(status.Sensors.FlowAuxiliary, 0.29m, 0.32m);
                device.SetPumpSpeed(10);
                Assert.Equal(PlasmaSettingsConverter.ConvertPumpSpeed(10), IDevice.Rack(handle).Get<MicrowavePlasma>().PumpSpeed);

                device.Vezuvii_Plasma_Start(burning_time: 0.3m, burning_power: 1000, waiting_power: 500, working_power: 1500);
                var vezuvii = device.GetStatus(true).Vezuvii;
                Assert.Equal(VezuviiState.Burning, vezuvii.State);
                Assert.InRange(vezuvii.Power, 995, 1005);
                Assert.InRange(vezuvii.Voltage, 3995, 4005);
                Wait(400);
                Assert.InRange(device.GetStatus(true).Vezuvii.Power, 495, 505);
                IDevice.Rack(handle).Exposition(true);
                vezuvii = device.GetStatus(true).Vezuvii;
                IDevice.Rack(handle).Exposition(false);
                Assert.Equal(VezuviiState.Measurement, vezuvii.State);
                Assert.InRange(vezuvii.Power, 1495, 1505);
                Assert.Equal(VezuviiState.Waiting, device.GetStatus(true).Vezuvii.State);
                device.Vezuvii_Plasma_Stop();
                Assert.Equal(VezuviiState.Off, device.GetStatus(true).Vezuvii.State);

                device.Plasma_Stop();
                MicrowaveDevice.BlowTimeMilliseconds = 800;
                device.Plasma_Blow();
                MicrowaveDevice.BlowTimeMilliseconds = blowTime;
                status = device.GetStatus(false);
                Assert.True(status.Device.IsBlowing);
                Assert.Equal(MicrowavePlasmaStatus.Off, status.Device.PlasmaStatus);
                Assert.InRange(status.Device.BlowingSecondsLeft, 0.6m, 0.8m);
                Assert.InRange(status.Sensors.FlowPlasma, 14.95m, 15.05m);
                device.Plasma_Start();
                Assert.Equal(MicrowaveErrorReason.BurningError_OngoingBlow, device.GetStatus(false).Device.Errors.Single().Reason);
                Wait(900);
                status = device.GetStatus(false);
                Assert.False(status.Device.IsBlowing);
                Assert.Equal(0m, status.Sensors.FlowPlasma);
            }
        }

        [Fact]
        public void MirrorGoesWhereItIsSetAndRefusesAMoveWhileMoving()
        {
            using (var device = new MicrowaveDevice(handle))
            {
                device.Mirror_SetPosition(400);
                Wait(100);
                Assert.InRange(device.Mirror_GetPosition(), 50, 350);
                Assert.Equal(1, device.Mirror_GetStatus());
                Assert.Contains("busy", Assert.Throws<ApplicationException>(() => device.Mirror_SetPosition(10)).Message);
                Wait(400);
                Assert.Equal(400, device.Mirror_GetPosition());
                Assert.Equal(0, device.Mirror_GetStatus());
                device.Mirror_FindZero();
                Assert.Equal(16, device.Mirror_GetStatus());
                Wait(500);
                Assert.Equal(0, device.Mirror_GetPosition());
            }
        }

        [Fact]
        public void ICPPlasmaBurnsThroughItsGasStagesAndPumpsFollowTheirSpeeds()
        {
            using (var device = new ICPDevice(handle))
            {
                var settings = new PlasmaWorkSettings { IsTestMode = true, Power1 = 400, Time1 = 0.2m, Time2 = 0.2m, Time3 = 0, Time4 = 0, Time5 = 0, Time6 = 0 };
                device.Plasma_Start(settings, true);
                var status = device.GetStatus(true);
                Assert.Equal(ICPPlasmaStatus.Burning, status.Device.PlasmaStatus);
                Assert.InRange(status.Sensors.FlowPlasma, 4.95m, 5.05m);
                Assert.InRange(status.Sensors.FlowNebulizer, 0.49m, 0.52m);
                Assert.Equal(PlasmaState.Burning, status.Vezuvii.State);
                Assert.Equal(1, status.Vezuvii.BurningStage);
                Assert.InRange(status.Vezuvii.Power, 395, 405);
                Assert.Equal(status.Vezuvii.Power, status.Vezuvii.PlasmaPower);
                Assert.Equal(status.Vezuvii.Voltage, status.Vezuvii.AnodeVoltage);
                Assert.InRange(status.Vezuvii.LampCurrent, 0.09m, 0.11m);
                Assert.True(status.Vezuvii.BlockingRegister_Has220V);

                device.Pumps_Set_Speeds_StartAndFinish(1, 0, 2, 4, 1);
                device.Mirror_SetPosition(300);
                Wait(500);
                status = device.GetStatus(true);
                Assert.InRange(status.Sensors.Pump1_SpeedVoltage, 1.3m, 1.7m);
                Assert.InRange(status.Sensors.Pump2_SpeedVoltage, 1.6m, 2.4m);
                Assert.Equal(PlasmaState.Waiting, status.Vezuvii.State);
                Assert.InRange(status.Vezuvii.Power, 1245, 1255);
                Assert.True(status.Mirror.IsReadyForCommands);
                Assert.Equal(300, status.Mirror.Position);

                Assert.True(Ui.WaitUntil(() => device.GetStatus(false).Device.PlasmaStatus == ICPPlasmaStatus.On, 4000));
                status = device.GetStatus(false);
                Assert.InRange(status.Sensors.FlowPlasma, 12.95m, 13.05m);
                Assert.InRange(status.Sensors.FlowNebulizer, 0.34m, 0.37m);
                Assert.InRange(status.Sensors.FlowAuxiliary, 0.19m, 0.22m);
                Assert.Equal(new[] { 2m, 4m }, new[] { status.Sensors.Pump1_SpeedVoltage, status.Sensors.Pump2_SpeedVoltage }.Select(v => Math.Round(v, 2)));
                device.Pumps_SetSinglePumpSpeedToFast();
                Assert.Equal(5m, device.GetStatus(false).Sensors.Pump1_SpeedVoltage);

                device.Plasma_Start(settings, false);
                Assert.Equal(ICPErrorReason.BurningError_PlasmaIsOff, device.GetStatus(false).Device.Errors.Single().Reason);
                device.Plasma_Stop(true);
                status = device.GetStatus(true);
                Assert.Equal(ICPPlasmaStatus.Off, status.Device.PlasmaStatus);
                Assert.Equal(PlasmaState.Off, status.Vezuvii.State);
                Assert.Equal(0m, status.Sensors.FlowPlasma);
            }
        }

        [Fact]
        public void OptoSwitchGoesToTheChannelItIsSentOnTheDeviceAndInEmulation()
        {
            using (var device = new OptoSwitchDevice(handle))
            {
                Assert.Null(device.GetStatus().Position);
                device.SetPositionIndex(5);
                var status = device.GetStatus();
                Assert.Equal(MovingState.Clockwise, status.MovingState);
                Assert.Null(status.Position);
                Assert.True(Ui.WaitUntil(() => device.GetStatus().MovingState == MovingState.Stopped, 2000));
                status = device.GetStatus();
                Assert.Equal(5, status.Position);
                Assert.Equal(5 * 2048m, status.AMT0);
                device.MoveCounterClockwise(100);
                Assert.Equal(MovingState.CounterClockwise, device.GetStatus().MovingState);
                Wait(100);
                status = device.GetStatus();
                Assert.Null(status.Position);
                Assert.Equal(5 * 2048m - 100, status.AMT0);
                Assert.Throws<ArgumentOutOfRangeException>(() => device.SetPositionIndex(8));

                device.EmulationMode = true;
                device.SetPositionIndex(2);
                status = device.GetStatus();
                Assert.Equal(MovingState.Clockwise, status.MovingState);
                Assert.Equal(2, status.Position);
            }
        }
    }
}
