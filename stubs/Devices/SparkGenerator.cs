// Stand-in: the spark generator and the electrode carousel (12 upper, 36 lower electrodes) behind
// the generator's control program. The carousel is uncalibrated at power-on; calibration, moves of
// the disks (one position per 0.1 s, the short way round), the gauge and the electrode drop take
// time (Working); turning the disks with the gauge or the drop in is an error (code 1), and their
// position lost, until the next calibration. The remote is not simulated: the disks never turn by
// it. The generator works while the spectrometer exposes.
// Commands (reply byte 0 = 1 where a command is accepted):
//   0x31 RX generator status u16 (bit 0 no connection, 1-3 overheating, 4-5 overflow, 6 blocking,
//        7 no arc, 8 timeout, 9 working)
//   0x41 RX carousel status u16 (bit 0 no connection, 1 working, 2 error, 3 drop in, 4 gauge in,
//        5 a disk turned from the remote, 6 disks not accurate, 7-8 upper / lower disk not calibrated)
//   0x42 RX position i16 upper, i16 lower (-1 unknown); 0x43 RX last error i32
//   0x44 calibrate; 0x45 position u16 upper, u16 lower; 0x46 gauge in 1 / out 0; 0x47 drop in / out;
//   0x48 light on / off; 0x49 remote rotation disabled 1 / enabled 0
//   0x50 configuration: u16 length, UTF-8 XML; 0x51 RX regime u16 index (0 = current):
//        u16 length (0xFFFF none), UTF-8 XML; 0x52 RX regime count u16; 0x53 load regime u16 index.
//   Regimes are saved in the control program's own window, which is not simulated: two stand saved;
//   loading one makes it the current configuration.
using System;
using System.IO;
using System.Text;

namespace Devices
{
    public class SparkGenerator : SimulatedDevice
    {
        public const int Top = 12, Bottom = 36;

        private bool calibrated, error, gaugeIn, dropIn, light, remoteRotation, working;
        private int lastError;
        private double busyUntil;
        private readonly Motion top = new Motion(0), bottom = new Motion(0);
        private string configuration = string.Empty;
        private readonly string[] regimes =
        {
            "<Генератор><Комментарий>Сталь</Комментарий></Генератор>",
            "<Генератор><Комментарий>Алюминий</Комментарий></Генератор>",
        };

        protected override void Answer(byte[] command, byte[] reply, double now)
        {
            var w = new BinaryWriter(new MemoryStream(reply));
            bool moving = now < busyUntil || top.Moving(now) || bottom.Moving(now);
            bool accepted = !moving;
            switch (command[0])
            {
                case 0x31: w.Write((ushort)(working ? 1 << 9 : 0)); return;
                case 0x41:
                    w.Write((ushort)((moving ? 2 : 0) | (error ? 4 : 0) | (dropIn ? 8 : 0) | (gaugeIn ? 16 : 0)
                        | (calibrated ? 0 : 128 | 256)));
                    return;
                case 0x42:
                    w.Write((short)(calibrated ? Place(top.At(now), Top) : -1));
                    w.Write((short)(calibrated ? Place(bottom.At(now), Bottom) : -1));
                    return;
                case 0x43: w.Write(lastError); return;
                case 0x44:
                    if (accepted)
                    {
                        busyUntil = now + 2;
                        calibrated = true;
                        error = false;
                        lastError = 0;
                        top.MoveTo(now, 1, 1000);
                        bottom.MoveTo(now, 1, 1000);
                    }
                    break;
                case 0x45:
                    accepted &= calibrated && !error;
                    if (accepted && (gaugeIn || dropIn))
                    {
                        error = true;
                        calibrated = false;
                        lastError = 1;
                        accepted = false;
                    }
                    if (accepted)
                    {
                        Turn(top, U16(command, 4), Top, now);
                        Turn(bottom, U16(command, 6), Bottom, now);
                    }
                    break;
                case 0x46: if (accepted) { gaugeIn = command[4] != 0; busyUntil = now + 0.5; } break;
                case 0x47: if (accepted) { dropIn = command[4] != 0; busyUntil = now + 0.5; } break;
                case 0x48: light = command[4] != 0; accepted = true; break;
                case 0x49: remoteRotation = command[4] == 0; accepted = true; break;
                case 0x50: configuration = Encoding.UTF8.GetString(command, 6, U16(command, 4)); return;
                case 0x51:
                    int index = U16(command, 4);
                    string xml = index == 0 ? configuration : index <= regimes.Length ? regimes[index - 1] : null;
                    byte[] text = xml == null ? new byte[0] : Encoding.UTF8.GetBytes(xml);
                    w.Write((ushort)(xml == null ? 0xFFFF : text.Length));
                    w.Write(text);
                    return;
                case 0x52: w.Write((ushort)regimes.Length); return;
                case 0x53:
                    int regime = U16(command, 4);
                    if (regime >= 1 && regime <= regimes.Length) configuration = regimes[regime - 1];
                    return;
            }
            if (reply.Length > 0)
                reply[0] = (byte)(accepted ? 1 : 0);
        }

        /// <summary>Turns a disk to the position (from 1) the short way round.</summary>
        private static void Turn(Motion disk, int position, int count, double now)
        {
            int way = (position - Place(disk.Target, count) + count) % count;
            if (way > count / 2)
                way -= count;
            disk.MoveTo(now, disk.Target + way, 10);
        }

        private static int Place(double steps, int count)
        {
            return (((int)Math.Round(steps) - 1) % count + count) % count + 1;
        }

        protected override void OnExposition(bool running, double now)
        {
            working = running;
        }
    }
}
