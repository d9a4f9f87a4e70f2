using System;
using System.Linq;
using System.Threading;
using HardwareDevices;
using Xunit;

namespace Tests
{
    /// <summary>The device wrappers as the GUIs call them, on the handle the host hands out.</summary>
    public class DevicesTests
    {
        private static AbsorptionStep Step(AbsorptionStep.AbsorptionUserRegime regime, uint ms, ushort temperature)
        {
            return new AbsorptionStep { Regime = regime, Time = ms, Temperature = temperature };
        }

        private static void Wait(int ms) { Thread.Sleep(ms); }

        [Fact]
        public void FurnaceRunsTheProgramItWasSent()
        {
            using (var device = new AbsorptionDevice(IDevice.Handle))
            {
                var program = new AbsorptionProgram();
                program.Steps.Add(Step(AbsorptionStep.AbsorptionUserRegime.Drying, 600, 120));
                program.Steps.Add(Step(AbsorptionStep.AbsorptionUserRegime.Atomization, 600, 2000));
                device.ClearTemperatureLog();
                device.SendProgram(program);
                device.Start();
                var status = device.GetStatus();
                Assert.Equal(TWorkStatus.Program, status.WorkStatus);
                Assert.Equal(0, status.StepNumber);
                Wait(900);
                status = device.GetStatus();
                Assert.Equal(1, status.StepNumber);
                Assert.True(status.Temperature > 120 && status.CurrPWM > 0, status.Temperature.ToString());
                Wait(600);
                Assert.Equal(TWorkStatus.WaitingForMeasurement, device.GetStatus().WorkStatus);
                var log = device.GetTemperatureLog();
                Assert.Equal(new ushort[] { 120, 2000 }, log.Select(p => p.step_temperature).Distinct());
                Assert.True(log.Max(p => p.current_temperature) > 1000);
            }
        }

        [Fact]
        public void ProgramCarriesOutsGasFlowsAndCleaningLength()
        {
            using (var device = new AbsorptionDevice(IDevice.Handle))
            {
                var program = new AbsorptionProgram();
                var cleaning = Step(AbsorptionStep.AbsorptionUserRegime.Cleaning, 100, 300);
                cleaning.Clean_Period = 400;
                cleaning.Clean_PulseNum = 2;
                cleaning.Outs_ExternalGas = false;
                cleaning.Outs_InternalGas = cleaning.Outs_LampShutter = cleaning.Outs_StartMAES = true;
                cleaning.GasFlow_1_Internal = 1.5m;
                program.Steps.Add(cleaning);
                device.SendProgram(program);
                device.Start();
                Assert.Equal(2 | 16 | 128, device.GetOuts());
                Wait(500);
                var status = device.GetStatus();
                Assert.Equal(TWorkStatus.Program, status.WorkStatus);
                Assert.InRange(status.GasFlow1, 1.4m, 1.6m);
                Assert.Equal(0m, status.GasFlow0);
                Wait(500);
                Assert.Equal(TWorkStatus.WaitingForMeasurement, device.GetStatus().WorkStatus);
                device.SetOuts(5);
                Assert.Equal(5, device.GetOuts());
            }
        }

        [Fact]
        public void StatusCarriesLampAndRawReplyAndArrayHoldsWholeRecords()
        {
            using (var device = new AbsorptionDevice(IDevice.Handle))
            {
                device.SetLamp(true);
                var status = device.GetStatus();
                Assert.Equal(0x0100, status.LampState);
                Assert.Equal(32, status.RawData.Count);
                Assert.Equal(status.LampState, BitConverter.ToUInt16(status.RawData.ToArray(), 24));
                Wait(2100);
                Assert.Equal(0x0300, device.GetStatus().LampState);
                device.SetLamp(false);
                Assert.Equal(0, device.GetStatus().LampState);

                var program = new AbsorptionProgram();
                program.Steps.Add(Step(AbsorptionStep.AbsorptionUserRegime.Drying, 300, 100));
                device.GetTemperatureArray();
                device.SendProgram(program);
                device.Start();
                Wait(500);
                byte[] array = device.GetTemperatureArray();
                int count = BitConverter.ToUInt16(array, 0);
                Assert.InRange(count, 2, 3);
                Assert.Equal(100, BitConverter.ToUInt16(array, 2 + (count - 1) * 18 + 6));
            }
        }

        [Fact]
        public void AutosamplerMovesOnTheDeviceAndInTheEmulator()
        {
            using (var device = new AbsorptionDevice(IDevice.Handle))
            {
                foreach (bool emulated in new[] { false, true })
                {
                    device.SetAutosamplerEmulation(emulated);
                    device.AutoSampler_SetPosition(3);
                    Assert.Equal(128 | 8, device.AutoSampler_GetStatus() & (128 | 8));
                    device.AutoSampler_SetVerticalPosition(emulated ? (ushort)700 : (ushort)400);
                    device.AutoSampler_MoveDown();
                    Wait(500);
                    Assert.Equal(emulated ? 700 : 400, device.AutoSampler_GetVerticalPosition());
                    device.AutoSampler_MoveUp();
                    Assert.True(Ui.WaitUntil(() => device.AutoSampler_GetStatus() == 0, 4000));
                }
                device.SetAutosamplerEmulation(false);
                device.AutoSampler_TakeProbe(1500);
                Assert.Throws<ArgumentOutOfRangeException>(() => device.AutoSampler_TakeProbe(100));
                device.AutoSampler_GiveProbe(1500);
            }
        }

        [Fact]
        public void PurgeRaisesTheFlowAndSleepLowersIt()
        {
            using (var device = new VacuumDevice(IDevice.Handle))
            {
                var settings = device.ReadSettings();
                device.BMKhwareErrorMessages(false);
                Assert.Equal(1, IDevice.Rack(IDevice.Handle).DeviceCommands[0x75]);
                device.RunStrongBlow();
                Assert.Equal(VacuumDeviceControllerState.StrongBlow, device.GetStatus().ControllerState);
                Wait(1000);
                var data = device.RequestDetectorsData();
                Assert.InRange((decimal)data.FlowSpeed, settings.StrongBlow - 0.1m, settings.StrongBlow);
                Assert.InRange(data.StrongBlow_TimeRemaining, 1, settings.StrongBlowTime - 900);
                Assert.True(device.GetStatus().StatusOfPump);
                device.PutToSleep();
                Wait(1000);
                Assert.Equal(VacuumDeviceControllerState.InSleep, device.GetStatus().ControllerState);
                Assert.InRange((decimal)device.RequestDetectorsData().FlowSpeed, settings.WeakBlow, settings.WeakBlow + 0.1m);
                device.RunStrongBlow();
                Assert.Equal(VacuumDeviceControllerState.StrongBlow, device.GetStatus().ControllerState);
            }
        }

        [Fact]
        public void CarouselCalibratesMovesAndRefusesToTurnWithTheGaugeIn()
        {
            var device = new GeneratorDevice();
            Assert.False(device.GetStatus().NoDriver);
            Assert.True(device.Calibrate());
            Assert.True(device.GetCarouselStatus().Working);
            Assert.False(device.SetPosition2D(new GeneratorDevicePosition(5, 20)));
            Wait(2100);
            Assert.True(device.IsCalibrated());
            Assert.True(device.SetPosition2D(new GeneratorDevicePosition(5, 10)));
            Wait(300);
            Assert.InRange(device.GetPosition2D().Bottom, 2, 9);
            Wait(1000);
            var position = device.GetPosition2D();
            Assert.Equal(new[] { 5, 10 }, new[] { position.Top, position.Bottom });
            Assert.True(device.SetPosition2D(new GeneratorDevicePosition(12, 36)));
            Wait(300);
            Assert.InRange(device.GetPosition2D().Bottom, 5, 9);
            Wait(1000);
            Assert.Equal(36, device.GetPosition2D().Bottom);

            Assert.True(device.MoveGauge(true));
            Wait(600);
            Assert.True(device.GetCarouselStatus().GaugeIsIn);
            Assert.False(device.SetPosition2D(new GeneratorDevicePosition(1, 1)));
            Assert.True(device.GetCarouselStatus().Error);
            Assert.Equal(1, device.GetLastError());

            IDevice.Rack(IDevice.Handle).Exposition(true);
            Assert.True(device.GetStatus().IsWorking);
            IDevice.Rack(IDevice.Handle).Exposition(false);
            device.SendConfigurationXML("<Настройки>1</Настройки>");
            Assert.Equal("<Настройки>1</Настройки>", device.RequestConfigurationXML(0));
        }

        [Fact]
        public void StageConnectsOnItsPortAndGoesWhereItIsSent()
        {
            using (var stage = new SupportDevice())
            using (var focus = new SupportDevice())
            {
                Assert.True(stage.Connect(1, 50));
                Assert.False(focus.Connect(1, stage.ComPortIndex - 1));
                stage.ClearState();
                Assert.False(stage.JustStartedState);
                var start = stage.Position2D();
                stage.IsInvertedHorizontal = true;
                stage.Move(SupportDevice.AxisHorizontal, 1000);
                Wait(300);
                stage.Stop2D();
                Assert.True(stage.Position2D().X < start.X - 200);
                Assert.True(stage.SetPosition2D(new SupportDevicePoint(100, -50)));
                Wait(400);
                var point = stage.Position2D();
                Assert.Equal(new[] { 100, -50 }, new[] { point.X, point.Y });
            }
        }
    }
}
