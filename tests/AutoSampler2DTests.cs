using System;
using System.IO;
using System.Threading;
using AutoSampler2D;
using Xunit;
using Server = AutoSampler2DServer.AutoSampler2DServer;

namespace Tests
{
    /// <summary>037: AutoSampler2DDevice driven as 022's AutosamplerBackend drives it, against the Modbus stand-in on loopback.</summary>
    public class AutoSampler2DTests
    {
        private static bool Wait(Func<bool> condition, int milliseconds = 8000) => SpinWait.SpinUntil(condition, milliseconds);

        /// <summary>A device on the stand-in's port, connected, polling; Last holds the last status read.</summary>
        private sealed class Rig : IDisposable
        {
            public readonly Server Server = new Server(0);
            public readonly AutoSampler2DDevice Device = new AutoSampler2DDevice();
            public volatile AutoSampler2DStatus Last;

            public Rig(bool calibrate = false)
            {
                Device.IPAddress = "127.0.0.1";
                Device.IPPort = Server.Port;
                Device.StatusRead += (s, e) => Last = e.Status?.Clone();
                Device.Connect();
                Device.StartRequester();
                if (calibrate)
                {
                    Device.AddCommand_CalibrationSequence();
                    Assert.True(Wait(() => Device.IsCommandQueueEmpty && Last != null && Last.IsCalibrated && Last.IsNotMoving));
                }
            }

            public bool Idle() => Device.IsCommandQueueEmpty && Wait(() => Last != null && Last.IsNotMoving, 1000);

            public void Dispose()
            {
                Device.StopRequester();
                Device.Disconnect();
                Server.Dispose();
            }
        }

        [Fact]
        public void ConnectsToTheGivenAddressAndReadsStatus()
        {
            using (var rig = new Rig())
            {
                Assert.True(rig.Device.IsConnected);
                Assert.True(rig.Device.CheckIfAvailable(1000));
                Assert.True(Wait(() => rig.Last != null));
                var status = rig.Last;
                Assert.True(status.IsValid && status.IsNotMoving && status.IsDropperInPositionUp);
                Assert.False(status.IsCalibrated);
                Assert.Equal(120, status.Position.X);
                Assert.Equal(70, status.Position.Y);
                rig.Device.Disconnect();
                Assert.False(rig.Device.IsConnected);
            }
        }

        [Fact]
        public void NothingListeningGivesAnErrorAndNoStatus()
        {
            int port;
            using (var gone = new Server(0)) port = gone.Port;
            var device = new AutoSampler2DDevice { IPAddress = "127.0.0.1", IPPort = port };
            AutoSampler2DStatus status = new AutoSampler2DStatus();
            int reads = 0;
            device.StatusRead += (s, e) => { status = e.Status; reads++; };
            Assert.ThrowsAny<Exception>(() => device.Connect());
            Assert.False(device.IsConnected);
            Assert.False(device.CheckIfAvailable(200));
            device.StartRequester();
            Assert.True(Wait(() => reads > 0));
            device.StopRequester();
            Assert.Null(status);
        }

        [Fact]
        public void CalibrationRunsFirstAndMovesToTheBaseCorner()
        {
            using (var rig = new Rig())
            {
                // As 022's TryToCalibrate: the calibration sequence, then a position.
                rig.Device.AddCommand_CalibrationSequence();
                rig.Device.AddCommand_SetPosition(10, 10);
                Assert.True(Wait(rig.Idle));
                Assert.True(rig.Last.IsCalibrated);
                Assert.Equal(10, rig.Last.Position.X);
                Assert.Equal(10, rig.Last.Position.Y);
            }
        }

        [Fact]
        public void UncalibratedDeviceHoldsOrdinaryCommands()
        {
            using (var rig = new Rig())
            {
                rig.Device.AddCommand_SetPosition(10, 10);
                Thread.Sleep(1000);
                Assert.False(rig.Device.IsCommandQueueEmpty);
                Assert.Equal(120, rig.Last.Position.X);
            }
        }

        [Fact]
        public void MovesOverTimeToATubeOfARackThenDrops()
        {
            using (var rig = new Rig(calibrate: true))
            {
                var rack = new Rack { ID = "test", Position = new DecimalPoint(221, 10) };
                var tube = new Tube { ID = "b_1_1", CenterPosition = new DecimalPoint(50, 50) };
                rack.Tubes.Add(tube);
                // As 022's AddCommand_MoveIntoTube: up, to the rack's position plus the tube's centre, down.
                rig.Device.AddCommand_MoveUp();
                rig.Device.AddCommand_SetPosition((int)(rack.Position.X + tube.CenterPosition.X), (int)(rack.Position.Y + tube.CenterPosition.Y));
                rig.Device.AddCommand_MoveDown();
                Assert.True(Wait(() => rig.Last.IsManipulatorMoving));
                Assert.True(Wait(rig.Idle));
                Assert.Equal(271, rig.Last.Position.X);
                Assert.Equal(60, rig.Last.Position.Y);
                Assert.True(rig.Last.IsDropperInPositionDown);

                rig.Device.AddCommand_MoveUp();
                Assert.True(Wait(() => rig.Idle() && rig.Last.IsDropperInPositionUp));
            }
        }

        [Fact]
        public void PumpRunsForwardBackAndStops()
        {
            using (var rig = new Rig(calibrate: true))
            {
                Func<bool> stopped = () => AutoSampler2DStatus.GetBit(rig.Last.RawStatusRegister.Value, AutoSampler2DStatus.StatusBit.PumpStop);
                Assert.True(stopped());
                foreach (var direction in new[] { PumpDirection.Forward, PumpDirection.Back, PumpDirection.Stop })
                {
                    rig.Device.AddCommand_SetPump(direction);
                    Assert.True(Wait(rig.Idle));
                    Assert.Equal((int)direction, rig.Device.ReadRegister(Registers.PumpCommand));
                    Assert.True(Wait(() => stopped() == (direction == PumpDirection.Stop), 1000));
                }
            }
        }

        [Fact]
        public void QueuePausesOnAnExceptionOrAPauseCommandAndResumes()
        {
            using (var rig = new Rig(calibrate: true))
            {
                Exception error = null;
                rig.Device.PauseByException += (s, e) => error = e.Exception;
                rig.Device.AddCommand_SetPosition(400, 10);   // past the field: the device refuses the register
                rig.Device.AddCommand_SetPosition(20, 30);
                Assert.True(Wait(() => error != null));
                Assert.True(rig.Device.IsQueuePaused);
                Thread.Sleep(500);
                Assert.False(rig.Device.IsCommandQueueEmpty);

                error = null;
                rig.Device.UnPause();   // the refused command is sent again, not dropped unsent
                Assert.True(Wait(() => error != null));
                Assert.True(rig.Device.IsQueuePaused);
                rig.Device.ResetQueue();
                rig.Device.AddCommand_SetPosition(20, 30);
                Assert.True(Wait(rig.Idle));
                Assert.Equal(20, rig.Last.Position.X);
                Assert.Equal(30, rig.Last.Position.Y);

                rig.Device.AddCommand_PauseExecution(7);
                rig.Device.AddCommand_SetPosition(40, 40);
                Assert.True(Wait(() => rig.Device.IsQueuePaused));
                Assert.Equal(7, rig.Device.PauseCommandID);
                Thread.Sleep(500);
                Assert.Equal(20, rig.Last.Position.X);
                rig.Device.UnPause();
                Assert.True(Wait(() => rig.Idle() && rig.Last.Position.X == 40));
            }
        }

        [Fact]
        public void FieldAndRacksAreSavedAndLoaded()
        {
            var dir = Path.Combine(Path.GetTempPath(), "autosampler2d-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var rack = new Rack { ID = "washing", Name = "Промывочный стакан", Description = "Стакан\nдля промывки", Size = new DecimalSize(50, 50.5m), Color = -1286, IsUsed = false, Position = new DecimalPoint(231, 130) };
                rack.Tubes.Add(new Tube { ID = "main", CenterPosition = new DecimalPoint(25, 25.25m), Diameter = 40, Volume = 200, IsWashing = true });
                rack.Tubes.Add(new Tube { ID = "spare", CenterPosition = new DecimalPoint(5, 5), IsSkipped = true });
                rack.MoveOrders.Add(new MoveOrder { ID = "all", Name = "Все", TubeIDs = { "main", "spare" } });
                rack.MoveOrders.Add(new MoveOrder { ID = "main", Name = "Основной", TubeIDs = { "main" } });
                rack.CurrentMoveOrderID = "main";
                var field = new Field(new DecimalSize(300, 200));
                field.Racks.Add(rack);
                var path = Path.Combine(dir, "field.xml");
                FieldSerializer.SaveToFileWithRacks(field, path, dir);
                Assert.True(File.Exists(Path.Combine(dir, "rack-washing.xml")));

                var loaded = new Field();
                FieldSerializer.LoadFromFileWithRacks(loaded, path, dir);
                Assert.Equal(300, loaded.Size.Width);
                Assert.Equal(200, loaded.Size.Height);
                var r = loaded.GetRack("washing");
                Assert.Equal(new object[] { rack.Name, rack.Description, 50m, 50.5m, -1286, false, 231m, 130m, "main" },
                    new object[] { r.Name, r.Description, r.Size.Width, r.Size.Height, r.Color, r.IsUsed, r.Position.X, r.Position.Y, r.CurrentMoveOrderID });
                Assert.Equal(2, r.Tubes.Count);
                var t = r.Tubes[0];
                Assert.Equal(new object[] { "main", 25m, 25.25m, 40m, 200m, true, false },
                    new object[] { t.ID, t.CenterPosition.X, t.CenterPosition.Y, t.Diameter, t.Volume, t.IsWashing, t.IsSkipped });
                Assert.True(r.Tubes[1].IsSkipped && r.Tubes[1].Diameter == 0);
                Assert.Equal(new[] { "all", "main" }, r.MoveOrders.ConvertAll(m => m.ID));
                Assert.Equal(new[] { "main", "spare" }, r.MoveOrders[0].TubeIDs);
                Assert.Equal("Основной", r.MoveOrders[1].Name);

                var rackPath = Path.Combine(dir, "rack-washing.xml");
                // Loaded again into the same rack, it holds the file's move orders once.
                RackSerializer.LoadFromFile(r, rackPath);
                Assert.Equal(new[] { "all", "main" }, r.MoveOrders.ConvertAll(m => m.ID));
                File.WriteAllText(rackPath, File.ReadAllText(rackPath).Replace(">1</version>", ">2</version>"));
                Assert.Contains("неподдерживаемую версию", Assert.ThrowsAny<Exception>(() => RackSerializer.LoadFromFile(new Rack(), rackPath)).Message);
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void StatusBitsAndRegisterWidth()
        {
            Func<int, AutoSampler2DStatus> s = raw => new AutoSampler2DStatus((short)raw, null);
            var none = new AutoSampler2DStatus();
            Assert.False(none.IsValid || none.IsNotMoving || none.IsCalibrated || none.IsDropperInPositionUp);

            Assert.True(s(0).IsDropperInPositionUp && s(0).IsCalibrated && s(0).IsNotMoving && !s(0).IsStall);
            Assert.True(s(1 << 9).IsDropperMoving && !s(1 << 9).IsNotMoving);            // not up, not yet down
            Assert.True(s(3 << 8).IsDropperInPositionDown && !s(3 << 8).IsDropperMoving);  // down
            Assert.True(s(1 << 8).IsDropperMoving);
            Assert.False(s(1 << 3).IsCalibrated);
            Assert.True(s(1 << 5).IsStall);
            foreach (int bit in new[] { 11, 12, 13 })
                Assert.True(s(1 << bit).IsManipulatorMoving && !s(1 << bit).IsNotMoving);
            Assert.True(s(unchecked((short)0x8000)).IsNotMoving);

            using (var rig = new Rig())
            {
                rig.Device.WriteRegisterRaw((int)Registers.SetPositionX, 0x10000 + 150);   // only the low 16 bits go out
                Assert.Equal(150, rig.Device.ReadRegister(Registers.SetPositionX));
                Assert.Equal(new[] { 300, 200 }, rig.Device.ReadHoldingRegisters((int)Registers.MaxX, 2));
            }
        }
    }
}
