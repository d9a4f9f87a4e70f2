/*
 * A dialog where the user picks a probe name from probeCollection or types a new one. The caller
 * sets probeCollection, and optionally sProbeName, before showing it. On Load it fills the combo
 * box and builds the count label. Editing the text updates sProbeName, and Fire is enabled only
 * for non-blank text. Fire, or Enter while Fire is enabled, sets bOK and closes; Cancel closes
 * with bOK still false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AtomNET;

using Stuff;


namespace LaserControlGUI
{
    public class ProbeNameAsker : Form
    {
		public TProbeCollection probeCollection;
		protected bool m_bOK;
		public bool bOK => m_bOK;
		public string sProbeName = string.Empty;
		protected int m_nFireplacesCount;

		private System.ComponentModel.IContainer components;
		private Label label1;
		private Label labelFireplacesCount;
		private Button buttonCancel;
		private Label label3;
		private ImageList imageListButtons;
		private ComboBox comboBoxProbe;
		private TableLayoutPanel tableLayoutPanel1;
		private Button buttonFire;

        public ProbeNameAsker( int fireplaces_count )
        {
            m_nFireplacesCount = fireplaces_count;
            InitializeComponent();
        }

		private void buttonCancel_Click( object sender, EventArgs e )
		{
			Close();
		}

		protected void UpdateFireButton()
		{
            if ( string.IsNullOrWhiteSpace( sProbeName ) )
            {
                buttonFire.Enabled = false;

                return;
            }
            
            buttonFire.Enabled = true;
        }
        
        private void ProbeNameAsker_Load( object sender, EventArgs e )
        {
			if ( DesignMode ) 
			{
				return;
			}

            comboBoxProbe.Text = sProbeName;

            // probeCollection must be set before the form loads, or this loop throws.
            foreach ( var probe in probeCollection )
            {
                comboBoxProbe.Items.Add( probe.Name );    
            }
            
            labelFireplacesCount.Text = m_nFireplacesCount.ToString()
                + " "
                + TextFormating.CardinalNumeral( m_nFireplacesCount, "точки", "точек", "точек" );

			UpdateFireButton();
		}

		private void buttonFire_Click( object sender, EventArgs e )
		{
			m_bOK = true;

			Close();
		}

		private void comboBoxProbe_KeyPress( object sender, KeyPressEventArgs e )
		{
			// Enter submits only while Fire is enabled, so a blank name can't be accepted from the
			// keyboard.
			if ( e.KeyChar == '\r' && buttonFire.Enabled ) 
			{
				buttonFire_Click( sender, new EventArgs() );
			}
		}

		private void comboBoxProbe_TextChanged( object sender, EventArgs e )
		{
			sProbeName = comboBoxProbe.Text;

			UpdateFireButton();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ProbeNameAsker ) );
			this.label1 = new Label();
			this.labelFireplacesCount = new Label();
			this.buttonFire = new Button();
			this.imageListButtons = new ImageList( this.components );
			this.buttonCancel = new Button();
			this.label3 = new Label();
			this.comboBoxProbe = new ComboBox();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources( this.label1, "label1" );
			this.tableLayoutPanel1.SetColumnSpan( this.label1, 2 );
			this.label1.Name = "label1";
			// 
			// labelFireplacesCount
			// 
			resources.ApplyResources( this.labelFireplacesCount, "labelFireplacesCount" );
			this.tableLayoutPanel1.SetColumnSpan( this.labelFireplacesCount, 2 );
			this.labelFireplacesCount.Name = "labelFireplacesCount";
			// 
			// buttonFire
			// 
			resources.ApplyResources( this.buttonFire, "buttonFire" );
			this.buttonFire.ImageList = this.imageListButtons;
			this.buttonFire.Name = "buttonFire";
			this.buttonFire.UseVisualStyleBackColor = true;
			this.buttonFire.Click += new EventHandler( this.buttonFire_Click );
			// 
			// imageListButtons
			// 
			this.imageListButtons.ImageStream = (ImageListStreamer) resources.GetObject( "imageListButtons.ImageStream" );
			this.imageListButtons.TransparentColor = Color.Transparent;
			this.imageListButtons.Images.SetKeyName( 0, "ok" );
			this.imageListButtons.Images.SetKeyName( 1, "cancel" );
			this.imageListButtons.Images.SetKeyName( 2, "options" );
			this.imageListButtons.Images.SetKeyName( 3, "calibrate" );
			// 
			// buttonCancel
			// 
			resources.ApplyResources( this.buttonCancel, "buttonCancel" );
			this.buttonCancel.ImageList = this.imageListButtons;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler( this.buttonCancel_Click );
			// 
			// label3
			// 
			resources.ApplyResources( this.label3, "label3" );
			this.tableLayoutPanel1.SetColumnSpan( this.label3, 2 );
			this.label3.Name = "label3";
			// 
			// comboBoxProbe
			// 
			resources.ApplyResources( this.comboBoxProbe, "comboBoxProbe" );
			this.tableLayoutPanel1.SetColumnSpan( this.comboBoxProbe, 2 );
			this.comboBoxProbe.FormattingEnabled = true;
			this.comboBoxProbe.Name = "comboBoxProbe";
			this.comboBoxProbe.TextChanged += new EventHandler( this.comboBoxProbe_TextChanged );
			this.comboBoxProbe.KeyPress += new KeyPressEventHandler( this.comboBoxProbe_KeyPress );
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources( this.tableLayoutPanel1, "tableLayoutPanel1" );
			this.tableLayoutPanel1.Controls.Add( this.label3, 0, 0 );
			this.tableLayoutPanel1.Controls.Add( this.buttonCancel, 1, 4 );
			this.tableLayoutPanel1.Controls.Add( this.comboBoxProbe, 0, 3 );
			this.tableLayoutPanel1.Controls.Add( this.buttonFire, 0, 4 );
			this.tableLayoutPanel1.Controls.Add( this.labelFireplacesCount, 0, 1 );
			this.tableLayoutPanel1.Controls.Add( this.label1, 0, 2 );
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// ProbeNameAsker
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.tableLayoutPanel1 );
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProbeNameAsker";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new EventHandler( this.ProbeNameAsker_Load );
			this.tableLayoutPanel1.ResumeLayout( false );
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout( false );
		}
    }
}
