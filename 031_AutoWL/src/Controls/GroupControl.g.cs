#pragma warning disable 1591

namespace AutoWL.Controls {
    
    
    /// <summary>
    /// GroupControl
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class GroupControl : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 19 "..\..\..\Controls\GroupControl.xaml"
        internal AutoWL.Controls.GroupControl GroupControlInstance;
        
        #line default
        #line hidden
        
        
        #line 22 "..\..\..\Controls\GroupControl.xaml"
        internal System.Windows.Controls.ColumnDefinition PixelsPerCrystalColumnDefinition;
        
        #line default
        #line hidden
        
        
        #line 32 "..\..\..\Controls\GroupControl.xaml"
        internal AutoWL.Controls.NumericEditor CrystalsLengthNumericEditor;
        
        #line default
        #line hidden
        
        
        #line 37 "..\..\..\Controls\GroupControl.xaml"
        internal AutoWL.Controls.BreakableTextBlock PixelsPerCrystalHeaderTextBlock;
        
        #line default
        #line hidden
        
        
        #line 42 "..\..\..\Controls\GroupControl.xaml"
        internal AutoWL.Controls.ViewEditControl PixelsPerCrystalViewEditControl;
        
        #line default
        #line hidden
        
        
        #line 52 "..\..\..\Controls\GroupControl.xaml"
        internal AutoWL.Controls.NumericEditor StartCrystalNumericEditor;
        
        #line default
        #line hidden
        
        
        #line 58 "..\..\..\Controls\GroupControl.xaml"
        internal System.Windows.Controls.Border GroupBorder;
        
        #line default
        #line hidden
        
        
        #line 59 "..\..\..\Controls\GroupControl.xaml"
        internal System.Windows.Controls.Border FirstCrystalBorder;
        
        #line default
        #line hidden
        
        
        #line 60 "..\..\..\Controls\GroupControl.xaml"
        internal System.Windows.Controls.TextBlock FirstCrystalTextBlock;
        
        #line default
        #line hidden
        
        
        #line 63 "..\..\..\Controls\GroupControl.xaml"
        internal System.Windows.Controls.Border StartCrystalBorder;
        
        #line default
        #line hidden
        
        
        #line 64 "..\..\..\Controls\GroupControl.xaml"
        internal System.Windows.Controls.TextBlock StartCrystalTextBlock;
        
        #line default
        #line hidden
        
        
        #line 67 "..\..\..\Controls\GroupControl.xaml"
        internal System.Windows.Controls.Border LastCrystalBorder;
        
        #line default
        #line hidden
        
        
        #line 68 "..\..\..\Controls\GroupControl.xaml"
        internal System.Windows.Controls.TextBlock LastCrystalTextBlock;
        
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
            System.Uri resourceLocater = new System.Uri("/AutoWL;component/controls/groupcontrol.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Controls\GroupControl.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.GroupControlInstance = ((AutoWL.Controls.GroupControl)(target));
            return;
            case 2:
            this.PixelsPerCrystalColumnDefinition = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 3:
            this.CrystalsLengthNumericEditor = ((AutoWL.Controls.NumericEditor)(target));
            
            #line 32 "..\..\..\Controls\GroupControl.xaml"
            this.CrystalsLengthNumericEditor.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.CrystalsLengthNumericEditor_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 4:
            this.PixelsPerCrystalHeaderTextBlock = ((AutoWL.Controls.BreakableTextBlock)(target));
            return;
            case 5:
            this.PixelsPerCrystalViewEditControl = ((AutoWL.Controls.ViewEditControl)(target));
            return;
            case 6:
            this.StartCrystalNumericEditor = ((AutoWL.Controls.NumericEditor)(target));
            
            #line 52 "..\..\..\Controls\GroupControl.xaml"
            this.StartCrystalNumericEditor.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.StartCrystalNumericEditor_ValueChanged);
            
            #line default
            #line hidden
            return;
            case 7:
            this.GroupBorder = ((System.Windows.Controls.Border)(target));
            return;
            case 8:
            this.FirstCrystalBorder = ((System.Windows.Controls.Border)(target));
            return;
            case 9:
            this.FirstCrystalTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 10:
            this.StartCrystalBorder = ((System.Windows.Controls.Border)(target));
            return;
            case 11:
            this.StartCrystalTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 12:
            this.LastCrystalBorder = ((System.Windows.Controls.Border)(target));
            return;
            case 13:
            this.LastCrystalTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
