/*
 * A crystal state built from a solution already stored in the WL data rather than from a new
 * correlation scan. It passes null for the scan result and the error function to the base. It adds
 * the identified elements, the identification date, the spectrum date and a flag telling whether
 * the dates are valid. Each setter raises a change notification only when the value actually
 * differs. Changing either date also re-announces DateInterval, which is derived from both dates.
 */
using System;

namespace AutoWL
{
    /// <summary>
    /// Состояние, созданное на основе ранее вычисленного решения в WL.
    /// </summary>
    public abstract class AlreadyComputedAwCrystalState : ComputedAwCrystalState
    {
        private int[] _elements;
        private DateTime _date;
        private DateTime _spectrumDate;
        private bool _isValidDate;

        /// <summary>
        /// Идентифицированные элементы.
        /// </summary>
        public int[] Elements
        {
            get
            {
                return _elements;
            }
            set
            {
                // The array is compared by reference, so assigning a new array with the same
                // contents still counts as a change and raises the notification.
                if (_elements != value)
                {
                    _elements = value;
                    OnPropertyChanged("Elements");
                }
            }
        }

        /// <summary>
        /// Дата идентификации.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                if (_date != value)
                {
                    _date = value;
                    OnPropertyChanged("Date");
                    // DateInterval is computed from _date and _spectrumDate, so bindings to it
                    // must be told to refresh whenever either date changes.
                    OnPropertyChanged("DateInterval");
                }
            }
        }

        /// <summary>
        /// Дата калибруемого спектра.
        /// </summary>
        public DateTime SpectrumDate
        {
            get
            {
                return _spectrumDate;
            }
            set
            {
                if (_spectrumDate != value)
                {
                    _spectrumDate = value;
                    OnPropertyChanged("SpectrumDate");
                    OnPropertyChanged("DateInterval");
                }
            }
        }

        /// <summary>
        /// Действительный интервал дат идентификации и калибруемого спектра.
        /// </summary>
        public TimeSpan DateInterval
        {
            get
            {
                // The result is positive when the identification came after the spectrum and
                // negative when it came before.
                TimeSpan ts = _date - _spectrumDate;
                // Rebuilding from days, hours, minutes and seconds drops the fraction of a second.
                // For example, 1 day 2:03:04.7 becomes 1.02:03:04.
                return new TimeSpan(ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
            }
        }

        /// <summary>
        /// Имеют ли действительные элементы даты.
        /// </summary>
        public bool IsValidDate
        {
            get
            {
                return _isValidDate;
            }
            set
            {
                if (_isValidDate != value)
                {
                    _isValidDate = value;
                    OnPropertyChanged("IsValidDate");
                }
            }
        }

        /// <summary>
        /// The isValid argument is fixed by the subclass: true for a stored good solution and false
        /// for a stored bad one.
        /// </summary>
        public AlreadyComputedAwCrystalState(
            AwCrystalStateContext context,
            bool isValid,
            bool isChecked,
            CrystalResult result,
            int[] elements,
            DateTime date,
            DateTime spectrumDate,
            bool isValidDate)
            : base(context, isValid, isChecked, result, null, null)
        {
            // The values go through the property setters, so each one raises its change
            // notification during construction.
            Elements = elements;
            Date = date;
            SpectrumDate = spectrumDate;
            IsValidDate = isValidDate;
        }
    }
}
