namespace AutoWL
{
    /// <summary>
    /// Состояние поиска пиков спектра в кристале, т.е. решения кросскорреляционной функции.
    /// </summary>
    public class SearchingAwCrystalState : ProcessingAwCrystalState
    {
        private double _completed;

        /// <summary>
        /// Степень выполнения поиска пиков в прогресс-барах.
        /// </summary>
        public double Completed
        {
            get
            {
                return _completed;
            }
            set
            {
                if (_completed != value)
                {
                    _completed = value;
                    OnPropertyChanged("Completed");
                }
            }
        }

        public SearchingAwCrystalState(AwCrystalStateContext context)
            : base(context)
        {
            Completed = 0;
        }

    }
}
