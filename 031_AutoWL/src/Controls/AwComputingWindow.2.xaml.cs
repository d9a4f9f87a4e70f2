/*
 * Runs a calibration in a modal WPF dialog and lets the user push the resulting WL through a
 * MiddleMan. Start resets the window, stores the MiddleMan and Calibrator, and copies the checked
 * atomic numbers from a StartAwWindow owner. It then either waits in AskMode, when crystals are
 * already checked, or starts Calibrator.Calibrate on a new thread. The calibrator's
 * CalibrationCompleted event is moved onto the UI thread and switches the window to Completed with
 * HasChanges set. Setting State swaps which button panel is visible. Closing stops a running
 * calibration, or in Completed asks whether to apply or drop unapplied results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Privaren.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;
using AtomNET;
using System.Threading;

namespace AutoWL.Controls {
	/// <summary>
	/// Each value, once set through State, selects which button panel is shown, and it also decides
	/// what closing the window does.
	/// </summary>
	public enum AwComputingWindowState {

		Initial,

		AskMode,

		Processing,

		Completed,

	}

	public partial class AwComputingWindow : AutoFittedWindow {

		/// <summary>
		/// Created on first access to Instance and returned on every later access.
		/// </summary>
		private static AwComputingWindow s_instance;

		private MiddleMan _middleMan;
		/// <summary>
		/// Worker thread running Calibrator.Calibrate; it is only started and never joined here.
		/// </summary>
		private Thread _thread;

		public static AwComputingWindow Instance {
			get {
				if (s_instance == null) {
					s_instance = new AwComputingWindow();
				}
				return s_instance;
			}
		}

		public Calibrator Calibrator {
			get { return (Calibrator)base.GetValue(CalibratorProperty); }
			set { base.SetValue(CalibratorProperty, value); }
		}

		public static readonly DependencyProperty CalibratorProperty = DependencyProperty.Register(
			"Calibrator",
			typeof(Calibrator),
			typeof(AwComputingWindow),
			new UIPropertyMetadata(null, OnCalibratorChanged)
		);

		/// <summary>
		/// Unsubscribes from the old calibrator first, so a calibrator that has been replaced can
		/// no longer move this window to Completed. A non-null calibrator also fills the crystal
		/// list, spectrum name and device name; null clears only the crystal list.
		/// </summary>
		private static void OnCalibratorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {

			var _this = (AwComputingWindow)d;
			var oldValue = (Calibrator)e.OldValue;
			var newValue = (Calibrator)e.NewValue;

			if(oldValue!=null) {
				oldValue.CalibrationCompleted -= _this._calibrator_CalibrationCompleted;
			}

			if(newValue!=null) {

				newValue.CalibrationCompleted += _this._calibrator_CalibrationCompleted;

				_this.CrystalCollectionControl.DataContext = newValue.Context.Result.CrystalContextCollection;
				_this.SpectrumTextBlock.Text = newValue.Context.Spectrum.Header.Name;
				_this.DeviceTextBlock.Text = newValue.Context.Device.Name;

			}
			else {

				_this.CrystalCollectionControl.DataContext = null;

			}

		}

		public AwComputingWindowState State {
			get { return (AwComputingWindowState)base.GetValue(StateProperty); }
			set { base.SetValue(StateProperty, value); }
		}

		public static readonly DependencyProperty StateProperty = DependencyProperty.Register(
			"State",
			typeof(AwComputingWindowState),
			typeof(AwComputingWindow),
			new UIPropertyMetadata(AwComputingWindowState.Initial, null, OnCoerceValueChanged)
		);

		/// <summary>
		/// Used for its side effect rather than to change the value: every State assignment runs
		/// it, and it returns baseValue unchanged. Initial hides all three panels, each other state
		/// shows only its own panel, and any value outside the enum throws NotSupportedException.
		/// </summary>
		private static object OnCoerceValueChanged(DependencyObject d, object baseValue) {

			var _this = (AwComputingWindow)d;
			var value = (AwComputingWindowState)baseValue;

			switch(value) {

				case AwComputingWindowState.Initial:
					_this.AskModeButtonsStackPanel.Visibility = Visibility.Collapsed;
					_this.ProcessingButtonsStackPanel.Visibility = Visibility.Collapsed;
					_this.CompletedButtonsStackPanel.Visibility = Visibility.Collapsed;
					break;
				case AwComputingWindowState.AskMode:
					_this.AskModeButtonsStackPanel.Visibility = Visibility.Visible;
					_this.ProcessingButtonsStackPanel.Visibility = Visibility.Collapsed;
					_this.CompletedButtonsStackPanel.Visibility = Visibility.Collapsed;
					break;
				case AwComputingWindowState.Processing:
					_this.AskModeButtonsStackPanel.Visibility = Visibility.Collapsed;
					_this.ProcessingButtonsStackPanel.Visibility = Visibility.Visible;
					_this.CompletedButtonsStackPanel.Visibility = Visibility.Collapsed;
					break;
				case AwComputingWindowState.Completed:
					_this.AskModeButtonsStackPanel.Visibility = Visibility.Collapsed;
					_this.ProcessingButtonsStackPanel.Visibility = Visibility.Collapsed;
					_this.CompletedButtonsStackPanel.Visibility = Visibility.Visible;
					break;
				default:
					throw new NotSupportedException();

			}

			return baseValue;
		}

		public bool HasChanges {
			get { return (bool)base.GetValue(HasChangesProperty); }
			private set { base.SetValue(HasChangesPropertyKey, value); }
		}

		/// <summary>
		/// Read-only dependency property, so only this class can set it through the key. It becomes
		/// true after a calibration completes or when the checked-crystals binding updates.
		/// </summary>
		public static readonly DependencyPropertyKey HasChangesPropertyKey = DependencyProperty.RegisterReadOnly(
			"HasChanges",
			typeof(bool),
			typeof(AwComputingWindow),
			new UIPropertyMetadata(false)
		);
		public static readonly DependencyProperty HasChangesProperty = HasChangesPropertyKey.DependencyProperty;

		/// <summary>
		/// Set true only by the OK button just before Close; the Closing handler reads it to choose
		/// between the apply prompt and the discard prompt.
		/// </summary>
		public bool IsOk {
			get;
			private set;
		}

		public AwComputingWindow() {

			InitializeComponent();

		}

		private void OnApplyButtonClick() {

			if(ValidateAndAskIfProblems() == false) {
				return;
			}

			ApplyCalibration();

		}

		/// <summary>
		/// If the user declines in validation, nothing is applied and HasChanges stays true, so the
		/// Closing handler's apply prompt appears next.
		/// </summary>
		private void OkButton_Click(object sender, RoutedEventArgs e) {

			if(HasChanges) {
				OnApplyButtonClick();
			}

			IsOk = true;
			Close();

		}

		private void ApplyButton_Click(object sender, EventArgs e) {

			if(HasChanges == false) {
				return;
			}

			OnApplyButtonClick();

		}

		private void CancelButton_Click(object sender, EventArgs e) {

			Close();

		}

		private void RecalibrateButton_Click(object sender, RoutedEventArgs e) {
			Calibrate(CalibrationMode.Simple);
		}

		private void CalibrateUpButton_Click(object sender, RoutedEventArgs e) {
			Calibrate(CalibrationMode.AddUp);
		}

		private void StopCalibrationButton_Click(object sender, RoutedEventArgs e) {
			StopCalibration();
		}

		/// <summary>
		/// Every GoTo method clears IsOk; only GoToHasChangesState sets HasChanges to true.
		/// </summary>
		private void GoToInitialState() {

			State = AwComputingWindowState.Initial;
			IsOk = false;
			HasChanges = false;

		}

		private void GoToAskModeState() {

			State = AwComputingWindowState.AskMode;
			IsOk = false;
			HasChanges = false;

		}

		private void GoToProcessingState() {

			State = AwComputingWindowState.Processing;
			IsOk = false;
			HasChanges = false;

		}

		private void GoToHasChangesState() {

			State = AwComputingWindowState.Completed;
			IsOk = false;
			HasChanges = true;

		}

		private void GoToHasNotChangesState() {

			State = AwComputingWindowState.Completed;
			IsOk = false;
			HasChanges = false;

		}

		#region Methods

		/// <summary>
		/// Resets state first so IsOk and HasChanges from an earlier run are cleared. Calibrator
		/// must be set before the CheckedCrystalsLength test reads its context. ShowDialog blocks
		/// until the window closes.
		/// </summary>
		public void Start(MiddleMan middleMan, Calibrator calibrator) {

			GoToInitialState();

			_middleMan = middleMan;
			Calibrator = calibrator;

			var startAwWindow = Owner as StartAwWindow;

			if(startAwWindow != null) {
				ElementsControlInstance.MiddleMan = _middleMan;
				ElementsControlInstance.CheckedAtomicNumbers = startAwWindow.ElementsControlInstance.CheckedAtomicNumbers;
			}

			if (Calibrator.Context.States.CheckedCrystalsLength != 0) {
				AskMode();
			}
			else {
				Calibrate(CalibrationMode.Simple);
			}

			((Storyboard)FindResource("ShowWindowStoryboard")).Begin();

			ShowDialog();

		}

		/// <summary>
		/// The event can be raised on the calibration thread; Dispatcher.Invoke runs the handler on
		/// the UI thread and blocks the caller until it finishes.
		/// </summary>
		private void _calibrator_CalibrationCompleted(object sender, EventArgs e) {

			if (Dispatcher.CheckAccess()) {
				OnCalibrationCompleted();
			}
			else {
				Dispatcher.Invoke(new Action(OnCalibrationCompleted));
			}

		}

		/// <summary>
		/// Initial and AskMode close without asking anything.
		/// </summary>
		private void AwComputingWindowInstance_Closing(object sender, Privaren.Attached.CancelRoutedEventArgs e) {

			switch(State) {

				case AwComputingWindowState.Initial:
					e.Cancel = false;
					break;
				case AwComputingWindowState.AskMode:
					e.Cancel = false;
					break;
				case AwComputingWindowState.Processing:
					OnClosingForProcessingState(e);
					break;
				case AwComputingWindowState.Completed:
					OnClosingForCompletedState(e);
					break;

			}

		}

		/// <summary>
		/// Requests a stop and closes at once, without waiting for the worker thread to end.
		/// </summary>
		private void OnClosingForProcessingState(Privaren.Attached.CancelRoutedEventArgs e) {

			StopCalibration();
			e.Cancel = false;

		}

		/// <summary>
		/// With OK and unapplied changes, the prompt depends on whether every crystal is checked.
		/// Example: 3 of 4 checked gives the values 3, 4, 75.0 and the list of unchecked crystals.
		/// Yes applies and closes, No closes without applying, Cancel keeps the window open.
		/// Without OK, a discard confirmation appears only when there are changes.
		/// </summary>
		private void OnClosingForCompletedState(Privaren.Attached.CancelRoutedEventArgs e) {

			if(IsOk) {

				if(HasChanges == false) {
					e.Cancel = false;
					return;
				}

				string caption = null;
				string messageText = null;

				if(Calibrator.Context.States.CheckedCrystalsLength == Calibrator.Context.States.Count) {

					caption = Cultures.Resources.MessageBox_ApplyUnappliedAw_Caption;
					messageText = Cultures.Resources.MessageBox_ApplyUnappliedAw_Text;

				}
				else {

					caption = Cultures.Resources.MessageBox_ApplyUnappliedBadAw_Caption;
					messageText = string.Format(
						Cultures.Resources.MessageBox_ApplyUnappliedBadAw_Text,
						Calibrator.Context.States.CheckedCrystalsLength,
						Calibrator.Context.States.Count,
						100.0 * Calibrator.Context.States.CheckedCrystalsLength / Calibrator.Context.States.Count,
						CreateInvalidCrystalsString(Calibrator.Context.States)
					);

				}

				MessageBoxResult messageBoxResult = MessageBox.Show(messageText, caption, MessageBoxButton.YesNoCancel);

				if (messageBoxResult == MessageBoxResult.Yes) {

					ApplyCalibration();

					e.Cancel = false;

				}
				else if (messageBoxResult == MessageBoxResult.No) {

					e.Cancel = false;

				}
				else if (messageBoxResult == MessageBoxResult.Cancel) {

					e.Cancel = true;

				}

			}
			else {

				if(HasChanges) {

					var caption = Cultures.Resources.MessageBox_DoYouWantToCancelAw_Caption;
					var messageText = Cultures.Resources.MessageBox_DoYouWantToCancelAw_Text;

					// Yes is the default button; answering No or Cancel both keep the window open.
					if (MessageBox.Show(messageText, caption, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation, MessageBoxResult.Yes) == MessageBoxResult.Yes) {
						e.Cancel = false;
					}
					else {
						e.Cancel = true;
					}

				}
				else {
					e.Cancel = false;
				}

			}

		}

		/// <summary>
		/// Returns true at once when every crystal is checked; otherwise the answer to the Yes/No
		/// prompt decides. Because the counts differ, Count is nonzero when the percentage is
		/// computed.
		/// </summary>
		private bool ValidateAndAskIfProblems() {

			if(Calibrator.Context.States.CheckedCrystalsLength != Calibrator.Context.States.Count) {

				var caption = Cultures.Resources.MessageBox_ApplyBadAw_Caption;

				if (MessageBox.Show(
					string.Format(
						Cultures.Resources.MessageBox_ApplyBadAw_Text,
						Calibrator.Context.States.CheckedCrystalsLength,
						Calibrator.Context.States.Count,
						100.0 * Calibrator.Context.States.CheckedCrystalsLength / Calibrator.Context.States.Count,
						CreateInvalidCrystalsString(Calibrator.Context.States)
					),
					caption,
					MessageBoxButton.YesNo
				) != MessageBoxResult.Yes) {
					return false;
				}

				return true;

			}

			return true;
			
		}

		/// <summary>
		/// Precondition: the window must be in Completed, or an InvalidOperationException is
		/// thrown. After a successful apply, HasChanges is cleared so that closing does not prompt
		/// again.
		/// </summary>
		private void ApplyCalibration() {

			if(State != AwComputingWindowState.Completed) {
				throw new InvalidOperationException("Calibration is not completed.");
			}

			var wl = Calibrator.Context.Result.CreateWL();

			_middleMan.WL_Apply(wl);

			GoToHasNotChangesState();

		}

		private void AskMode() {
			GoToAskModeState();
		}

		/// <summary>
		/// The mode is boxed and passed through ParameterizedThreadStart to Calibrator.Calibrate;
		/// the state switches to Processing only after the thread has started.
		/// </summary>
		private void Calibrate(CalibrationMode mode) {

			var parameterizedThreadStart = new ParameterizedThreadStart(Calibrator.Calibrate);

			_thread = new Thread(parameterizedThreadStart);
			_thread.Start(mode);

			GoToProcessingState();

		}

		/// <summary>
		/// Does nothing when no calibrator is set.
		/// </summary>
		private void StopCalibration() {
			var calibrator = Calibrator;
			if(calibrator!=null) {
				calibrator.StopForAll();
			}
		}

		private void OnCalibrationCompleted() {
			GoToHasChangesState();
		}

		/// <summary>
		/// Any binding update on that text block counts as a user change and enables applying.
		/// </summary>
		private void CheckedCrystalsLengthTextBlock_TargetUpdated(object sender, DataTransferEventArgs e) {
			HasChanges = true;
		}

		/// <summary>
		/// Lists the 1-based indices of unchecked states, separated by commas. Example: 5 states
		/// with indices 1 and 3 unchecked give "2, 4, " and then "2, 4" once the trailing separator
		/// is removed. The result is empty when all states are checked.
		/// </summary>
		private static string CreateInvalidCrystalsString(AwCrystalStateContextCollection states) {

			const string separator = ", ";

			var stringBuilder = new StringBuilder();

			int count = states.Count;
			int actualCount = 0;

			for(int i = 0; i < count; i++) {

				if(states.IsChecked(i) == false) {
					stringBuilder.Append(i + 1);
					stringBuilder.Append(separator);
					actualCount++;
				}

			}

			if(actualCount > 0) {
				stringBuilder.Remove(stringBuilder.Length - separator.Length, separator.Length);
			}

			return stringBuilder.ToString();

		}

		#endregion

	}

}
