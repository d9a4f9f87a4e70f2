using System;
using System.Windows.Threading;
using HardwareDevices;

namespace LaserControlGUI.Device
{
    /// <summary>
    /// Штатив дошел до очередной точки траектории
    /// </summary>
    public class StepFinishedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Траектория пройдена или прервана ошибкой
    /// </summary>
    public class TrajectoryFinishedEventArgs : EventArgs
    {
        public bool Failed;
        public string FailReason;
    }

    /// <summary>
    /// Изменилось положение штатива во время движения
    /// </summary>
    public class PositionChangedEventArgs : EventArgs
    {
        public SupportDevicePoint CurrentPosition;
    }
}

namespace LaserControlGUI
{
    /// <summary>
    /// Обработчик точек траектории: ведет штатив по точкам траектории (в траекторных координатах,
    /// через калибровку в шаги моторов), по одной точке на каждый MoveStart / MoveNext, и сообщает о
    /// движении, о приходе в точку и об окончании траектории.
    /// События приходят в потоке диспетчера, в котором создан обработчик: положение штатива опрашивается
    /// таймером окон этого потока.
    /// </summary>
    public class TrajectoryRunner
    {
        // период опроса положения штатива, мс
        protected const int PollInterval = 50;

        protected SupportDevice m_Support;

        // поток, в котором приходят события (поток таймера опроса)
        protected Dispatcher m_Dispatcher;

        protected System.Windows.Forms.Timer m_PollTimer;

        // точка, к которой идет штатив, в шагах моторов
        protected SupportDevicePoint m_Target;

        protected SupportDevicePoint m_LastPosition;

        public event EventHandler<Device.StepFinishedEventArgs> OnStepFinished;
        public event EventHandler<Device.TrajectoryFinishedEventArgs> OnTrajectoryFinished;
        public event EventHandler<Device.PositionChangedEventArgs> OnPositionChanged;

        public TrajectoryRunner(SupportDevice support, Dispatcher dispatcher)
        {
            m_Support = support;
            m_Dispatcher = dispatcher;

            m_PollTimer = new System.Windows.Forms.Timer();
            m_PollTimer.Interval = PollInterval;
            m_PollTimer.Tick += PollTimer_Tick;
        }

        /// <summary>
        /// Траектория, по которой идет обстрел или перемещение; null - нет
        /// </summary>
        public Trajectory CurrentTrajectory { get; protected set; }

        /// <summary>
        /// Индекс текущей точки траектории: точки до нее пройдены
        /// </summary>
        public int PointIndex { get; protected set; }

        public bool HasTrajectory
        {
            get { return CurrentTrajectory != null; }
        }

        /// <summary>
        /// Штатив идет к текущей точке
        /// </summary>
        public bool IsMoving { get; protected set; }

        /// <summary>
        /// Начинает траекторию с первой точки
        /// </summary>
        public void MoveStart(Trajectory trajectory)
        {
            CurrentTrajectory = trajectory;
            PointIndex = 0;

            MoveToCurrentPoint();
        }

        /// <summary>
        /// Переход к следующей точке траектории
        /// </summary>
        public void MoveNext()
        {
            if (!HasTrajectory || IsLastPoint())
            {
                return;
            }

            PointIndex++;

            MoveToCurrentPoint();
        }

        /// <summary>
        /// Остановка штатива, траектория остается до ClearState
        /// </summary>
        public void MoveStop()
        {
            m_PollTimer.Enabled = false;
            IsMoving = false;

            if (m_Support != null)
            {
                m_Support.Stop2D();
            }
        }

        /// <summary>
        /// Сброс траектории
        /// </summary>
        public void ClearState()
        {
            m_PollTimer.Enabled = false;
            IsMoving = false;
            CurrentTrajectory = null;
            PointIndex = 0;
        }

        public bool IsLastPoint()
        {
            return HasTrajectory && PointIndex >= CurrentTrajectory.Points.Count - 1;
        }

        protected void MoveToCurrentPoint()
        {
            m_Target = Stuff.CalibrationSingleton.Instance.Calibration.AbsRealToAbsMotor(CurrentTrajectory.Points[PointIndex]);
            m_LastPosition = null;

            if (m_Support == null || !m_Support.SetPosition2D(m_Target))
            {
                Fail("Не удалось переместить штатив в точку " + (PointIndex + 1) + ": устройство не подключено");
                return;
            }

            IsMoving = true;
            m_PollTimer.Enabled = true;
        }

        private void PollTimer_Tick(object sender, EventArgs e)
        {
            SupportDevicePoint position = m_Support.Position2D();
            if (position == null)
            {
                Fail("Потеряна связь со штативом");
                return;
            }

            if (m_LastPosition == null || position.X != m_LastPosition.X || position.Y != m_LastPosition.Y)
            {
                m_LastPosition = position;
                OnPositionChanged?.Invoke(this, new Device.PositionChangedEventArgs { CurrentPosition = position.Clone() });
            }

            if (!IsMoving || position.X != m_Target.X || position.Y != m_Target.Y)
            {
                return;
            }

            // пришли в точку
            m_PollTimer.Enabled = false;
            IsMoving = false;

            bool last = IsLastPoint();

            OnStepFinished?.Invoke(this, new Device.StepFinishedEventArgs());

            if (last)
            {
                OnTrajectoryFinished?.Invoke(this, new Device.TrajectoryFinishedEventArgs { Failed = false });
            }
        }

        protected void Fail(string reason)
        {
            m_PollTimer.Enabled = false;
            IsMoving = false;

            OnTrajectoryFinished?.Invoke(this, new Device.TrajectoryFinishedEventArgs { Failed = true, FailReason = reason });
        }
    }
}
