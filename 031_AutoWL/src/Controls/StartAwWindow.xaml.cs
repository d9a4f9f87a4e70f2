/*
 * Collects the inputs for one wavelength calibration run and starts it. The constructor restores
 * the checked elements and the device selection from settings. It lists user devices first, then
 * standard function devices, then standard devices. PluginSetMiddleMan must run before
 * PluginProcess, which loads the host's spectra and shows the window as a dialog. The selected
 * device sets the editors' DataContext, the edit mode and an in-place name TextBox placed over the
 * combo box. Run validates the choices, builds a CalibrationContext and a Calibrator, hands them
 * to AwComputingWindow and saves chart images when the calibrator raises its events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

using Privaren.Attached;
using Privaren.Windows;

using AtomNET;

using AutoWL.Cultures;
using AutoWL.Helpers;
using AutoWL.Forms;
using AutoWL.WorkTypes;
using AutoWL.Assets;

namespace AutoWL.Controls
{
	public delegate void SaveChart1DEventHandler(string fileName, double[] xArray, double[] yArray);
	public delegate void SaveChart2DEventHandler(string fileName, double[,] grid, double min, double max);
	
	/// <summary>
	/// Interaction logic for StartAwWindow.xaml
	/// </summary>
	public partial class StartAwWindow : ChromeWindow
	{
		private static StartAwWindow s_instance;
		
		/// <summary>
		/// Created on first access and reused afterwards, so the device lists and _nonameNumber
		/// persist across repeated PluginProcess calls on the same instance.
		/// </summary>
		public static StartAwWindow Instance
		{
			get 
			{
				if (s_instance == null)
					s_instance = new StartAwWindow();
			
				return s_instance;
			}
		}
		
		#region Dependency properties
		
		public ControlMode Mode
		{
			get { return ControlMode.Edit; }
			// SetValue with a different value fires OnModeChanged, which reapplies the editing
			// rules through RefreshMode.
			set { SetValue(ModeProperty, value); }
		}
		
		public static readonly DependencyProperty ModeProperty =
			DependencyProperty.Register(
				"Mode",
				typeof(ControlMode),
				typeof(StartAwWindow),
				new UIPropertyMetadata(ControlMode.View, OnModeChanged));
		
		private static void OnModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((StartAwWindow)d).RefreshMode();
		}
		
		#endregion
		
		#region Private fileds
		
		// If AutoWL was runned from Atom, middleMan != null
		private MiddleMan _middleMan;
		// All devices in the ComboBox
		private DeviceCollection _allDevices;
		// User devices to save after running
		private DeviceCollection _userDevices;
		// Exists during spectrum computing
		private Calibrator _calibrator;
		// Exists during spectrum computing
		private CalibrationContext _context;
		
		#endregion
		
		/// <summary>
		/// True only after PluginSetMiddleMan has supplied a host connection; OkButton_Click
		/// refuses to run without it.
		/// </summary>
		public bool IsRunFromAtom
		{
			get { return _middleMan != null; }
		}
		
		
		/// <summary>
		/// For generating user device names
		/// </summary>
		private int _nonameNumber = 1;
		
		/// <summary>
		/// Never shown on screen: it is configured once in InitializeChartControl and reused to
		/// render every 1D chart image, so SetData clears its curves before each save.
		/// </summary>
		private ZedGraph.ZedGraphControl _zedGraphControl = new ZedGraph.ZedGraphControl();
		
		public StartAwWindow()
		{
			InitializeComponent();
			
			// These steps must follow InitializeComponent, because LoadElements and LoadDevices
			// write to the named controls it creates.
			InitializeChartControl();
			LoadElements();
			LoadDevices();
		}
		
		private void LoadElements()
		{
			// The settings value is an Int32Collection, which is an IList<int>, so the selector
			// wraps it rather than copying it.
			ElementsControlInstance.CheckedAtomicNumbers = AutoWLSettings.Default.ElementAtomicNumbers;
		}
		
		private void LoadDevices()
		{
			// User devices go first so they appear ahead of standard ones in the combo box;
			// AddDeviceButton_Click keeps that order by inserting at index 0, and only
			// _userDevices is written back in OnClosing.
			_userDevices = DeviceManager.LoadUserDevices();
			
			_allDevices = new DeviceCollection();
			_allDevices.AddRange(_userDevices);
			_allDevices.AddRange(DeviceManager.LoadStandardFunctionDevices().Cast<Device>());
			_allDevices.AddRange(DeviceManager.LoadStandardDevices());
			
			DeviceComboBox.ItemsSource = _allDevices;
			
			SafetySetSelectedDeviceIndex(AutoWLSettings.Default.SelectedDeviceIndex);
		}
		
		private void SafetySetSelectedDeviceIndex(int selectedIndex)
		{
			// First, handle empty combo box case
			if (DeviceComboBox.Items.Count == 0)
			{
				DeviceComboBox.SelectedItem = null;
				return;
			}
				
			// Next, handle bad selectedIndex
			bool isInRange = 0 <= selectedIndex && selectedIndex < DeviceComboBox.Items.Count;
			DeviceComboBox.SelectedIndex = isInRange ? selectedIndex : 0;
		}
		
		private void DeviceComboBox_Loaded(object sender, RoutedEventArgs e)
		{
			RefreshMode();
			UpdateInplacingForDeviceNameTextBlock();
		}
		
		private void DeviceComboBox_SelectionChanged_LayoutUpdated(object sender, EventArgs e)
		{
			// Unsubscribes itself so the realignment runs once, on the first layout pass after a
			// selection change, after the combo box has redrawn its selected item.
			DeviceComboBox.LayoutUpdated -= DeviceComboBox_SelectionChanged_LayoutUpdated;
			
			UpdateInplacingForDeviceNameTextBlock();
		}
		
		private void DeviceComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// We must invoke the inplacing as soon as possible, that's why we use LayoutUpdated
			DeviceComboBox.LayoutUpdated += DeviceComboBox_SelectionChanged_LayoutUpdated;
			
			RefreshMode();
			
			Device device = (Device) DeviceComboBox.SelectedItem;
			
			// With no selection both editors are detached, so they stop showing the previous
			// device.
			if (device == null)
			{
				DeviceControlInstance.DataContext = null;
				GroupCollectionControlInstance.DataContext = null;
				return;
			}
			
			DeviceControlInstance.DataContext = device;
			GroupCollectionControlInstance.DataContext = device.GroupCollection;
		}
		
		private void UpdateInplacingForDeviceNameTextBlock()
		{
			Device selectedDevice = (Device) DeviceComboBox.SelectedItem;
			if (selectedDevice == null)
				return;
			
			// Walks the combo box template: ContentSite presents the selected item, and its
			// content template holds ItemNameTextBlock; if a part is missing, the method returns
			// without moving the TextBox.
			var contentPresenter = (System.Windows.Controls.ContentPresenter) 
				DeviceComboBox.Template.FindName("ContentSite", DeviceComboBox);
			if (contentPresenter == null)
				return; // Wizard
			
			var itemRootGrid = (System.Windows.Controls.Grid)
				contentPresenter.ContentTemplate.FindName("ItemRootGrid", contentPresenter);
			if (itemRootGrid == null)
				return; // Wizard
			
			var itemNameTextBlock = (System.Windows.Controls.TextBlock) 
				itemRootGrid.FindName("ItemNameTextBlock");
			
			// DeviceNameTextBox.Margin usage is to align TextBoxes
			// Offset of the right side of DeviceNameTextBox is computed relatively to DeviceComboBoxGrid
			// ItemNameTextBlock can't be used cause its Actual X coordinate is always 0
			System.Windows.Point ntbOffset = itemNameTextBlock.TranslatePoint(new System.Windows.Point(0.0, 0.0), DeviceComboBoxGrid);
			DeviceNameTextBox.Margin = new Thickness(ntbOffset.X, 0.0, 0.0, 0.0);
			
			// The width follows the text block's ActualWidth, so the box keeps covering the name
			// as layout changes.
			DeviceNameTextBox.SetBinding(WidthProperty, new System.Windows.Data.Binding() 
			                                                                 {
			                                                                 	Source = itemNameTextBlock,
			                                                                 	Path = new PropertyPath("ActualWidth"),
			                                                                 });
			// TextBox.Text binds two-way by default, so typing in DeviceNameTextBox renames the
			// selected device object.
			DeviceNameTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding()
			                                                                 {
			                                                                 	Source = selectedDevice,
			                                                                 	Path = new PropertyPath("Name"),
			                                                                 });
		}
		
		/// <summary>
		/// Applies the editing rules for the current selection. With no selection, all editing is
		/// off. A standard device keeps Delete disabled and the name box hidden, but its editors
		/// take Mode when CanEditDevice or CanEditGroups allows it. A user device gets Mode in both
		/// editors and an enabled Delete, and shows the name box in Edit mode.
		/// </summary>
		private void RefreshMode()
		{
			Device selectedDevice = (Device) DeviceComboBox.SelectedItem;
			
			if (selectedDevice == null)
			{
				DeviceControlInstance.Mode = ControlMode.View;
				GroupCollectionControlInstance.Mode = ControlMode.View;
				DeleteDeviceButton.IsEnabled = false;
				DeviceNameTextBox.Visibility = Visibility.Hidden;
				return;
			}
			
			// Standard device case
			if (selectedDevice.IsStandard)
			{
				DeviceControlInstance.Mode = selectedDevice.CanEditDevice ? Mode : ControlMode.View;
				GroupCollectionControlInstance.Mode = selectedDevice.CanEditGroups ? Mode : ControlMode.View;
				DeleteDeviceButton.IsEnabled = false;
				DeviceNameTextBox.Visibility = Visibility.Hidden;
				return;
			}
			
			// Non-standard device case
			DeviceControlInstance.Mode = Mode;
			GroupCollectionControlInstance.Mode = Mode;
			DeleteDeviceButton.IsEnabled = true;
			DeviceNameTextBox.Visibility = Mode == ControlMode.Edit ? Visibility.Visible : Visibility.Hidden;
		}
		
		#region Device commands
		
		private void AddDeviceButton_Click(object sender, RoutedEventArgs e)
		{
			Device device = Device.CreateDefault();
			// _nonameNumber only ever increases, so names stay distinct within this window
			// instance: the first Add formats 1 and the next 2, even if the first device was
			// deleted.
			device.Name = string.Format(AutoWL.Cultures.Resources.NonameNumbered, _nonameNumber++);
			
			// Both lists get the device at index 0, which keeps user devices ahead of standard
			// ones in _allDevices.
			_userDevices.Insert(0, device);
			_allDevices.Insert(0, device);
			
			DeviceComboBox.Items.Refresh(); // Necessary to update non-binded ListBoxItems
			DeviceComboBox.SelectedItem = device;
		}
		
		private void DeleteDeviceButton_Click(object sender, RoutedEventArgs e)
		{
			Device selectedDevice = (Device) DeviceComboBox.SelectedItem;
			
			// Ensure that logic will never allow to delete standard device
			if (selectedDevice.IsStandard)
				throw new InvalidOperationException();
			
			MessageBoxResult result =
				MessageBoxHelper.ShowMessageBox(AutoWL.Cultures.Resources.MessageBox_DeleteDevice_Text,
				                                AutoWL.Cultures.Resources.MessageBox_DeleteDevice_Caption,
				                                MessageBoxButton.YesNo);
			
			if (result == MessageBoxResult.Yes)
			{
				// Removing it from _userDevices drops it from what OnClosing saves; the selection
				// then moves to the first device in the list.
				_userDevices.Remove(selectedDevice);
				_allDevices.Remove(selectedDevice);
				
				DeviceComboBox.Items.Refresh(); // Necessary to update non-binded ListBoxItems
				DeviceComboBox.SelectedIndex = 0;
			}
		}
		
		#endregion
		
		/// <summary>
		/// Needs _middleMan. Flattens the parallels of every probe into one list and renames each
		/// one "probe / parallel" in place on the host's TProbe. Preselects the parallel whose ID
		/// matches the host's current table selection, otherwise the first entry, otherwise
		/// nothing.
		/// </summary>
		private void LoadSpectrums()
		{
			int id = _middleMan.TABLE_DataItem_Get_CurrentSelectedID();
			Spectrum spectrumTarget = null;
			
			SpectrumCollection spectrums = new SpectrumCollection();
			
			var group = _middleMan.DATAITEM_Get_ProbeCollection(0, 0);
			if (group != null)
			{
				Spectrum spectrum = null;
				
				foreach (TProbe g in group)
				{
					var xGroup = _middleMan.DATAITEM_GetParallelsOfProbeID(g.ID, 0, 32);
					
					foreach (TProbe x in xGroup)
					{
						x.Name = string.Format("{0} / {1}", g.Name, x.Name);
						spectrum = new Spectrum() { 
							Header = x, 
							Spe = _middleMan.SPE_Get_FromTable(x.ID, x.ParentID, false) 
						};
						spectrums.Add(spectrum);
						
						if (x.ID == id)
						{
							spectrumTarget = spectrum;
						}
					}
				}
			}
			
			SpectrumComboBox.ItemsSource = spectrums;
			
			if (spectrumTarget != null)
				SpectrumComboBox.SelectedItem = spectrumTarget;
			
			else if (spectrums.Count > 0)
				SpectrumComboBox.SelectedItem = spectrums[0];
			
			else
				SpectrumComboBox.SelectedItem = null;
			
		}
		
		/// <summary>
		/// Both handlers are needed: Loaded covers a text block whose DataContext was set before it
		/// entered the tree, and DataContextChanged covers later changes.
		/// </summary>
		private void SpectrumGroupsInfoTextBlock_Loaded(object sender, RoutedEventArgs e)
		{
			var textBlock = (System.Windows.Controls.TextBlock) sender;
			TSPE_Net spe = (TSPE_Net) textBlock.DataContext;
			
			RefreshSpectrumGroupsInfoTextBlock(textBlock, spe);
		}
		
		private void SpectrumGroupsInfoTextBlock_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var textBlock = (System.Windows.Controls.TextBlock) sender;
			TSPE_Net spe = (TSPE_Net) e.NewValue;
			
			RefreshSpectrumGroupsInfoTextBlock(textBlock, spe);
		}
		
		private void RefreshSpectrumGroupsInfoTextBlock(System.Windows.Controls.TextBlock textBlock, TSPE_Net spe)
		{
			// A null Spe clears the text rather than asking Utility for group info.
			if (spe == null)
			{
				textBlock.Text = null;
				return;
			}
			
			var groups = Utility.GetSpeGroups(spe);
			textBlock.Text = Utility.GetGroupsInfo(groups);
		}
		
		private void InitializeChartControl()
		{
			_zedGraphControl.GraphPane.Legend.IsVisible = false;
			_zedGraphControl.Width = ControlsSettings.Default.Scan1DChart_Width;
			_zedGraphControl.Height = ControlsSettings.Default.Scan1DChart_Height;
			_zedGraphControl.GraphPane.Title.Text = ControlsSettings.Default.Scan1DChart_Title;
			_zedGraphControl.GraphPane.XAxis.Title.Text = ControlsSettings.Default.Scan1DChart_XTitle;
			_zedGraphControl.GraphPane.YAxis.Title.Text = ControlsSettings.Default.Scan1DChart_YTitle;
		}
		
		/// <summary>
		/// Only called on the UI thread through SaveChart1D, because it changes the shared
		/// _zedGraphControl.
		/// </summary>
		private void SaveChart1DCore(string fileName, double[] xArray, double[] yArray)
		{
			SetData(_zedGraphControl, xArray, yArray);
			using (Image image = _zedGraphControl.GetImage())
				image.Save(fileName);
		}
		
		private void SaveChart2DCore(string fileName, double[,] grid, double min, double max)
		{
			using (Image image = CalibrationStatusDrawer.Draw2D(grid, min, max))
				image.Save(fileName);
		}
		
		// Chart1D, Chart2D can be saved from another thread => Dispatcher.Invoke
		
		private void SaveChart1D(string fileName, double[] xArray, double[] yArray)
		{
			// Dispatcher.Invoke blocks the calling thread until the save finishes, so saves from
			// other threads run one at a time on the UI thread and the file exists when the call
			// returns.
			if (Dispatcher.CheckAccess())
				SaveChart1DCore(fileName, xArray, yArray);
			else
				Dispatcher.Invoke(new SaveChart1DEventHandler(SaveChart1DCore), fileName, xArray, yArray);
		}
		
		private void SaveChart2D(string fileName, double[,] grid, double min, double max)
		{
			if (Dispatcher.CheckAccess())
				SaveChart2DCore(fileName, grid, min, max);
			else
				Dispatcher.Invoke(new SaveChart2DEventHandler(SaveChart2DCore), fileName, grid, min, max);
		}
		
		/// <summary>
		/// Replaces the last saved curve with one blue starred curve of (x[i], y[i]) pairs; y must
		/// be at least as long as x. AxisChange rescales the axes to the new data before GetImage
		/// renders them.
		/// </summary>
		private static void SetData(ZedGraph.ZedGraphControl zg, double[] x, double[] y)
		{
			zg.GraphPane.CurveList.Clear();
			
			ZedGraph.PointPairList list = new ZedGraph.PointPairList();
			for (int i = 0; i < x.Length; i++)
				list.Add(x[i], y[i]);
			
			zg.GraphPane.AddCurve("", list, Color.Blue, ZedGraph.SymbolType.Star);
			zg.AxisChange();
		}
		
		private void OnOpening()
		{
			// Drops the previous run's calibrator and context before the spectrum list is rebuilt
			// from the host.
			_calibrator = null;
			_context = null;
			LoadSpectrums();
			
			Appl.Instance.RestoreCurrentCulture();
		}
		
		private void OnClosing()
		{
			// Only user devices are written here; changes made to standard devices are not saved.
			DeviceManager.SaveUserDevices(_userDevices);
			
			Appl.Instance.RestoreBackupCulture();
		}
		
		/// <summary>
		/// Each check shows a message and returns with the window still open, in this order:
		/// elements, spectrum, device, group layout, then standard lines. The run starts only when
		/// every check passes.
		/// </summary>
		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			if (!IsRunFromAtom)
				throw new InvalidOperationException();
			
			#region Check set of elements
			
			if (ElementsControlInstance.CheckedAtomicNumbers == null ||
			    ElementsControlInstance.CheckedAtomicNumbers.Count() == 0)
			{
				System.Windows.MessageBox.Show(AutoWL.Cultures.Resources.Error_NeedToChooseElements);
				return;
			}
			
			#endregion
			
			#region Check spe
			
			Spectrum spectrum = (Spectrum) SpectrumComboBox.SelectedItem;
			if (spectrum == null)
			{
				System.Windows.MessageBox.Show(AutoWL.Cultures.Resources.Error_NeedToChooseSpectrum);
				return;
			}
			
			#endregion
			
			#region Spectrum and device groups sizes validation
			
			// Device is required to be defined
			Device device = (Device) DeviceComboBox.SelectedItem;
			if (device == null)
			{
				System.Windows.MessageBox.Show(AutoWL.Cultures.Resources.Error_NeedToChooseDevice);
				return;
			}
			
			// Overwrites each group's pixel count and row layout with the spectrum's: with N
			// diodes per line every group gets PixelsPerCrystal N. This change stays on the device
			// object, so for a user device it is saved on closing.
			foreach (CrystalGroupInfo gi in device.GroupCollection)
			{
				gi.PixelsPerCrystal = spectrum.Spe.NumDiodesInLine;
				gi.IsTwoRow = spectrum.Spe.Is2Row();
			}
			
			Device deviceFix = null;
			TSPE_Net spe = spectrum.Spe;
			CrystalGroupInfo[] spectrumGroups = Utility.GetSpeGroups(spe);
			
			#region IF: Validation succeed
			if (Utility.ValidateDeviceGroups(device, spe, spectrumGroups))
			{
				deviceFix = device;
			}
			#endregion
			#region ELSE: Validation failed
			else
			{
				// The form hands back the device to use in its Device property; null means the
				// user gave up and nothing runs.
				BadSpectrumForm bsForm = new BadSpectrumForm(device, spe, spectrumGroups);
				bsForm.ShowDialog();
				deviceFix = bsForm.Device;
				
				if (deviceFix == null)
					return;
			}
			#endregion
			
			#endregion
			
			#region Prepare log directory
			
			Utility.PrepareClearDirectory(Pathes.WLLog);
			string logDir = Utility.CreateLogDirectory(Pathes.WLLog);
			
			#endregion
			
			#region Get standard lines of the spectrum and the device groups
			
			int[] checkedAtomicNumbers = ElementsControlInstance.CheckedAtomicNumbers.ToArray();
			
			// IsChecked is nullable, and an indeterminate checkbox counts as unchecked.
			Lines peaks =
				Utility.GetStandardLines(
					_middleMan, 
					checkedAtomicNumbers,
					Diffraction2CheckBox.IsChecked.GetValueOrDefault(),
					Diffraction3CheckBox.IsChecked.GetValueOrDefault());
			peaks = Utility.FilterLines(peaks, AutoWLConstants.CalibrationSettings, deviceFix);
			
			#region IF: Standard lines count too low
			// Any non-empty set of filtered lines goes ahead; only an empty set stops the run
			// here.
			if (peaks.Length == 0)
			{
				System.Windows.MessageBox.Show(AutoWL.Cultures.Resources.Error_FewStandardLines);
				return;
			}
			#endregion
			
			#endregion
			
			_context = new CalibrationContext(_middleMan,
			                                  _middleMan.WL_Get(),
			                                  spectrum,
			                                  deviceFix,
			                                  AutoWLConstants.CalibrationSettings,	
			                                  checkedAtomicNumbers,
			                                  peaks,
			                                  logDir);
			
			_calibrator = new Calibrator(_context);
			// The calibrator raises these to save charts, possibly from another thread, which
			// SaveChart1D and SaveChart2D route through the Dispatcher.
			_calibrator.SaveChart1D += SaveChart1D;
			_calibrator.SaveChart2D += SaveChart2D;
			
			// The window is hidden while AwComputingWindow, which it owns, runs the calibration.
			// If that window reports IsOk this one closes; otherwise it is shown again as a dialog
			// with the same inputs, so the user can adjust them and run again.
			Hide();
			
			AwComputingWindow.Instance.Owner = this;
			AwComputingWindow.Instance.Start(_middleMan, _calibrator);
			
			if (AwComputingWindow.Instance.IsOk)
			{
				Close();
				return;
			}
			
			ShowDialog();
		}
		
		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
		
		private void EditToggleButton_Checked(object sender, RoutedEventArgs e)
		{
			Mode = ControlMode.Edit;
		}
		
		private void EditToggleButton_Unchecked(object sender, RoutedEventArgs e)
		{
			Mode = ControlMode.View;
		}
		
		/// <summary>
		/// Wired to WindowBehavior.Hiding in the XAML, so user devices are saved each time that
		/// event fires.
		/// </summary>
		private void StartAwWindowInstance_Closing(object sender, CancelRoutedEventArgs e)
		{
			OnClosing();
		}
		
		
		//
		// Atom connection back end methods
		//
		
		public void PluginSetMiddleMan(AtomNET.MiddleMan middleMan)
		{
			// Must be called before PluginProcess; without it IsRunFromAtom is false and
			// LoadSpectrums cannot reach the host.
			_middleMan = middleMan;
		}

		public void PluginProcess()
		{
			// OnOpening runs first, so the spectrum list is rebuilt before the modal ShowDialog
			// blocks.
			OnOpening();
			ShowDialog();
		}

		public void PluginUnload()
		{
			// SafetySetSelectedDeviceIndex restores this value on the next load. It is a position,
			// not a device, so a different number of user devices then selects a different device.
			AutoWLSettings.Default.SelectedDeviceIndex = DeviceComboBox.SelectedIndex;
			AutoWLSettings.Default.ElementAtomicNumbers = new System.Windows.Media.Int32Collection(ElementsControlInstance.CheckedAtomicNumbers);
			AutoWLSettings.Default.Save();
		}
	}
}
