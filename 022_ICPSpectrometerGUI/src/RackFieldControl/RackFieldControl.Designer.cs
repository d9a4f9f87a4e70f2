#if MICROWAVE
using AppResources = global::MicrowaveSpectrometerGUI.Properties.Resources;
#else
using AppResources = global::ICPSpectrometerGUI.Properties.Resources;
#endif
namespace RackFieldControl
{
  partial class RackFieldControl
  {
    /// <summary>
    /// Обязательная переменная конструктора.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Код, автоматически созданный конструктором компонентов

    /// <summary>
    /// Требуемый метод для поддержки конструктора — не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RackFieldControl));
      this.contextField = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.itemSkipTube = new System.Windows.Forms.ToolStripMenuItem();
      this.itemWashingTube = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.itemUseRack = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.itemMoveOrder = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMoveOrders = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.itemMoveHere = new System.Windows.Forms.ToolStripMenuItem();
      this.itemAboutRack = new System.Windows.Forms.ToolStripMenuItem();
      this.toolTipTubes = new System.Windows.Forms.ToolTip(this.components);
      this.imageListContext = new System.Windows.Forms.ImageList(this.components);
      this.picField = new System.Windows.Forms.PictureBox();
      this.contextField.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picField)).BeginInit();
      this.SuspendLayout();
      // 
      // contextField
      // 
      this.contextField.AllowMerge = false;
      this.contextField.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.contextField.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemSkipTube,
            this.itemWashingTube,
            this.toolStripSeparator3,
            this.itemUseRack,
            this.toolStripSeparator1,
            this.itemMoveOrder,
            this.toolStripSeparator2,
            this.itemMoveHere,
            this.itemAboutRack});
      this.contextField.Name = "contextField";
      this.contextField.Size = new System.Drawing.Size(290, 178);
      // 
      // itemSkipTube
      // 
      this.itemSkipTube.CheckOnClick = true;
      this.itemSkipTube.Image = AppResources.dialog_cancel;
      this.itemSkipTube.Name = "itemSkipTube";
      this.itemSkipTube.Size = new System.Drawing.Size(289, 26);
      this.itemSkipTube.Text = "Пропустить пробирку";
      this.itemSkipTube.Click += new System.EventHandler(this.itemSkipTube_Click);
      // 
      // itemWashingTube
      // 
      this.itemWashingTube.CheckOnClick = true;
      this.itemWashingTube.Image = AppResources.my_washing;
      this.itemWashingTube.Name = "itemWashingTube";
      this.itemWashingTube.Size = new System.Drawing.Size(289, 26);
      this.itemWashingTube.Text = "Использовать как промывку";
      this.itemWashingTube.Click += new System.EventHandler(this.itemWashingTube_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(286, 6);
      // 
      // itemUseRack
      // 
      this.itemUseRack.CheckOnClick = true;
      this.itemUseRack.Image = AppResources.process_stop;
      this.itemUseRack.Name = "itemUseRack";
      this.itemUseRack.Size = new System.Drawing.Size(289, 26);
      this.itemUseRack.Text = "Не использовать весь штатив";
      this.itemUseRack.Click += new System.EventHandler(this.itemSkipRack_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(286, 6);
      // 
      // itemMoveOrder
      // 
      this.itemMoveOrder.DropDown = this.contextMoveOrders;
      this.itemMoveOrder.Image = AppResources.transform_move;
      this.itemMoveOrder.Name = "itemMoveOrder";
      this.itemMoveOrder.Size = new System.Drawing.Size(289, 26);
      this.itemMoveOrder.Text = "Порядок обхода пробирок";
      // 
      // contextMoveOrders
      // 
      this.contextMoveOrders.AllowMerge = false;
      this.contextMoveOrders.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.contextMoveOrders.Name = "contextField";
      this.contextMoveOrders.OwnerItem = this.itemMoveOrder;
      this.contextMoveOrders.ShowImageMargin = false;
      this.contextMoveOrders.Size = new System.Drawing.Size(36, 4);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(286, 6);
      // 
      // itemMoveHere
      // 
      this.itemMoveHere.Image = AppResources.go_jump;
      this.itemMoveHere.Name = "itemMoveHere";
      this.itemMoveHere.Size = new System.Drawing.Size(289, 26);
      this.itemMoveHere.Text = "Переместиться к этой пробе";
      this.itemMoveHere.Click += new System.EventHandler(this.itemMoveHere_Click);
      // 
      // itemAboutRack
      // 
      this.itemAboutRack.Image = AppResources.help_about;
      this.itemAboutRack.Name = "itemAboutRack";
      this.itemAboutRack.Size = new System.Drawing.Size(289, 26);
      this.itemAboutRack.Text = "О штативе";
      this.itemAboutRack.Click += new System.EventHandler(this.itemAboutRack_Click);
      // 
      // toolTipTubes
      // 
      this.toolTipTubes.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.toolTipTubes.UseAnimation = false;
      this.toolTipTubes.UseFading = false;
      // 
      // imageListContext
      // 
      this.imageListContext.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListContext.ImageStream")));
      this.imageListContext.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListContext.Images.SetKeyName(0, "transform-move.png");
      // 
      // picField
      // 
      this.picField.Dock = System.Windows.Forms.DockStyle.Fill;
      this.picField.Location = new System.Drawing.Point(0, 0);
      this.picField.Name = "picField";
      this.picField.Size = new System.Drawing.Size(10, 10);
      this.picField.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.picField.TabIndex = 5;
      this.picField.TabStop = false;
      this.picField.SizeChanged += new System.EventHandler(this.picField_SizeChanged);
      this.picField.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picRackField_MouseClick);
      this.picField.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picField_MouseMove);
      // 
      // RackFieldControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.picField);
      this.Name = "RackFieldControl";
      this.Size = new System.Drawing.Size(10, 10);
      this.Load += new System.EventHandler(this.RackFieldControl_Load);
      this.contextField.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picField)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.PictureBox picField;
    private System.Windows.Forms.ContextMenuStrip contextField;
    private System.Windows.Forms.ToolStripMenuItem itemAboutRack;
    private System.Windows.Forms.ToolStripMenuItem itemMoveOrder;
    private System.Windows.Forms.ToolStripMenuItem itemSkipTube;
    private System.Windows.Forms.ToolStripMenuItem itemWashingTube;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem itemUseRack;
    private System.Windows.Forms.ToolTip toolTipTubes;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ContextMenuStrip contextMoveOrders;
    private System.Windows.Forms.ImageList imageListContext;
    private System.Windows.Forms.ToolStripMenuItem itemMoveHere;
  }
}
