using System;
using System.Runtime.InteropServices;
using System.Threading;
using Devices;

namespace HardwareDevices
{
    /// <summary>Точка штатива: положение моторов по горизонтали и вертикали</summary>
    public class SupportDevicePoint
    {
        public int X;
        public int Y;

        public SupportDevicePoint(int x, int y)
        {
            X = x;
            Y = y;
        }

        public SupportDevicePoint Clone()
        {
            return (SupportDevicePoint)MemberwiseClone();
        }

        public override string ToString()
        {
            return string.Format("{0}; {1}", X, Y);
        }
    }

    /// <summary>
    /// The native CSupport methods (lost with the C++/CLI half): the stage controller on a COM port,
    /// here the simulated stages of the device stand-in (the XY stage, the focus stage on its port).
    /// CSupport keeps its COM port (0: none) in its first int.
    /// </summary>
    internal static unsafe class NativeSupport
    {
        private static XYStage Stage(int port)
        {
            DeviceRack rack = IDevice.Rack(IDevice.Handle);
            return port == FocusStage.ComPort ? rack.Get<FocusStage>() : rack.Get<XYStage>();
        }

        internal static CSupport* Construct(CSupport* support)
        {
            *(int*)support = 0;
            return support;
        }

        internal static void Destruct(CSupport* support)
        {
            Close(support);
        }

        /// <summary>Looks for a stage from the highest port down: the laser unit's focus stage sits on a
        /// port below its XY stage, and is looked for below the port the XY stage was found on.</summary>
        internal static bool Connect(CSupport* support, int com_index_from, int com_index_to)
        {
            for (int port = com_index_to; port >= com_index_from; port--)
            {
                if (Stage(port).Open(port))
                {
                    *(int*)support = port;
                    return true;
                }
            }
            return false;
        }

        internal static void Close(CSupport* support)
        {
            *(int*)support = 0;
        }

        internal static int Port(CSupport* support)
        {
            return *(int*)support;
        }

        internal static bool Move(CSupport* support, int axis, int speed)
        {
            if (Port(support) == 0)
                return false;
            Stage(Port(support)).Move(axis, speed);
            return true;
        }

        internal static void SetPosition(CSupport* support, int axis, int position)
        {
            if (Port(support) != 0)
                Stage(Port(support)).SetPosition(axis, position);
        }

        internal static int Position(CSupport* support, int axis)
        {
            return Stage(Port(support)).Position(axis);
        }

        internal static bool IsDataCorrect(CSupport* support)
        {
            return Port(support) != 0 && Stage(Port(support)).DataCorrect;
        }

        internal static int State(CSupport* support)
        {
            return Port(support) == 0 ? 0 : Stage(Port(support)).State;
        }

        internal static void ClearState(CSupport* support)
        {
            if (Port(support) != 0)
                Stage(Port(support)).ClearState();
        }
    }

    public partial class SupportDevice
    {
        /// <summary>COM-порт, на котором найден штатив (0 - не подключен)</summary>
        public unsafe int ComPortIndex
        {
            get { return m_pSupport == null ? 0 : NativeSupport.Port(m_pSupport); }
        }

        /// <summary>Слово состояния контроллера: бит 0 - только что включен, биты 1, 2 - движение осей</summary>
        public unsafe int State
        {
            get { return m_pSupport == null ? 0 : NativeSupport.State(m_pSupport); }
        }

        public bool JustStartedState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return (State & XYStage.JustStarted) != 0; }
        }

        public unsafe void ClearState()
        {
            if (m_pSupport != null)
                NativeSupport.ClearState(m_pSupport);
        }

        private bool IsOnline()
        {
            return ComPortIndex != 0;
        }

        /// <summary>Ждёт от контроллера корректных данных не дольше InitTimeout</summary>
        private unsafe bool WaitCorrectDataState()
        {
            DateTime until = DateTime.Now + InitTimeout;
            while (!NativeSupport.IsDataCorrect(m_pSupport))
            {
                if (DateTime.Now > until)
                    return false;
                Thread.Sleep(10);
            }
            return true;
        }

        private unsafe int Position(int axis)
        {
            return NativeSupport.Position(m_pSupport, axis);
        }
    }
}
