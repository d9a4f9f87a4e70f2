/*
 * Drives one calibration run in a single shared modal window. Start resets the flags and attaches
 * the calibrator, which binds the crystal list and the spectrum and device names. It then either
 * offers a full or refining calibration or starts a full one at once. Calibrate runs on a worker
 * thread, and its completion is marshalled back to the UI thread to enter Completed with unapplied
 * results. Each State value shows exactly one button panel. Closing stops a running calibration or
 * offers to apply pending results, and applying goes through the middle man.
 */
using System;
using System.Threading;
using System.Text;
using System.Windows;
using System.Windows.Data;
using Privaren.Windows;
using Privaren.Attached;
using AutoWL.Cultures;
using AtomNET;

namespace AutoWL.Controls
{
    public enum AwComputingWindowState
    {
        Initial,
        AskMode,
        Processing,
        Completed,
    }

    /// <summary>
    /// Provides control UI for auto-calibration procedure.
    /// </summary>
    public partial class AwComputingWindow : AutoFittedWindow
    {
        #region Public members

        #region Instance

        /// <summary>
        /// The window is created on first read and then reused, so every run shares it. Start
        /// resets its state each time.
        /// </summary>
        private static AwComputingWindow s_instance;
        public static AwComputingWindow Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new AwComputingWindow();
                }
                return s_instance;
            }
        }

        #endregion
        #region Calibrator

        public static readonly DependencyProperty CalibratorProperty = DependencyProperty.Register("Calibrator", typeof(Calibrator), typeof(AwComputingWindow), new UIPropertyMetadata(null, OnCalibratorChanged));
        public Calibrator Calibrator
        {
            get { return (Calibrator)GetValue(CalibratorProperty); }
            set { SetValue(CalibratorProperty, value); }
        }

        /// <summary>
        /// The old calibrator is unsubscribed so that its completion can no longer move this window
        /// into Completed. A null calibrator clears the crystal list but leaves the spectrum and
        /// device texts as they were.
        /// </summary>
        private static void OnCalibratorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var thisInstance = (AwComputingWindow)d;

            var oldCalibrator = (Calibrator)e.OldValue;
            var newCalibrator = (Calibrator)e.NewValue;

            if (oldCalibrator != null)
            {
                oldCalibrator.CalibrationCompleted -= thisInstance._calibrator_CalibrationCompleted;
            }

            if (newCalibrator != null)
            {                
                newCalibrator.CalibrationCompleted += thisInstance._calibrator_CalibrationCompleted;

                thisInstance.CrystalCollectionControl.DataContext = newCalibrator.Context.Result.CrystalContextCollection;

                thisInstance.SpectrumTextBlock.Text = newCalibrator.Context.Spectrum.Header.Name;
                thisInstance.DeviceTextBlock.Text = newCalibrator.Context.Device.Name;
            }
            else
            {
                thisInstance.CrystalCollectionControl.DataContext = null;
            }
        }

        #endregion
        #region State

        /// <summary>
        /// There is no change callback: the coerce callback doubles as the place that syncs panel
        /// visibility with the new state.
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register("State", typeof(AwComputingWindowState), typeof(AwComputingWindow), new UIPropertyMetadata(AwComputingWindowState.Initial, null, OnCoerceValueChanged));
        /// <summary>
        /// Gets or sets an indication of the dialog window state.
        /// </summary>
        public AwComputingWindowState State
        {
            get { return (AwComputingWindowState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        /// <summary>
        /// Initial hides all three panels, and every other state shows exactly its own panel. The
        /// value is returned unchanged. An unknown state throws NotSupportedException out of the
        /// State setter.
        /// </summary>
        private static object OnCoerceValueChanged(DependencyObject d, object baseValue)
        {
            var thisInstance = (AwComputingWindow)d;
            var baseValueAsState = (AwComputingWindowState)baseValue;

            switch (baseValueAsState)
            {
                case AwComputingWindowState.Initial:
                    thisInstance.AskModeButtonsStackPanel.Visibility = Visibility.Collapsed;
                    thisInstance.ProcessingButtonsStackPanel.Visibility = Visibility.Collapsed;
                    thisInstance.CompletedButtonsStackPanel.Visibility = Visibility.Collapsed;
                    break;

                case AwComputingWindowState.AskMode:
                    thisInstance.AskModeButtonsStackPanel.Visibility = Visibility.Visible;
                    thisInstance.ProcessingButtonsStackPanel.Visibility = Visibility.Collapsed;
                    thisInstance.CompletedButtonsStackPanel.Visibility = Visibility.Collapsed;
                    break;
                case AwComputingWindowState.Processing:
                    thisInstance.AskModeButtonsStackPanel.Visibility = Visibility.Collapsed;
                    thisInstance.ProcessingButtonsStackPanel.Visibility = Visibility.Visible;
                    thisInstance.CompletedButtonsStackPanel.Visibility = Visibility.Collapsed;
                    break;

                case AwComputingWindowState.Completed:
                    thisInstance.AskModeButtonsStackPanel.Visibility = Visibility.Collapsed;
                    thisInstance.ProcessingButtonsStackPanel.Visibility = Visibility.Collapsed;
                    thisInstance.CompletedButtonsStackPanel.Visibility = Visibility.Visible;
                    break;

                default: throw new NotSupportedException();
            }

            return baseValue;
        }

        #endregion
        #region HasChanges

        /// <summary>
        /// This can only be set from the private setter. It becomes true when a calibration
        /// finishes or the checked-count text is updated. It becomes false on every new run and
        /// after applying.
        /// </summary>
        public static readonly DependencyPropertyKey HasChangesPropertyKey = DependencyProperty.RegisterReadOnly("HasChanges", typeof(bool), typeof(AwComputingWindow), new UIPropertyMetadata(false));
        public static readonly DependencyProperty HasChangesProperty = HasChangesPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets a value indicating calibration state.
        /// </summary>
        public bool HasChanges
        {
            get { return (bool)GetValue(HasChangesProperty); }
            private set { SetValue(HasChangesPropertyKey, value); }
        }

        #endregion
        #region IsOk

        /// <summary>
        /// Gets a value indicating whether the user has clicked OK to apply calibration.
        /// </summary>
        public bool IsOk { get; private set; }

        #endregion
        #region constructors

        /// <summary>
        /// InitializeComponent wires the button handlers and the hiding handler that the state
        /// logic depends on.
        /// </summary>
        public AwComputingWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region methods

        /// <summary>
        /// Calibrator must be assigned before Context.States is read below. ShowDialog blocks until
        /// the window closes, and by then a calibration may already be running on its worker
        /// thread.
        /// </summary>
        public void Start(MiddleMan middleMan, Calibrator calibrator)
        {
            GoToInitialState();

            _middleMan = middleMan;
            this.Calibrator = calibrator;

            // If the owner is not a StartAwWindow or is null, the element selection is left as it
            // was.
            var start = this.Owner as StartAwWindow;
            if (start != null)
            {
                this.ElementsControlInstance.CheckedAtomicNumbers = start.ElementsControlInstance.CheckedAtomicNumbers;
            }
            
            // A nonzero checked count means earlier results exist, so the user chooses between a
            // full recalibration and refining. With none, a full calibration starts at once.
            bool askUser = (this.Calibrator.Context.States.CheckedCrystalsLength != 0);
            if (askUser)
            {
                this.AskMode();
            }
            else
            {
                // Auto calibrate if the mode is not asked.
                this.Calibrate(CalibrationMode.Recalibrate);
            }

            // FindResource throws if the storyboard key cannot be found.
            var sb = (System.Windows.Media.Animation.Storyboard)FindResource("ShowWindowStoryboard");
            sb.Begin();

            this.ShowDialog();
        }

        #endregion
        #endregion

        #region private members

        /// <summary>
        /// Used only when applying a result to the instrument.
        /// </summary>
        private MiddleMan _middleMan;
        /// <summary>
        /// Holds the most recently started worker thread. It is replaced on each Calibrate and
        /// never joined here.
        /// </summary>
        private Thread _thread;

        #region event handling

        /// <summary>
        /// The event may be raised on the worker thread. Invoke is synchronous, so the worker waits
        /// until the UI thread has switched state.
        /// </summary>
        private void _calibrator_CalibrationCompleted(object sender, EventArgs e)
        {
            if (this.Dispatcher.CheckAccess())
            {
                this.OnCalibrationCompleted();
            }
            else
            {
                this.Dispatcher.Invoke(new Action(this.OnCalibrationCompleted));
            }
        }

        /// <summary>
        /// Handles the WindowBehavior hiding event. Setting e.Cancel to true keeps the window open.
        /// Initial and AskMode always let it go.
        /// </summary>
        private void AwComputingWindowInstance_Closing(object sender, CancelRoutedEventArgs e)
        {
            switch (State)
            {
                case AwComputingWindowState.Initial:
                    e.Cancel = false;
                    break;

                case AwComputingWindowState.AskMode:
                    e.Cancel = false;
                    break;
                case AwComputingWindowState.Processing:
                    this.OnClosingForProcessingState(e);
                    break;
                case AwComputingWindowState.Completed:
                    this.OnClosingForCompletedState(e);
                    break;
            }
        }

        /// <summary>
        /// A stop is requested but not awaited, so the window can close while the worker is still
        /// finishing.
        /// </summary>
        private void OnClosingForProcessingState(CancelRoutedEventArgs e)
        {
            this.StopCalibration();
            e.Cancel = false;
        }

        /// <summary>
        /// With nothing unapplied the window simply closes. Otherwise the text depends on whether
        /// every crystal passed. For example, 7 checked of 8 formats as 7, 8, 87.5 and the list of
        /// failed crystals. Yes applies and closes, No discards and closes, and Cancel keeps the
        /// window open. Any other answer leaves e.Cancel untouched.
        /// </summary>
        private void OnClosingForCompletedState(CancelRoutedEventArgs e)
        {
            if (!HasChanges)
            {
                e.Cancel = false;
            }
            else
            {
                string caption = null;
                string message = null;

                if (this.Calibrator.Context.States.CheckedCrystalsLength == this.Calibrator.Context.States.Count)
                {
                    caption = AutoWL.Cultures.Resources.MessageBox_ApplyUnappliedAw_Caption;
                    message = AutoWL.Cultures.Resources.MessageBox_ApplyUnappliedAw_Text;
                }
                else
                {
                    caption = AutoWL.Cultures.Resources.MessageBox_ApplyUnappliedBadAw_Caption;
                    message = string.Format
                    (
                        AutoWL.Cultures.Resources.MessageBox_ApplyUnappliedBadAw_Text,
                        this.Calibrator.Context.States.CheckedCrystalsLength,
                        this.Calibrator.Context.States.Count,
                        100.0 * this.Calibrator.Context.States.CheckedCrystalsLength / this.Calibrator.Context.States.Count,
                        CreateInvalidCrystalsString(this.Calibrator.Context.States)
                    );
                }

                var result = MessageBox.Show(message, caption, MessageBoxButton.YesNoCancel);
                if(result == MessageBoxResult.Yes)
                {
                    this.ApplyCalibration();
                    e.Cancel = false;
                }
                else if (result == MessageBoxResult.No)
                {
                    e.Cancel = false;
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        #endregion
        #region OK and Apply

        /// <summary>
        /// Returns true without asking when every crystal is checked. Otherwise only an explicit
        /// Yes lets the apply go ahead.
        /// </summary>
        private bool ValidateAndAskIfProblems()
        {
            if (this.Calibrator.Context.States.CheckedCrystalsLength != this.Calibrator.Context.States.Count)
            {
                string caption = AutoWL.Cultures.Resources.MessageBox_ApplyBadAw_Caption;
                string message = string.Format
                (
                    AutoWL.Cultures.Resources.MessageBox_ApplyBadAw_Text,
                    this.Calibrator.Context.States.CheckedCrystalsLength,
                    this.Calibrator.Context.States.Count,
                    100.0 * this.Calibrator.Context.States.CheckedCrystalsLength / this.Calibrator.Context.States.Count,
                    CreateInvalidCrystalsString(this.Calibrator.Context.States)
                );
                var result = MessageBox.Show(message, caption, MessageBoxButton.YesNo);
                if(result != MessageBoxResult.Yes)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The result is built from the current calibration and sent through the middle man.
        /// Clearing HasChanges afterwards stops the closing handler from offering to apply it
        /// again.
        /// </summary>
        private void ApplyCalibration()
        {
            if (this.State != AwComputingWindowState.Completed)
            {
                throw new InvalidOperationException("Calibration is not completed.");
            }

            TWL_Net wl = this.Calibrator.Context.Result.CreateWL();
            _middleMan.WL_Apply(wl);

            GoToHasNotChangesState();
        }

        private void OnApplyButtonClick()
        {
            if (ValidateAndAskIfProblems())
            {
                ApplyCalibration();
            }
        }

        /// <summary>
        /// The apply only happens when there are unapplied results. IsOk is set to true whether or
        /// not anything was applied or the user declined.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (HasChanges)
            {
                OnApplyButtonClick();
            }
            IsOk = true;
            this.Close();
        }

        /// <summary>
        /// Unlike OK, this leaves the window open, and it does nothing when there is nothing
        /// unapplied.
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            if (HasChanges)
            {
                OnApplyButtonClick();
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
        #region AskMode

        private void AskMode()
        {
            GoToAskModeState();
        }

        private void RecalibrateButton_Click(object sender, RoutedEventArgs e)
        {
            Calibrate(CalibrationMode.Recalibrate);
        }

        private void CalibrateUpButton_Click(object sender, RoutedEventArgs e)
        {
            Calibrate(CalibrationMode.CalibrateUp);
        }

        #endregion
        #region Processing

        private void StopCalibrationButton_Click(object sender, RoutedEventArgs e)
        {
            StopCalibration();
        }

        /// <summary>
        /// The mode is passed as the thread's object argument. The completion handler marshals
        /// through the dispatcher, and this method runs on the UI thread, so GoToProcessingState
        /// always takes effect before Completed. The thread is a foreground thread, so it keeps the
        /// process alive until Calibrate returns.
        /// </summary>
        private void Calibrate(CalibrationMode mode)
        {
            ParameterizedThreadStart start = new ParameterizedThreadStart(this.Calibrator.Calibrate);
            _thread = new Thread(start);
            _thread.Start(mode);

            GoToProcessingState();
        }

        private void StopCalibration()
        {
            // The dependency property is read once into a local. With no calibrator the call does
            // nothing.
            var ca = this.Calibrator;
            if (ca != null)
            {
                ca.StopForAll();
            }
        }

        #endregion

        #region Completed

        /// <summary>
        /// Any binding transfer into the checked-count text marks results as unapplied, just as a
        /// finished calibration does.
        /// </summary>
        private void CheckedCrystalsLengthTextBlock_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            this.HasChanges = true;
        }

        /// <summary>
        /// Always reached on the UI thread via _calibrator_CalibrationCompleted.
        /// </summary>
        private void OnCalibrationCompleted()
        {
            GoToHasChangesState();
        }

        #endregion
        #region auxiliary methods

        /// <summary>
        /// Lists the 1-based numbers of unchecked crystals. With five states where the second and
        /// fourth are unchecked, the result is "2, 4". The trailing delimiter is removed only when
        /// something was appended, so the result is empty when all crystals are checked.
        /// </summary>
        private static string CreateInvalidCrystalsString(AwCrystalStateContextCollection states)
        {
            const string Delimiter = ", ";

            StringBuilder sb = new StringBuilder();
            int n = states.Count;
            int cnt = 0;
            for (int i = 0; i < n; i++)
            {
                if (!states.IsChecked(i))
                {
                    sb.Append(i + 1);
                    sb.Append(Delimiter);
                    cnt++;
                }
            }

            if (cnt > 0)
            {
                sb.Remove(sb.Length - Delimiter.Length, Delimiter.Length);
            }

            return sb.ToString();
        }

        #region go to state

        /// <summary>
        /// Each GoTo method sets State first, which triggers the coerce callback and switches the
        /// panels, and then the flags. IsOk is always reset to false.
        /// </summary>
        private void GoToInitialState()
        {
            this.State = AwComputingWindowState.Initial;

            this.IsOk = false;
            this.HasChanges = false;
        }

        private void GoToAskModeState()
        {
            this.State = AwComputingWindowState.AskMode;

            this.IsOk = false;
            this.HasChanges = false;
        }

        private void GoToProcessingState()
        {
            this.State = AwComputingWindowState.Processing;

            this.IsOk = false;
            this.HasChanges = false;
        }

        private void GoToHasChangesState()
        {
            this.State = AwComputingWindowState.Completed;

            this.IsOk = false;
            this.HasChanges = true;
        }

        private void GoToHasNotChangesState()
        {
            this.State = AwComputingWindowState.Completed;

            this.IsOk = false;
            this.HasChanges = false;
        }

        #endregion

        #endregion
        #endregion
    }
}
