using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions; //Regex
using System.Security;               //SecurityException
using Microsoft.Win32;               //RegistryKeyPermissionCheck

using NET_ATOM_AddInCommon;


namespace NET_AlloyBase
{
	public partial class MyUserControl : System.Windows.Forms.UserControl
	{
		#region Переменные и функции - для интерфейса с Атомом

		/// <summary>
		/// Host object asked once, in the first FillTreeFromXML, for the list of chemical elements;
		/// while it is null the element combo columns get no symbols from it.
		/// </summary>
		public AtomNET.MiddleMan m_pMiddleMan;
		private System.Globalization.NumberFormatInfo m_NumberProvider;
		/// <summary>
		/// Directory that buttonSave_Click combines with CatalogFileName to get the file it writes.
		/// </summary>
		public string sExePath;

		public AlloyBaseServer m_pAlloyBaseServer;

		/// <summary>
		/// Built on the first FillTreeFromXML that has a host; being non-null afterwards stops
		/// later rebuilds from adding the element symbols to the combo columns a second time.
		/// </summary>
		private AtomNET.PeriodicTableDeprecated m_PeriodicTable;

		/// <summary>
		/// Parser handle passed to every Module1 and ParserXML helper; the XmlDoc property reads
		/// the document through it, so it must be set before FillTreeFromXML or any edit runs.
		/// </summary>
		public unsafe ParserXML* m_pParserXML;

		#endregion

		#region Переменные и функции MyUserControl

		/// <summary>
		/// Base text for UpdateFormTitle, which appends the alloy count and the unsaved-changes
		/// marker; also used as the caption of message boxes.
		/// </summary>
		private string sOriginalWindowTitle;
		/// <summary>
		/// Number of alloy elements anywhere under alloys_list, counted without any filter;
		/// recounted by FillTreeFromXML, by InsertNode for new alloys and by buttonDelete_Click.
		/// </summary>
		private int m_nSteelsTotal;
		/// <summary>
		/// Unsaved-changes flag; changed only through SetFlagChangesDone, so the Save button and
		/// window title follow it, and ATOM_FormClosing asks to save while it is set.
		/// </summary>
		private bool m_bFlagChangesDone;
		/// <summary>
		/// Set while validating or ending an edit in the chemistry grid when a cell really changed;
		/// dataGridElements_CellEndEdit consumes and clears it.
		/// </summary>
		private bool m_bElementCellChanged;
		/// <summary>
		/// Set in dataGridViewSourceList_CellValidating when a source name changed;
		/// dataGridViewSourceList_CellEndEdit consumes and clears it.
		/// </summary>
		private bool m_bSourceCellChanged;
		/// <summary>
		/// Edit mode, false until buttonEditMode_Click flips it; checked by
		/// SetSelectedNodeAttribute, dragging, the context menu and the selection handlers of the
		/// source grids.
		/// </summary>
		private bool m_bEditEnabled;

		/// <summary>
		/// Whether the dates/path details area is expanded; flipped by linkLabelDetails_LinkClicked
		/// and read by UpdateDetailsView.
		/// </summary>
		private bool m_bShowDatails;

		/// <summary>
		/// True only when the mask text is non-blank and checkBoxUseMask is checked, recomputed by
		/// timerMaskApply_Tick and checkBoxUseMask_Click before the tree is rebuilt.
		/// </summary>
		private bool m_bMaskIsActive;
		/// <summary>
		/// Set by buttonSearch_Click and cleared by buttonConditionsReset_Click; while true,
		/// m_SearchFound holds the current result ids and the "search in found" / "add to found"
		/// options take effect.
		/// </summary>
		private bool m_bSearchIsActive;
		/// <summary>
		/// Result count shown in the caption of checkBoxShowSearchResults.
		/// </summary>
		private int m_nSearchResults;
		/// <summary>
		/// True from the constructor until the first FillTreeFromXML has given ids to every folder
		/// and alloy that lacked one; later rebuilds skip that pass.
		/// </summary>
		private bool m_bSetNewIDs;

		/// <summary>
		/// Tag step of the node to reselect after the tree is rebuilt; AddTreeNodes compares each
		/// new node's Tag with it, and FromMaskModeOrSearchToNormal empties it afterwards.
		/// </summary>
		private string m_sSelectOnLoadOwnXPath;
		/// <summary>
		/// Node found by AddTreeNodes whose Tag matched m_sSelectOnLoadOwnXPath; null when that
		/// node was filtered out of the rebuilt tree.
		/// </summary>
		private System.Windows.Forms.TreeNode m_pTreeNodeToSelect;

		/// <summary>
		/// HTML pieces from the constructor that UpdatePanelsAndButtonsVisibility wraps around the
		/// designation lines; the separator goes only between entries.
		/// </summary>
		private string m_sDesignationsSeparator;
		private string m_sDesignationsHeader;
		private string m_sDesignationsFooter;
		/// <summary>
		/// HTML pieces for the property table; with an empty separator the rows are simply
		/// concatenated inside the table tags.
		/// </summary>
		private string m_sPropertiesSeparator;
		private string m_sPropertiesHeader;
		private string m_sPropertiesFooter;

		private string[] m_OtherElements_Eng;
		private string[] m_OtherElements_Rus;

		#endregion
		#region Переменные и функции --- COMPONENT


		private System.Windows.Forms.TabControl tabControlProperties;
		private System.Windows.Forms.TabPage tabPageChemical;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelChemistry;
		private System.Windows.Forms.DataGridView dataGridElements;
		private System.Windows.Forms.Panel panelElementsManipulation;
		private System.Windows.Forms.CheckBox checkBoxShowAutoAddLine;
		private System.Windows.Forms.Button buttonAddElement;
		private System.Windows.Forms.Button buttonRemoveElement;
		/// <summary>
		/// Debounce timer for the mask box: each keystroke restarts its 1000 ms interval, and its
		/// tick stops it, so the tree is rebuilt once, one second after the last change.
		/// </summary>
		private System.Windows.Forms.Timer timerMaskApply;
		private System.Windows.Forms.TabPage tabPageOther;
		private System.Windows.Forms.TabPage tabPageDesignations;
		private System.Windows.Forms.WebBrowser webBrowserProperties;
		private System.Windows.Forms.Button buttonEditMode;
		private System.Windows.Forms.WebBrowser webBrowserDesignations;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAlloy;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBoxAlloyComment;
		private System.Windows.Forms.TextBox textBoxAlloyName;
		private System.Windows.Forms.Panel panelDetails;
		private System.Windows.Forms.Panel panelDetailsAlloy;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDetailsAlloy;
		private System.Windows.Forms.Label labelAlloyDateСhanged;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label labelAlloyDateAdded;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox textBoxAlloyReplacer;
		private System.Windows.Forms.Panel panelDetailsFolder;
		private System.Windows.Forms.LinkLabel linkLabelDetails;
		private System.Windows.Forms.TabControl tabControlMain;
		private System.Windows.Forms.TabPage tabPageProperties;
		private System.Windows.Forms.TabPage tabPageSearch;
		/// <summary>
		/// Owner-drawn tree of folders (image 0) and alloys (image 1); buttonDuplicate_Click relies
		/// on image index 1 meaning an alloy.
		/// </summary>
		private System.Windows.Forms.TreeView MainTree;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProperties;
		private System.Windows.Forms.Button buttonDuplicate;
		private System.Windows.Forms.TabPage tabPageMarking;
		private System.Windows.Forms.CheckBox checkBoxConditionSource;
		private System.Windows.Forms.CheckBox checkBoxConditionReplacerContains;
		private System.Windows.Forms.CheckBox checkBoxConditionNameFreeFrom;
		private System.Windows.Forms.CheckBox checkBoxConditionNameContains;
		private System.Windows.Forms.CheckBox checkBoxConditionHasComment;
		private System.Windows.Forms.CheckBox checkBoxSearchInFound;
		private System.Windows.Forms.TextBox textBoxConditionReplacerContains;
		private System.Windows.Forms.TextBox textBoxConditionNameFreeFrom;
		private System.Windows.Forms.TextBox textBoxConditionNameContains;
		private System.Windows.Forms.TableLayoutPanel tableLayoutSearch;
		private System.Windows.Forms.Button buttonSearch;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSearchElem;
		private System.Windows.Forms.Panel panelSearchElementsManipulation;
		private System.Windows.Forms.Button buttonSearchRemoveElement;
		private System.Windows.Forms.DataGridView dataGridSearchElements;
		private System.Windows.Forms.CheckBox checkBoxConditionCommentContains;
		private System.Windows.Forms.CheckBox checkBoxConditionHasNoComment;
		private System.Windows.Forms.Panel panelMaskAndSearch;
		private System.Windows.Forms.Panel panelSearch;
		private System.Windows.Forms.CheckBox checkBoxShowSearchResults;
		private System.Windows.Forms.Panel panelMask;
		private System.Windows.Forms.TextBox textBoxMask;
		private System.Windows.Forms.CheckBox checkBoxUseMask;
		private System.Windows.Forms.CheckBox checkBoxAddToFound;
		private System.Windows.Forms.DataGridView dataGridViewSources;
		private System.Windows.Forms.TabPage tabPageSources;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSources;
		private System.Windows.Forms.Panel panelSourcesManipulation;
		private System.Windows.Forms.Button buttonSourceAdd;
		private System.Windows.Forms.Button buttonSourceDelete;
		private System.Windows.Forms.ToolStripMenuItem MainTreePopUpItem_Duplicate;
		private System.Windows.Forms.TabPage tabPageAllSources;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSourcesTab;
		private System.Windows.Forms.Panel panelSourceListManipulation;
		private System.Windows.Forms.Button buttonCreateNewSource;
		private System.Windows.Forms.Button buttonDeleteSource;
		private System.Windows.Forms.DataGridView dataGridViewSourceList;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.ComboBox comboBoxSourceLink;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.GroupBox groupBoxSearch;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSource;
		private System.Windows.Forms.TextBox textBoxConditionCommentContains;
		private System.Windows.Forms.ComboBox comboBoxConditionSource;
		private System.Windows.Forms.WebBrowser webBrowserMarking;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxAlloyDocument;
		private System.Windows.Forms.TextBox textBoxAlloyPath;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ToolTip NodesToolTip;
		private System.Windows.Forms.CheckBox checkBoxConditionDocumentContains;
		private System.Windows.Forms.CheckBox checkBoxConditionSourceNotThis;
		private System.Windows.Forms.CheckBox checkBoxConditionSourceOnly;
		private System.Windows.Forms.TextBox textBoxConditionDocumentContains;
		private System.Windows.Forms.Button buttonConditionsReset;
		private System.Windows.Forms.TableLayoutPanel MainLayoutPanel;
		private System.Windows.Forms.Panel panelDesc;
		private System.Windows.Forms.Panel panelDescFolder;
		private System.Windows.Forms.ImageList TreeImageList;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFolder;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxFolderComment;
		private System.Windows.Forms.Panel panelDescAlloy;
		private System.Windows.Forms.TextBox textBoxFolderName;
		private System.Windows.Forms.Button buttonAddAlloy;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonAddFolder;
		private System.Windows.Forms.ImageList PanelImageList;
		private System.Windows.Forms.ContextMenuStrip MainTreePopUp;
		private System.Windows.Forms.ToolStripMenuItem MainTreePopUpItem_CreateFolder;
		private System.Windows.Forms.ToolStripMenuItem MainTreePopUpItem_CreateAlloy;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem MainTreePopUpItem_Delete;
		private System.Windows.Forms.ToolStripMenuItem MainTreePopUpItem_Rename;
		private System.Windows.Forms.ToolStripMenuItem MainTreePopUpItem_Cancel;
		private System.Windows.Forms.Button buttonMoveUp;
		private System.Windows.Forms.Button buttonMoveDown;
		private System.Windows.Forms.Panel panelTree;
		private System.Windows.Forms.Label labelNothingFound;
		private System.Windows.Forms.Label labelMaskResultsCount;
		private System.Windows.Forms.ImageList TabsImageList;
		private System.Windows.Forms.Panel panelProperties;
		private System.Windows.Forms.Panel panelInfoLabel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.Label labelInfoText;
		private System.Windows.Forms.ToolTip ButtonsToolTip;
		private System.Windows.Forms.Button buttonSave;
		/// <summary>
		/// Chemistry grid columns in order: element symbol (combo), min, max, comment;
		/// SaveElementsFromGrid and UpdatePanelsAndButtonsVisibility use cell indexes 0 to 3 in
		/// that order.
		/// </summary>
		private System.Windows.Forms.DataGridViewComboBoxColumn ColumnElem;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Search grid columns in order: enabled check (0), element (1), condition (2, an index
		/// into Column7's items), first value (3) and second value (4).
		/// </summary>
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnSearchEnabledCheck;
		private System.Windows.Forms.DataGridViewComboBoxColumn ColumnSearchElem;
		/// <summary>
		/// Condition column; its item index is the code read by AlloyMatchesConditions and
		/// dataGridSearchElements_My_UpdateOnCondChange, and index 4 is a divider line that the
		/// checks refuse as a condition.
		/// </summary>
		private System.Windows.Forms.DataGridViewComboBoxColumn Column7;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSearch_Chemy;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDetailsFolder;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label labelFolderDateAdded;
		private System.Windows.Forms.Label labelFolderDateСhanged;
		private System.Windows.Forms.TableLayoutPanel tableLeft;
		private System.Windows.Forms.TableLayoutPanel tableButtons;
		private System.Windows.Forms.TableLayoutPanel tableEditButtons;

        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// With disposing true, the designer container is disposed, which releases the image
			// lists, tooltips, timer and context menu created with it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class disposes the child controls and the window handle in both cases.
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyUserControl));
			System.Windows.Forms.ToolStripItem[] MainTreePopUpList;
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			this.MainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.tabControlMain = new System.Windows.Forms.TabControl();
			this.tabPageProperties = new System.Windows.Forms.TabPage();
			this.panelProperties = new System.Windows.Forms.Panel();
			this.tableLayoutPanelProperties = new System.Windows.Forms.TableLayoutPanel();
			this.panelDesc = new System.Windows.Forms.Panel();
			this.panelDescAlloy = new System.Windows.Forms.Panel();
			this.tableLayoutPanelAlloy = new System.Windows.Forms.TableLayoutPanel();
			this.label13 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxAlloyComment = new System.Windows.Forms.TextBox();
			this.textBoxAlloyName = new System.Windows.Forms.TextBox();
			this.panelDescFolder = new System.Windows.Forms.Panel();
			this.tableLayoutPanelFolder = new System.Windows.Forms.TableLayoutPanel();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxFolderComment = new System.Windows.Forms.TextBox();
			this.textBoxFolderName = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.tabControlProperties = new System.Windows.Forms.TabControl();
			this.tabPageChemical = new System.Windows.Forms.TabPage();
			this.tableLayoutPanelChemistry = new System.Windows.Forms.TableLayoutPanel();
			this.panelElementsManipulation = new System.Windows.Forms.Panel();
			this.checkBoxShowAutoAddLine = new System.Windows.Forms.CheckBox();
			this.buttonAddElement = new System.Windows.Forms.Button();
			this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
			this.buttonRemoveElement = new System.Windows.Forms.Button();
			this.dataGridElements = new System.Windows.Forms.DataGridView();
			this.ColumnElem = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPageOther = new System.Windows.Forms.TabPage();
			this.webBrowserProperties = new System.Windows.Forms.WebBrowser();
			this.tabPageDesignations = new System.Windows.Forms.TabPage();
			this.webBrowserDesignations = new System.Windows.Forms.WebBrowser();
			this.tabPageSources = new System.Windows.Forms.TabPage();
			this.tableLayoutPanelSources = new System.Windows.Forms.TableLayoutPanel();
			this.panelSourcesManipulation = new System.Windows.Forms.Panel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.comboBoxSourceLink = new System.Windows.Forms.ComboBox();
			this.buttonSourceDelete = new System.Windows.Forms.Button();
			this.buttonSourceAdd = new System.Windows.Forms.Button();
			this.dataGridViewSources = new System.Windows.Forms.DataGridView();
			this.ColumnSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panelDetails = new System.Windows.Forms.Panel();
			this.linkLabelDetails = new System.Windows.Forms.LinkLabel();
			this.panelDetailsFolder = new System.Windows.Forms.Panel();
			this.tableLayoutPanelDetailsFolder = new System.Windows.Forms.TableLayoutPanel();
			this.label24 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.labelFolderDateAdded = new System.Windows.Forms.Label();
			this.labelFolderDateСhanged = new System.Windows.Forms.Label();
			this.panelDetailsAlloy = new System.Windows.Forms.Panel();
			this.tableLayoutPanelDetailsAlloy = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxAlloyPath = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxAlloyDocument = new System.Windows.Forms.TextBox();
			this.labelAlloyDateСhanged = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.labelAlloyDateAdded = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.textBoxAlloyReplacer = new System.Windows.Forms.TextBox();
			this.panelInfoLabel = new System.Windows.Forms.Panel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.labelInfoText = new System.Windows.Forms.Label();
			this.tabPageSearch = new System.Windows.Forms.TabPage();
			this.tableLayoutSearch = new System.Windows.Forms.TableLayoutPanel();
			this.checkBoxConditionSourceNotThis = new System.Windows.Forms.CheckBox();
			this.checkBoxConditionNameContains = new System.Windows.Forms.CheckBox();
			this.checkBoxConditionNameFreeFrom = new System.Windows.Forms.CheckBox();
			this.textBoxConditionNameContains = new System.Windows.Forms.TextBox();
			this.checkBoxConditionHasComment = new System.Windows.Forms.CheckBox();
			this.textBoxConditionNameFreeFrom = new System.Windows.Forms.TextBox();
			this.checkBoxConditionSource = new System.Windows.Forms.CheckBox();
			this.checkBoxConditionHasNoComment = new System.Windows.Forms.CheckBox();
			this.comboBoxConditionSource = new System.Windows.Forms.ComboBox();
			this.checkBoxConditionCommentContains = new System.Windows.Forms.CheckBox();
			this.textBoxConditionCommentContains = new System.Windows.Forms.TextBox();
			this.checkBoxConditionSourceOnly = new System.Windows.Forms.CheckBox();
			this.checkBoxConditionDocumentContains = new System.Windows.Forms.CheckBox();
			this.textBoxConditionDocumentContains = new System.Windows.Forms.TextBox();
			this.textBoxConditionReplacerContains = new System.Windows.Forms.TextBox();
			this.checkBoxConditionReplacerContains = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanelSearch_Chemy = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelSearchElem = new System.Windows.Forms.TableLayoutPanel();
			this.panelSearchElementsManipulation = new System.Windows.Forms.Panel();
			this.buttonSearchRemoveElement = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.dataGridSearchElements = new System.Windows.Forms.DataGridView();
			this.ColumnSearchEnabledCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ColumnSearchElem = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.Column7 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBoxSearch = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.checkBoxSearchInFound = new System.Windows.Forms.CheckBox();
			this.checkBoxAddToFound = new System.Windows.Forms.CheckBox();
			this.buttonSearch = new System.Windows.Forms.Button();
			this.buttonConditionsReset = new System.Windows.Forms.Button();
			this.tabPageMarking = new System.Windows.Forms.TabPage();
			this.webBrowserMarking = new System.Windows.Forms.WebBrowser();
			this.tabPageAllSources = new System.Windows.Forms.TabPage();
			this.tableLayoutPanelSourcesTab = new System.Windows.Forms.TableLayoutPanel();
			this.panelSourceListManipulation = new System.Windows.Forms.Panel();
			this.buttonCreateNewSource = new System.Windows.Forms.Button();
			this.buttonDeleteSource = new System.Windows.Forms.Button();
			this.dataGridViewSourceList = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TabsImageList = new System.Windows.Forms.ImageList(this.components);
			this.tableLeft = new System.Windows.Forms.TableLayoutPanel();
			this.panelMaskAndSearch = new System.Windows.Forms.Panel();
			this.panelMask = new System.Windows.Forms.Panel();
			this.labelMaskResultsCount = new System.Windows.Forms.Label();
			this.textBoxMask = new System.Windows.Forms.TextBox();
			this.checkBoxUseMask = new System.Windows.Forms.CheckBox();
			this.panelSearch = new System.Windows.Forms.Panel();
			this.checkBoxShowSearchResults = new System.Windows.Forms.CheckBox();
			this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
			this.tableEditButtons = new System.Windows.Forms.TableLayoutPanel();
			this.buttonMoveUp = new System.Windows.Forms.Button();
			this.buttonDuplicate = new System.Windows.Forms.Button();
			this.buttonMoveDown = new System.Windows.Forms.Button();
			this.buttonAddAlloy = new System.Windows.Forms.Button();
			this.buttonAddFolder = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonEditMode = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.panelTree = new System.Windows.Forms.Panel();
			this.labelNothingFound = new System.Windows.Forms.Label();
			this.MainTree = new System.Windows.Forms.TreeView();
			this.TreeImageList = new System.Windows.Forms.ImageList(this.components);
			this.MainTreePopUp = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.MainTreePopUpItem_CreateAlloy = new System.Windows.Forms.ToolStripMenuItem();
			this.MainTreePopUpItem_Duplicate = new System.Windows.Forms.ToolStripMenuItem();
			this.MainTreePopUpItem_CreateFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.MainTreePopUpItem_Rename = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.MainTreePopUpItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
			this.MainTreePopUpItem_Cancel = new System.Windows.Forms.ToolStripMenuItem();
			this.ButtonsToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.timerMaskApply = new System.Windows.Forms.Timer(this.components);
			this.NodesToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.MainLayoutPanel.SuspendLayout();
			this.tabControlMain.SuspendLayout();
			this.tabPageProperties.SuspendLayout();
			this.panelProperties.SuspendLayout();
			this.tableLayoutPanelProperties.SuspendLayout();
			this.panelDesc.SuspendLayout();
			this.panelDescAlloy.SuspendLayout();
			this.tableLayoutPanelAlloy.SuspendLayout();
			this.panelDescFolder.SuspendLayout();
			this.tableLayoutPanelFolder.SuspendLayout();
			this.tabControlProperties.SuspendLayout();
			this.tabPageChemical.SuspendLayout();
			this.tableLayoutPanelChemistry.SuspendLayout();
			this.panelElementsManipulation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridElements)).BeginInit();
			this.tabPageOther.SuspendLayout();
			this.tabPageDesignations.SuspendLayout();
			this.tabPageSources.SuspendLayout();
			this.tableLayoutPanelSources.SuspendLayout();
			this.panelSourcesManipulation.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSources)).BeginInit();
			this.panelDetails.SuspendLayout();
			this.panelDetailsFolder.SuspendLayout();
			this.tableLayoutPanelDetailsFolder.SuspendLayout();
			this.panelDetailsAlloy.SuspendLayout();
			this.tableLayoutPanelDetailsAlloy.SuspendLayout();
			this.panelInfoLabel.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tabPageSearch.SuspendLayout();
			this.tableLayoutSearch.SuspendLayout();
			this.tableLayoutPanelSearch_Chemy.SuspendLayout();
			this.tableLayoutPanelSearchElem.SuspendLayout();
			this.panelSearchElementsManipulation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridSearchElements)).BeginInit();
			this.groupBoxSearch.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tabPageMarking.SuspendLayout();
			this.tabPageAllSources.SuspendLayout();
			this.tableLayoutPanelSourcesTab.SuspendLayout();
			this.panelSourceListManipulation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSourceList)).BeginInit();
			this.tableLeft.SuspendLayout();
			this.panelMaskAndSearch.SuspendLayout();
			this.panelMask.SuspendLayout();
			this.panelSearch.SuspendLayout();
			this.tableButtons.SuspendLayout();
			this.tableEditButtons.SuspendLayout();
			this.panelTree.SuspendLayout();
			this.MainTreePopUp.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainLayoutPanel
			// 
			resources.ApplyResources(this.MainLayoutPanel, "MainLayoutPanel");
			this.MainLayoutPanel.Controls.Add(this.tabControlMain, 2, 0);
			this.MainLayoutPanel.Controls.Add(this.tableLeft, 0, 0);
			this.MainLayoutPanel.Name = "MainLayoutPanel";
			// 
			// tabControlMain
			// 
			resources.ApplyResources(this.tabControlMain, "tabControlMain");
			this.tabControlMain.Controls.Add(this.tabPageProperties);
			this.tabControlMain.Controls.Add(this.tabPageSearch);
			this.tabControlMain.Controls.Add(this.tabPageMarking);
			this.tabControlMain.Controls.Add(this.tabPageAllSources);
			this.tabControlMain.ImageList = this.TabsImageList;
			this.tabControlMain.Name = "tabControlMain";
			this.MainLayoutPanel.SetRowSpan(this.tabControlMain, 2);
			this.tabControlMain.SelectedIndex = 0;
			this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
			// 
			// tabPageProperties
			// 
			this.tabPageProperties.Controls.Add(this.panelProperties);
			this.tabPageProperties.Controls.Add(this.panelInfoLabel);
			resources.ApplyResources(this.tabPageProperties, "tabPageProperties");
			this.tabPageProperties.Name = "tabPageProperties";
			this.tabPageProperties.UseVisualStyleBackColor = true;
			// 
			// panelProperties
			// 
			resources.ApplyResources(this.panelProperties, "panelProperties");
			this.panelProperties.Controls.Add(this.tableLayoutPanelProperties);
			this.panelProperties.Name = "panelProperties";
			// 
			// tableLayoutPanelProperties
			// 
			resources.ApplyResources(this.tableLayoutPanelProperties, "tableLayoutPanelProperties");
			this.tableLayoutPanelProperties.Controls.Add(this.panelDesc, 0, 0);
			this.tableLayoutPanelProperties.Controls.Add(this.tabControlProperties, 0, 2);
			this.tableLayoutPanelProperties.Controls.Add(this.panelDetails, 0, 1);
			this.tableLayoutPanelProperties.Name = "tableLayoutPanelProperties";
			// 
			// panelDesc
			// 
			resources.ApplyResources(this.panelDesc, "panelDesc");
			this.panelDesc.Controls.Add(this.panelDescAlloy);
			this.panelDesc.Controls.Add(this.panelDescFolder);
			this.panelDesc.Name = "panelDesc";
			// 
			// panelDescAlloy
			// 
			this.panelDescAlloy.Controls.Add(this.tableLayoutPanelAlloy);
			resources.ApplyResources(this.panelDescAlloy, "panelDescAlloy");
			this.panelDescAlloy.Name = "panelDescAlloy";
			// 
			// tableLayoutPanelAlloy
			// 
			resources.ApplyResources(this.tableLayoutPanelAlloy, "tableLayoutPanelAlloy");
			this.tableLayoutPanelAlloy.Controls.Add(this.label13, 0, 0);
			this.tableLayoutPanelAlloy.Controls.Add(this.label11, 0, 1);
			this.tableLayoutPanelAlloy.Controls.Add(this.textBoxAlloyComment, 1, 1);
			this.tableLayoutPanelAlloy.Controls.Add(this.textBoxAlloyName, 1, 0);
			this.tableLayoutPanelAlloy.Name = "tableLayoutPanelAlloy";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// textBoxAlloyComment
			// 
			resources.ApplyResources(this.textBoxAlloyComment, "textBoxAlloyComment");
			this.textBoxAlloyComment.Name = "textBoxAlloyComment";
			this.textBoxAlloyComment.Leave += new System.EventHandler(this.textBoxAlloyComment_Leave);
			// 
			// textBoxAlloyName
			// 
			resources.ApplyResources(this.textBoxAlloyName, "textBoxAlloyName");
			this.textBoxAlloyName.Name = "textBoxAlloyName";
			this.textBoxAlloyName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAlloyName_KeyPress);
			this.textBoxAlloyName.Leave += new System.EventHandler(this.textBoxAlloyName_Leave);
			// 
			// panelDescFolder
			// 
			this.panelDescFolder.Controls.Add(this.tableLayoutPanelFolder);
			resources.ApplyResources(this.panelDescFolder, "panelDescFolder");
			this.panelDescFolder.Name = "panelDescFolder";
			// 
			// tableLayoutPanelFolder
			// 
			resources.ApplyResources(this.tableLayoutPanelFolder, "tableLayoutPanelFolder");
			this.tableLayoutPanelFolder.Controls.Add(this.label3, 0, 1);
			this.tableLayoutPanelFolder.Controls.Add(this.textBoxFolderComment, 1, 1);
			this.tableLayoutPanelFolder.Controls.Add(this.textBoxFolderName, 1, 0);
			this.tableLayoutPanelFolder.Controls.Add(this.label7, 0, 0);
			this.tableLayoutPanelFolder.Name = "tableLayoutPanelFolder";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// textBoxFolderComment
			// 
			resources.ApplyResources(this.textBoxFolderComment, "textBoxFolderComment");
			this.textBoxFolderComment.Name = "textBoxFolderComment";
			this.textBoxFolderComment.Leave += new System.EventHandler(this.textBoxFolderComment_Leave);
			// 
			// textBoxFolderName
			// 
			resources.ApplyResources(this.textBoxFolderName, "textBoxFolderName");
			this.textBoxFolderName.Name = "textBoxFolderName";
			this.textBoxFolderName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFolderName_KeyPress);
			this.textBoxFolderName.Leave += new System.EventHandler(this.textBoxFolderName_Leave);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// tabControlProperties
			// 
			resources.ApplyResources(this.tabControlProperties, "tabControlProperties");
			this.tabControlProperties.Controls.Add(this.tabPageChemical);
			this.tabControlProperties.Controls.Add(this.tabPageOther);
			this.tabControlProperties.Controls.Add(this.tabPageDesignations);
			this.tabControlProperties.Controls.Add(this.tabPageSources);
			this.tabControlProperties.Name = "tabControlProperties";
			this.tabControlProperties.SelectedIndex = 0;
			// 
			// tabPageChemical
			// 
			this.tabPageChemical.Controls.Add(this.tableLayoutPanelChemistry);
			resources.ApplyResources(this.tabPageChemical, "tabPageChemical");
			this.tabPageChemical.Name = "tabPageChemical";
			this.tabPageChemical.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanelChemistry
			// 
			resources.ApplyResources(this.tableLayoutPanelChemistry, "tableLayoutPanelChemistry");
			this.tableLayoutPanelChemistry.Controls.Add(this.panelElementsManipulation, 0, 0);
			this.tableLayoutPanelChemistry.Controls.Add(this.dataGridElements, 0, 1);
			this.tableLayoutPanelChemistry.Name = "tableLayoutPanelChemistry";
			// 
			// panelElementsManipulation
			// 
			resources.ApplyResources(this.panelElementsManipulation, "panelElementsManipulation");
			this.panelElementsManipulation.Controls.Add(this.checkBoxShowAutoAddLine);
			this.panelElementsManipulation.Controls.Add(this.buttonAddElement);
			this.panelElementsManipulation.Controls.Add(this.buttonRemoveElement);
			this.panelElementsManipulation.Name = "panelElementsManipulation";
			// 
			// checkBoxShowAutoAddLine
			// 
			resources.ApplyResources(this.checkBoxShowAutoAddLine, "checkBoxShowAutoAddLine");
			this.checkBoxShowAutoAddLine.Name = "checkBoxShowAutoAddLine";
			this.ButtonsToolTip.SetToolTip(this.checkBoxShowAutoAddLine, resources.GetString("checkBoxShowAutoAddLine.ToolTip"));
			this.checkBoxShowAutoAddLine.UseVisualStyleBackColor = true;
			this.checkBoxShowAutoAddLine.CheckedChanged += new System.EventHandler(this.checkBoxShowAutoAddLine_CheckedChanged);
			// 
			// buttonAddElement
			// 
			resources.ApplyResources(this.buttonAddElement, "buttonAddElement");
			this.buttonAddElement.ImageList = this.PanelImageList;
			this.buttonAddElement.Name = "buttonAddElement";
			this.ButtonsToolTip.SetToolTip(this.buttonAddElement, resources.GetString("buttonAddElement.ToolTip"));
			this.buttonAddElement.UseVisualStyleBackColor = true;
			this.buttonAddElement.Click += new System.EventHandler(this.buttonAddElement_Click);
			// 
			// PanelImageList
			// 
			this.PanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PanelImageList.ImageStream")));
			this.PanelImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.PanelImageList.Images.SetKeyName(0, "new_alloy.ico");
			this.PanelImageList.Images.SetKeyName(1, "new_folder.ico");
			this.PanelImageList.Images.SetKeyName(2, "delete.ico");
			this.PanelImageList.Images.SetKeyName(3, "save.ico");
			this.PanelImageList.Images.SetKeyName(4, "search.ico");
			this.PanelImageList.Images.SetKeyName(5, "clear_search.ico");
			this.PanelImageList.Images.SetKeyName(6, "dublicate.ico");
			this.PanelImageList.Images.SetKeyName(7, "edit.ico");
			// 
			// buttonRemoveElement
			// 
			resources.ApplyResources(this.buttonRemoveElement, "buttonRemoveElement");
			this.buttonRemoveElement.ImageList = this.PanelImageList;
			this.buttonRemoveElement.Name = "buttonRemoveElement";
			this.ButtonsToolTip.SetToolTip(this.buttonRemoveElement, resources.GetString("buttonRemoveElement.ToolTip"));
			this.buttonRemoveElement.UseVisualStyleBackColor = true;
			this.buttonRemoveElement.Click += new System.EventHandler(this.buttonRemoveElement_Click);
			// 
			// dataGridElements
			// 
			this.dataGridElements.AllowUserToAddRows = false;
			this.dataGridElements.AllowUserToDeleteRows = false;
			this.dataGridElements.AllowUserToOrderColumns = true;
			resources.ApplyResources(this.dataGridElements, "dataGridElements");
			this.dataGridElements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridElements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnElem,
            this.Column2,
            this.Column3,
            this.Column6});
			this.dataGridElements.Name = "dataGridElements";
			this.dataGridElements.RowTemplate.Height = 24;
			this.dataGridElements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridElements.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridElements_CellEndEdit);
			this.dataGridElements.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridElements_CellValidating);
			// 
			// ColumnElem
			// 
			resources.ApplyResources(this.ColumnElem, "ColumnElem");
			this.ColumnElem.Name = "ColumnElem";
			this.ColumnElem.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnElem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// Column2
			// 
			resources.ApplyResources(this.Column2, "Column2");
			this.Column2.Name = "Column2";
			// 
			// Column3
			// 
			resources.ApplyResources(this.Column3, "Column3");
			this.Column3.Name = "Column3";
			// 
			// Column6
			// 
			this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.Column6, "Column6");
			this.Column6.Name = "Column6";
			// 
			// tabPageOther
			// 
			this.tabPageOther.Controls.Add(this.webBrowserProperties);
			resources.ApplyResources(this.tabPageOther, "tabPageOther");
			this.tabPageOther.Name = "tabPageOther";
			this.tabPageOther.UseVisualStyleBackColor = true;
			// 
			// webBrowserProperties
			// 
			this.webBrowserProperties.AllowNavigation = false;
			this.webBrowserProperties.AllowWebBrowserDrop = false;
			resources.ApplyResources(this.webBrowserProperties, "webBrowserProperties");
			this.webBrowserProperties.IsWebBrowserContextMenuEnabled = false;
			this.webBrowserProperties.Name = "webBrowserProperties";
			this.webBrowserProperties.ScriptErrorsSuppressed = true;
			this.webBrowserProperties.TabStop = false;
			this.webBrowserProperties.Url = new System.Uri("", System.UriKind.Relative);
			// 
			// tabPageDesignations
			// 
			this.tabPageDesignations.Controls.Add(this.webBrowserDesignations);
			resources.ApplyResources(this.tabPageDesignations, "tabPageDesignations");
			this.tabPageDesignations.Name = "tabPageDesignations";
			this.tabPageDesignations.UseVisualStyleBackColor = true;
			// 
			// webBrowserDesignations
			// 
			this.webBrowserDesignations.AllowNavigation = false;
			this.webBrowserDesignations.AllowWebBrowserDrop = false;
			resources.ApplyResources(this.webBrowserDesignations, "webBrowserDesignations");
			this.webBrowserDesignations.IsWebBrowserContextMenuEnabled = false;
			this.webBrowserDesignations.Name = "webBrowserDesignations";
			this.webBrowserDesignations.ScriptErrorsSuppressed = true;
			this.webBrowserDesignations.TabStop = false;
			this.webBrowserDesignations.Url = new System.Uri("", System.UriKind.Relative);
			// 
			// tabPageSources
			// 
			this.tabPageSources.Controls.Add(this.tableLayoutPanelSources);
			resources.ApplyResources(this.tabPageSources, "tabPageSources");
			this.tabPageSources.Name = "tabPageSources";
			this.tabPageSources.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanelSources
			// 
			resources.ApplyResources(this.tableLayoutPanelSources, "tableLayoutPanelSources");
			this.tableLayoutPanelSources.Controls.Add(this.panelSourcesManipulation, 0, 0);
			this.tableLayoutPanelSources.Controls.Add(this.dataGridViewSources, 0, 1);
			this.tableLayoutPanelSources.Name = "tableLayoutPanelSources";
			// 
			// panelSourcesManipulation
			// 
			resources.ApplyResources(this.panelSourcesManipulation, "panelSourcesManipulation");
			this.panelSourcesManipulation.Controls.Add(this.tableLayoutPanel2);
			this.panelSourcesManipulation.Name = "panelSourcesManipulation";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.comboBoxSourceLink, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.buttonSourceDelete, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.buttonSourceAdd, 0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// comboBoxSourceLink
			// 
			resources.ApplyResources(this.comboBoxSourceLink, "comboBoxSourceLink");
			this.comboBoxSourceLink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSourceLink.FormattingEnabled = true;
			this.comboBoxSourceLink.Name = "comboBoxSourceLink";
			// 
			// buttonSourceDelete
			// 
			resources.ApplyResources(this.buttonSourceDelete, "buttonSourceDelete");
			this.buttonSourceDelete.ImageList = this.PanelImageList;
			this.buttonSourceDelete.Name = "buttonSourceDelete";
			this.ButtonsToolTip.SetToolTip(this.buttonSourceDelete, resources.GetString("buttonSourceDelete.ToolTip"));
			this.buttonSourceDelete.UseVisualStyleBackColor = true;
			this.buttonSourceDelete.Click += new System.EventHandler(this.buttonSourceDelete_Click);
			// 
			// buttonSourceAdd
			// 
			resources.ApplyResources(this.buttonSourceAdd, "buttonSourceAdd");
			this.buttonSourceAdd.ImageList = this.PanelImageList;
			this.buttonSourceAdd.Name = "buttonSourceAdd";
			this.ButtonsToolTip.SetToolTip(this.buttonSourceAdd, resources.GetString("buttonSourceAdd.ToolTip"));
			this.buttonSourceAdd.UseVisualStyleBackColor = true;
			this.buttonSourceAdd.Click += new System.EventHandler(this.buttonSourceAdd_Click);
			// 
			// dataGridViewSources
			// 
			this.dataGridViewSources.AllowUserToAddRows = false;
			this.dataGridViewSources.AllowUserToDeleteRows = false;
			this.dataGridViewSources.AllowUserToResizeColumns = false;
			this.dataGridViewSources.AllowUserToResizeRows = false;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewSources.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.dataGridViewSources, "dataGridViewSources");
			this.dataGridViewSources.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.dataGridViewSources.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewSources.ColumnHeadersVisible = false;
			this.dataGridViewSources.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSource});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewSources.DefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewSources.Name = "dataGridViewSources";
			this.dataGridViewSources.ReadOnly = true;
			this.dataGridViewSources.RowHeadersVisible = false;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewSources.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridViewSources.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewSources.RowTemplate.Height = 24;
			this.dataGridViewSources.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewSources.SelectionChanged += new System.EventHandler(this.dataGridViewSources_SelectionChanged);
			// 
			// ColumnSource
			// 
			this.ColumnSource.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnSource.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.ColumnSource, "ColumnSource");
			this.ColumnSource.Name = "ColumnSource";
			this.ColumnSource.ReadOnly = true;
			// 
			// panelDetails
			// 
			resources.ApplyResources(this.panelDetails, "panelDetails");
			this.panelDetails.Controls.Add(this.linkLabelDetails);
			this.panelDetails.Controls.Add(this.panelDetailsFolder);
			this.panelDetails.Controls.Add(this.panelDetailsAlloy);
			this.panelDetails.Name = "panelDetails";
			// 
			// linkLabelDetails
			// 
			resources.ApplyResources(this.linkLabelDetails, "linkLabelDetails");
			this.linkLabelDetails.LinkColor = System.Drawing.Color.Navy;
			this.linkLabelDetails.Name = "linkLabelDetails";
			this.linkLabelDetails.TabStop = true;
			this.linkLabelDetails.VisitedLinkColor = System.Drawing.Color.Navy;
			this.linkLabelDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDetails_LinkClicked);
			// 
			// panelDetailsFolder
			// 
			resources.ApplyResources(this.panelDetailsFolder, "panelDetailsFolder");
			this.panelDetailsFolder.Controls.Add(this.tableLayoutPanelDetailsFolder);
			this.panelDetailsFolder.Name = "panelDetailsFolder";
			// 
			// tableLayoutPanelDetailsFolder
			// 
			resources.ApplyResources(this.tableLayoutPanelDetailsFolder, "tableLayoutPanelDetailsFolder");
			this.tableLayoutPanelDetailsFolder.Controls.Add(this.label24, 0, 0);
			this.tableLayoutPanelDetailsFolder.Controls.Add(this.label27, 0, 1);
			this.tableLayoutPanelDetailsFolder.Controls.Add(this.labelFolderDateAdded, 1, 0);
			this.tableLayoutPanelDetailsFolder.Controls.Add(this.labelFolderDateСhanged, 1, 1);
			this.tableLayoutPanelDetailsFolder.Name = "tableLayoutPanelDetailsFolder";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			// 
			// labelFolderDateAdded
			// 
			resources.ApplyResources(this.labelFolderDateAdded, "labelFolderDateAdded");
			this.labelFolderDateAdded.Name = "labelFolderDateAdded";
			// 
			// labelFolderDateСhanged
			// 
			resources.ApplyResources(this.labelFolderDateСhanged, "labelFolderDateСhanged");
			this.labelFolderDateСhanged.Name = "labelFolderDateСhanged";
			// 
			// panelDetailsAlloy
			// 
			resources.ApplyResources(this.panelDetailsAlloy, "panelDetailsAlloy");
			this.panelDetailsAlloy.Controls.Add(this.tableLayoutPanelDetailsAlloy);
			this.panelDetailsAlloy.Name = "panelDetailsAlloy";
			// 
			// tableLayoutPanelDetailsAlloy
			// 
			resources.ApplyResources(this.tableLayoutPanelDetailsAlloy, "tableLayoutPanelDetailsAlloy");
			this.tableLayoutPanelDetailsAlloy.Controls.Add(this.textBoxAlloyPath, 1, 1);
			this.tableLayoutPanelDetailsAlloy.Controls.Add(this.label6, 0, 1);
			this.tableLayoutPanelDetailsAlloy.Controls.Add(this.label4, 0, 0);
			this.tableLayoutPanelDetailsAlloy.Controls.Add(this.textBoxAlloyDocument, 1, 0);
			this.tableLayoutPanelDetailsAlloy.Controls.Add(this.labelAlloyDateСhanged, 1, 4);
			this.tableLayoutPanelDetailsAlloy.Controls.Add(this.label20, 0, 3);
			this.tableLayoutPanelDetailsAlloy.Controls.Add(this.label21, 0, 4);
			this.tableLayoutPanelDetailsAlloy.Controls.Add(this.labelAlloyDateAdded, 1, 3);
			this.tableLayoutPanelDetailsAlloy.Controls.Add(this.label23, 0, 2);
			this.tableLayoutPanelDetailsAlloy.Controls.Add(this.textBoxAlloyReplacer, 1, 2);
			this.tableLayoutPanelDetailsAlloy.Name = "tableLayoutPanelDetailsAlloy";
			// 
			// textBoxAlloyPath
			// 
			resources.ApplyResources(this.textBoxAlloyPath, "textBoxAlloyPath");
			this.textBoxAlloyPath.Name = "textBoxAlloyPath";
			this.textBoxAlloyPath.ReadOnly = true;
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// textBoxAlloyDocument
			// 
			resources.ApplyResources(this.textBoxAlloyDocument, "textBoxAlloyDocument");
			this.textBoxAlloyDocument.Name = "textBoxAlloyDocument";
			this.textBoxAlloyDocument.Leave += new System.EventHandler(this.textBoxAlloyDocument_Leave);
			// 
			// labelAlloyDateСhanged
			// 
			resources.ApplyResources(this.labelAlloyDateСhanged, "labelAlloyDateСhanged");
			this.labelAlloyDateСhanged.Name = "labelAlloyDateСhanged";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// labelAlloyDateAdded
			// 
			resources.ApplyResources(this.labelAlloyDateAdded, "labelAlloyDateAdded");
			this.labelAlloyDateAdded.Name = "labelAlloyDateAdded";
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// textBoxAlloyReplacer
			// 
			resources.ApplyResources(this.textBoxAlloyReplacer, "textBoxAlloyReplacer");
			this.textBoxAlloyReplacer.Name = "textBoxAlloyReplacer";
			this.textBoxAlloyReplacer.Leave += new System.EventHandler(this.textBoxAlloyReplacer_Leave);
			// 
			// panelInfoLabel
			// 
			resources.ApplyResources(this.panelInfoLabel, "panelInfoLabel");
			this.panelInfoLabel.Controls.Add(this.tableLayoutPanel4);
			this.panelInfoLabel.Name = "panelInfoLabel";
			// 
			// tableLayoutPanel4
			// 
			resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
			this.tableLayoutPanel4.Controls.Add(this.labelInfoText, 0, 1);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			// 
			// labelInfoText
			// 
			resources.ApplyResources(this.labelInfoText, "labelInfoText");
			this.labelInfoText.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.labelInfoText.Name = "labelInfoText";
			// 
			// tabPageSearch
			// 
			this.tabPageSearch.Controls.Add(this.tableLayoutSearch);
			resources.ApplyResources(this.tabPageSearch, "tabPageSearch");
			this.tabPageSearch.Name = "tabPageSearch";
			this.tabPageSearch.UseVisualStyleBackColor = true;
			// 
			// tableLayoutSearch
			// 
			resources.ApplyResources(this.tableLayoutSearch, "tableLayoutSearch");
			this.tableLayoutSearch.Controls.Add(this.checkBoxConditionSourceNotThis, 2, 6);
			this.tableLayoutSearch.Controls.Add(this.checkBoxConditionNameContains, 0, 1);
			this.tableLayoutSearch.Controls.Add(this.checkBoxConditionNameFreeFrom, 0, 2);
			this.tableLayoutSearch.Controls.Add(this.textBoxConditionNameContains, 1, 1);
			this.tableLayoutSearch.Controls.Add(this.checkBoxConditionHasComment, 0, 9);
			this.tableLayoutSearch.Controls.Add(this.textBoxConditionNameFreeFrom, 1, 2);
			this.tableLayoutSearch.Controls.Add(this.checkBoxConditionSource, 0, 5);
			this.tableLayoutSearch.Controls.Add(this.checkBoxConditionHasNoComment, 1, 9);
			this.tableLayoutSearch.Controls.Add(this.comboBoxConditionSource, 1, 5);
			this.tableLayoutSearch.Controls.Add(this.checkBoxConditionCommentContains, 0, 8);
			this.tableLayoutSearch.Controls.Add(this.textBoxConditionCommentContains, 1, 8);
			this.tableLayoutSearch.Controls.Add(this.checkBoxConditionSourceOnly, 0, 6);
			this.tableLayoutSearch.Controls.Add(this.checkBoxConditionDocumentContains, 0, 4);
			this.tableLayoutSearch.Controls.Add(this.textBoxConditionDocumentContains, 1, 4);
			this.tableLayoutSearch.Controls.Add(this.textBoxConditionReplacerContains, 1, 7);
			this.tableLayoutSearch.Controls.Add(this.checkBoxConditionReplacerContains, 0, 7);
			this.tableLayoutSearch.Controls.Add(this.tableLayoutPanelSearch_Chemy, 0, 12);
			this.tableLayoutSearch.Name = "tableLayoutSearch";
			// 
			// checkBoxConditionSourceNotThis
			// 
			resources.ApplyResources(this.checkBoxConditionSourceNotThis, "checkBoxConditionSourceNotThis");
			this.checkBoxConditionSourceNotThis.Name = "checkBoxConditionSourceNotThis";
			this.ButtonsToolTip.SetToolTip(this.checkBoxConditionSourceNotThis, resources.GetString("checkBoxConditionSourceNotThis.ToolTip"));
			this.checkBoxConditionSourceNotThis.UseVisualStyleBackColor = true;
			this.checkBoxConditionSourceNotThis.CheckedChanged += new System.EventHandler(this.checkBoxConditionSourceNotThis_CheckedChanged);
			// 
			// checkBoxConditionNameContains
			// 
			resources.ApplyResources(this.checkBoxConditionNameContains, "checkBoxConditionNameContains");
			this.checkBoxConditionNameContains.Name = "checkBoxConditionNameContains";
			this.ButtonsToolTip.SetToolTip(this.checkBoxConditionNameContains, resources.GetString("checkBoxConditionNameContains.ToolTip"));
			this.checkBoxConditionNameContains.UseVisualStyleBackColor = true;
			// 
			// checkBoxConditionNameFreeFrom
			// 
			resources.ApplyResources(this.checkBoxConditionNameFreeFrom, "checkBoxConditionNameFreeFrom");
			this.checkBoxConditionNameFreeFrom.Name = "checkBoxConditionNameFreeFrom";
			this.ButtonsToolTip.SetToolTip(this.checkBoxConditionNameFreeFrom, resources.GetString("checkBoxConditionNameFreeFrom.ToolTip"));
			this.checkBoxConditionNameFreeFrom.UseVisualStyleBackColor = true;
			// 
			// textBoxConditionNameContains
			// 
			resources.ApplyResources(this.textBoxConditionNameContains, "textBoxConditionNameContains");
			this.textBoxConditionNameContains.Name = "textBoxConditionNameContains";
			this.textBoxConditionNameContains.TextChanged += new System.EventHandler(this.textBoxConditionNameContains_TextChanged);
			this.textBoxConditionNameContains.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxConditionNameContains_KeyPress);
			// 
			// checkBoxConditionHasComment
			// 
			resources.ApplyResources(this.checkBoxConditionHasComment, "checkBoxConditionHasComment");
			this.checkBoxConditionHasComment.Name = "checkBoxConditionHasComment";
			this.ButtonsToolTip.SetToolTip(this.checkBoxConditionHasComment, resources.GetString("checkBoxConditionHasComment.ToolTip"));
			this.checkBoxConditionHasComment.UseVisualStyleBackColor = true;
			this.checkBoxConditionHasComment.CheckedChanged += new System.EventHandler(this.checkBoxConditionHasComment_CheckedChanged);
			// 
			// textBoxConditionNameFreeFrom
			// 
			resources.ApplyResources(this.textBoxConditionNameFreeFrom, "textBoxConditionNameFreeFrom");
			this.textBoxConditionNameFreeFrom.Name = "textBoxConditionNameFreeFrom";
			this.textBoxConditionNameFreeFrom.TextChanged += new System.EventHandler(this.textBoxConditionNameFreeFrom_TextChanged);
			this.textBoxConditionNameFreeFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxConditionNameFreeFrom_KeyPress);
			// 
			// checkBoxConditionSource
			// 
			resources.ApplyResources(this.checkBoxConditionSource, "checkBoxConditionSource");
			this.checkBoxConditionSource.Name = "checkBoxConditionSource";
			this.ButtonsToolTip.SetToolTip(this.checkBoxConditionSource, resources.GetString("checkBoxConditionSource.ToolTip"));
			this.checkBoxConditionSource.UseVisualStyleBackColor = true;
			this.checkBoxConditionSource.CheckedChanged += new System.EventHandler(this.checkBoxConditionSource_CheckedChanged);
			// 
			// checkBoxConditionHasNoComment
			// 
			resources.ApplyResources(this.checkBoxConditionHasNoComment, "checkBoxConditionHasNoComment");
			this.checkBoxConditionHasNoComment.Name = "checkBoxConditionHasNoComment";
			this.ButtonsToolTip.SetToolTip(this.checkBoxConditionHasNoComment, resources.GetString("checkBoxConditionHasNoComment.ToolTip"));
			this.checkBoxConditionHasNoComment.UseVisualStyleBackColor = true;
			this.checkBoxConditionHasNoComment.CheckedChanged += new System.EventHandler(this.checkBoxConditionHasNoComment_CheckedChanged);
			// 
			// comboBoxConditionSource
			// 
			resources.ApplyResources(this.comboBoxConditionSource, "comboBoxConditionSource");
			this.comboBoxConditionSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxConditionSource.FormattingEnabled = true;
			this.comboBoxConditionSource.Name = "comboBoxConditionSource";
			this.ButtonsToolTip.SetToolTip(this.comboBoxConditionSource, resources.GetString("comboBoxConditionSource.ToolTip"));
			this.comboBoxConditionSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxConditionSource_SelectedIndexChanged);
			// 
			// checkBoxConditionCommentContains
			// 
			resources.ApplyResources(this.checkBoxConditionCommentContains, "checkBoxConditionCommentContains");
			this.checkBoxConditionCommentContains.Name = "checkBoxConditionCommentContains";
			this.ButtonsToolTip.SetToolTip(this.checkBoxConditionCommentContains, resources.GetString("checkBoxConditionCommentContains.ToolTip"));
			this.checkBoxConditionCommentContains.UseVisualStyleBackColor = true;
			this.checkBoxConditionCommentContains.CheckedChanged += new System.EventHandler(this.checkBoxConditionCommentContains_CheckedChanged);
			// 
			// textBoxConditionCommentContains
			// 
			resources.ApplyResources(this.textBoxConditionCommentContains, "textBoxConditionCommentContains");
			this.textBoxConditionCommentContains.Name = "textBoxConditionCommentContains";
			this.textBoxConditionCommentContains.TextChanged += new System.EventHandler(this.textBoxConditionCommentContains_TextChanged);
			this.textBoxConditionCommentContains.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxConditionCommentContains_KeyPress);
			// 
			// checkBoxConditionSourceOnly
			// 
			resources.ApplyResources(this.checkBoxConditionSourceOnly, "checkBoxConditionSourceOnly");
			this.checkBoxConditionSourceOnly.Name = "checkBoxConditionSourceOnly";
			this.ButtonsToolTip.SetToolTip(this.checkBoxConditionSourceOnly, resources.GetString("checkBoxConditionSourceOnly.ToolTip"));
			this.checkBoxConditionSourceOnly.UseVisualStyleBackColor = true;
			this.checkBoxConditionSourceOnly.CheckedChanged += new System.EventHandler(this.checkBoxConditionSourceOnly_CheckedChanged);
			// 
			// checkBoxConditionDocumentContains
			// 
			resources.ApplyResources(this.checkBoxConditionDocumentContains, "checkBoxConditionDocumentContains");
			this.checkBoxConditionDocumentContains.Name = "checkBoxConditionDocumentContains";
			this.ButtonsToolTip.SetToolTip(this.checkBoxConditionDocumentContains, resources.GetString("checkBoxConditionDocumentContains.ToolTip"));
			this.checkBoxConditionDocumentContains.UseVisualStyleBackColor = true;
			// 
			// textBoxConditionDocumentContains
			// 
			resources.ApplyResources(this.textBoxConditionDocumentContains, "textBoxConditionDocumentContains");
			this.textBoxConditionDocumentContains.Name = "textBoxConditionDocumentContains";
			this.textBoxConditionDocumentContains.TextChanged += new System.EventHandler(this.textBoxConditionDocumentContains_TextChanged);
			this.textBoxConditionDocumentContains.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxConditionDocumentContains_KeyPress);
			// 
			// textBoxConditionReplacerContains
			// 
			resources.ApplyResources(this.textBoxConditionReplacerContains, "textBoxConditionReplacerContains");
			this.textBoxConditionReplacerContains.Name = "textBoxConditionReplacerContains";
			this.textBoxConditionReplacerContains.TextChanged += new System.EventHandler(this.textBoxConditionReplacerContains_TextChanged);
			this.textBoxConditionReplacerContains.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxConditionReplacerContains_KeyPress);
			// 
			// checkBoxConditionReplacerContains
			// 
			resources.ApplyResources(this.checkBoxConditionReplacerContains, "checkBoxConditionReplacerContains");
			this.checkBoxConditionReplacerContains.Name = "checkBoxConditionReplacerContains";
			this.ButtonsToolTip.SetToolTip(this.checkBoxConditionReplacerContains, resources.GetString("checkBoxConditionReplacerContains.ToolTip"));
			this.checkBoxConditionReplacerContains.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanelSearch_Chemy
			// 
			resources.ApplyResources(this.tableLayoutPanelSearch_Chemy, "tableLayoutPanelSearch_Chemy");
			this.tableLayoutSearch.SetColumnSpan(this.tableLayoutPanelSearch_Chemy, 2);
			this.tableLayoutPanelSearch_Chemy.Controls.Add(this.tableLayoutPanelSearchElem, 0, 0);
			this.tableLayoutPanelSearch_Chemy.Controls.Add(this.groupBoxSearch, 0, 2);
			this.tableLayoutPanelSearch_Chemy.Name = "tableLayoutPanelSearch_Chemy";
			// 
			// tableLayoutPanelSearchElem
			// 
			resources.ApplyResources(this.tableLayoutPanelSearchElem, "tableLayoutPanelSearchElem");
			this.tableLayoutPanelSearch_Chemy.SetColumnSpan(this.tableLayoutPanelSearchElem, 2);
			this.tableLayoutPanelSearchElem.Controls.Add(this.panelSearchElementsManipulation, 0, 0);
			this.tableLayoutPanelSearchElem.Controls.Add(this.dataGridSearchElements, 0, 1);
			this.tableLayoutPanelSearchElem.Name = "tableLayoutPanelSearchElem";
			// 
			// panelSearchElementsManipulation
			// 
			resources.ApplyResources(this.panelSearchElementsManipulation, "panelSearchElementsManipulation");
			this.panelSearchElementsManipulation.Controls.Add(this.buttonSearchRemoveElement);
			this.panelSearchElementsManipulation.Controls.Add(this.label8);
			this.panelSearchElementsManipulation.Name = "panelSearchElementsManipulation";
			// 
			// buttonSearchRemoveElement
			// 
			resources.ApplyResources(this.buttonSearchRemoveElement, "buttonSearchRemoveElement");
			this.buttonSearchRemoveElement.ImageList = this.PanelImageList;
			this.buttonSearchRemoveElement.Name = "buttonSearchRemoveElement";
			this.ButtonsToolTip.SetToolTip(this.buttonSearchRemoveElement, resources.GetString("buttonSearchRemoveElement.ToolTip"));
			this.buttonSearchRemoveElement.UseVisualStyleBackColor = true;
			this.buttonSearchRemoveElement.Click += new System.EventHandler(this.buttonSearchRemoveElement_Click);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// dataGridSearchElements
			// 
			this.dataGridSearchElements.AllowUserToDeleteRows = false;
			this.dataGridSearchElements.AllowUserToResizeRows = false;
			resources.ApplyResources(this.dataGridSearchElements, "dataGridSearchElements");
			this.dataGridSearchElements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridSearchElements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSearchEnabledCheck,
            this.ColumnSearchElem,
            this.Column7,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
			this.dataGridSearchElements.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dataGridSearchElements.Name = "dataGridSearchElements";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridSearchElements.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridSearchElements.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridSearchElements.RowTemplate.Height = 24;
			this.dataGridSearchElements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridSearchElements.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridSearchElements_CellEnter);
			this.dataGridSearchElements.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridSearchElements_CellValueChanged);
			this.dataGridSearchElements.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridSearchElements_CurrentCellDirtyStateChanged);
			this.dataGridSearchElements.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridSearchElements_UserAddedRow);
			// 
			// ColumnSearchEnabledCheck
			// 
			resources.ApplyResources(this.ColumnSearchEnabledCheck, "ColumnSearchEnabledCheck");
			this.ColumnSearchEnabledCheck.Name = "ColumnSearchEnabledCheck";
			this.ColumnSearchEnabledCheck.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// ColumnSearchElem
			// 
			resources.ApplyResources(this.ColumnSearchElem, "ColumnSearchElem");
			this.ColumnSearchElem.Name = "ColumnSearchElem";
			this.ColumnSearchElem.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// Column7
			// 
			this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Column7.FillWeight = 200F;
			resources.ApplyResources(this.Column7, "Column7");
			object[] Column7_objectCollection = new object[] {
            "концентрация равна",
            "присутствует",
            "отсутствует",
            "в диапазоне",
            "----------------------------------",
            "пересекается с диапазоном",
            "нижний предел в диапазоне",
            "верхний предел в диапазоне"};
			this.Column7.Items.AddRange(Column7_objectCollection);
			this.Column7.Name = "Column7";
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// groupBoxSearch
			// 
			resources.ApplyResources(this.groupBoxSearch, "groupBoxSearch");
			this.tableLayoutPanelSearch_Chemy.SetColumnSpan(this.groupBoxSearch, 2);
			this.groupBoxSearch.Controls.Add(this.tableLayoutPanel3);
			this.groupBoxSearch.Name = "groupBoxSearch";
			this.groupBoxSearch.TabStop = false;
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.checkBoxSearchInFound, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.checkBoxAddToFound, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.buttonSearch, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.buttonConditionsReset, 3, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// checkBoxSearchInFound
			// 
			resources.ApplyResources(this.checkBoxSearchInFound, "checkBoxSearchInFound");
			this.checkBoxSearchInFound.Name = "checkBoxSearchInFound";
			this.ButtonsToolTip.SetToolTip(this.checkBoxSearchInFound, resources.GetString("checkBoxSearchInFound.ToolTip"));
			this.checkBoxSearchInFound.UseVisualStyleBackColor = true;
			this.checkBoxSearchInFound.CheckedChanged += new System.EventHandler(this.checkBoxSearchInFound_CheckedChanged);
			// 
			// checkBoxAddToFound
			// 
			resources.ApplyResources(this.checkBoxAddToFound, "checkBoxAddToFound");
			this.checkBoxAddToFound.Name = "checkBoxAddToFound";
			this.ButtonsToolTip.SetToolTip(this.checkBoxAddToFound, resources.GetString("checkBoxAddToFound.ToolTip"));
			this.checkBoxAddToFound.UseVisualStyleBackColor = true;
			this.checkBoxAddToFound.CheckedChanged += new System.EventHandler(this.checkBoxAddToFound_CheckedChanged);
			// 
			// buttonSearch
			// 
			resources.ApplyResources(this.buttonSearch, "buttonSearch");
			this.buttonSearch.ImageList = this.PanelImageList;
			this.buttonSearch.Name = "buttonSearch";
			this.tableLayoutPanel3.SetRowSpan(this.buttonSearch, 2);
			this.ButtonsToolTip.SetToolTip(this.buttonSearch, resources.GetString("buttonSearch.ToolTip"));
			this.buttonSearch.UseVisualStyleBackColor = true;
			this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			// 
			// buttonConditionsReset
			// 
			resources.ApplyResources(this.buttonConditionsReset, "buttonConditionsReset");
			this.buttonConditionsReset.ImageList = this.PanelImageList;
			this.buttonConditionsReset.Name = "buttonConditionsReset";
			this.tableLayoutPanel3.SetRowSpan(this.buttonConditionsReset, 2);
			this.ButtonsToolTip.SetToolTip(this.buttonConditionsReset, resources.GetString("buttonConditionsReset.ToolTip"));
			this.buttonConditionsReset.UseVisualStyleBackColor = true;
			this.buttonConditionsReset.Click += new System.EventHandler(this.buttonConditionsReset_Click);
			// 
			// tabPageMarking
			// 
			this.tabPageMarking.Controls.Add(this.webBrowserMarking);
			resources.ApplyResources(this.tabPageMarking, "tabPageMarking");
			this.tabPageMarking.Name = "tabPageMarking";
			this.tabPageMarking.UseVisualStyleBackColor = true;
			// 
			// webBrowserMarking
			// 
			this.webBrowserMarking.AllowWebBrowserDrop = false;
			resources.ApplyResources(this.webBrowserMarking, "webBrowserMarking");
			this.webBrowserMarking.IsWebBrowserContextMenuEnabled = false;
			this.webBrowserMarking.Name = "webBrowserMarking";
			this.webBrowserMarking.ScriptErrorsSuppressed = true;
			this.webBrowserMarking.TabStop = false;
			this.webBrowserMarking.Url = new System.Uri("", System.UriKind.Relative);
			// 
			// tabPageAllSources
			// 
			this.tabPageAllSources.Controls.Add(this.tableLayoutPanelSourcesTab);
			resources.ApplyResources(this.tabPageAllSources, "tabPageAllSources");
			this.tabPageAllSources.Name = "tabPageAllSources";
			this.tabPageAllSources.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanelSourcesTab
			// 
			resources.ApplyResources(this.tableLayoutPanelSourcesTab, "tableLayoutPanelSourcesTab");
			this.tableLayoutPanelSourcesTab.Controls.Add(this.panelSourceListManipulation, 0, 0);
			this.tableLayoutPanelSourcesTab.Controls.Add(this.dataGridViewSourceList, 0, 1);
			this.tableLayoutPanelSourcesTab.Name = "tableLayoutPanelSourcesTab";
			// 
			// panelSourceListManipulation
			// 
			resources.ApplyResources(this.panelSourceListManipulation, "panelSourceListManipulation");
			this.panelSourceListManipulation.Controls.Add(this.buttonCreateNewSource);
			this.panelSourceListManipulation.Controls.Add(this.buttonDeleteSource);
			this.panelSourceListManipulation.Name = "panelSourceListManipulation";
			// 
			// buttonCreateNewSource
			// 
			resources.ApplyResources(this.buttonCreateNewSource, "buttonCreateNewSource");
			this.buttonCreateNewSource.ImageList = this.PanelImageList;
			this.buttonCreateNewSource.Name = "buttonCreateNewSource";
			this.buttonCreateNewSource.UseVisualStyleBackColor = true;
			this.buttonCreateNewSource.Click += new System.EventHandler(this.buttonCreateNewSource_Click);
			// 
			// buttonDeleteSource
			// 
			resources.ApplyResources(this.buttonDeleteSource, "buttonDeleteSource");
			this.buttonDeleteSource.ImageList = this.PanelImageList;
			this.buttonDeleteSource.Name = "buttonDeleteSource";
			this.ButtonsToolTip.SetToolTip(this.buttonDeleteSource, resources.GetString("buttonDeleteSource.ToolTip"));
			this.buttonDeleteSource.UseVisualStyleBackColor = true;
			this.buttonDeleteSource.Click += new System.EventHandler(this.buttonDeleteSource_Click);
			// 
			// dataGridViewSourceList
			// 
			this.dataGridViewSourceList.AllowUserToAddRows = false;
			this.dataGridViewSourceList.AllowUserToDeleteRows = false;
			this.dataGridViewSourceList.AllowUserToResizeColumns = false;
			this.dataGridViewSourceList.AllowUserToResizeRows = false;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewSourceList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
			this.dataGridViewSourceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewSourceList.ColumnHeadersVisible = false;
			this.dataGridViewSourceList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3});
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewSourceList.DefaultCellStyle = dataGridViewCellStyle7;
			resources.ApplyResources(this.dataGridViewSourceList, "dataGridViewSourceList");
			this.dataGridViewSourceList.Name = "dataGridViewSourceList";
			this.dataGridViewSourceList.RowHeadersVisible = false;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewSourceList.RowsDefaultCellStyle = dataGridViewCellStyle8;
			this.dataGridViewSourceList.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewSourceList.RowTemplate.Height = 24;
			this.dataGridViewSourceList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewSourceList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSourceList_CellEndEdit);
			this.dataGridViewSourceList.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewSourceList_CellValidating);
			this.dataGridViewSourceList.SelectionChanged += new System.EventHandler(this.dataGridViewSourceList_SelectionChanged);
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle9;
			resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			// 
			// TabsImageList
			// 
			this.TabsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TabsImageList.ImageStream")));
			this.TabsImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.TabsImageList.Images.SetKeyName(0, "info_20x20.ico");
			this.TabsImageList.Images.SetKeyName(1, "search_20x20.ico");
			this.TabsImageList.Images.SetKeyName(2, "question_20x20.ico");
			this.TabsImageList.Images.SetKeyName(3, "Sources_20x20.ico");
			// 
			// tableLeft
			// 
			resources.ApplyResources(this.tableLeft, "tableLeft");
			this.tableLeft.Controls.Add(this.panelMaskAndSearch, 0, 1);
			this.tableLeft.Controls.Add(this.tableButtons, 0, 0);
			this.tableLeft.Controls.Add(this.panelTree, 0, 2);
			this.tableLeft.Name = "tableLeft";
			this.MainLayoutPanel.SetRowSpan(this.tableLeft, 2);
			// 
			// panelMaskAndSearch
			// 
			this.panelMaskAndSearch.Controls.Add(this.panelMask);
			this.panelMaskAndSearch.Controls.Add(this.panelSearch);
			resources.ApplyResources(this.panelMaskAndSearch, "panelMaskAndSearch");
			this.panelMaskAndSearch.Name = "panelMaskAndSearch";
			// 
			// panelMask
			// 
			resources.ApplyResources(this.panelMask, "panelMask");
			this.panelMask.Controls.Add(this.labelMaskResultsCount);
			this.panelMask.Controls.Add(this.textBoxMask);
			this.panelMask.Controls.Add(this.checkBoxUseMask);
			this.panelMask.Name = "panelMask";
			// 
			// labelMaskResultsCount
			// 
			resources.ApplyResources(this.labelMaskResultsCount, "labelMaskResultsCount");
			this.labelMaskResultsCount.Name = "labelMaskResultsCount";
			// 
			// textBoxMask
			// 
			resources.ApplyResources(this.textBoxMask, "textBoxMask");
			this.textBoxMask.Name = "textBoxMask";
			this.textBoxMask.TextChanged += new System.EventHandler(this.textBoxMask_TextChanged);
			// 
			// checkBoxUseMask
			// 
			resources.ApplyResources(this.checkBoxUseMask, "checkBoxUseMask");
			this.checkBoxUseMask.Name = "checkBoxUseMask";
			this.checkBoxUseMask.UseVisualStyleBackColor = true;
			this.checkBoxUseMask.Click += new System.EventHandler(this.checkBoxUseMask_Click);
			// 
			// panelSearch
			// 
			resources.ApplyResources(this.panelSearch, "panelSearch");
			this.panelSearch.Controls.Add(this.checkBoxShowSearchResults);
			this.panelSearch.Name = "panelSearch";
			// 
			// checkBoxShowSearchResults
			// 
			resources.ApplyResources(this.checkBoxShowSearchResults, "checkBoxShowSearchResults");
			this.checkBoxShowSearchResults.Name = "checkBoxShowSearchResults";
			this.checkBoxShowSearchResults.UseVisualStyleBackColor = true;
			this.checkBoxShowSearchResults.CheckedChanged += new System.EventHandler(this.checkBoxShowSearchResults_CheckedChanged);
			// 
			// tableButtons
			// 
			resources.ApplyResources(this.tableButtons, "tableButtons");
			this.tableButtons.Controls.Add(this.tableEditButtons, 0, 1);
			this.tableButtons.Controls.Add(this.buttonEditMode, 0, 0);
			this.tableButtons.Controls.Add(this.buttonSave, 1, 0);
			this.tableButtons.Name = "tableButtons";
			// 
			// tableEditButtons
			// 
			resources.ApplyResources(this.tableEditButtons, "tableEditButtons");
			this.tableButtons.SetColumnSpan(this.tableEditButtons, 2);
			this.tableEditButtons.Controls.Add(this.buttonMoveUp, 0, 0);
			this.tableEditButtons.Controls.Add(this.buttonDuplicate, 2, 1);
			this.tableEditButtons.Controls.Add(this.buttonMoveDown, 0, 1);
			this.tableEditButtons.Controls.Add(this.buttonAddAlloy, 2, 0);
			this.tableEditButtons.Controls.Add(this.buttonAddFolder, 1, 0);
			this.tableEditButtons.Controls.Add(this.buttonDelete, 1, 1);
			this.tableEditButtons.Name = "tableEditButtons";
			// 
			// buttonMoveUp
			// 
			resources.ApplyResources(this.buttonMoveUp, "buttonMoveUp");
			this.buttonMoveUp.Name = "buttonMoveUp";
			this.ButtonsToolTip.SetToolTip(this.buttonMoveUp, resources.GetString("buttonMoveUp.ToolTip"));
			this.buttonMoveUp.UseVisualStyleBackColor = true;
			this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
			// 
			// buttonDuplicate
			// 
			resources.ApplyResources(this.buttonDuplicate, "buttonDuplicate");
			this.buttonDuplicate.ImageList = this.PanelImageList;
			this.buttonDuplicate.Name = "buttonDuplicate";
			this.ButtonsToolTip.SetToolTip(this.buttonDuplicate, resources.GetString("buttonDuplicate.ToolTip"));
			this.buttonDuplicate.UseVisualStyleBackColor = true;
			this.buttonDuplicate.Click += new System.EventHandler(this.buttonDuplicate_Click);
			// 
			// buttonMoveDown
			// 
			resources.ApplyResources(this.buttonMoveDown, "buttonMoveDown");
			this.buttonMoveDown.Name = "buttonMoveDown";
			this.ButtonsToolTip.SetToolTip(this.buttonMoveDown, resources.GetString("buttonMoveDown.ToolTip"));
			this.buttonMoveDown.UseVisualStyleBackColor = true;
			this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
			// 
			// buttonAddAlloy
			// 
			resources.ApplyResources(this.buttonAddAlloy, "buttonAddAlloy");
			this.buttonAddAlloy.ImageList = this.PanelImageList;
			this.buttonAddAlloy.Name = "buttonAddAlloy";
			this.ButtonsToolTip.SetToolTip(this.buttonAddAlloy, resources.GetString("buttonAddAlloy.ToolTip"));
			this.buttonAddAlloy.UseVisualStyleBackColor = true;
			this.buttonAddAlloy.Click += new System.EventHandler(this.buttonAddAlloy_Click);
			// 
			// buttonAddFolder
			// 
			resources.ApplyResources(this.buttonAddFolder, "buttonAddFolder");
			this.buttonAddFolder.ImageList = this.PanelImageList;
			this.buttonAddFolder.Name = "buttonAddFolder";
			this.ButtonsToolTip.SetToolTip(this.buttonAddFolder, resources.GetString("buttonAddFolder.ToolTip"));
			this.buttonAddFolder.UseVisualStyleBackColor = true;
			this.buttonAddFolder.Click += new System.EventHandler(this.buttonAddFolder_Click);
			// 
			// buttonDelete
			// 
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.ImageList = this.PanelImageList;
			this.buttonDelete.Name = "buttonDelete";
			this.ButtonsToolTip.SetToolTip(this.buttonDelete, resources.GetString("buttonDelete.ToolTip"));
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonEditMode
			// 
			resources.ApplyResources(this.buttonEditMode, "buttonEditMode");
			this.buttonEditMode.ImageList = this.PanelImageList;
			this.buttonEditMode.Name = "buttonEditMode";
			this.ButtonsToolTip.SetToolTip(this.buttonEditMode, resources.GetString("buttonEditMode.ToolTip"));
			this.buttonEditMode.UseVisualStyleBackColor = true;
			this.buttonEditMode.Click += new System.EventHandler(this.buttonEditMode_Click);
			// 
			// buttonSave
			// 
			resources.ApplyResources(this.buttonSave, "buttonSave");
			this.buttonSave.ImageList = this.PanelImageList;
			this.buttonSave.Name = "buttonSave";
			this.ButtonsToolTip.SetToolTip(this.buttonSave, resources.GetString("buttonSave.ToolTip"));
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// panelTree
			// 
			resources.ApplyResources(this.panelTree, "panelTree");
			this.panelTree.Controls.Add(this.labelNothingFound);
			this.panelTree.Controls.Add(this.MainTree);
			this.panelTree.Name = "panelTree";
			// 
			// labelNothingFound
			// 
			this.labelNothingFound.BackColor = System.Drawing.SystemColors.Window;
			this.labelNothingFound.ForeColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.labelNothingFound, "labelNothingFound");
			this.labelNothingFound.Name = "labelNothingFound";
			// 
			// MainTree
			// 
			this.MainTree.AllowDrop = true;
			resources.ApplyResources(this.MainTree, "MainTree");
			this.MainTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.MainTree.ImageList = this.TreeImageList;
			this.MainTree.LabelEdit = true;
			this.MainTree.Name = "MainTree";
			this.MainTree.ShowNodeToolTips = true;
			this.MainTree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.MainTree_AfterLabelEdit);
			this.MainTree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.MainTree_DrawNode);
			this.MainTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.MainTree_ItemDrag);
			this.MainTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.MainTree_AfterSelect);
			this.MainTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainTree_DragDrop);
			this.MainTree.DragOver += new System.Windows.Forms.DragEventHandler(this.MainTree_DragOver);
			this.MainTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainTree_MouseDown);
			// 
			// TreeImageList
			// 
			this.TreeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeImageList.ImageStream")));
			this.TreeImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.TreeImageList.Images.SetKeyName(0, "folder.ico");
			this.TreeImageList.Images.SetKeyName(1, "alloy.ico");
			// 
			// MainTreePopUp
			// 
			this.MainTreePopUp.ImageScalingSize = new System.Drawing.Size(20, 20);
			MainTreePopUpList = new System.Windows.Forms.ToolStripItem[] {
        this.MainTreePopUpItem_CreateAlloy,
        this.MainTreePopUpItem_Duplicate,
        this.MainTreePopUpItem_CreateFolder,
        this.MainTreePopUpItem_Rename,
        this.toolStripSeparator1,
        this.MainTreePopUpItem_Delete,
        this.MainTreePopUpItem_Cancel};
			this.MainTreePopUp.Items.AddRange(MainTreePopUpList);
			this.MainTreePopUp.Name = "MainTreePopUp";
			resources.ApplyResources(this.MainTreePopUp, "MainTreePopUp");
			// 
			// MainTreePopUpItem_CreateAlloy
			// 
			resources.ApplyResources(this.MainTreePopUpItem_CreateAlloy, "MainTreePopUpItem_CreateAlloy");
			this.MainTreePopUpItem_CreateAlloy.Name = "MainTreePopUpItem_CreateAlloy";
			this.MainTreePopUpItem_CreateAlloy.Click += new System.EventHandler(this.MainTreePopUpItem_CreateAlloy_Click);
			// 
			// MainTreePopUpItem_Duplicate
			// 
			resources.ApplyResources(this.MainTreePopUpItem_Duplicate, "MainTreePopUpItem_Duplicate");
			this.MainTreePopUpItem_Duplicate.Name = "MainTreePopUpItem_Duplicate";
			this.MainTreePopUpItem_Duplicate.Click += new System.EventHandler(this.MainTreePopUpItem_Duplicate_Click);
			// 
			// MainTreePopUpItem_CreateFolder
			// 
			resources.ApplyResources(this.MainTreePopUpItem_CreateFolder, "MainTreePopUpItem_CreateFolder");
			this.MainTreePopUpItem_CreateFolder.Name = "MainTreePopUpItem_CreateFolder";
			this.MainTreePopUpItem_CreateFolder.Click += new System.EventHandler(this.MainTreePopUpItem_CreateFolder_Click);
			// 
			// MainTreePopUpItem_Rename
			// 
			resources.ApplyResources(this.MainTreePopUpItem_Rename, "MainTreePopUpItem_Rename");
			this.MainTreePopUpItem_Rename.Name = "MainTreePopUpItem_Rename";
			this.MainTreePopUpItem_Rename.Click += new System.EventHandler(this.MainTreePopUpItem_Rename_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// MainTreePopUpItem_Delete
			// 
			resources.ApplyResources(this.MainTreePopUpItem_Delete, "MainTreePopUpItem_Delete");
			this.MainTreePopUpItem_Delete.Name = "MainTreePopUpItem_Delete";
			this.MainTreePopUpItem_Delete.Click += new System.EventHandler(this.MainTreePopUpItem_Delete_Click);
			// 
			// MainTreePopUpItem_Cancel
			// 
			resources.ApplyResources(this.MainTreePopUpItem_Cancel, "MainTreePopUpItem_Cancel");
			this.MainTreePopUpItem_Cancel.Name = "MainTreePopUpItem_Cancel";
			// 
			// timerMaskApply
			// 
			this.timerMaskApply.Interval = 1000;
			this.timerMaskApply.Tick += new System.EventHandler(this.timerMaskApply_Tick);
			// 
			// NodesToolTip
			// 
			this.NodesToolTip.UseAnimation = false;
			this.NodesToolTip.UseFading = false;
			// 
			// MyUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MainLayoutPanel);
			this.Name = "MyUserControl";
			this.Load += new System.EventHandler(this.MyUserControl_Load);
			this.MainLayoutPanel.ResumeLayout(false);
			this.tabControlMain.ResumeLayout(false);
			this.tabPageProperties.ResumeLayout(false);
			this.panelProperties.ResumeLayout(false);
			this.tableLayoutPanelProperties.ResumeLayout(false);
			this.panelDesc.ResumeLayout(false);
			this.panelDescAlloy.ResumeLayout(false);
			this.tableLayoutPanelAlloy.ResumeLayout(false);
			this.tableLayoutPanelAlloy.PerformLayout();
			this.panelDescFolder.ResumeLayout(false);
			this.tableLayoutPanelFolder.ResumeLayout(false);
			this.tableLayoutPanelFolder.PerformLayout();
			this.tabControlProperties.ResumeLayout(false);
			this.tabPageChemical.ResumeLayout(false);
			this.tableLayoutPanelChemistry.ResumeLayout(false);
			this.panelElementsManipulation.ResumeLayout(false);
			this.panelElementsManipulation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridElements)).EndInit();
			this.tabPageOther.ResumeLayout(false);
			this.tabPageDesignations.ResumeLayout(false);
			this.tabPageSources.ResumeLayout(false);
			this.tableLayoutPanelSources.ResumeLayout(false);
			this.panelSourcesManipulation.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSources)).EndInit();
			this.panelDetails.ResumeLayout(false);
			this.panelDetailsFolder.ResumeLayout(false);
			this.tableLayoutPanelDetailsFolder.ResumeLayout(false);
			this.tableLayoutPanelDetailsFolder.PerformLayout();
			this.panelDetailsAlloy.ResumeLayout(false);
			this.tableLayoutPanelDetailsAlloy.ResumeLayout(false);
			this.tableLayoutPanelDetailsAlloy.PerformLayout();
			this.panelInfoLabel.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tabPageSearch.ResumeLayout(false);
			this.tableLayoutSearch.ResumeLayout(false);
			this.tableLayoutSearch.PerformLayout();
			this.tableLayoutPanelSearch_Chemy.ResumeLayout(false);
			this.tableLayoutPanelSearchElem.ResumeLayout(false);
			this.panelSearchElementsManipulation.ResumeLayout(false);
			this.panelSearchElementsManipulation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridSearchElements)).EndInit();
			this.groupBoxSearch.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tabPageMarking.ResumeLayout(false);
			this.tabPageAllSources.ResumeLayout(false);
			this.tableLayoutPanelSourcesTab.ResumeLayout(false);
			this.panelSourceListManipulation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSourceList)).EndInit();
			this.tableLeft.ResumeLayout(false);
			this.tableLeft.PerformLayout();
			this.panelMaskAndSearch.ResumeLayout(false);
			this.panelMask.ResumeLayout(false);
			this.panelMask.PerformLayout();
			this.panelSearch.ResumeLayout(false);
			this.panelSearch.PerformLayout();
			this.tableButtons.ResumeLayout(false);
			this.tableButtons.PerformLayout();
			this.tableEditButtons.ResumeLayout(false);
			this.tableEditButtons.PerformLayout();
			this.panelTree.ResumeLayout(false);
			this.MainTreePopUp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		//--------------------------------------------------------------------------
		///Для интерфейса с Атомом
		public void ATOM_OnDestroy()
		{
		}
		//--------------------------------------------------------------------------
		public void ATOM_PluginUnload()
		{
		}
		//--------------------------------------------------------------------------
		public unsafe bool ATOM_Event( UInt32 code, IntPtr pv )
		{
			// Only the close-form code is handled; the user may still save, discard or cancel in
			// ATOM_FormClosing.
			if (code == (int)ENUMS_ATOM.ATOM_CODE_WM.WM_CODE_CLOSE_FORM)
			{
				// A false result means the user cancelled the unsaved-changes prompt, and the
				// refusal is reported by writing 0 into the int that pv points to.
				if (ATOM_FormClosing()==false)
				{
					// The out-value is written only when the caller supplied a pointer.
					if (pv.ToPointer() != null)
					{
						int* pRes = (int*)pv;
						*pRes=0;
					}
				}
			}
			// Returns true for every code, handled or not.
			return true;
		}
		//--------------------------------------------------------------------------
		private void OnChangeEditEnabled()
		{
			// View mode: hide or disable every editing control and make text boxes and grids
			// read-only.
			if (m_bEditEnabled==false)
			{
				buttonEditMode.Text = "Разрешить редактировать";
				buttonAddFolder.Enabled = false;
				buttonAddAlloy.Enabled = false;
				buttonDelete.Enabled =   false;
				buttonMoveUp.Enabled =   false;
				buttonMoveDown.Enabled = false;

				buttonRemoveElement.Enabled = false;
				buttonAddElement.Enabled = false;
				// UpdatePanelsAndButtonsVisibility sets the Delete, MoveUp, MoveDown and Duplicate
				// buttons again from m_bEditEnabled and the selection, so it overrides the plain
				// assignments above in both branches.
				UpdatePanelsAndButtonsVisibility(false);
				checkBoxShowAutoAddLine.Enabled = false;
				// Unchecking raises checkBoxShowAutoAddLine_CheckedChanged, which also turns off
				// the grid's blank new-entry row.
				checkBoxShowAutoAddLine.Checked = false;
				panelElementsManipulation.Visible = false;

				textBoxAlloyName.ReadOnly = true;
				textBoxAlloyReplacer.ReadOnly = true;
				textBoxAlloyDocument.ReadOnly = true;
				textBoxAlloyComment.ReadOnly = true;
				panelSourcesManipulation.Visible = false;

				textBoxFolderName.ReadOnly = true;
				textBoxFolderComment.ReadOnly =  true;

				dataGridElements.ReadOnly = true;
				panelSourceListManipulation.Visible = false;

				// Selection is cleared so no row looks chosen in view mode; the SelectionChanged
				// handlers of the source grids keep clearing it while editing is off.
				dataGridElements.ClearSelection();

				dataGridViewSourceList.ReadOnly = true;
				dataGridViewSourceList.ClearSelection();

				// Turning off LabelEdit blocks in-place renaming; dragging and the right-click
				// menu check m_bEditEnabled on their own.
				this.MainTree.LabelEdit = false;
				this.tableEditButtons.Visible = false;
			}
			else
			{
				// Edit mode: mirror of the branch above with everything enabled and visible.
				buttonEditMode.Text = "Запретить редактировать";
				buttonAddFolder.Enabled = true;
				buttonAddAlloy.Enabled = true;
				buttonDelete.Enabled   = true;
				buttonMoveUp.Enabled   = true;
				buttonMoveDown.Enabled = true;

				buttonRemoveElement.Enabled = true;
				buttonAddElement.Enabled = true;
				UpdatePanelsAndButtonsVisibility(false);
				checkBoxShowAutoAddLine.Enabled = true;

				textBoxAlloyName.ReadOnly = false;
				textBoxAlloyReplacer.ReadOnly = false;
				textBoxAlloyDocument.ReadOnly = false;
				textBoxAlloyComment.ReadOnly = false;
				panelSourcesManipulation.Visible = true;

				textBoxFolderName.ReadOnly = false;
				textBoxFolderComment.ReadOnly = false;

				dataGridElements.ReadOnly = false;
				panelElementsManipulation.Visible = true;
				panelSourceListManipulation.Visible = true;

				dataGridViewSourceList.ReadOnly = false;

				this.MainTree.LabelEdit = true;
				this.tableEditButtons.Visible = true;
			}
		}
		//--------------------------------------------------------------------------
		private void UpdateFormTitle()
		{
			// With a base title T, 12 alloys and pending changes the text becomes T + "
			// /Сплавов:12/" followed by the changes marker; without changes the marker is left
			// out.
			if (m_bFlagChangesDone)
				this.Text = sOriginalWindowTitle+" /Сплавов:"+Convert.ToString(m_nSteelsTotal)+"/"+"   * (внесены изменения)";
			else
				this.Text = sOriginalWindowTitle+" /Сплавов:"+Convert.ToString(m_nSteelsTotal)+"/";
		}
		//--------------------------------------------------------------------------
		private void SetFlagChangesDone(bool flag)
		{
			// The only setter of the flag, so the Save button and the title always follow it.
			m_bFlagChangesDone = flag;
			if (flag == true)
				buttonSave.Enabled = true;
			else
				buttonSave.Enabled = false;

			UpdateFormTitle();
		}
		//--------------------------------------------------------------------------
		private void MyUserControl_Load(object sender, EventArgs e)
		{
		}
		//--------------------------------------------------------------------------
		private string GetNewNodeID()
		{
			// Shared counter: FillTreeFromXML first raises it to the largest id in the file, so if
			// the highest id is 41 this returns "42".
			Module1.LastNodeId = Module1.LastNodeId + 1;
			string sID = Convert.ToString( Module1.LastNodeId );
			return sID;
		}
		//--------------------------------------------------------------------------
		private unsafe void AddNewAlloy()
		{
			System.Windows.Forms.TreeNode node1;
			int nType;

			// Placement rule: with a folder selected the alloy is appended inside it, with an
			// alloy selected it goes right after that alloy in the same parent, and with nothing
			// selected it is appended at the root.
			if (MainTree.SelectedNode != null)
			{
				nType = Module1.GetNodeType(m_pParserXML, GetFullXPathFromTreeNode(MainTree.SelectedNode));
				if (nType==(int)TreeNodeType.FOLDER_TYPE)
				{
					node1 = null;
					AddNewAlloy(MainTree.SelectedNode, node1);
				}
				else
				{
					AddNewAlloy(MainTree.SelectedNode.Parent, MainTree.SelectedNode);
				}
			}
			else
			{
				AddNewAlloy(null, null);
			}

			// InsertNode has selected the new node, so SelectedNode here is the new alloy and
			// BeginEdit lets the user type its name at once.
			SetFlagChangesDone(true);

			if (MainTree.SelectedNode.IsEditing==false)
				MainTree.SelectedNode.BeginEdit();
			SetFlagChangesDone(true);
		}
		//--------------------------------------------------------------------------
		//Контекстное меню дерева: "Переименовать..."
		private void MainTreePopUpItem_Rename_Click(object sender, EventArgs e)
		{
			// Rename is done as in-place label editing; MainTree_AfterLabelEdit writes the result
			// to the XML.
			if (MainTree.SelectedNode!=null && MainTree.SelectedNode.IsEditing==false)
					MainTree.SelectedNode.BeginEdit();
		}
		/// <summary>
		/// Stamps date_changed on the given node as whole seconds counted from the epoch in
		/// MyEpoch, and shows the same moment in the alloy details label.
		/// </summary>
		private unsafe void UpdateChangeDataToNow(MSXML2.IXMLDOMNode* pNode)
		{
			string sTime,sAttr;
			DateTime MyEpoch = new DateTime(1970, 1, 1);
			DateTime now = DateTime.Now;
			long ctr1 = now.Ticks;
			long ctr2 = MyEpoch.Ticks;

			// Ticks are 100 ns units, so dividing the difference by 10,000,000 gives seconds;
			// local time is used, and TimeToString adds the seconds back to the same epoch, so the
			// shown time comes back unchanged.
			sTime = Convert.ToString( (ctr1-ctr2) / 10000000 );
			// A null result is taken to mean the attribute is absent, so it is added instead of
			// set.
			sAttr = Module1.GetAttribute(m_pParserXML, pNode, "date_changed", false, false);
			if ( sAttr == null )
				Module1.AddAttribute(m_pParserXML, pNode, "date_changed", sTime, false);
			else //modified
				Module1.SetAttribute(m_pParserXML, pNode, "date_changed", sTime , false);

			// Only the alloy details label is refreshed here, also when the stamped node is a
			// folder.
			labelAlloyDateСhanged.Text = now.ToString("H:mm:ss dd.MM.yyyy");
		}

		/// <summary>
		/// Enter commits the name the same way as leaving the box; that handler ignores its
		/// arguments, so nulls are passed.
		/// </summary>
		private void textBoxAlloyName_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r')
			{
				textBoxAlloyName_Leave(null, null);
			}
		}
		/// <summary>
		/// Enter commits the folder name like leaving the box.
		/// </summary>
		private void textBoxFolderName_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r')
			{
				textBoxFolderName_Leave(null, null);
			}
		}
		/// <summary>
		/// Shows or hides the grid's blank new-entry row.
		/// </summary>
		private void checkBoxShowAutoAddLine_CheckedChanged(object sender, EventArgs e)
		{
			this.dataGridElements.AllowUserToAddRows = checkBoxShowAutoAddLine.Checked;
		}
		//--------------------------------------------------------------------------
		private unsafe void MainTree_DragOver(object sender, DragEventArgs e)
		{
			Point mpoint;
			Point lpoint;
			TreeNode hoverNode;
			int nType;
			TreeNode LinkNode;
			TreeNode FolderAlloyParent;

			// Drag coordinates are in screen space and must be converted to tree client space
			// before hit-testing.
			mpoint = new Point( e.X, e.Y );
			lpoint = MainTree.PointToClient( mpoint );
			hoverNode = MainTree.GetNodeAt( lpoint );

			LinkNode = e.Data.GetData( typeof(TreeNode) ) as TreeNode ;

			// Selecting the hovered node highlights the drop target; this also raises AfterSelect
			// and refreshes the side panels while dragging.
			MainTree.SelectedNode = hoverNode;

			// Empty space below the nodes is a valid drop; MainTree_DragDrop then appends the node
			// at the root.
			if ( hoverNode == null )
			{
				e.Effect = e.AllowedEffect;
				return;
			}
			nType = Module1.GetNodeType(m_pParserXML, GetFullXPathFromTreeNode( hoverNode ));
			// A folder target is refused when it is the dragged node or lies inside it, which
			// would put a folder into itself or its own subtree.
			if (nType==(int)TreeNodeType.FOLDER_TYPE)
			{
				if ( ContainsNode(LinkNode, hoverNode) == true ) 
				{	
					e.Effect = System.Windows.Forms.DragDropEffects.None;
					return;
				}
			}
			else if (nType==(int)TreeNodeType.ALLOY_TYPE)
			{
				// Dropping on an alloy places the dragged node in that alloy's folder, so the same
				// containment test is made on the alloy's parent; a root-level alloy has no parent
				// and is always accepted.
				FolderAlloyParent = hoverNode.Parent;
				if (FolderAlloyParent != null)
				{
					if (ContainsNode(LinkNode, FolderAlloyParent) == true)
					{	
						e.Effect = System.Windows.Forms.DragDropEffects.None;
						return;
					}
				}
			}
			else
			{
				// Any node type other than folder or alloy refuses the drop.
				e.Effect = System.Windows.Forms.DragDropEffects.None;
				return;
			}

			//если это папка и в ней нет той что мы переносим,
			//или если это сплав, то все ОК 
			e.Effect = e.AllowedEffect;
			return;			
		}
		//--------------------------------------------------------------------------
		private void MainTree_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// Dragging starts only in edit mode and only with the left button.
			if (m_bEditEnabled==false)
				return;

			if (e.Button == MouseButtons.Left)
			{
				this.DoDragDrop(e.Item, DragDropEffects.Move);				
			}
		}
		/// <summary>
		/// True when node1 is node2 or one of its ancestors, found by walking up node2's parents.
		/// For A &gt; B &gt; C, ContainsNode(A, C) checks C, then C's parent B, then recurses on B,
		/// whose parent is A, and returns true.
		/// </summary>
		private bool ContainsNode(TreeNode node1, TreeNode node2)
		{
			if (node2.Equals(node1))
				return true;
			if ( node2.Parent == null )
				return false;
			if (node2.Parent.Equals(node1))
				return true;
			return ContainsNode(node1, node2.Parent);
		}
		//--------------------------------------------------------------------------
		private unsafe void MainTree_MouseDown(object sender, MouseEventArgs e)
		{
			// Right-click in edit mode shows the context menu, choosing items by what lies under
			// the cursor: empty space offers creation only, a folder offers creating an alloy or
			// folder, and an alloy offers Duplicate; rename and delete appear for any node.
			if (m_bEditEnabled && e.Button == MouseButtons.Right)
			{
				TreeNode hoverNode = MainTree.GetNodeAt( e.X, e.Y );
				if (hoverNode == null)
				{
					MainTree.SelectedNode = null;
					MainTreePopUpItem_CreateAlloy.Visible = true;
					MainTreePopUpItem_CreateFolder.Visible = true;
					MainTreePopUpItem_Duplicate.Visible = false;
					MainTreePopUpItem_Rename.Visible = false;
					MainTreePopUpItem_Delete.Visible = false;
					MainTreePopUp.Show(MainTree,e.X,e.Y);
				}
				else
				{
					MainTree.SelectedNode = hoverNode;
					if (Module1.GetNodeType(m_pParserXML, GetFullXPathFromTreeNode(hoverNode))==(int)TreeNodeType.FOLDER_TYPE)
					{
						MainTreePopUpItem_CreateAlloy.Visible = true;
						MainTreePopUpItem_CreateFolder.Visible = true;
						MainTreePopUpItem_Duplicate.Visible = false;
					}
					else
					{
						MainTreePopUpItem_CreateAlloy.Visible = false;
						MainTreePopUpItem_CreateFolder.Visible = false;
						MainTreePopUpItem_Duplicate.Visible = true;
					}
					MainTreePopUpItem_Rename.Visible = true;
					MainTreePopUpItem_Delete.Visible = true;
					MainTreePopUp.Show(MainTree,e.X,e.Y);
				}
			}

			// A left click on empty space clears the selection, so the panels fall back to the
			// "choose a node" hint.
			if (e.Button == MouseButtons.Left )
			{
				TreeNode hoverNode = MainTree.GetNodeAt( e.X, e.Y );
				if ( hoverNode == null )
				{
					MainTree.SelectedNode = null;
					UpdatePanelsAndButtonsVisibility(false);
				}
			}
		}
		/// <summary>
		/// Resolves the tree node to its DOM node through its full XPath and writes the result into
		/// the caller's pointer, reset to null first.
		/// </summary>
		private unsafe void GetNodeFromTreeNode( TreeNode treenode, MSXML2.IXMLDOMNode** ppNode)
		{
			string sXPath;

			*ppNode = null;
			sXPath = GetFullXPathFromTreeNode( treenode);
			Module1.SelectNode(m_pParserXML, ppNode, sXPath, true );
		}
		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		private string GetFullXPathFromTreeNode(TreeNode treenode)
		{
		    // A null node stands for the alloys_list root itself, which InsertNode and
		    // MainTree_DragDrop use for root-level inserts.
		    if (treenode == null)
		        return "/catalog/alloys_list";
		
		    string path = null;

		    TreeNode cnode = null;
			cnode = treenode;
			// Appending "" turns a null Tag into an empty step instead of failing.
			path = treenode.Tag + "";
		    if (treenode.Parent != null)
		    {		
		        do
		        {
		            cnode = cnode.Parent;
					path = cnode.Tag + "/" + path;
		        } while (cnode.Parent != null);
		    }
		
		    // Example: an alloy tagged alloy[@id='7'] inside a folder tagged folder[@id='3'] gives
		    // /catalog/alloys_list/folder[@id='3']/alloy[@id='7'].
		    path = "/catalog/alloys_list/" + path ;
		    return path;
		}
		private void textBoxMask_TextChanged(object sender, EventArgs e)
		{
			//User changed text pattern : set flag to "pattern mode is on"
			if (textBoxMask.Text.Trim().Length==0)
			{
				// Blank text with no mask applied just resets the check box and counter; if a mask
				// is still applied it falls through, and the timer tick then finds the text blank
				// and rebuilds the unfiltered tree.
				timerMaskApply.Stop();
				if (m_bMaskIsActive==false)
				{
					checkBoxUseMask.Checked = false;
					this.labelMaskResultsCount.Visible = false;
					this.labelMaskResultsCount.Text = string.Empty;
					return;
				}
			}
			// Any other change checks the box and restarts the timer, so the rebuild waits until
			// 1000 ms after the last keystroke.
			this.checkBoxUseMask.Checked = true;
			timerMaskApply.Stop();
			timerMaskApply.Start();
		}
		//--------------------------------------------------------------------------
		private void FromMaskModeOrSearchToNormal()
		{
			//save selected node path
			if (MainTree.SelectedNode != null)
				m_sSelectOnLoadOwnXPath = (string)MainTree.SelectedNode.Tag;

			//reset node to select
			this.m_pTreeNodeToSelect = null;

			//reset tree records found
			this.labelNothingFound.Visible = false;

			//refill tree
			FillTreeFromXML();

			//now select a previously selected Node [or the one we found by mask]
			TreeNode node2 = m_pTreeNodeToSelect;
			// m_pTreeNodeToSelect was found while FillTreeFromXML rebuilt the tree; it stays null
			// when the earlier selection was filtered out, and then nothing is selected.
			if (node2!=null)
			{
				node2.Expand();
				MainTree.SelectedNode = m_pTreeNodeToSelect;
				m_pTreeNodeToSelect = null;
			}
			// Cleared so later rebuilds do not reselect this node again.
			m_sSelectOnLoadOwnXPath = string.Empty;
			// Panels and buttons are refreshed for whatever is selected now, possibly nothing.
			UpdatePanelsAndButtonsVisibility(false);
		}
		//--------------------------------------------------------------------------
		private void UpdateDetailsView()
		{
			// The details sub-panels follow the visibility of the description panels, which
			// UpdatePanelsAndButtonsVisibility sets before calling here; the outer panel's height
			// is the bottom of the visible one plus 3 pixels.
			if (this.m_bShowDatails)
			{
				this.linkLabelDetails.Text = "Скрыть подробности";
				this.panelDetailsAlloy.Visible = this.panelDescAlloy.Visible;
				this.panelDetailsFolder.Visible = this.panelDescFolder.Visible;
				if (this.panelDetailsAlloy.Visible)
					this.panelDetails.Height = panelDetailsAlloy.Top + panelDetailsAlloy.Height + 3;
				else if (this.panelDetailsFolder.Visible)
					this.panelDetails.Height = panelDetailsFolder.Top + panelDetailsFolder.Height + 3;
				else
					this.panelDetails.Height = linkLabelDetails.Top + linkLabelDetails.Height + 3;
			}
			else
			{
				// Collapsed state: only the link stays, and the panel shrinks to just below it.
				this.linkLabelDetails.Text = "Показать подробности";
				this.panelDetailsAlloy.Visible = false;
				this.panelDetailsFolder.Visible = false;
				this.panelDetails.Height = linkLabelDetails.Top + linkLabelDetails.Height + 3;
			}
		}
		//--------------------------------------------------------------------------
		private void linkLabelDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Flips the expanded state and relays out the details area.
			m_bShowDatails = (m_bShowDatails) ? (false) : (true);
			UpdateDetailsView();
		}
		/// <summary>
		/// In each condition box, Enter starts the search as if the Search button were pressed.
		/// </summary>
		private void textBoxConditionNameContains_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r')
			{
				buttonSearch_Click(sender, new EventArgs());
			}
		}
		private void textBoxConditionNameFreeFrom_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r')
			{
				buttonSearch_Click(sender, new EventArgs());
			}
		}
		private void textBoxConditionDocumentContains_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r')
			{
				buttonSearch_Click(sender, new EventArgs());
			}
		}
		private void textBoxConditionReplacerContains_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r')
			{
				buttonSearch_Click(sender, new EventArgs());
			}
		}
		private void textBoxConditionCommentContains_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r')
			{
				buttonSearch_Click(sender, new EventArgs());
			}
		}
		/// <summary>
		/// The check box follows its text: emptying the box unchecks it and typing checks it; the
		/// user can still uncheck it while text remains.
		/// </summary>
		private void textBoxConditionNameContains_TextChanged(object sender, EventArgs e)
		{
			if (textBoxConditionNameContains.Text.Length==0)
				checkBoxConditionNameContains.Checked = false;
			else
				if (checkBoxConditionNameContains.Checked==false)
					checkBoxConditionNameContains.Checked = true;
		}
		private void textBoxConditionNameFreeFrom_TextChanged(object sender, EventArgs e)
		{
			if (textBoxConditionNameFreeFrom.Text.Length==0)
				checkBoxConditionNameFreeFrom.Checked = false;
			else
				if (checkBoxConditionNameFreeFrom.Checked==false)
					checkBoxConditionNameFreeFrom.Checked = true;
		}
		private void textBoxConditionReplacerContains_TextChanged(object sender, EventArgs e)
		{
			if (textBoxConditionReplacerContains.Text.Length==0)
				checkBoxConditionReplacerContains.Checked = false;
			else
				if (checkBoxConditionReplacerContains.Checked==false)
					checkBoxConditionReplacerContains.Checked = true;
		}
		private void textBoxConditionDocumentContains_TextChanged(object sender, EventArgs e)
		{
			if (textBoxConditionDocumentContains.Text.Length==0)
				checkBoxConditionDocumentContains.Checked = false;
			else
				if (checkBoxConditionDocumentContains.Checked==false)
					checkBoxConditionDocumentContains.Checked = true;
		}
		/// <summary>
		/// Picking a source checks the source condition; clearing the choice (index -1) unchecks
		/// it.
		/// </summary>
		private void comboBoxConditionSource_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxConditionSource.SelectedIndex==-1)
				checkBoxConditionSource.Checked = false;
			else
				if (checkBoxConditionSource.Checked==false)
					checkBoxConditionSource.Checked = true;
		}
		/// <summary>
		/// "Only this source" and "not this source" exclude each other; checking one unchecks the
		/// other.
		/// </summary>
		private void checkBoxConditionSourceOnly_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxConditionSourceOnly.Checked==true)
				checkBoxConditionSourceNotThis.Checked = false;
		}
		private void checkBoxConditionSourceNotThis_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxConditionSourceNotThis.Checked==true)
				checkBoxConditionSourceOnly.Checked = false;
		}
		/// <summary>
		/// Checking with no source chosen selects the last source; that raises
		/// SelectedIndexChanged, which keeps the box checked. With an empty list the index stays -1
		/// and the box is unchecked again, which re-enters this handler.
		/// </summary>
		private void checkBoxConditionSource_CheckedChanged(object sender, EventArgs e)
		{
			if (comboBoxConditionSource.SelectedIndex==-1)
				comboBoxConditionSource.SelectedIndex = comboBoxConditionSource.Items.Count-1;
			if (comboBoxConditionSource.SelectedIndex==-1)
				checkBoxConditionSource.Checked = false;
			// The two sub-options are shown only while the source condition is on.
			if (checkBoxConditionSource.Checked==true)
			{
				checkBoxConditionSourceOnly.Visible = true;
				checkBoxConditionSourceNotThis.Visible = true;
			}
			else
			{
				checkBoxConditionSourceOnly.Visible = false;
				checkBoxConditionSourceNotThis.Visible = false;
			}
		}
		/// <summary>
		/// "Has comment" and "has no comment" exclude each other.
		/// </summary>
		private void checkBoxConditionHasComment_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxConditionHasComment.Checked==true)
				checkBoxConditionHasNoComment.Checked = false;
		}
		private void checkBoxConditionHasNoComment_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxConditionHasNoComment.Checked==true)
				checkBoxConditionHasComment.Checked = false;
		}
		/// <summary>
		/// A comment text implies that a comment exists, so while text is present "has comment" is
		/// forced on and both comment-presence boxes are locked.
		/// </summary>
		private void textBoxConditionCommentContains_TextChanged(object sender, EventArgs e)
		{
			if (textBoxConditionCommentContains.Text.Length==0)
			{
				checkBoxConditionCommentContains.Checked = false;
				// A box that was locked was ticked by force, so it is cleared when unlocked, and
				// no forced tick is left behind.
				if (checkBoxConditionHasComment.Enabled==false)
					checkBoxConditionHasComment.Checked = false;
				checkBoxConditionHasComment.Enabled = true;
				if (checkBoxConditionHasNoComment.Enabled==false)
					checkBoxConditionHasNoComment.Checked = false;
				checkBoxConditionHasNoComment.Enabled = true;
			}
			else
			{
				// Checking the box here also raises
				// checkBoxConditionCommentContains_CheckedChanged, which applies the same locking.
				if (checkBoxConditionCommentContains.Checked==false)
				{
					checkBoxConditionCommentContains.Checked = true;
					checkBoxConditionHasComment.Checked = true;
					checkBoxConditionHasComment.Enabled = false;
					checkBoxConditionHasNoComment.Checked = false;
					checkBoxConditionHasNoComment.Enabled = false;
				}
			}
		}
		/// <summary>
		/// Unchecking "comment contains" clears and unlocks both comment-presence boxes, also
		/// dropping a tick the user made before locking.
		/// </summary>
		private void checkBoxConditionCommentContains_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxConditionCommentContains.Checked==true)
			{
				checkBoxConditionHasComment.Checked = true;
				checkBoxConditionHasComment.Enabled = false;
				checkBoxConditionHasNoComment.Checked = false;
				checkBoxConditionHasNoComment.Enabled = false;
			}
			else
			{
				checkBoxConditionHasComment.Checked = false;
				checkBoxConditionHasComment.Enabled = true;
				checkBoxConditionHasNoComment.Checked = false;
				checkBoxConditionHasNoComment.Enabled = true;
			}
		}
		//--------------------------------------------------------------------------
		private int GetIndexFor_DataGridViewComboBoxCell(DataGridViewComboBoxCell cell)
		{
			// Linear scan for the item equal to the cell's value, case-sensitive; -1 when the list
			// is empty or nothing matches.
			int i=0;
			if (0 < cell.Items.Count)
			{
				do
				{
					if (0==String.Compare((string)cell.Value, (string)cell.Items[i], false))
						return i;
					i++;
				}
				while (i<cell.Items.Count);
			}

			return -1;
		}
		//--------------------------------------------------------------------------
		public string ToDoubleString(string s)
		{
			// Null and empty strings are returned as they are; whitespace-only input becomes "".
			if (s==null || s.Length==0)
				return s;
			s = s.Trim();
			if (s.Length==0)
				return s;
			// A leading separator gets a zero and commas become dots, so " ,5 " gives "0.5" and
			// "1,25" gives "1.25", ready for parsing with m_NumberProvider.
			if (s[0]=='.' || s[0]==',')
				s = "0"+s;
			return s.Replace(',','.');
		}
		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------
		private void checkBoxSearchInFound_CheckedChanged(object sender, EventArgs e)
		{
			// "Search in found" and "add to found" exclude each other.
			if (checkBoxSearchInFound.Checked==true)
				checkBoxAddToFound.Checked = false;
		}
		private void checkBoxAddToFound_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxAddToFound.Checked==true)
				checkBoxSearchInFound.Checked = false;
		}
		//--------------------------------------------------------------------------
		private unsafe string CorrectNewLinesInString(string text, uint* number_of_lines)
		{
			*number_of_lines = 1;
			// Adds a '\r' before every '\n' that lacks one and counts lines as one plus the number
			// of '\n'; "a\nb\r\nc" becomes "a\r\nb\r\nc" with 3 lines, and an empty text gives ""
			// with 1 line.
			int i;
			string res = string.Empty;

			i = 0;
			if (0<text.Length)
			{
				do
				{
					if (text[i]=='\n')
					{
						*number_of_lines = *number_of_lines + 1;
						if ( (i==0) || (text[i-1] != '\r') )
							res = res + '\r'; //При вставке \n - сделать вставку \r тоже
					}
					res = res + text[i];
					i = i + 1;
				}
				while (i<text.Length);
			}
			return res;
		}
		//--------------------------------------------------------------------------
		private string CommentToToolTip(string orig)
		{
			// Word-wraps a comment for a tooltip at about 30 characters; k is the length of the
			// current output line. A null comment stays null.
			if (orig == null)
				return null;

			int i,k;
			StringBuilder word, result;

			k = 0;
			result = new StringBuilder();
			word = new StringBuilder();

			if (0<orig.Length)
			{
				for (i=0; i < orig.Length; i++)
				{
					if (orig[i] == ' ' ||  orig[i] == '\t')
					{
						// Before a word is emitted, if the word plus the separator would push the
						// line past 30, a line break starts a new line.
						if (word.Length + k + 1 > 30)
						{
							result.Append("\n");
							k = 0;
						}
						if (word.Length > 0)
						{
							result.Append(word);
							k = k + word.Length;
							word.Length = 0;
						}
						// Separators are copied only after text on the current line, so a wrapped
						// line does not start with a space. Example: a 10-letter word, a 20-letter
						// word and "c" give the first word and a space, a line break, then the
						// 20-letter word, a space and "c".
						if (k > 0)
						{
							result.Append(orig[i]);
							k = k + 1;
						}
					}
					else
					{
						word.Append(orig[i]);
					}
				}
			}
			// The last word has no trailing separator, so its wrap is checked here.
			if (word.Length > 0 && word.Length + k > 30)
			{
				result.Append("\n");
			}

			result.Append(word);
			word.Length = 0;

			return result.ToString();
		}

		//--------------------------------------------------------------------------
		private void MainTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// The selected node gets highlight colors only while the tree lacks focus, so the
			// selection stays visible when another panel is active; with focus, the default
			// drawing already highlights it.
			if (MainTree.SelectedNode!=null && e.Node == MainTree.SelectedNode)
			{
				//только при потере фокуса !!! Чтоб при двойном клике НЕ НЕ НЕ перекрашивалось снова
				if (MainTree.Focused==false)
				{
					System.Drawing.Color clr;
					clr = SystemColors.HighlightText;
					// Colors are assigned only when they differ, so nodes already colored are not
					// touched again.
					if (e.Node.ForeColor!=clr)
						e.Node.ForeColor = clr;
					clr = SystemColors.Highlight;
					if (e.Node.BackColor!=clr)
						e.Node.BackColor = clr;
				}
			}
			else //например при клике по диалоговой панельке - там как всегда отображается подсветка -
					//хотя Focused = false - исправляем
			{
				// Every other node gets the tree's own colors back, removing a highlight left from
				// an earlier selection.
				Color  clr2;
				clr2 = MainTree.ForeColor;
				if (e.Node.ForeColor!=clr2)
					e.Node.ForeColor = clr2;
				
				Color  clr;
				clr = MainTree.BackColor;
				if (e.Node.BackColor!=clr)
					e.Node.BackColor = clr;
			}
			// The node itself is still painted by the default renderer; this handler only adjusts
			// colors.
			e.DrawDefault = true;

		}



		//--------------------------------------------------------------------------
		private void dataGridViewSources_SelectionChanged(object sender, EventArgs e)
		{
			// In view mode the grid never keeps a selection.
			if (m_bEditEnabled==false)
				dataGridViewSources.ClearSelection();
		}
		private void dataGridViewSourceList_SelectionChanged(object sender, EventArgs e)
		{
			if (m_bEditEnabled==false)
				dataGridViewSourceList.ClearSelection();
		}
		//--------------------------------------------------------------------------
		private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			// While a search is active and the element-condition grid has at least one real row,
			// the element-conditions panel is moved onto the properties page (row 3, percent
			// height) so the conditions stay visible next to the selected alloy; otherwise it goes
			// back to row 12 of the search page and row 3 auto-sizes.
			if (m_bSearchIsActive==true)
			{
				if (tabControlMain.SelectedTab==tabPageProperties && dataGridSearchElements.Rows.Count>=1 && dataGridSearchElements.Rows[0].IsNewRow==false)
				{
					// Adding a control that already has a parent moves it, so the same panel is
					// shared between the two pages.
					tableLayoutPanelProperties.Controls.Add(tableLayoutPanelSearch_Chemy, 0, 3);
					tableLayoutPanelProperties.RowStyles[3].SizeType = SizeType.Percent;
				}
				else
				{
					tableLayoutSearch.Controls.Add(tableLayoutPanelSearch_Chemy, 0, 12);
					tableLayoutPanelProperties.RowStyles[3].SizeType = SizeType.AutoSize;
				}
			}

		}
		//--------------------------------------------------------------------------
		private void dataGridSearchElements_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Tag serves as a re-entry guard: the updates below change cells, which raises this
			// event again, and those nested calls return here.
			if (this.dataGridSearchElements.Tag!=null) return; //prevent recursion

			if (e.RowIndex<0 || e.ColumnIndex<0) return;
			// The blank new-entry row is not validated.
			if (dataGridSearchElements.Rows[e.RowIndex].IsNewRow==true) return; //Added new row
			// Toggling the enabled check strikes out the value cells of a disabled row and
			// re-checks the row for errors.
			if (e.ColumnIndex==0)
			{
				if (dataGridSearchElements.Rows[e.RowIndex].Cells[e.ColumnIndex]!= null)
				{
					bool bIsEnabled = (bool)((DataGridViewCheckBoxCell)dataGridSearchElements.Rows[e.RowIndex].Cells[e.ColumnIndex]).Value;
					if (bIsEnabled==false)
					{
						SetSearchCellFont(dataGridSearchElements.Rows[e.RowIndex].Cells[3], FontStyle.Strikeout);
						SetSearchCellFont(dataGridSearchElements.Rows[e.RowIndex].Cells[4], FontStyle.Strikeout);
					}
					else
					{
						SetSearchCellFont(dataGridSearchElements.Rows[e.RowIndex].Cells[3], FontStyle.Regular);
						SetSearchCellFont(dataGridSearchElements.Rows[e.RowIndex].Cells[4], FontStyle.Regular);
					}
					CheckSearchGridString(e.RowIndex);
				}
			}
			// Guard set before the condition update, which clears value cells and would otherwise
			// call back into this handler.
			this.dataGridSearchElements.Tag = 1; //prevent recursion
			// A new condition changes which value cells are editable.
			if (e.ColumnIndex==2) //изменился критерий поиска
				dataGridSearchElements_My_UpdateOnCondChange(e.RowIndex);

			dataGridSearchElements_My_CellErrorCheck(e.RowIndex, e.ColumnIndex);
			this.dataGridSearchElements.Tag = null;
		}
		//--------------------------------------------------------------------------
		private void SetSearchCellFont(DataGridViewCell cell, FontStyle style)
		{
			// Each value cell gets its own Font; the previous one is disposed unless it is the
			// grid's shared default font.
			Font oldFont = cell.Style.Font;
			cell.Style.Font = new Font(dataGridSearchElements.DefaultCellStyle.Font, style);
			if (oldFont != null && oldFont != dataGridSearchElements.DefaultCellStyle.Font)
				oldFont.Dispose();
		}
		//--------------------------------------------------------------------------
		private void dataGridSearchElements_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			//this is called much more times than need to (in @dataGridSearchElements_CellValueChanged),
			//but it is needed for comboboxes,
			//so we use 'tag' variable to prevent recursion problems in event functions

			if (this.dataGridSearchElements.IsCurrentCellDirty==true) //current cell has changed
			{
				// Checkbox and combo cells are committed as soon as they turn dirty, so
				// CellValueChanged fires at once instead of when the cell is left; the numeric
				// value columns commit normally.
				if ( ( this.dataGridSearchElements.CurrentCell.ColumnIndex==0 ) ||
					 ( this.dataGridSearchElements.CurrentCell.ColumnIndex==1 ) || //SYMBOL
					 ( this.dataGridSearchElements.CurrentCell.ColumnIndex==2 ) //CONDITION
				   )
				{
					this.dataGridSearchElements.CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
			}
		}
		//--------------------------------------------------------------------------
		private void dataGridSearchElements_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Entering the element or condition combo starts editing and drops its list, so one
			// click opens the choices.
			if (e.ColumnIndex==1 || e.ColumnIndex==2)
			{
                this.dataGridSearchElements.BeginEdit(true);
                ComboBox comboBox1 = this.dataGridSearchElements.EditingControl as ComboBox;
                if (comboBox1 != null)
                {
                    comboBox1.DroppedDown = true;
                }
			}
		}

		//--------------------------------------------------------------------------
		private void dataGridSearchElements_UserAddedRow(object sender, DataGridViewRowEventArgs e)
		{
			//enable the condition!
			e.Row.Cells[0].Value = true;
		}

		//--------------------------------------------------------------------------
		///Вторая половина: конструктор, дерево, свойства, поиск (по вызовам и путям XML)
		public MyUserControl()
		{
			// Controls must exist before the fields below configure them.
			InitializeComponent();
			m_NumberProvider = new System.Globalization.NumberFormatInfo();
			// "." separator so stored concentrations parse the same whatever the user's culture.
			m_NumberProvider.NumberDecimalSeparator = ".";
			sOriginalWindowTitle = "База сплавов";
			m_sSelectOnLoadOwnXPath = string.Empty;
			m_bSetNewIDs = true;
			// Wrappers used to build the HTML pages for the properties and designations tabs.
			m_sPropertiesHeader = "<html><body><table border=1 cellspacing=0>";
			m_sPropertiesSeparator = "";
			m_sPropertiesFooter = "</table></body></html>";
			m_sDesignationsHeader = "<html><body>";
			m_sDesignationsSeparator = "<br>";
			m_sDesignationsFooter = "</body></html>";
			m_SearchFound = new List<string>();
			// Starts in view mode, because m_bEditEnabled defaults to false, with Save disabled;
			// the tree is not filled here, and FillTreeFromXML must be called once m_pParserXML is
			// set.
			OnChangeEditEnabled();
			SetFlagChangesDone(false);
		}
		//--------------------------------------------------------------------------
		private List<string> m_SearchFound;		//id найденных сплавов
		/// <summary>
		/// Relative to sExePath; buttonSave_Click joins the two.
		/// </summary>
		public const string CatalogFileName = "ini\\AlloyBase.xml";

		/// <summary>
		/// Fetched through the parser handle on every access, so it always reflects the parser's
		/// current document.
		/// </summary>
		private unsafe System.Xml.XmlDocument XmlDoc { get { return ParserXML.Document(m_pParserXML); } }

		/// <summary>
		/// Finds a tree node's XML element by resolving its full XPath to a DOM node and converting
		/// that to an XmlElement.
		/// </summary>
		private unsafe System.Xml.XmlElement GetElementFromTreeNode(TreeNode treenode)
		{
			MSXML2.IXMLDOMNode* pNode;
			GetNodeFromTreeNode(treenode, &pNode);
			return (System.Xml.XmlElement)ParserXML.Node(pNode);
		}
		//--------------------------------------------------------------------------
		public unsafe void FillTreeFromXML()
		{
			// Element symbols are loaded once from the host into both element combo columns.
			if (m_PeriodicTable == null && m_pMiddleMan != null)
			{
				m_PeriodicTable = new AtomNET.PeriodicTableDeprecated();
				m_PeriodicTable.AddRange(m_pMiddleMan.ELEM_GetAllElements());
				foreach (AtomNET.TElement el in m_PeriodicTable)
				{
					ColumnElem.Items.Add(el.ShortName);
					ColumnSearchElem.Items.Add(el.ShortName);
				}
			}
			System.Xml.XmlNode list = XmlDoc.SelectSingleNode("/catalog/alloys_list");
			// First pass raises LastNodeId to the largest existing id; second pass gives new ids
			// to folders and alloys without one. With ids 3 and 7 and two unnumbered nodes, those
			// get "8" and "9", so every tree Tag can name its element by id.
			if (m_bSetNewIDs)
			{
				foreach (System.Xml.XmlElement el in list.SelectNodes(".//folder|.//alloy"))
					if (el.HasAttribute("id") && Convert.ToInt32(el.GetAttribute("id")) > Module1.LastNodeId)
						Module1.LastNodeId = Convert.ToInt32(el.GetAttribute("id"));
				foreach (System.Xml.XmlElement el in list.SelectNodes(".//folder[not(@id)]|.//alloy[not(@id)]"))
					el.SetAttribute("id", GetNewNodeID());
				m_bSetNewIDs = false;
			}
			// Wildcard mask to regex: the text is escaped, then the escaped * and ? become .* and
			// . under a leading ^ without an end anchor, case-insensitive; "12*" matches names
			// starting "12", and "A?" matches both "AB" and "ABC".
			Regex mask = null;
			if (m_bMaskIsActive && checkBoxUseMask.Checked)
				mask = new Regex("^" + Regex.Escape(textBoxMask.Text.Trim()).Replace("\\*", ".*").Replace("\\?", "."), RegexOptions.IgnoreCase);
			// Search results filter the tree only while a search exists and "show found" is
			// checked.
			bool bSearch = m_bSearchIsActive && checkBoxShowSearchResults.Checked;

			// Painting is suspended for the rebuild, and the selection is dropped before the nodes
			// are cleared.
			MainTree.BeginUpdate();
			MainTree.SelectedNode = null;
			MainTree.Nodes.Clear();
			// The title count covers all alloys, not only those shown.
			m_nSteelsTotal = list.SelectNodes(".//alloy").Count;
			int nShown = 0;
			foreach (System.Xml.XmlNode child in list.ChildNodes)
				AddTreeNodes(MainTree.Nodes, child as System.Xml.XmlElement, mask, bSearch, ref nShown);
			// A filtered tree is fully expanded so every match is visible.
			if (mask != null || bSearch)
				MainTree.ExpandAll();
			MainTree.EndUpdate();

			// The "nothing found" hint appears only under a filter with no alloy shown; the
			// counter is shown only for the mask.
			labelNothingFound.Visible = (mask != null || bSearch) && nShown == 0;
			labelMaskResultsCount.Visible = mask != null;
			labelMaskResultsCount.Text = (mask != null) ? "Найдено: " + Convert.ToString(nShown) : string.Empty;
			// Source lists are refilled and the title updated on every rebuild.
			FillSourceLists();
			UpdateFormTitle();
		}
		//--------------------------------------------------------------------------
		private bool AddTreeNodes(TreeNodeCollection nodes, System.Xml.XmlElement el, Regex mask, bool bSearch, ref int nShown)
		{
			// Only folder and alloy elements become nodes; other children such as element,
			// property or source_link are skipped.
			if (el == null || (el.Name != "folder" && el.Name != "alloy"))
				return false;
			TreeNode node = new TreeNode(el.GetAttribute("name"));
			// The Tag is the XPath step for this element, e.g. alloy[@id='12'], which
			// GetFullXPathFromTreeNode joins with its ancestors.
			node.Tag = el.Name + "[@id='" + el.GetAttribute("id") + "']";
			node.ImageIndex = node.SelectedImageIndex = (el.Name == "folder") ? 0 : 1;
			node.ToolTipText = CommentToToolTip(el.GetAttribute("comment"));
			if (el.Name == "folder")
			{
				// Children are added first, so under a filter a folder left empty can be dropped
				// before it is attached.
				foreach (System.Xml.XmlNode child in el.ChildNodes)
					AddTreeNodes(node.Nodes, child as System.Xml.XmlElement, mask, bSearch, ref nShown);
				// Under a mask or search, empty folders are hidden; without one, empty folders are
				// kept.
				if ((mask != null || bSearch) && node.Nodes.Count == 0)
					return false;
			}
			else
			{
				// An alloy is shown only if its name matches the mask and, while search results
				// are shown, its id is in m_SearchFound.
				if (mask != null && mask.IsMatch(el.GetAttribute("name")) == false)
					return false;
				if (bSearch && m_SearchFound.Contains(el.GetAttribute("id")) == false)
					return false;
				// Counts shown alloys for the result label.
				nShown++;
			}
			nodes.Add(node);
			// Remembers the node to reselect after FromMaskModeOrSearchToNormal has rebuilt the
			// tree.
			if (m_sSelectOnLoadOwnXPath == (string)node.Tag)
				m_pTreeNodeToSelect = node;
			return true;
		}
		//--------------------------------------------------------------------------
		private void FillSourceLists()
		{
			// All three source views are rebuilt in document order, so a row or item index equals
			// the source's position in sources_list, which GetSourceByIndex relies on.
			dataGridViewSourceList.Rows.Clear();
			comboBoxSourceLink.Items.Clear();
			// The condition combo keeps its previous index when still in range; -1 stays -1, and
			// if the list shrank below it the choice is lost.
			int nCond = comboBoxConditionSource.SelectedIndex;
			comboBoxConditionSource.Items.Clear();
			foreach (System.Xml.XmlElement src in XmlDoc.SelectNodes("/catalog/sources_list/source"))
			{
				int i = dataGridViewSourceList.Rows.Add(src.GetAttribute("name"));
				// Row Tag keeps the source id.
				dataGridViewSourceList.Rows[i].Tag = src.GetAttribute("id");
				comboBoxSourceLink.Items.Add(src.GetAttribute("name"));
				comboBoxConditionSource.Items.Add(src.GetAttribute("name"));
			}
			if (nCond < comboBoxConditionSource.Items.Count)
				comboBoxConditionSource.SelectedIndex = nCond;
			dataGridViewSourceList.ClearSelection();
		}
		//--------------------------------------------------------------------------
		private System.Xml.XmlElement GetSourceByIndex(int index)
		{
			// Maps a list or combo index to a source element by position in document order, the
			// same order FillSourceLists uses.
			return (System.Xml.XmlElement)XmlDoc.SelectNodes("/catalog/sources_list/source")[index];
		}
		//--------------------------------------------------------------------------
		private static string TimeToString(string sTime)
		{
			// Inverse of the stored timestamps: seconds added to the epoch, so "3661" shows the
			// time part 1:01:01; an empty attribute shows nothing.
			if (string.IsNullOrEmpty(sTime))
				return string.Empty;
			return new DateTime(1970, 1, 1).AddSeconds(Convert.ToInt64(sTime)).ToString("H:mm:ss dd.MM.yyyy");
		}
		//--------------------------------------------------------------------------
		private unsafe void UpdatePanelsAndButtonsVisibility(bool bButtonsOnly)
		{
			// Button states depend on edit mode and the selection: Duplicate only for alloys, Move
			// Up/Down only when a sibling exists on that side.
			TreeNode node = MainTree.SelectedNode;
			int nType = (node == null) ? (int)TreeNodeType.UNKNOWN_TYPE : Module1.GetNodeType(m_pParserXML, GetFullXPathFromTreeNode(node));
			bool bAlloy = nType == (int)TreeNodeType.ALLOY_TYPE;
			bool bFolder = nType == (int)TreeNodeType.FOLDER_TYPE;

			buttonDuplicate.Enabled = m_bEditEnabled && bAlloy;
			buttonDelete.Enabled = m_bEditEnabled && node != null;
			buttonMoveUp.Enabled = m_bEditEnabled && node != null && node.PrevNode != null;
			buttonMoveDown.Enabled = m_bEditEnabled && node != null && node.NextNode != null;
			panelDescAlloy.Visible = bAlloy;
			panelDescFolder.Visible = bFolder;
			tabControlProperties.Visible = bAlloy;
			// With no selection, only the hint label is shown.
			panelInfoLabel.Visible = node == null;
			labelInfoText.Text = "Выберите сплав или папку в дереве слева";
			UpdateDetailsView();
			// bButtonsOnly skips reloading field contents, used after a move where the node's data
			// did not change.
			if (bButtonsOnly || node == null)
				return;

			// Folder: only name, comment and dates are shown.
			System.Xml.XmlElement el = GetElementFromTreeNode(node);
			if (bFolder)
			{
				textBoxFolderName.Text = el.GetAttribute("name");
				textBoxFolderComment.Text = el.GetAttribute("comment");
				labelFolderDateAdded.Text = TimeToString(el.GetAttribute("date_added"));
				labelFolderDateСhanged.Text = TimeToString(el.GetAttribute("date_changed"));
				return;
			}
			textBoxAlloyName.Text = el.GetAttribute("name");
			textBoxAlloyReplacer.Text = el.GetAttribute("replacer");
			textBoxAlloyDocument.Text = el.GetAttribute("document");
			textBoxAlloyComment.Text = el.GetAttribute("comment");
			// Path is the parent's FullPath of node names joined by the tree's path separator; a
			// root-level alloy shows "\".
			textBoxAlloyPath.Text = (node.Parent == null) ? "\\" : node.Parent.FullPath;
			labelAlloyDateAdded.Text = TimeToString(el.GetAttribute("date_added"));
			labelAlloyDateСhanged.Text = TimeToString(el.GetAttribute("date_changed"));

			dataGridElements.Rows.Clear();
			foreach (System.Xml.XmlElement elem in el.SelectNodes("element"))
			{
				// A combo cell accepts only values present in its item list, so symbols found in
				// the file but missing from the host's list are added first.
				if (ColumnElem.Items.Contains(elem.GetAttribute("name")) == false)
					ColumnElem.Items.Add(elem.GetAttribute("name"));
				dataGridElements.Rows.Add(elem.GetAttribute("name"), elem.GetAttribute("min"), elem.GetAttribute("max"), elem.GetAttribute("comment"));
			}
			dataGridElements.ClearSelection();

			dataGridViewSources.Rows.Clear();
			// Source links are resolved by id; links to a source that no longer exists are
			// skipped.
			foreach (System.Xml.XmlElement link in el.SelectNodes("source_link"))
			{
				System.Xml.XmlElement src = (System.Xml.XmlElement)XmlDoc.SelectSingleNode("/catalog/sources_list/source[@id='" + link.GetAttribute("id") + "']");
				if (src != null)
					dataGridViewSources.Rows[dataGridViewSources.Rows.Add(src.GetAttribute("name"))].Tag = link.GetAttribute("id");
			}
			dataGridViewSources.ClearSelection();

			StringBuilder html = new StringBuilder(m_sPropertiesHeader);
			foreach (System.Xml.XmlElement prop in el.SelectNodes("property"))
			{
				// Escaped HTML is built for each tab, and a separator is added only once the text
				// has grown past the header, i.e. between entries.
				if (html.Length > m_sPropertiesHeader.Length) html.Append(m_sPropertiesSeparator);
				html.Append("<tr><td>" + SecurityElement.Escape(prop.GetAttribute("name")) + "</td><td>" + SecurityElement.Escape(prop.GetAttribute("value")) + "</td></tr>");
			}
			webBrowserProperties.DocumentText = html.Append(m_sPropertiesFooter).ToString();
			html = new StringBuilder(m_sDesignationsHeader);
			foreach (System.Xml.XmlElement des in el.SelectNodes("designation"))
			{
				if (html.Length > m_sDesignationsHeader.Length) html.Append(m_sDesignationsSeparator);
				html.Append("<b>" + SecurityElement.Escape(des.GetAttribute("country")) + "</b>: " + SecurityElement.Escape(des.GetAttribute("name")));
			}
			webBrowserDesignations.DocumentText = html.Append(m_sDesignationsFooter).ToString();
			System.Xml.XmlNode marking = el.SelectSingleNode("marking");
			// Marking text is escaped and wrapped in a bare HTML page; with no marking element the
			// page is empty.
			webBrowserMarking.DocumentText = "<html><body>" + ((marking == null) ? "" : SecurityElement.Escape(marking.InnerText)) + "</body></html>";
		}
		//--------------------------------------------------------------------------
		///Записать атрибут выделенного узла; true - если значение изменилось
		private unsafe bool SetSelectedNodeAttribute(string sAttr, string sValue)
		{
			// Does nothing in view mode or with nothing selected.
			if (m_bEditEnabled == false || MainTree.SelectedNode == null)
				return false;
			MSXML2.IXMLDOMNode* pNode;
			GetNodeFromTreeNode(MainTree.SelectedNode, &pNode);
			string sOld = Module1.GetAttribute(m_pParserXML, pNode, sAttr, false, false);
			// Unchanged values are not written, and a missing attribute is not created with an
			// empty value: a missing comment with an empty box, or "x" over "x", returns false
			// with no stamp.
			if (sOld == sValue || (sOld == null && sValue.Length == 0))
				return false;
			if (sOld == null)
				Module1.AddAttribute(m_pParserXML, pNode, sAttr, sValue, false);
			else
				Module1.SetAttribute(m_pParserXML, pNode, sAttr, sValue, false);
			// Every real change stamps date_changed and marks the catalog unsaved.
			UpdateChangeDataToNow(pNode);
			SetFlagChangesDone(true);
			return true;
		}
		//--------------------------------------------------------------------------
		private void textBoxAlloyName_Leave(object sender, EventArgs e)
		{
			// A blank name is refused by restoring the node's current text.
			if (textBoxAlloyName.Text.Trim().Length == 0)
			{
				textBoxAlloyName.Text = MainTree.SelectedNode.Text;
				return;
			}
			// The tree label is updated only when the trimmed name was actually stored.
			if (SetSelectedNodeAttribute("name", textBoxAlloyName.Text.Trim()))
				MainTree.SelectedNode.Text = textBoxAlloyName.Text.Trim();
		}
		/// <summary>
		/// Replacer and document are stored as typed, without trimming.
		/// </summary>
		private void textBoxAlloyReplacer_Leave(object sender, EventArgs e) { SetSelectedNodeAttribute("replacer", textBoxAlloyReplacer.Text); }
		private void textBoxAlloyDocument_Leave(object sender, EventArgs e) { SetSelectedNodeAttribute("document", textBoxAlloyDocument.Text); }
		/// <summary>
		/// The tooltip is rewrapped only when the comment changed.
		/// </summary>
		private void textBoxAlloyComment_Leave(object sender, EventArgs e)
		{
			if (SetSelectedNodeAttribute("comment", textBoxAlloyComment.Text))
				MainTree.SelectedNode.ToolTipText = CommentToToolTip(textBoxAlloyComment.Text);
		}
		/// <summary>
		/// Same blank-name rule as for alloys.
		/// </summary>
		private void textBoxFolderName_Leave(object sender, EventArgs e)
		{
			if (textBoxFolderName.Text.Trim().Length == 0)
			{
				textBoxFolderName.Text = MainTree.SelectedNode.Text;
				return;
			}
			if (SetSelectedNodeAttribute("name", textBoxFolderName.Text.Trim()))
				MainTree.SelectedNode.Text = textBoxFolderName.Text.Trim();
		}
		private void textBoxFolderComment_Leave(object sender, EventArgs e)
		{
			if (SetSelectedNodeAttribute("comment", textBoxFolderComment.Text))
				MainTree.SelectedNode.ToolTipText = CommentToToolTip(textBoxFolderComment.Text);
		}
		//--------------------------------------------------------------------------
		private void MainTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Every selection change reloads the panels for the new node.
			UpdatePanelsAndButtonsVisibility(false);
		}
		private void MainTree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// Label is null when the edit ended without a change.
			if (e.Label == null)
				return;
			// Blank names are refused and the edit cancelled.
			if (e.Label.Trim().Length == 0)
			{
				e.CancelEdit = true;
				MessageBox.Show("Имя не может быть пустым", sOriginalWindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// SetSelectedNodeAttribute writes to the selected node, so the edited node is selected
			// first.
			MainTree.SelectedNode = e.Node;
			SetSelectedNodeAttribute("name", e.Label.Trim());
			// Panels are refreshed so the name box shows the new name.
			UpdatePanelsAndButtonsVisibility(false);
		}
		//--------------------------------------------------------------------------
		private System.Xml.XmlElement NewNode(string sName, string sText)
		{
			// Builds a detached element with a fresh id, the given name and both timestamps set to
			// now; used for alloys, folders and sources.
			System.Xml.XmlElement el = XmlDoc.CreateElement(sName);
			string sTime = Convert.ToString((DateTime.Now.Ticks - new DateTime(1970, 1, 1).Ticks) / 10000000);
			el.SetAttribute("id", GetNewNodeID());
			el.SetAttribute("name", sText);
			el.SetAttribute("date_added", sTime);
			el.SetAttribute("date_changed", sTime);
			return el;
		}
		///Вставить узел el в папку parent (null - корень) после after (null - в конец)
		private TreeNode InsertNode(TreeNode parent, TreeNode after, System.Xml.XmlElement el)
		{
			// Inserts into the XML and the tree at matching positions: appended at the end when
			// after is null, otherwise right after that node in both. With after at index 2, the
			// new node lands at index 3 and its element follows after's element.
			System.Xml.XmlNode xmlParent = (parent == null) ? XmlDoc.SelectSingleNode("/catalog/alloys_list") : GetElementFromTreeNode(parent);
			TreeNodeCollection nodes = (parent == null) ? MainTree.Nodes : parent.Nodes;
			TreeNode node = new TreeNode(el.GetAttribute("name"));
			node.Tag = el.Name + "[@id='" + el.GetAttribute("id") + "']";
			node.ImageIndex = node.SelectedImageIndex = (el.Name == "folder") ? 0 : 1;
			node.ToolTipText = CommentToToolTip(el.GetAttribute("comment"));
			if (after == null)
			{
				xmlParent.AppendChild(el);
				nodes.Add(node);
			}
			else
			{
				xmlParent.InsertAfter(el, GetElementFromTreeNode(after));
				nodes.Insert(after.Index + 1, node);
			}
			// Only new alloys change the alloy count.
			if (el.Name == "alloy")
				m_nSteelsTotal = XmlDoc.SelectNodes("/catalog/alloys_list//alloy").Count;
			// Selecting the new node raises AfterSelect and loads its panels.
			MainTree.SelectedNode = node;
			return node;
		}
		private void AddNewAlloy(TreeNode parent, TreeNode after)
		{
			InsertNode(parent, after, NewNode("alloy", "Новый сплав"));
		}
		private unsafe void buttonAddFolder_Click(object sender, EventArgs e)
		{
			// A folder is created inside the selected folder, beside a selected alloy (in its
			// parent) or at the root, and is always appended at the end, then opened for renaming.
			TreeNode parent = MainTree.SelectedNode;
			if (parent != null && Module1.GetNodeType(m_pParserXML, GetFullXPathFromTreeNode(parent)) != (int)TreeNodeType.FOLDER_TYPE)
				parent = parent.Parent;
			InsertNode(parent, null, NewNode("folder", "Новая папка")).BeginEdit();
			SetFlagChangesDone(true);
		}
		private void buttonAddAlloy_Click(object sender, EventArgs e) { AddNewAlloy(); }
		private void MainTreePopUpItem_CreateAlloy_Click(object sender, EventArgs e) { AddNewAlloy(); }
		private void MainTreePopUpItem_CreateFolder_Click(object sender, EventArgs e) { buttonAddFolder_Click(sender, e); }
		private void MainTreePopUpItem_Duplicate_Click(object sender, EventArgs e) { buttonDuplicate_Click(sender, e); }
		private void MainTreePopUpItem_Delete_Click(object sender, EventArgs e) { buttonDelete_Click(sender, e); }
		//--------------------------------------------------------------------------
		private void buttonDuplicate_Click(object sender, EventArgs e)
		{
			TreeNode node = MainTree.SelectedNode;
			// Image index 1 marks alloys; folders and an empty selection are ignored.
			if (node == null || node.ImageIndex != 1)
				return;
			// Deep clone keeps the elements, properties, designations and source links.
			System.Xml.XmlElement copy = (System.Xml.XmlElement)GetElementFromTreeNode(node).CloneNode(true);
			// The fresh node's id, name with a copy suffix and timestamps overwrite the clone's,
			// so the copy gets its own id and its own tree Tag.
			System.Xml.XmlElement fresh = NewNode("alloy", copy.GetAttribute("name") + " (копия)");
			foreach (System.Xml.XmlAttribute attr in fresh.Attributes)
				copy.SetAttribute(attr.Name, attr.Value);
			// The copy is placed right after the original in the same folder.
			InsertNode(node.Parent, node, copy);
			SetFlagChangesDone(true);
		}
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			TreeNode node = MainTree.SelectedNode;
			if (node == null)
				return;
			// The confirmation mentions the contents when the node has children.
			if (MessageBox.Show("Удалить \"" + node.Text + "\"" + ((node.Nodes.Count > 0) ? " со всем содержимым" : "") + "?", sOriginalWindowTitle,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			System.Xml.XmlElement el = GetElementFromTreeNode(node);
			// Removal from both the XML and the tree; the alloy count is recounted because a
			// folder may hold many alloys.
			el.ParentNode.RemoveChild(el);
			node.Remove();
			m_nSteelsTotal = XmlDoc.SelectNodes("/catalog/alloys_list//alloy").Count;
			SetFlagChangesDone(true);
			// Panels are refreshed for whatever the tree selects after the removal.
			UpdatePanelsAndButtonsVisibility(false);
		}
		//--------------------------------------------------------------------------
		private void MoveSelectedNode(bool bUp)
		{
			TreeNode node = MainTree.SelectedNode;
			// Swaps the selected node with its previous or next sibling; nothing happens at either
			// end.
			TreeNode other = (node == null) ? null : (bUp ? node.PrevNode : node.NextNode);
			if (other == null)
				return;
			System.Xml.XmlElement el = GetElementFromTreeNode(node), elOther = GetElementFromTreeNode(other);
			TreeNodeCollection nodes = (node.Parent == null) ? MainTree.Nodes : node.Parent.Nodes;
			if (bUp)
				el.ParentNode.InsertBefore(el, elOther);
			else
				el.ParentNode.InsertAfter(el, elOther);
			// Index is read before removal. Moving up from 3 to 2 takes index 2 and the node lands
			// at 2; moving down from 2 with the sibling at 3 takes 3, and after removal the
			// sibling sits at 2, so the node lands just after it.
			int index = other.Index;
			node.Remove();
			nodes.Insert(index, node);
			MainTree.SelectedNode = node;
			SetFlagChangesDone(true);
			// Content is unchanged, so only the buttons are refreshed.
			UpdatePanelsAndButtonsVisibility(true);
		}
		private void buttonMoveUp_Click(object sender, EventArgs e) { MoveSelectedNode(true); }
		private void buttonMoveDown_Click(object sender, EventArgs e) { MoveSelectedNode(false); }
		//--------------------------------------------------------------------------
		private unsafe void MainTree_DragDrop(object sender, DragEventArgs e)
		{
			TreeNode node = e.Data.GetData(typeof(TreeNode)) as TreeNode;
			TreeNode target = MainTree.GetNodeAt(MainTree.PointToClient(new Point(e.X, e.Y)));
			// DragOver has already set Effect to None for invalid targets, and dropping a node
			// onto itself is ignored.
			if (node == null || e.Effect == DragDropEffects.None || node == target)
				return;
			System.Xml.XmlElement el = GetElementFromTreeNode(node);
			TreeNode parent = target, after = null;
			// Dropping on an alloy places the node after it in the same folder; dropping on a
			// folder appends inside it; empty space appends at the root.
			if (target != null && Module1.GetNodeType(m_pParserXML, GetFullXPathFromTreeNode(target)) == (int)TreeNodeType.ALLOY_TYPE)
			{
				parent = target.Parent;
				after = target;
			}
			// XML positions are resolved from the tree before the dragged node is detached.
			System.Xml.XmlNode xmlAfter = (after == null) ? null : GetElementFromTreeNode(after);
			System.Xml.XmlNode xmlParent = (parent == null) ? XmlDoc.SelectSingleNode("/catalog/alloys_list") : GetElementFromTreeNode(parent);
			el.ParentNode.RemoveChild(el);
			node.Remove();
			if (xmlAfter == null)
			{
				xmlParent.AppendChild(el);
				((parent == null) ? MainTree.Nodes : parent.Nodes).Add(node);
			}
			else
			{
				xmlParent.InsertAfter(el, xmlAfter);
				((parent == null) ? MainTree.Nodes : parent.Nodes).Insert(after.Index + 1, node);
			}
			MainTree.SelectedNode = node;
			SetFlagChangesDone(true);
		}
		//--------------------------------------------------------------------------
		private void buttonEditMode_Click(object sender, EventArgs e)
		{
			// Toggles edit mode and updates every control that depends on it.
			m_bEditEnabled = !m_bEditEnabled;
			OnChangeEditEnabled();
		}
		private unsafe void buttonSave_Click(object sender, EventArgs e)
		{
			// Writes the catalog next to the executable and clears the unsaved flag.
			ParserXML.Save(m_pParserXML, System.IO.Path.Combine(sExePath, CatalogFileName));
			SetFlagChangesDone(false);
		}
		public bool ATOM_FormClosing()
		{
			// Returns true when the form may close: nothing unsaved, saved, or discarded; cancel
			// or dismissing the dialog returns false.
			if (m_bFlagChangesDone == false)
				return true;
			switch (MessageBox.Show("В базе сплавов есть несохранённые изменения. Сохранить?", sOriginalWindowTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Yes:
					buttonSave_Click(null, null);
					return true;
				case DialogResult.No:
					return true;
				default:
					return false;
			}
		}
		//--------------------------------------------------------------------------
		///Химсостав: переписать элементы выделенного сплава из таблицы
		private unsafe void SaveElementsFromGrid()
		{
			// Rewrites all element children of the selected alloy from the grid.
			System.Xml.XmlElement el = GetElementFromTreeNode(MainTree.SelectedNode);
			foreach (System.Xml.XmlNode old in el.SelectNodes("element"))
				el.RemoveChild(old);
			// Each new element goes before the first remaining child, which keeps grid order and
			// places elements ahead of other children; with no other children, InsertBefore with
			// null appends.
			System.Xml.XmlNode before = el.FirstChild;
			foreach (DataGridViewRow row in dataGridElements.Rows)
			{
				// Rows without an element symbol are skipped, including a half-filled row added by
				// buttonAddElement_Click.
				if (row.IsNewRow || row.Cells[0].Value == null)
					continue;
				System.Xml.XmlElement elem = XmlDoc.CreateElement("element");
				elem.SetAttribute("name", (string)row.Cells[0].Value);
				elem.SetAttribute("min", ToDoubleString(Convert.ToString(row.Cells[1].Value)) ?? "");
				elem.SetAttribute("max", ToDoubleString(Convert.ToString(row.Cells[2].Value)) ?? "");
				// The comment attribute is written only when non-empty.
				if (Convert.ToString(row.Cells[3].Value).Length > 0)
					elem.SetAttribute("comment", Convert.ToString(row.Cells[3].Value));
				el.InsertBefore(elem, before);
			}
			// The alloy is stamped and marked unsaved after every rewrite.
			MSXML2.IXMLDOMNode* pNode;
			GetNodeFromTreeNode(MainTree.SelectedNode, &pNode);
			UpdateChangeDataToNow(pNode);
			SetFlagChangesDone(true);
		}
		private void dataGridElements_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Only min and max are checked; an empty value is allowed, and a non-number cancels
			// validation so the editor stays open with the row error shown.
			dataGridElements.Rows[e.RowIndex].ErrorText = string.Empty;
			if (e.ColumnIndex != 1 && e.ColumnIndex != 2)
				return;
			string s = ToDoubleString(Convert.ToString(e.FormattedValue));
			double d;
			if (s.Length > 0 && double.TryParse(s, System.Globalization.NumberStyles.Float, m_NumberProvider, out d) == false)
			{
				dataGridElements.Rows[e.RowIndex].ErrorText = "Концентрация должна быть числом";
				e.Cancel = true;
				return;
			}
			// The change flag is set only when the text really differs.
			if (Convert.ToString(dataGridElements[e.ColumnIndex, e.RowIndex].Value) != Convert.ToString(e.FormattedValue))
				m_bElementCellChanged = true;
		}
		private void dataGridElements_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Element and comment edits always count as changes; the grid is saved only in edit
			// mode, and the flag is reset either way.
			if (e.ColumnIndex == 0 || e.ColumnIndex == 3)
				m_bElementCellChanged = true;
			if (m_bElementCellChanged && m_bEditEnabled)
				SaveElementsFromGrid();
			m_bElementCellChanged = false;
		}
		private void buttonAddElement_Click(object sender, EventArgs e)
		{
			if (MainTree.SelectedNode == null) return;
			// Adds an empty row and opens its element cell; nothing is stored until a symbol is
			// chosen and the edit ends.
			int i = dataGridElements.Rows.Add();
			dataGridElements.CurrentCell = dataGridElements[0, i];
			dataGridElements.BeginEdit(true);
		}
		private void buttonRemoveElement_Click(object sender, EventArgs e)
		{
			if (dataGridElements.SelectedRows.Count == 0) return;
			// Removes the selected rows, then rewrites the XML from what remains.
			foreach (DataGridViewRow row in dataGridElements.SelectedRows)
				if (row.IsNewRow == false) dataGridElements.Rows.Remove(row);
			SaveElementsFromGrid();
		}
		//--------------------------------------------------------------------------
		///Источники сплава и общий список источников
		private void buttonSourceAdd_Click(object sender, EventArgs e)
		{
			// The combo index is the source's position in document order; a link already present
			// is not added twice.
			if (comboBoxSourceLink.SelectedIndex < 0 || MainTree.SelectedNode == null) return;
			string id = GetSourceByIndex(comboBoxSourceLink.SelectedIndex).GetAttribute("id");
			System.Xml.XmlElement el = GetElementFromTreeNode(MainTree.SelectedNode);
			if (el.SelectSingleNode("source_link[@id='" + id + "']") != null) return;
			System.Xml.XmlElement link = XmlDoc.CreateElement("source_link");
			link.SetAttribute("id", id);
			el.AppendChild(link);
			SetFlagChangesDone(true);
			// Reload so the sources grid shows the new link.
			UpdatePanelsAndButtonsVisibility(false);
		}
		private void buttonSourceDelete_Click(object sender, EventArgs e)
		{
			// Each row Tag holds the linked source id.
			if (dataGridViewSources.SelectedRows.Count == 0 || MainTree.SelectedNode == null) return;
			System.Xml.XmlElement el = GetElementFromTreeNode(MainTree.SelectedNode);
			foreach (DataGridViewRow row in dataGridViewSources.SelectedRows)
				el.RemoveChild(el.SelectSingleNode("source_link[@id='" + row.Tag + "']"));
			SetFlagChangesDone(true);
			UpdatePanelsAndButtonsVisibility(false);
		}
		private void buttonCreateNewSource_Click(object sender, EventArgs e)
		{
			// Creates sources_list under the document root when missing.
			System.Xml.XmlNode list = XmlDoc.SelectSingleNode("/catalog/sources_list") ?? XmlDoc.DocumentElement.AppendChild(XmlDoc.CreateElement("sources_list"));
			System.Xml.XmlElement src = NewNode("source", "Новый источник");
			list.AppendChild(src);
			FillSourceLists();
			// A new source is appended last, so after the refill it is the last row, which is
			// opened for naming.
			dataGridViewSourceList.CurrentCell = dataGridViewSourceList[0, dataGridViewSourceList.Rows.Count - 1];
			dataGridViewSourceList.BeginEdit(true);
			SetFlagChangesDone(true);
		}
		private void buttonDeleteSource_Click(object sender, EventArgs e)
		{
			if (dataGridViewSourceList.SelectedRows.Count == 0) return;
			// One union XPath removes the source and every link to it in any alloy.
			foreach (DataGridViewRow row in dataGridViewSourceList.SelectedRows)
			{
				foreach (System.Xml.XmlNode n in XmlDoc.SelectNodes("/catalog/sources_list/source[@id='" + row.Tag + "']|/catalog/alloys_list//source_link[@id='" + row.Tag + "']"))
					n.ParentNode.RemoveChild(n);
			}
			FillSourceLists();
			SetFlagChangesDone(true);
			// Panels are reloaded so removed links disappear from the selected alloy.
			if (MainTree.SelectedNode != null) UpdatePanelsAndButtonsVisibility(false);
		}
		private void dataGridViewSourceList_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// Blank source names are refused; otherwise the change flag is set only when the text
			// differs.
			dataGridViewSourceList.Rows[e.RowIndex].ErrorText = string.Empty;
			if (Convert.ToString(e.FormattedValue).Trim().Length == 0)
			{
				dataGridViewSourceList.Rows[e.RowIndex].ErrorText = "Название источника не может быть пустым";
				e.Cancel = true;
			}
			else if (Convert.ToString(dataGridViewSourceList[e.ColumnIndex, e.RowIndex].Value) != Convert.ToString(e.FormattedValue))
				m_bSourceCellChanged = true;
		}
		private void dataGridViewSourceList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Row index equals the source's document position, as FillSourceLists keeps them in
			// the same order.
			if (m_bSourceCellChanged == false) return;
			m_bSourceCellChanged = false;
			GetSourceByIndex(e.RowIndex).SetAttribute("name", Convert.ToString(dataGridViewSourceList[0, e.RowIndex].Value).Trim());
			SetFlagChangesDone(true);
			// The refill is posted with BeginInvoke so the rows are rebuilt after the grid has
			// left its end-edit handler.
			BeginInvoke(new MethodInvoker(FillSourceLists));
		}
		//--------------------------------------------------------------------------
		///Маска
		private void timerMaskApply_Tick(object sender, EventArgs e)
		{
			// The timer fires once per burst of typing, then the mask state is recomputed and the
			// tree rebuilt.
			timerMaskApply.Stop();
			m_bMaskIsActive = textBoxMask.Text.Trim().Length > 0 && checkBoxUseMask.Checked;
			FromMaskModeOrSearchToNormal();
		}
		/// <summary>
		/// Clicking the box applies or removes the mask at once, without waiting for the timer.
		/// </summary>
		private void checkBoxUseMask_Click(object sender, EventArgs e)
		{
			timerMaskApply.Stop();
			m_bMaskIsActive = textBoxMask.Text.Trim().Length > 0 && checkBoxUseMask.Checked;
			FromMaskModeOrSearchToNormal();
		}
		//--------------------------------------------------------------------------
		///Поиск по условиям
		private void checkBoxShowSearchResults_CheckedChanged(object sender, EventArgs e)
		{
			// Toggling "show found" rebuilds the tree only when a search exists.
			if (m_bSearchIsActive)
				FromMaskModeOrSearchToNormal();
		}
		/// <summary>
		/// Parses with the invariant-style provider and falls back to def, so "abc" with def 0
		/// gives 0.
		/// </summary>
		private static double ParseOr(string s, double def, System.Globalization.NumberFormatInfo provider)
		{
			double d;
			return double.TryParse(s, System.Globalization.NumberStyles.Float, provider, out d) ? d : def;
		}
		private bool AlloyMatchesConditions(System.Xml.XmlElement el)
		{
			// All checked conditions must hold. Text tests are lowercase substring tests, so an
			// empty search text always matches.
			string name = el.GetAttribute("name").ToLower(), comment = el.GetAttribute("comment");
			if (checkBoxConditionNameContains.Checked && name.Contains(textBoxConditionNameContains.Text.ToLower()) == false) return false;
			if (checkBoxConditionNameFreeFrom.Checked && name.Contains(textBoxConditionNameFreeFrom.Text.ToLower())) return false;
			if (checkBoxConditionReplacerContains.Checked && el.GetAttribute("replacer").ToLower().Contains(textBoxConditionReplacerContains.Text.ToLower()) == false) return false;
			if (checkBoxConditionDocumentContains.Checked && el.GetAttribute("document").ToLower().Contains(textBoxConditionDocumentContains.Text.ToLower()) == false) return false;
			if (checkBoxConditionCommentContains.Checked && comment.ToLower().Contains(textBoxConditionCommentContains.Text.ToLower()) == false) return false;
			if (checkBoxConditionHasComment.Checked && comment.Trim().Length == 0) return false;
			if (checkBoxConditionHasNoComment.Checked && comment.Trim().Length > 0) return false;
			// Source condition: the alloy must link the chosen source, or must not when "not this"
			// is set; "only" also requires exactly one link in total.
			if (checkBoxConditionSource.Checked && comboBoxConditionSource.SelectedIndex >= 0)
			{
				string id = GetSourceByIndex(comboBoxConditionSource.SelectedIndex).GetAttribute("id");
				System.Xml.XmlNodeList links = el.SelectNodes("source_link");
				bool bHas = el.SelectSingleNode("source_link[@id='" + id + "']") != null;
				if (checkBoxConditionSourceNotThis.Checked ? bHas : !bHas) return false;
				if (checkBoxConditionSourceOnly.Checked && links.Count != 1) return false;
			}
			foreach (DataGridViewRow row in dataGridSearchElements.Rows)
			{
				// Unchecked rows are skipped.
				if (row.IsNewRow || (bool)(row.Cells[0].Value ?? false) == false) continue;
				System.Xml.XmlElement elem = (System.Xml.XmlElement)el.SelectSingleNode("element[@name='" + row.Cells[1].Value + "']");
				// Condition codes are indexes into Column7's items: 1 present, 2 absent, 0 equals,
				// 3 in range, 5 overlaps, 6 lower limit in range, 7 upper limit in range.
				int cond = Column7.Items.IndexOf(row.Cells[2].Value);
				if (cond == 1 || cond == 2) { if ((elem != null) != (cond == 1)) return false; continue; }
				if (elem == null) return false;
				// A missing min counts as 0 and a missing max as equal to min; a missing second
				// value equals the first.
				double min = ParseOr(elem.GetAttribute("min"), 0, m_NumberProvider);
				double max = ParseOr(elem.GetAttribute("max"), min, m_NumberProvider);
				double v1 = ParseOr(ToDoubleString(Convert.ToString(row.Cells[3].Value)), 0, m_NumberProvider);
				double v2 = ParseOr(ToDoubleString(Convert.ToString(row.Cells[4].Value)), v1, m_NumberProvider);
				// Example: min 0.1, max 0.3, values 0.25 and 0.5. Overlap (5) holds since 0.1 <=
				// 0.5 and 0.3 >= 0.25, but in range (3) fails since 0.25 <= 0.1 is false.
				bool bOk = (cond == 0) ? (min <= v1 && v1 <= max)
					: (cond == 3) ? (v1 <= min && max <= v2)
					: (cond == 5) ? (min <= v2 && max >= v1)
					: (cond == 6) ? (v1 <= min && min <= v2)
					: (cond == 7) ? (v1 <= max && max <= v2) : true;
				if (bOk == false) return false;
			}
			return true;
		}
		private void buttonSearch_Click(object sender, EventArgs e)
		{
			// Search needs at least one checked condition or one enabled, valid element row; the
			// first invalid row stops the search with its 1-based number.
			bool bAny = checkBoxConditionNameContains.Checked || checkBoxConditionNameFreeFrom.Checked || checkBoxConditionReplacerContains.Checked
				|| checkBoxConditionDocumentContains.Checked || checkBoxConditionCommentContains.Checked || checkBoxConditionHasComment.Checked
				|| checkBoxConditionHasNoComment.Checked || checkBoxConditionSource.Checked;
			for (int i = 0; i < dataGridSearchElements.Rows.Count; i++)
			{
				if (dataGridSearchElements.Rows[i].IsNewRow || (bool)(dataGridSearchElements.Rows[i].Cells[0].Value ?? false) == false) continue;
				if (CheckSearchGridString(i) == false)
				{
					MessageBox.Show("Исправьте условие по элементам в строке " + Convert.ToString(i + 1), sOriginalWindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				bAny = true;
			}
			if (bAny == false)
			{
				MessageBox.Show("Не задано ни одного условия поиска", sOriginalWindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			List<string> found = new List<string>();
			foreach (System.Xml.XmlElement el in XmlDoc.SelectNodes("/catalog/alloys_list//alloy"))
			{
				string id = el.GetAttribute("id");
				// While a search exists, "search in found" limits the candidates to earlier
				// results, and "add to found" keeps earlier results while adding new matches.
				if (m_bSearchIsActive && checkBoxSearchInFound.Checked && m_SearchFound.Contains(id) == false) continue;
				if ((m_bSearchIsActive && checkBoxAddToFound.Checked && m_SearchFound.Contains(id)) || AlloyMatchesConditions(el))
					found.Add(id);
			}
			// The result set is replaced.
			m_SearchFound = found;
			m_nSearchResults = found.Count;
			m_bSearchIsActive = true;
			panelSearch.Visible = true;
			checkBoxShowSearchResults.Text = "Показать найденное (" + Convert.ToString(m_nSearchResults) + ")";
			// If "show found" is already checked, the tree is rebuilt directly; otherwise checking
			// it raises its handler, which rebuilds because m_bSearchIsActive is now true.
			if (checkBoxShowSearchResults.Checked)
				FromMaskModeOrSearchToNormal();
			else
				checkBoxShowSearchResults.Checked = true;
		}
		private void buttonConditionsReset_Click(object sender, EventArgs e)
		{
			// Clearing the texts raises their TextChanged handlers, which also uncheck the
			// matching boxes.
			foreach (TextBox box in new TextBox[] { textBoxConditionNameContains, textBoxConditionNameFreeFrom, textBoxConditionReplacerContains, textBoxConditionDocumentContains, textBoxConditionCommentContains })
				box.Text = string.Empty;
			comboBoxConditionSource.SelectedIndex = -1;
			foreach (CheckBox box in new CheckBox[] { checkBoxConditionSource, checkBoxConditionSourceOnly, checkBoxConditionSourceNotThis, checkBoxConditionHasComment, checkBoxConditionHasNoComment, checkBoxSearchInFound, checkBoxAddToFound })
				box.Checked = false;
			dataGridSearchElements.Rows.Clear();
			m_SearchFound.Clear();
			m_bSearchIsActive = false;
			panelSearch.Visible = false;
			// The search flag is already false, so this raises no rebuild; the explicit call below
			// rebuilds the tree unfiltered.
			checkBoxShowSearchResults.Checked = false;
			FromMaskModeOrSearchToNormal();
		}
		private void buttonSearchRemoveElement_Click(object sender, EventArgs e)
		{
			// Removes the selected condition rows except the new-entry row.
			foreach (DataGridViewRow row in dataGridSearchElements.SelectedRows)
				if (row.IsNewRow == false) dataGridSearchElements.Rows.Remove(row);
		}
		///Строка условий по элементу: true - если её можно использовать
		private bool CheckSearchGridString(int nRow)
		{
			// Every column is checked without short-circuit, since the call comes first in the
			// expression, so each bad cell shows its error.
			bool bOk = true;
			for (int col = 1; col <= 4; col++)
				bOk = dataGridSearchElements_My_CellErrorCheck(nRow, col) && bOk;
			return bOk;
		}
		private void dataGridSearchElements_My_UpdateOnCondChange(int nRow)
		{
			DataGridViewRow row = dataGridSearchElements.Rows[nRow];
			// Present/absent (1, 2) take no values; equals (0) and no condition (-1) take only the
			// first; the range conditions take both. Locked cells are cleared and greyed.
			int cond = Column7.Items.IndexOf(row.Cells[2].Value);
			row.Cells[3].ReadOnly = (cond == 1 || cond == 2);
			row.Cells[4].ReadOnly = (cond <= 2);
			if (row.Cells[3].ReadOnly) row.Cells[3].Value = null;
			if (row.Cells[4].ReadOnly) row.Cells[4].Value = null;
			row.Cells[3].Style.BackColor = row.Cells[3].ReadOnly ? SystemColors.Control : SystemColors.Window;
			row.Cells[4].Style.BackColor = row.Cells[4].ReadOnly ? SystemColors.Control : SystemColors.Window;
		}
		private bool dataGridSearchElements_My_CellErrorCheck(int nRow, int nCol)
		{
			DataGridViewRow row = dataGridSearchElements.Rows[nRow];
			// Columns outside 1 to 4 and the new-entry row always pass.
			if (nCol < 1 || nCol > 4 || row.IsNewRow) return true;
			DataGridViewCell cell = row.Cells[nCol];
			int cond = Column7.Items.IndexOf(row.Cells[2].Value);
			string s = ToDoubleString(Convert.ToString(cell.Value));
			double d;
			cell.ErrorText = string.Empty;
			// Element must be chosen; condition must be chosen and not the divider line at index
			// 4; editable value cells must parse, so an empty value fails.
			if (nCol == 1 && cell.Value == null) cell.ErrorText = "Выберите элемент";
			else if (nCol == 2 && (cond < 0 || cond == 4)) cell.ErrorText = "Выберите условие";
			else if (nCol >= 3 && cell.ReadOnly == false && double.TryParse(s, System.Globalization.NumberStyles.Float, m_NumberProvider, out d) == false)
				cell.ErrorText = "Введите число";
			return cell.ErrorText.Length == 0;
		}
    }
}
