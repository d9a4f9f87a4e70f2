#pragma warning disable 1591

namespace AutoWL.Controls {
    
    
    /// <summary>
    /// AwComputingWindow
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class AwComputingWindow : Privaren.Windows.AutoFittedWindow, System.Windows.Markup.IComponentConnector {
        
        
        #line 13 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
        internal AutoWL.Controls.AwComputingWindow AwComputingWindowInstance;
        
        #line default
        #line hidden
        
        
        #line 17 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
        internal System.Windows.Controls.Grid LayoutRoot;
        
        #line default
        #line hidden
        
        
        #line 18 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
        internal System.Windows.Controls.TextBlock CheckedCrystalsLengthTextBlock;
        
        #line default
        #line hidden
        
        
        #line 19 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
        internal System.Windows.Controls.StackPanel AskModeButtonsStackPanel;
        
        #line default
        #line hidden
        
        
        #line 26 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
        internal System.Windows.Controls.StackPanel ProcessingButtonsStackPanel;
        
        #line default
        #line hidden
        
        
        #line 31 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
        internal System.Windows.Controls.StackPanel CompletedButtonsStackPanel;
        
        #line default
        #line hidden
        
        
        #line 66 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
        internal AutoWL.Controls.ElementsSelectorControl ElementsControlInstance;
        
        #line default
        #line hidden
        
        
        #line 67 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
        internal System.Windows.Controls.TextBlock SpectrumTextBlock;
        
        #line default
        #line hidden
        
        
        #line 69 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
        internal System.Windows.Controls.TextBlock DeviceTextBlock;
        
        #line default
        #line hidden
        
        
        #line 76 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
        internal AutoWL.Controls.AwCrystalStateCollectionControl CrystalCollectionControl;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/AutoWL;component/controls/awcomputingwindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.AwComputingWindowInstance = ((AutoWL.Controls.AwComputingWindow)(target));
            
            #line 13 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
            this.AwComputingWindowInstance.AddHandler(Privaren.Attached.WindowBehavior.HidingEvent, new Privaren.Attached.CancelRoutedEventHandler(this.AwComputingWindowInstance_Closing));
            
            #line default
            #line hidden
            return;
            case 2:
            this.LayoutRoot = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.CheckedCrystalsLengthTextBlock = ((System.Windows.Controls.TextBlock)(target));
            
            #line 18 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
            this.CheckedCrystalsLengthTextBlock.TargetUpdated += new System.EventHandler<System.Windows.Data.DataTransferEventArgs>(this.CheckedCrystalsLengthTextBlock_TargetUpdated);
            
            #line default
            #line hidden
            return;
            case 4:
            this.AskModeButtonsStackPanel = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 5:
            
            #line 22 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.RecalibrateButton_Click);
            
            #line default
            #line hidden
            break;
            case 6:
            
            #line 23 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.CalibrateUpButton_Click);
            
            #line default
            #line hidden
            break;
            case 7:
            this.ProcessingButtonsStackPanel = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 8:
            
            #line 28 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.StopCalibrationButton_Click);
            
            #line default
            #line hidden
            break;
            case 9:
            this.CompletedButtonsStackPanel = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 10:
            
            #line 35 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.OkButton_Click);
            
            #line default
            #line hidden
            break;
            case 11:
            
            #line 39 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ApplyButton_Click);
            
            #line default
            #line hidden
            break;
            case 12:
            
            #line 43 "..\..\..\..\controls\AwComputingWindow.g.i.cs"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.CancelButton_Click);
            
            #line default
            #line hidden
            break;
            case 13:
            this.ElementsControlInstance = ((AutoWL.Controls.ElementsSelectorControl)(target));
            return;
            case 14:
            this.SpectrumTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 15:
            this.DeviceTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 16:
            this.CrystalCollectionControl = ((AutoWL.Controls.AwCrystalStateCollectionControl)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
