using System;

namespace StarterGUI
{
    /// <summary>
    /// Класс MeasurementTimer 
    /// предоставляет интерфейс для запуска подряд нескольких измерений
    /// по интервалу.
    /// 
    /// </summary>
    public class MeasurementTimer
    {
        /// <summary>
        /// Момент следующего старта: ASAP.
        /// Используется для первого старта MeasurementTimer.
        /// </summary>
        public static readonly DateTime TimeNextStart_ASOP = DateTime.MinValue;

        /// <summary>
        /// Момент следующего старта: никогда.
        /// Используется для временной приостановки запуска измерений.
        /// </summary>
        public static readonly DateTime TimeNextStart_Never = DateTime.MaxValue;

        /// <summary>
        /// Интервал между измерениями
        /// </summary>
        private TimeSpan m_Interval;

        /// <summary>
        /// Момен следующего запуска измерения
        /// </summary>
        private DateTime m_TimeNextStart = TimeNextStart_ASOP;

        /// <summary>
        /// Количество выполненных измерений
        /// </summary>
        private int m_iMeasurementsDone;

        /// <summary>
        /// Время, оставшееся до следующего запуска, на момент паузы
        /// </summary>
        private TimeSpan m_TimeLeftBeforePause = TimeSpan.Zero;

        /// <summary>
        /// Флаг: таймер остановлен
        /// </summary>
        private Boolean m_bStopped = true;

        /// <summary>
        /// Флаг: был дан запрос на запуск измерения в данный момент
        /// </summary>
        private bool m_bStartRequested = false;

        /// <summary>
        /// Флаг: таймер приостановлен
        /// </summary>
        private bool m_bPaused = false;

        /// <summary>
        /// Ctor
        /// </summary>
        public MeasurementTimer()
        {
            ResetAll();
        }

        /// <summary>
        /// Момент следующего запуска
        /// </summary>
        public DateTime TimeNextStart
        {
            get { return m_TimeNextStart; }
        }

        /// <summary>
        /// Интервал
        /// </summary>
        public TimeSpan Interval
        {
            get { return m_Interval; }
        }

        /// <summary>
        /// Количество выполненных измерений
        /// </summary>
        public int MeasurementsDone
        {
            get { return m_iMeasurementsDone; }
        }

        /// <summary>
        /// Флаг: таймер остановлен
        /// </summary>
        public bool Stopped
        {
            get { return m_bStopped; }
        }

        /// <summary>
        /// Флаг: таймер приостановлен
        /// </summary>
        public bool Paused
        {
            get { return m_bPaused; }
        }


        #region Методы работы с таймером

        /// <summary>
        /// Запускает таймер измерений
        /// </summary>
        /// <param name="interval">Интервал между измерениями.</param>
        public void Start(TimeSpan interval)
        {
            if (interval <= TimeSpan.FromMilliseconds(1))
                throw new Exception("Timer interval should be greater than zero");

            ResetAll();

            m_Interval = interval;
            m_iMeasurementsDone = 0;
            m_bStopped = false;
        }

        /// <summary>
        /// Останавливает таймер измерений
        /// </summary>
        public void Stop()
        {
            ResetAll();
        }

        /// <summary>
        /// Приостановить таймер.
        /// </summary>
        public void Pause()
        {
            DateTime dt_now = DateTime.Now;

            if (m_TimeNextStart == TimeNextStart_ASOP)
            {
                m_TimeLeftBeforePause = TimeSpan.Zero;
            }
            else if (m_TimeNextStart == TimeNextStart_Never)
            {
                m_TimeLeftBeforePause = TimeSpan.Zero;
            }
            else if (dt_now < m_TimeNextStart)
            {
                m_TimeLeftBeforePause = (m_TimeNextStart - dt_now);
            }
            else
            {
                m_TimeLeftBeforePause = TimeSpan.Zero;
            }

            m_bPaused = true;
        }

        /// <summary>
        /// Выйти из состояния паузы. Отсчет до следующего запуска продолжается.
        /// </summary>
        public void UnPause()
        {
            DateTime dt_now = DateTime.Now;
            m_TimeNextStart = dt_now + m_TimeLeftBeforePause;
            m_bStartRequested = false;
            m_bPaused = false;
        }

        /// <summary>
        /// Сброс всех данных таймера
        /// </summary>
        private void ResetAll()
        {
            m_bStopped = true;
            m_Interval = TimeSpan.Zero;
            m_iMeasurementsDone = 0;
            m_TimeNextStart = TimeNextStart_ASOP;
            m_TimeLeftBeforePause = TimeSpan.Zero;
            m_bStartRequested = false;
            m_bPaused = false;
        }



        #endregion

        #region Методы передачи уведомлений от контроллера

        /// <summary>
        /// Проверяет, не пора ли запускать очередное измерение
        /// </summary>
        /// <returns>true, если нужно запустить очередное измерение. Иначе - false</returns>
        public Boolean AskIfStartRequired()
        {
            if (m_bStopped)
                return false;

            if(m_bPaused)
                return false;

            if(m_bStartRequested)
                return false;

            DateTime dt_now = DateTime.Now;
            Boolean bReadRequired = false;

            if (m_TimeNextStart == TimeNextStart_ASOP)
            {
                bReadRequired = true;
            }
            
            if (m_TimeNextStart == TimeNextStart_Never)
            {
                bReadRequired = false;
            }
            else if(dt_now >= this.m_TimeNextStart)
            {
                bReadRequired = true;
            }

            return bReadRequired;
            
        }

        /// <summary>
        /// Оповещение участника измерений о начале выполнения нового измерения
        /// </summary>
        public void OnExpositionStart()
        {
            this.m_bStartRequested = false;
        }

        /// <summary>
        /// Отложить запуск на неограниченный срок.
        /// Используется для приостановки работы таймера по окончании измерений,
        /// пока других факторов (например, смены образца)
        /// </summary>
        public void SuspendNextRun()
        {
            this.m_TimeNextStart = TimeNextStart_Never;
        }

        /// <summary>
        /// Оповещение участника измерений о том, что пришло время запустить измерение
        /// </summary>
        public void OnStartRequested()
        {
            this.m_bStartRequested = true;
        }
        
        /// <summary>
        /// Оповещение участника измерений о том,
        /// что выполнение очередного измерения закончено
        /// и необходимо запланировать следующее измерение.
        /// </summary>
        public void OnExpositionFinish(Boolean read_interrupted)
        {
            if (!read_interrupted)
            {
                ++m_iMeasurementsDone;
                m_TimeNextStart = DateTime.Now + m_Interval;
            }
            
            m_bStartRequested = false;
        }

        #endregion
    }

}
