/*
 * Drives the automatic wavelength calibration start window: it restores the saved element choice
 * and device index, builds one device list for the combo box, and fills the spectrum list each
 * time the plug-in opens. The host calls PluginProcess to show the window modally and PluginUnload
 * to persist the selected device index and checked atomic numbers. Selecting a device feeds it to
 * the device and group editors, and RefreshMode decides what may be edited. For user devices, a
 * text box is laid over the combo box's selection so the name can be edited in place. Closing the
 * window saves user devices and swaps the culture back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using AutoWL.Cultures;

using AtomNET;
using Privaren.Windows;
using AutoWL.Assets;

namespace AutoWL.Controls
{
   public partial class StartAwWindow : ChromeWindow
   {
      private MiddleMan _middleMan;
      /// <summary>
      /// Combo box source: user devices first, then standard function devices, then standard
      /// devices; it shares the same Device instances with _userDevices.
      /// </summary>
      private DeviceCollection _allDevices;
      /// <summary>
      /// Only these devices are written back by DeviceManager.SaveUserDevices when the window
      /// closes, so adds and deletes must touch both lists.
      /// </summary>
      private DeviceCollection _userDevices;
      private Calibrator _calibrator;
      private CalibrationContext _context;

      /// <summary>
      /// Every change of Mode calls RefreshMode, so the child editors, delete button and name box
      /// are updated.
      /// </summary>
      public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
         "Mode", typeof(ControlMode), typeof(StartAwWindow), new UIPropertyMetadata(ControlMode.View, OnModeChanged));

      public ControlMode Mode
      {
         get { return ControlMode.Edit; }
         set { SetValue(ModeProperty, value); }
      }

      private static void OnModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         ((StartAwWindow)d).RefreshMode();
      }

      /// <summary>
      /// True when the window was built with a non-null MiddleMan; LoadSpectrums uses it without a
      /// check, so opening needs one.
      /// </summary>
      public bool IsRunFromAtom
      {
         get { return this._middleMan != null; }
      }

      public StartAwWindow(MiddleMan middleMan)
      {
         this._middleMan = middleMan;
         // InitializeComponent must come first, because the calls below use named controls from
         // the XAML.
         this.InitializeComponent();
         this.InitializeChartControl();
         ElementsControlInstance.MiddleMan = this._middleMan;

         this.LoadElements();
         this.LoadDevices();
      }

      private void LoadElements()
      {
         this.ElementsControlInstance.CheckedAtomicNumbers = AutoWLSettings.Default.ElementAtomicNumbers;
      }

      private void LoadDevices()
      {
         this._userDevices = DeviceManager.LoadUserDevices();

         this._allDevices = new DeviceCollection();
         this._allDevices.AddRange(this._userDevices);
         this._allDevices.AddRange(DeviceManager.LoadStandardFunctionDevices().Cast<Device>());
         this._allDevices.AddRange(DeviceManager.LoadStandardDevices());

         this.DeviceComboBox.ItemsSource = this._allDevices;

         // The saved index is a position in the combined list, where user devices come first, so
         // it points to a position rather than to a particular device.
         this.SafetySetSelectedDeviceIndex(AutoWLSettings.Default.SelectedDeviceIndex);
      }

      /// <summary>
      /// Falls back to the first device when the index is out of range: with the default setting -1
      /// and five devices, the first device is selected; with an index of 7 and five devices, also
      /// the first.
      /// </summary>
      private void SafetySetSelectedDeviceIndex(int selectedIndex)
      {
         if (this.DeviceComboBox.Items.Count == 0)
         {
            this.DeviceComboBox.SelectedItem = null;
            return;
         }

         bool isValath = 0 <= selectedIndex && selectedIndex < this.DeviceComboBox.Items.Count;
         this.DeviceComboBox.SelectedIndex = isValath ? selectedIndex : 0;
      }

      private void DeviceComboBox_Loaded(object sender, RoutedEventArgs e)
      {
         this.RefreshMode();
         this.UpdateInplacingForDeviceNameTextBlock();
      }

      /// <summary>
      /// This is a one-shot handler. It unsubscribes itself, so the name box is placed once, after
      /// the combo box has laid out the newly selected item.
      /// </summary>
      private void DeviceComboBox_SelectionChanged_LayoutUpdated(object sender, EventArgs e)
      {
         this.DeviceComboBox.LayoutUpdated -= DeviceComboBox_SelectionChanged_LayoutUpdated;
         this.UpdateInplacingForDeviceNameTextBlock();
      }

      private void DeviceComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         // Positioning has to wait for layout, because the selection box content for the new item
         // is not yet arranged here.
         this.DeviceComboBox.LayoutUpdated += DeviceComboBox_SelectionChanged_LayoutUpdated;

         this.RefreshMode();

         Device device = (Device)DeviceComboBox.SelectedItem;
         if (device == null)
         {
            this.DeviceControlInstance.DataContext = null;
            this.GroupCollectionControlInstance.DataContext = null;
            return;
         }

         this.DeviceControlInstance.DataContext = device;
         // The device editor gets the whole device and the group editor only its GroupCollection;
         // both are cleared when nothing is selected.
         this.GroupCollectionControlInstance.DataContext = device.GroupCollection;
      }

      /// <summary>
      /// Finds the selected item's TextBlock through the combo box template part "ContentSite" and
      /// the item template's ItemRootGrid. It then sets the name box's left margin to that
      /// TextBlock's offset in DeviceComboBoxGrid and binds the box's width to the TextBlock's
      /// ActualWidth, so the box covers the shown name.
      /// </summary>
      private void UpdateInplacingForDeviceNameTextBlock()
      {
         Device device = (Device)DeviceComboBox.SelectedItem;
         if (device == null)
            return;

         ContentPresenter contentPresenter = (ContentPresenter)this.DeviceComboBox.Template.FindName("ContentSite", this.DeviceComboBox);
         if (contentPresenter == null)
            return;

         Grid contentTemplateGrid = (Grid)contentPresenter.ContentTemplate.FindName("ItemRootGrid", contentPresenter);
         if (contentTemplateGrid == null)
            return;

         TextBlock textBlock = (TextBlock)contentTemplateGrid.FindName("ItemNameTextBlock");

         Point textBlockPoint = textBlock.TranslatePoint(new Point(0, 0), this.DeviceComboBoxGrid);

         this.DeviceNameTextBox.Margin = new Thickness(textBlockPoint.X, 0, 0, 0);

         this.DeviceNameTextBox.SetBinding(WidthProperty, new Binding
         {
            Source = textBlock,
            Path = new PropertyPath(ActualWidthProperty)
         });

         // TextBox.Text binds two-way by default, so typing in the box renames the Device itself.
         this.DeviceNameTextBox.SetBinding(TextBox.TextProperty, new Binding
         {
            Source = device,
            Path = new PropertyPath("Name")
         });
      }

      /// <summary>
      /// Nothing selected: everything is view-only. Standard device: the device and group editors
      /// each follow Mode only where the device allows that kind of edit, and the device can't be
      /// deleted. User device: both editors follow Mode. The name box is Hidden rather than
      /// Collapsed outside Edit, so it keeps its space.
      /// </summary>
      private void RefreshMode()
      {
         Device device = (Device)DeviceComboBox.SelectedItem;
         if (device == null)
         {
            this.DeviceControlInstance.Mode = ControlMode.View;
            this.GroupCollectionControlInstance.Mode = ControlMode.View;
            this.DeleteDeviceButton.IsEnabled = false;
            this.DeviceNameTextBox.Visibility = Visibility.Collapsed;
            return;
         }

         if (device.IsStandard)
         {
            this.DeviceControlInstance.Mode = device.CanEditDevice ? Mode : ControlMode.View;
            this.GroupCollectionControlInstance.Mode = device.CanEditGroups ? Mode : ControlMode.View;
            this.DeleteDeviceButton.IsEnabled = false;
            this.DeviceNameTextBox.Visibility = Visibility.Collapsed;
            return;
         }

         this.DeviceControlInstance.Mode = Mode;
         this.GroupCollectionControlInstance.Mode = Mode;
         this.DeleteDeviceButton.IsEnabled = true;
         this.DeviceNameTextBox.Visibility = this.Mode == ControlMode.Edit ? Visibility.Visible : Visibility.Hidden;
      }

      /// <summary>
      /// Counts per window instance from 1 and is not saved, so the first added device gets number
      /// 1 in the NonameNumbered format.
      /// </summary>
      int _nonameNumber = 1;

      private void AddDeviceButton_Click(object sender, RoutedEventArgs e)
      {
         Device device = Device.CreateDefault();
         device.Name = string.Format(AutoWL.Cultures.Resources.NonameNumbered, _nonameNumber++);

         // Inserting at index 0 in both lists keeps user devices ahead of standard ones in
         // _allDevices, as LoadDevices orders them.
         this._userDevices.Insert(0, device);
         this._allDevices.Insert(0, device);

         // Rebuilds the view from the source list, so the new device is an item before it is
         // selected.
         this.DeviceComboBox.Items.Refresh();
         this.DeviceComboBox.SelectedItem = device;
      }

      private void DeleteDeviceButton_Click(object sender, RoutedEventArgs e)
      {
         // The delete button is enabled only for a selected user device (see RefreshMode), so the
         // device here is non-null and the standard check guards any other caller.
         Device device = (Device)DeviceComboBox.SelectedItem;

         if (device.IsStandard)
            throw new InvalidOperationException();

         if (MessageBox.Show(AutoWL.Cultures.Resources.MessageBox_DeleteDevice_Text, AutoWL.Cultures.Resources.MessageBox_DeleteDevice_Caption, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
         {
            this._userDevices.Remove(device);
            this._allDevices.Remove(device);

            this.DeviceComboBox.Items.Refresh();
            // After a delete, selection goes to the first device in the list, whichever it is.
            this.DeviceComboBox.SelectedIndex = 0;
         }
      }

      /// <summary>
      /// Lists every parallel of every probe as its own spectrum and preselects the one whose ID
      /// matches the table's current selection, else the first, else none.
      /// </summary>
      private void LoadSpectrums()
      {
         int selectedID = this._middleMan.TABLE_DataItem_Get_CurrentSelectedID();
         Spectrum selectedSpectrum = null;

         SpectrumCollection spectrums = new SpectrumCollection();
         TProbeCollection probes = this._middleMan.DATAITEM_Get_ProbeCollection(0, 0);
         if (probes != null)
         {
            Spectrum spectrum = null;

            foreach (TProbe probe in probes)
            {
               foreach (TProbe parallelProbe in this._middleMan.DATAITEM_GetParallelsOfProbeID(probe.ID, 0, 32))
               {
                  // Changes the name on the probe object itself to "probe / parallel", and the
                  // combo box item template shows that name.
                  parallelProbe.Name = String.Format("{0} / {1}", probe.Name, parallelProbe.Name);

                  spectrum = new Spectrum
                  {
                     Header = parallelProbe,
                     Spe = this._middleMan.SPE_Get_FromTable(parallelProbe.ID, parallelProbe.ParentID, false)
                  };
                  spectrums.Add(spectrum);

                  if (parallelProbe.ID == selectedID)
                  {
                     selectedSpectrum = spectrum;
                  }
               }
            }
         }

         this.SpectrumComboBox.ItemsSource = spectrums;
         if (selectedSpectrum != null)
         {
            this.SpectrumComboBox.SelectedItem = selectedSpectrum;
         }
         else if (spectrums.Count > 0)
         {
            this.SpectrumComboBox.SelectedItem = spectrums[0];
         }
         else
         {
            this.SpectrumComboBox.SelectedItem = null;
         }
      }

      /// <summary>
      /// Loaded handles the TextBlock's initial Spe; DataContextChanged below handles later ones.
      /// Both give the same text, which is empty for a null Spe.
      /// </summary>
      private void SpectrumGroupsInfoTextBlock_Loaded(object sender, RoutedEventArgs e)
      {
         TextBlock textBlock = (TextBlock)sender;
         TSPE_Net spe = (TSPE_Net)textBlock.DataContext;

         this.RefreshSpectrumGroupsInfoTextBlock(textBlock, spe);
      }

      private void SpectrumGroupsInfoTextBlock_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         TextBlock textBlock = (TextBlock)sender;
         TSPE_Net spe = (TSPE_Net)e.NewValue;

         this.RefreshSpectrumGroupsInfoTextBlock(textBlock, spe);
      }

      private void RefreshSpectrumGroupsInfoTextBlock(TextBlock textBlock, TSPE_Net spe)
      {
         if (spe == null)
         {
            textBlock.Text = null;
            return;
         }

         textBlock.Text = Utility.GetGroupsInfo(Utility.GetSpeGroups(spe));
      }

      private void InitializeChartControl()
      {
      }

      private void SaveChart1DCore(string fileName, double[] xArray, double[] yArray)
      {
      }

      private void SaveChart2DCore(string fileName, double[,] grid, double min, double max)
      {
         using (var image = CalibrationStatusDrawer.Draw2D(grid, min, max))
            image.Save(fileName);
      }

      private void SaveChart1D(string fileName, double[] xArray, double[] yArray)
      {
      }

      private void SaveChart2D(string fileName, double[,] grid, double min, double max)
      {
      }

      private void OnOpening()
      {
         _calibrator = null;
         _context = null;

         this.LoadSpectrums();

         // Paired with RestoreBackupCulture in OnClosing, so the plug-in's culture applies only
         // while the window is open.
         Appl.Instance.RestoreCurrentCulture();
      }

      private void OnClosing()
      {
         // Runs whenever the window is hidden or closed through the XAML's WindowBehavior.Hiding
         // hook, so edits to user devices are saved each time.
         DeviceManager.SaveUserDevices(this._userDevices);

         Appl.Instance.RestoreBackupCulture();
      }

      private void CancelButton_Click(object sender, RoutedEventArgs e)
      {
         this.Close();
      }

      private void EditToggleButton_Checked(object sender, RoutedEventArgs e)
      {
         this.Mode = ControlMode.Edit;
      }

      private void EditToggleButton_Unchecked(object sender, RoutedEventArgs e)
      {
         this.Mode = ControlMode.View;
      }

      private void StartAwWindowInstance_Closing(object sender, Privaren.Attached.CancelRoutedEventArgs e)
      {
         this.OnClosing();
      }

      public void PluginProcess()
      {
         // Resets state and reloads spectrums before the modal ShowDialog, which blocks until the
         // window closes.
         this.OnOpening();

         this.ShowDialog();
      }

      public void PluginUnload()
      {
         AutoWLSettings.Default.SelectedDeviceIndex = this.DeviceComboBox.SelectedIndex;
         // Copies the checked numbers into a new Int32Collection for the settings store.
         AutoWLSettings.Default.ElementAtomicNumbers = new System.Windows.Media.Int32Collection(this.ElementsControlInstance.CheckedAtomicNumbers);
         AutoWLSettings.Default.Save();
      }
   }
}
