/*
 * Main window of a support-information tool. It holds a case number, summary, notes, an editable
 * questionnaire and a tree of machines, and stores them in one XML file. Each machine has system,
 * logger, event, product and registry data. Opening, saving and retrieving run on a worker thread
 * while a modal frmWait dialog blocks the window. The worker marshals UI work back with
 * this.Invoke, and ThreadStopped closes the dialog. Each tree node's Tag is the same
 * AllMachineInformation object held in m_AllMachineInfoCollection, and the text-box handlers write
 * edits straight into the selected node's object. m_SaveRequired records unsaved changes, and
 * DoesChangeAllowed only allows edits when a machine node is selected and no file is opening.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using GlobalClass;
using System.Threading;
using System.Diagnostics;

namespace DalraVex
{
    public class frmParent : System.Windows.Forms.Form
    {

        /// <summary>
        /// Delegate types used with this.Invoke so that worker-thread code can run form methods on
        /// the window's own thread.
        /// </summary>
        public delegate void Del_DisplayInformationAfterLoadFile();
        public delegate void Del_ThreadStopped();
        public delegate void Del_ShowSelectedNodeInformation();
        public delegate void Del_SetText(Control ctlText, string strText);

        /// <summary>
        /// Collects the products chosen for directory analysis. It is emptied by NewFile and after
        /// a successful Open, and handed to the bucket dialog by miDirectoryAnalysis_Click.
        /// </summary>
        DirectoryAnalysis m_objDirAnalysis = new DirectoryAnalysis();
        /// <summary>
        /// Questioners entries in display order. Each holds its type, question text, height, answer
        /// and the controls created for it. ArrangeQuestions lays them out in this order and
        /// SaveFileToXML writes them in this order.
        /// </summary>
        public System.Collections.ArrayList m_QuestionsCollection = new System.Collections.ArrayList();
        /// <summary>
        /// Set by the load worker before it asks the window thread to build the tree.
        /// DisplayInformationAfterLoadFile clears it when it finishes.
        /// </summary>
        bool m_ShowAllNodesInProgress = false;
        /// <summary>
        /// One AllMachineInformation per machine node. A node's Tag refers to the same object, so
        /// removing a machine means removing both the node and this entry.
        /// </summary>
        public System.Collections.ArrayList m_AllMachineInfoCollection = new System.Collections.ArrayList();
        /// <summary>
        /// Y position where the next question control goes. Each added control moves it down.
        /// ClearInformation and the clear paths reset it to the bottom of txtSRDetails.
        /// </summary>
        public Int32 m_LastQuestionTopPos = 0;
        /// <summary>
        /// "NEW" until the first successful save, which is why Save asks for a file name. "OPEN"
        /// after a successful open or save. An empty string tells the Open handler that loading
        /// failed.
        /// </summary>
        public string m_Mode = "";
        public string m_FileName = "";
        /// <summary>
        /// True while the Open worker runs. DoesChangeAllowed then returns false, so edit handlers
        /// and BeforeSelect do nothing and registry selection is ignored.
        /// </summary>
        bool m_OpeningFile = false;
        /// <summary>
        /// True while ShowSelectedNodeInformation fills the text boxes, so their TextChanged
        /// handlers do not copy the values back or mark the file as changed.
        /// </summary>
        bool m_LoadingNodeInfo = false;
        /// <summary>
        /// Unsaved-change flag checked by New, Open and Closing before they discard data.
        /// SaveInformation also sets it true on failure, and Save reads it as the error signal.
        /// </summary>
        bool m_SaveRequired = false;

        /// <summary>
        /// Prefix of the window caption and caption of the message boxes.
        /// </summary>
        String m_ApplicationTitle = "Galleto Technical Support Info Tool";
        /// <summary>
        /// "ADMIN" or "USER". It decides whether question delete icons are visible, whether Clear
        /// all questionnaire is enabled, and which help file opens.
        /// </summary>
        private string m_OperatorMode = "USER";       

        //form related variables
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuitem_FileOpen;
        private System.Windows.Forms.MenuItem menuitem_FileSave;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuitem_FileExit;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage4;
        internal System.Windows.Forms.TextBox txtUsage;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox txtAddtionalInfo;
        internal System.Windows.Forms.Label Label7;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabPageQuetioners;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button butSysInfoMachineRetrive;
        private System.Windows.Forms.Button butSysInfoMachineRemove;
        private System.Windows.Forms.Button butSysInfoMachineAdd;
        private System.Windows.Forms.TabControl tabControlSysInfo;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TabPage tabPage5;
        internal System.Windows.Forms.ListView lvProductWW;
        internal System.Windows.Forms.ColumnHeader ColumnHeader1;
        internal System.Windows.Forms.ColumnHeader ColumnHeader2;
        internal System.Windows.Forms.ColumnHeader ColumnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ListView lvProductOther;
        internal System.Windows.Forms.ColumnHeader columnHeader4;
        internal System.Windows.Forms.ColumnHeader columnHeader5;
        internal System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.ListView lvRegitry;
        private System.Windows.Forms.ColumnHeader columnHeader23;
        private System.Windows.Forms.ListView lvRegitryValues;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        internal System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox txtSRDetails;
        public System.Windows.Forms.TextBox txtSRNo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.MenuItem menuitem_FileNew;
        private System.Windows.Forms.Label lblSRDetails;
        private System.Windows.Forms.Label lblSRNo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.MenuItem miQuestiones;
        private System.Windows.Forms.MenuItem miQuestiones_Add;
        private System.Windows.Forms.MenuItem miQuestiones_AddFromFile;
        private System.Windows.Forms.MenuItem miQuestiones_ExportAll;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.PictureBox picTemp;
        internal System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSysInfo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttProductWWDelete;
        private System.Windows.Forms.Button buttProductWWAdd;
        private System.Windows.Forms.Button buttProductOtherDelete;
        private System.Windows.Forms.Button buttProductOtherAdd;
        private System.Windows.Forms.Button buttRegitryDelete;
        private System.Windows.Forms.Button buttRegitryAdd;
        private System.Windows.Forms.MenuItem miQuestiones_Clear;
        internal System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.ListView lvProductDir;
        private System.Windows.Forms.Button buttProductDirDelete;
        private System.Windows.Forms.Button buttProductDirAdd;
        private System.Windows.Forms.ContextMenu cmDirAnalysis_WW;
        private System.Windows.Forms.ContextMenu cmDirAnalysis_Other;
        private System.Windows.Forms.ContextMenu cmDirAnalysis_Dir;
        private System.Windows.Forms.MenuItem miDirAnalysis_WW_Add;
        private System.Windows.Forms.MenuItem miDirAnalysis_Other_Add;
        private System.Windows.Forms.MenuItem miDirAnalysis_Dir_Add;
        private System.Windows.Forms.MenuItem miDirectoryAnalysis;
        private System.Windows.Forms.MenuItem miGenerateReport;
        private System.Windows.Forms.MenuItem miDirAnalysis_Dir_AddFromAll;
        private System.Windows.Forms.MenuItem miDirAnalysis_WW_AddFromAll;
        private System.Windows.Forms.MenuItem miDirAnalysis_Other_AddFromAll;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.MenuItem miHelp_HowTos;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TextBox txtLoggerInfo;
        private System.Windows.Forms.MenuItem miHelp_HelpContents;
        private System.Windows.Forms.MenuItem miHelp_About;
        private System.Windows.Forms.Label label9;
        internal System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage tabPage7;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.ColumnHeader columnHeader17;
        internal System.Windows.Forms.ColumnHeader columnHeader18;
        internal System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        internal System.Windows.Forms.Label label12;
        internal System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtEventApplication;
        private System.Windows.Forms.TextBox txtEventSecurity;
        private System.Windows.Forms.TextBox txtEventSystem;
        private System.Windows.Forms.Splitter splitter1;

        /// <summary>
        /// Modal wait dialog shown while a worker thread runs. ThreadStopped closes, disposes and
        /// nulls it, and RetrieveInformation reports progress through it.
        /// </summary>
        private frmWait m_fWait;

        /// <summary>
        /// Current retrieval choices. frmParent_Load sets the defaults, and each accepted options
        /// dialog replaces them, so later retrievals start from the last choices.
        /// </summary>
        private RetrieveOptions m_retrieveOptions;
        private MenuItem menuitem_FileImport;
        private MenuItem menuItem6;
        private MenuItem menuitem_ExportFileVersionInformation;
        private MenuItem menuItem4;
        private MenuItem menuItem10;
        private MenuItem menuItem12;
        private MenuItem cmiExportFileVersionInfo2;
        private MenuItem cmiExportFileVersionInfo3;
        private MenuItem cmiExportFileVersionInfo1;
        private Button button1;

        public frmParent()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() 
        {
            // Starts the message loop with this form. The STAThread attribute on Main is needed by
            // the common file dialogs the form opens.
            Application.Run(new frmParent());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Disposes the designer-created components, which include the image list.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmParent));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuitem_FileNew = new System.Windows.Forms.MenuItem();
            this.menuitem_FileOpen = new System.Windows.Forms.MenuItem();
            this.menuitem_FileSave = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuitem_FileImport = new System.Windows.Forms.MenuItem();
            this.menuitem_ExportFileVersionInformation = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuitem_FileExit = new System.Windows.Forms.MenuItem();
            this.miQuestiones = new System.Windows.Forms.MenuItem();
            this.miQuestiones_Add = new System.Windows.Forms.MenuItem();
            this.miQuestiones_AddFromFile = new System.Windows.Forms.MenuItem();
            this.miQuestiones_ExportAll = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.miQuestiones_Clear = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.miGenerateReport = new System.Windows.Forms.MenuItem();
            this.miDirectoryAnalysis = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.miHelp_HelpContents = new System.Windows.Forms.MenuItem();
            this.miHelp_HowTos = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.miHelp_About = new System.Windows.Forms.MenuItem();
            this.tabPageQuetioners = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.picTemp = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtSRDetails = new System.Windows.Forms.TextBox();
            this.txtSRNo = new System.Windows.Forms.TextBox();
            this.lblSRDetails = new System.Windows.Forms.Label();
            this.lblSRNo = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.butSysInfoMachineRetrive = new System.Windows.Forms.Button();
            this.butSysInfoMachineRemove = new System.Windows.Forms.Button();
            this.butSysInfoMachineAdd = new System.Windows.Forms.Button();
            this.tabControlSysInfo = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSysInfo = new System.Windows.Forms.TextBox();
            this.txtUsage = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAddtionalInfo = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.buttRegitryDelete = new System.Windows.Forms.Button();
            this.buttRegitryAdd = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.lvRegitry = new System.Windows.Forms.ListView();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.lvRegitryValues = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttProductDirDelete = new System.Windows.Forms.Button();
            this.buttProductDirAdd = new System.Windows.Forms.Button();
            this.lvProductDir = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.cmDirAnalysis_Dir = new System.Windows.Forms.ContextMenu();
            this.miDirAnalysis_Dir_Add = new System.Windows.Forms.MenuItem();
            this.miDirAnalysis_Dir_AddFromAll = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.cmiExportFileVersionInfo1 = new System.Windows.Forms.MenuItem();
            this.label8 = new System.Windows.Forms.Label();
            this.buttProductOtherDelete = new System.Windows.Forms.Button();
            this.buttProductOtherAdd = new System.Windows.Forms.Button();
            this.buttProductWWDelete = new System.Windows.Forms.Button();
            this.buttProductWWAdd = new System.Windows.Forms.Button();
            this.lvProductOther = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.cmDirAnalysis_WW = new System.Windows.Forms.ContextMenu();
            this.miDirAnalysis_WW_Add = new System.Windows.Forms.MenuItem();
            this.miDirAnalysis_WW_AddFromAll = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.cmiExportFileVersionInfo2 = new System.Windows.Forms.MenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.lvProductWW = new System.Windows.Forms.ListView();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.txtLoggerInfo = new System.Windows.Forms.TextBox();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.txtEventSecurity = new System.Windows.Forms.TextBox();
            this.txtEventSystem = new System.Windows.Forms.TextBox();
            this.txtEventApplication = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.cmDirAnalysis_Other = new System.Windows.Forms.ContextMenu();
            this.miDirAnalysis_Other_Add = new System.Windows.Forms.MenuItem();
            this.miDirAnalysis_Other_AddFromAll = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.cmiExportFileVersionInfo3 = new System.Windows.Forms.MenuItem();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.tabPageQuetioners.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabControlSysInfo.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.miQuestiones,
            this.menuItem7,
            this.miDirectoryAnalysis,
            this.menuItem9});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuitem_FileNew,
            this.menuitem_FileOpen,
            this.menuitem_FileSave,
            this.menuItem5,
            this.menuitem_FileImport,
            this.menuitem_ExportFileVersionInformation,
            this.menuItem6,
            this.menuitem_FileExit});
            this.menuItem1.Text = "&File";
            // 
            // menuitem_FileNew
            // 
            this.menuitem_FileNew.Index = 0;
            this.menuitem_FileNew.Text = "&New";
            this.menuitem_FileNew.Click += new System.EventHandler(this.menuitem_FileNew_Click);
            // 
            // menuitem_FileOpen
            // 
            this.menuitem_FileOpen.Index = 1;
            this.menuitem_FileOpen.Text = "&Open";
            this.menuitem_FileOpen.Click += new System.EventHandler(this.menuitem_FileOpen_Click);
            // 
            // menuitem_FileSave
            // 
            this.menuitem_FileSave.Index = 2;
            this.menuitem_FileSave.Text = "&Save";
            this.menuitem_FileSave.Click += new System.EventHandler(this.menuitem_FileSave_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 3;
            this.menuItem5.Text = "-";
            // 
            // menuitem_FileImport
            // 
            this.menuitem_FileImport.Index = 4;
            this.menuitem_FileImport.Text = "&Import";
            this.menuitem_FileImport.Click += new System.EventHandler(this.menuitem_FileImport_Click);
            // 
            // menuitem_ExportFileVersionInformation
            // 
            this.menuitem_ExportFileVersionInformation.Index = 5;
            this.menuitem_ExportFileVersionInformation.Text = "Export file version information";
            this.menuitem_ExportFileVersionInformation.Click += new System.EventHandler(this.menuitem_ExportFileVersionInformation_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 6;
            this.menuItem6.Text = "-";
            // 
            // menuitem_FileExit
            // 
            this.menuitem_FileExit.Index = 7;
            this.menuitem_FileExit.Text = "&Exit";
            this.menuitem_FileExit.Click += new System.EventHandler(this.menuitem_FileExit_Click);
            // 
            // miQuestiones
            // 
            this.miQuestiones.Index = 1;
            this.miQuestiones.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miQuestiones_Add,
            this.miQuestiones_AddFromFile,
            this.miQuestiones_ExportAll,
            this.menuItem2,
            this.miQuestiones_Clear});
            this.miQuestiones.Text = "Questionnaire";
            // 
            // miQuestiones_Add
            // 
            this.miQuestiones_Add.Index = 0;
            this.miQuestiones_Add.Text = "&Add question";
            this.miQuestiones_Add.Click += new System.EventHandler(this.miQuestiones_Add_Click);
            // 
            // miQuestiones_AddFromFile
            // 
            this.miQuestiones_AddFromFile.Index = 1;
            this.miQuestiones_AddFromFile.Text = "Add questionnaire from file";
            this.miQuestiones_AddFromFile.Click += new System.EventHandler(this.miQuestiones_AddFromFile_Click);
            // 
            // miQuestiones_ExportAll
            // 
            this.miQuestiones_ExportAll.Index = 2;
            this.miQuestiones_ExportAll.Text = "Export all questionnaire to file";
            this.miQuestiones_ExportAll.Click += new System.EventHandler(this.miQuestiones_ExportAll_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 3;
            this.menuItem2.Text = "-";
            // 
            // miQuestiones_Clear
            // 
            this.miQuestiones_Clear.Index = 4;
            this.miQuestiones_Clear.Text = "Clear all questionnaire";
            this.miQuestiones_Clear.Click += new System.EventHandler(this.miQuestiones_Clear_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 2;
            this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miGenerateReport});
            this.menuItem7.Text = "&Report";
            // 
            // miGenerateReport
            // 
            this.miGenerateReport.Index = 0;
            this.miGenerateReport.Text = "&Generate Report";
            this.miGenerateReport.Click += new System.EventHandler(this.miGenerateReport_Click);
            // 
            // miDirectoryAnalysis
            // 
            this.miDirectoryAnalysis.Index = 3;
            this.miDirectoryAnalysis.Text = "Directory Analysis";
            this.miDirectoryAnalysis.Click += new System.EventHandler(this.miDirectoryAnalysis_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 4;
            this.menuItem9.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miHelp_HelpContents,
            this.miHelp_HowTos,
            this.menuItem3,
            this.miHelp_About});
            this.menuItem9.Text = "&Help";
            // 
            // miHelp_HelpContents
            // 
            this.miHelp_HelpContents.Index = 0;
            this.miHelp_HelpContents.Text = "&Help Contents";
            this.miHelp_HelpContents.Click += new System.EventHandler(this.miHelp_HelpContents_Click);
            // 
            // miHelp_HowTos
            // 
            this.miHelp_HowTos.Index = 1;
            this.miHelp_HowTos.Text = "How tos";
            this.miHelp_HowTos.Click += new System.EventHandler(this.miHelp_HowTos_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "-";
            // 
            // miHelp_About
            // 
            this.miHelp_About.Index = 3;
            this.miHelp_About.Text = "&About";
            this.miHelp_About.Click += new System.EventHandler(this.miHelp_About_Click);
            // 
            // tabPageQuetioners
            // 
            this.tabPageQuetioners.AutoScroll = true;
            this.tabPageQuetioners.Controls.Add(this.button1);
            this.tabPageQuetioners.Controls.Add(this.picTemp);
            this.tabPageQuetioners.Controls.Add(this.pictureBox1);
            this.tabPageQuetioners.Controls.Add(this.groupBox1);
            this.tabPageQuetioners.Controls.Add(this.txtSRDetails);
            this.tabPageQuetioners.Controls.Add(this.txtSRNo);
            this.tabPageQuetioners.Controls.Add(this.lblSRDetails);
            this.tabPageQuetioners.Controls.Add(this.lblSRNo);
            this.tabPageQuetioners.Location = new System.Drawing.Point(4, 22);
            this.tabPageQuetioners.Name = "tabPageQuetioners";
            this.tabPageQuetioners.Size = new System.Drawing.Size(983, 721);
            this.tabPageQuetioners.TabIndex = 0;
            this.tabPageQuetioners.Text = "Questionnaire";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(360, 273);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(220, 40);
            this.button1.TabIndex = 21;
            this.button1.Text = "Retrieve Galleto Information";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // picTemp
            // 
            this.picTemp.Image = ((System.Drawing.Image)(resources.GetObject("picTemp.Image")));
            this.picTemp.Location = new System.Drawing.Point(11, 47);
            this.picTemp.Name = "picTemp";
            this.picTemp.Size = new System.Drawing.Size(15, 15);
            this.picTemp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTemp.TabIndex = 20;
            this.picTemp.TabStop = false;
            this.picTemp.Visible = false;
            this.picTemp.Click += new System.EventHandler(this.picTemp_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(840, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(140, 62);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(2, 69);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(979, 3);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            // 
            // txtSRDetails
            // 
            this.txtSRDetails.Location = new System.Drawing.Point(90, 31);
            this.txtSRDetails.Multiline = true;
            this.txtSRDetails.Name = "txtSRDetails";
            this.txtSRDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSRDetails.Size = new System.Drawing.Size(744, 34);
            this.txtSRDetails.TabIndex = 15;
            this.txtSRDetails.Text = "";
            this.txtSRDetails.TextChanged += new System.EventHandler(this.txtSRDetails_TextChanged);
            // 
            // txtSRNo
            // 
            this.txtSRNo.Location = new System.Drawing.Point(90, 8);
            this.txtSRNo.Name = "txtSRNo";
            this.txtSRNo.Size = new System.Drawing.Size(161, 20);
            this.txtSRNo.TabIndex = 14;
            this.txtSRNo.Text = "";
            this.txtSRNo.TextChanged += new System.EventHandler(this.txtSRNo_TextChanged);
            // 
            // lblSRDetails
            // 
            this.lblSRDetails.AutoSize = true;
            this.lblSRDetails.Location = new System.Drawing.Point(14, 32);
            this.lblSRDetails.Name = "lblSRDetails";
            this.lblSRDetails.Size = new System.Drawing.Size(75, 16);
            this.lblSRDetails.TabIndex = 13;
            this.lblSRDetails.Text = "&SR Summary:";
            // 
            // lblSRNo
            // 
            this.lblSRNo.AutoSize = true;
            this.lblSRNo.Location = new System.Drawing.Point(23, 9);
            this.lblSRNo.Name = "lblSRNo";
            this.lblSRNo.Size = new System.Drawing.Size(60, 16);
            this.lblSRNo.TabIndex = 12;
            this.lblSRNo.Text = "&SR/CR No:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.treeView1);
            this.tabPage2.Controls.Add(this.butSysInfoMachineRetrive);
            this.tabPage2.Controls.Add(this.butSysInfoMachineRemove);
            this.tabPage2.Controls.Add(this.butSysInfoMachineAdd);
            this.tabPage2.Controls.Add(this.tabControlSysInfo);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(983, 721);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "System Information";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(3, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 16);
            this.label9.TabIndex = 77;
            this.label9.Text = "Machines";
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.LabelEdit = true;
            this.treeView1.Location = new System.Drawing.Point(1, 28);
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("Machine (Node in your Application topology)")});
            this.treeView1.Size = new System.Drawing.Size(978, 92);
            this.treeView1.TabIndex = 10;
            this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // butSysInfoMachineRetrive
            // 
            this.butSysInfoMachineRetrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.butSysInfoMachineRetrive.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butSysInfoMachineRetrive.Location = new System.Drawing.Point(804, 130);
            this.butSysInfoMachineRetrive.Name = "butSysInfoMachineRetrive";
            this.butSysInfoMachineRetrive.Size = new System.Drawing.Size(168, 36);
            this.butSysInfoMachineRetrive.TabIndex = 9;
            this.butSysInfoMachineRetrive.Text = "Retrieve Galleto Information";
            this.butSysInfoMachineRetrive.Click += new System.EventHandler(this.butSysInfoMachineRetrive_Click);
            // 
            // butSysInfoMachineRemove
            // 
            this.butSysInfoMachineRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butSysInfoMachineRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butSysInfoMachineRemove.Location = new System.Drawing.Point(949, 4);
            this.butSysInfoMachineRemove.Name = "butSysInfoMachineRemove";
            this.butSysInfoMachineRemove.Size = new System.Drawing.Size(30, 23);
            this.butSysInfoMachineRemove.TabIndex = 8;
            this.butSysInfoMachineRemove.Text = "-";
            this.butSysInfoMachineRemove.Click += new System.EventHandler(this.butSysInfoMachineRemove_Click);
            // 
            // butSysInfoMachineAdd
            // 
            this.butSysInfoMachineAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butSysInfoMachineAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butSysInfoMachineAdd.Location = new System.Drawing.Point(923, 4);
            this.butSysInfoMachineAdd.Name = "butSysInfoMachineAdd";
            this.butSysInfoMachineAdd.Size = new System.Drawing.Size(30, 23);
            this.butSysInfoMachineAdd.TabIndex = 7;
            this.butSysInfoMachineAdd.Text = "+";
            this.butSysInfoMachineAdd.Click += new System.EventHandler(this.butSysInfoMachineAdd_Click);
            // 
            // tabControlSysInfo
            // 
            this.tabControlSysInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlSysInfo.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlSysInfo.Controls.Add(this.tabPage4);
            this.tabControlSysInfo.Controls.Add(this.tabPage5);
            this.tabControlSysInfo.Controls.Add(this.tabPage1);
            this.tabControlSysInfo.Controls.Add(this.tabPage6);
            this.tabControlSysInfo.Controls.Add(this.tabPage7);
            this.tabControlSysInfo.Location = new System.Drawing.Point(2, 153);
            this.tabControlSysInfo.Name = "tabControlSysInfo";
            this.tabControlSysInfo.SelectedIndex = 0;
            this.tabControlSysInfo.Size = new System.Drawing.Size(976, 567);
            this.tabControlSysInfo.TabIndex = 1;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label2);
            this.tabPage4.Controls.Add(this.txtSysInfo);
            this.tabPage4.Controls.Add(this.txtUsage);
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Controls.Add(this.txtAddtionalInfo);
            this.tabPage4.Controls.Add(this.Label7);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(968, 538);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "System Information";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 16);
            this.label2.TabIndex = 79;
            this.label2.Text = "System Information:";
            // 
            // txtSysInfo
            // 
            this.txtSysInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSysInfo.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSysInfo.Location = new System.Drawing.Point(0, 143);
            this.txtSysInfo.MaxLength = 100000;
            this.txtSysInfo.Multiline = true;
            this.txtSysInfo.Name = "txtSysInfo";
            this.txtSysInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSysInfo.Size = new System.Drawing.Size(966, 393);
            this.txtSysInfo.TabIndex = 78;
            this.txtSysInfo.Text = "";
            this.txtSysInfo.WordWrap = false;
            this.txtSysInfo.TextChanged += new System.EventHandler(this.txtSysInfo_TextChanged);
            // 
            // txtUsage
            // 
            this.txtUsage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsage.Location = new System.Drawing.Point(0, 23);
            this.txtUsage.Name = "txtUsage";
            this.txtUsage.Size = new System.Drawing.Size(958, 20);
            this.txtUsage.TabIndex = 77;
            this.txtUsage.Text = "";
            this.txtUsage.TextChanged += new System.EventHandler(this.txtUsage_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(2, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(701, 16);
            this.label1.TabIndex = 76;
            this.label1.Text = @"Machine Usage (system role in application architecture. Example: GRNode, client node, InTouch node, InTouch Terminal server node etc.):";
            // 
            // txtAddtionalInfo
            // 
            this.txtAddtionalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddtionalInfo.Location = new System.Drawing.Point(0, 72);
            this.txtAddtionalInfo.Multiline = true;
            this.txtAddtionalInfo.Name = "txtAddtionalInfo";
            this.txtAddtionalInfo.Size = new System.Drawing.Size(959, 43);
            this.txtAddtionalInfo.TabIndex = 74;
            this.txtAddtionalInfo.Text = "";
            this.txtAddtionalInfo.TextChanged += new System.EventHandler(this.txtAddtionalInfo_TextChanged);
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label7.Location = new System.Drawing.Point(0, 56);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(158, 16);
            this.Label7.TabIndex = 75;
            this.Label7.Text = "Additional System Info (if any):";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.splitter1);
            this.tabPage5.Controls.Add(this.buttRegitryDelete);
            this.tabPage5.Controls.Add(this.buttRegitryAdd);
            this.tabPage5.Controls.Add(this.label6);
            this.tabPage5.Controls.Add(this.lvRegitry);
            this.tabPage5.Controls.Add(this.lvRegitryValues);
            this.tabPage5.Controls.Add(this.label5);
            this.tabPage5.Location = new System.Drawing.Point(4, 25);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(968, 538);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "Registry Information";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 538);
            this.splitter1.TabIndex = 98;
            this.splitter1.TabStop = false;
            // 
            // buttRegitryDelete
            // 
            this.buttRegitryDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttRegitryDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttRegitryDelete.Location = new System.Drawing.Point(942, 6);
            this.buttRegitryDelete.Name = "buttRegitryDelete";
            this.buttRegitryDelete.Size = new System.Drawing.Size(24, 17);
            this.buttRegitryDelete.TabIndex = 97;
            this.buttRegitryDelete.Text = "-";
            this.buttRegitryDelete.Click += new System.EventHandler(this.buttRegitryDelete_Click);
            // 
            // buttRegitryAdd
            // 
            this.buttRegitryAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttRegitryAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttRegitryAdd.Location = new System.Drawing.Point(917, 6);
            this.buttRegitryAdd.Name = "buttRegitryAdd";
            this.buttRegitryAdd.Size = new System.Drawing.Size(24, 17);
            this.buttRegitryAdd.TabIndex = 96;
            this.buttRegitryAdd.Text = "+";
            this.buttRegitryAdd.Click += new System.EventHandler(this.buttRegitryAdd_Click);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.Location = new System.Drawing.Point(0, 492);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(840, 37);
            this.label6.TabIndex = 91;
            this.label6.Text = "NOTE: Tool will retrieve information from following 2 regitry entries. If you want to get more regitry information, select \"+\" button and enter the full regitry key path.                                                       HKEY_LOCAL_MACHINE\\SOFTWARE\\Galleto                                                                                                          HKEY_LOCAL_MACHINE\\SOFTWARE\\ArchestrA";
            // 
            // lvRegitry
            // 
            this.lvRegitry.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader23});
            this.lvRegitry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvRegitry.FullRowSelect = true;
            this.lvRegitry.GridLines = true;
            this.lvRegitry.HideSelection = false;
            this.lvRegitry.LabelEdit = true;
            this.lvRegitry.Location = new System.Drawing.Point(0, 27);
            this.lvRegitry.Name = "lvRegitry";
            this.lvRegitry.Size = new System.Drawing.Size(509, 459);
            this.lvRegitry.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvRegitry.TabIndex = 90;
            this.lvRegitry.View = System.Windows.Forms.View.Details;
            this.lvRegitry.SelectedIndexChanged += new System.EventHandler(this.lvRegitry_SelectedIndexChanged_1);
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "Regitry Name";
            this.columnHeader23.Width = 598;
            // 
            // lvRegitryValues
            // 
            this.lvRegitryValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvRegitryValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader11});
            this.lvRegitryValues.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvRegitryValues.FullRowSelect = true;
            this.lvRegitryValues.GridLines = true;
            this.lvRegitryValues.LabelEdit = true;
            this.lvRegitryValues.Location = new System.Drawing.Point(515, 25);
            this.lvRegitryValues.MultiSelect = false;
            this.lvRegitryValues.Name = "lvRegitryValues";
            this.lvRegitryValues.Size = new System.Drawing.Size(452, 461);
            this.lvRegitryValues.TabIndex = 89;
            this.lvRegitryValues.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Name";
            this.columnHeader9.Width = 135;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Data";
            this.columnHeader11.Width = 208;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(0, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(170, 16);
            this.label5.TabIndex = 88;
            this.label5.Text = "Regitry Information Information:";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.buttProductDirDelete);
            this.tabPage1.Controls.Add(this.buttProductDirAdd);
            this.tabPage1.Controls.Add(this.lvProductDir);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.buttProductOtherDelete);
            this.tabPage1.Controls.Add(this.buttProductOtherAdd);
            this.tabPage1.Controls.Add(this.buttProductWWDelete);
            this.tabPage1.Controls.Add(this.buttProductWWAdd);
            this.tabPage1.Controls.Add(this.lvProductOther);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.lvProductWW);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(968, 538);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Product Information";
            // 
            // buttProductDirDelete
            // 
            this.buttProductDirDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttProductDirDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttProductDirDelete.Location = new System.Drawing.Point(941, 401);
            this.buttProductDirDelete.Name = "buttProductDirDelete";
            this.buttProductDirDelete.Size = new System.Drawing.Size(24, 17);
            this.buttProductDirDelete.TabIndex = 101;
            this.buttProductDirDelete.Text = "-";
            this.buttProductDirDelete.Click += new System.EventHandler(this.buttProductDirDelete_Click);
            // 
            // buttProductDirAdd
            // 
            this.buttProductDirAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttProductDirAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttProductDirAdd.Location = new System.Drawing.Point(915, 401);
            this.buttProductDirAdd.Name = "buttProductDirAdd";
            this.buttProductDirAdd.Size = new System.Drawing.Size(24, 17);
            this.buttProductDirAdd.TabIndex = 100;
            this.buttProductDirAdd.Text = "+";
            this.buttProductDirAdd.Click += new System.EventHandler(this.buttProductDirAdd_Click);
            // 
            // lvProductDir
            // 
            this.lvProductDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvProductDir.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10,
            this.columnHeader14});
            this.lvProductDir.ContextMenu = this.cmDirAnalysis_Dir;
            this.lvProductDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvProductDir.FullRowSelect = true;
            this.lvProductDir.GridLines = true;
            this.lvProductDir.HideSelection = false;
            this.lvProductDir.Location = new System.Drawing.Point(0, 418);
            this.lvProductDir.Name = "lvProductDir";
            this.lvProductDir.Size = new System.Drawing.Size(964, 121);
            this.lvProductDir.TabIndex = 99;
            this.lvProductDir.View = System.Windows.Forms.View.Details;
            this.lvProductDir.DoubleClick += new System.EventHandler(this.lvProductDir_DoubleClick);
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Directory";
            this.columnHeader10.Width = 509;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "File Details";
            this.columnHeader14.Width = 415;
            // 
            // cmDirAnalysis_Dir
            // 
            this.cmDirAnalysis_Dir.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miDirAnalysis_Dir_Add,
            this.miDirAnalysis_Dir_AddFromAll,
            this.menuItem12,
            this.cmiExportFileVersionInfo1});
            // 
            // miDirAnalysis_Dir_Add
            // 
            this.miDirAnalysis_Dir_Add.Index = 0;
            this.miDirAnalysis_Dir_Add.Text = "Add to directory analysis bucket";
            this.miDirAnalysis_Dir_Add.Click += new System.EventHandler(this.miDirAnalysis_Dir_Add_Click);
            // 
            // miDirAnalysis_Dir_AddFromAll
            // 
            this.miDirAnalysis_Dir_AddFromAll.Index = 1;
            this.miDirAnalysis_Dir_AddFromAll.Text = "Add similar products from all machines to directory analysis bucket";
            this.miDirAnalysis_Dir_AddFromAll.Click += new System.EventHandler(this.miDirAnalysis_Dir_AddFromAll_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 2;
            this.menuItem12.Text = "-";
            // 
            // cmiExportFileVersionInfo1
            // 
            this.cmiExportFileVersionInfo1.Index = 3;
            this.cmiExportFileVersionInfo1.Text = "Export file version information";
            this.cmiExportFileVersionInfo1.Click += new System.EventHandler(this.cmiExportFileVersionInfo1_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(0, 403);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(117, 16);
            this.label8.TabIndex = 98;
            this.label8.Text = "Directory Information:";
            // 
            // buttProductOtherDelete
            // 
            this.buttProductOtherDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttProductOtherDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttProductOtherDelete.Location = new System.Drawing.Point(941, 220);
            this.buttProductOtherDelete.Name = "buttProductOtherDelete";
            this.buttProductOtherDelete.Size = new System.Drawing.Size(24, 17);
            this.buttProductOtherDelete.TabIndex = 97;
            this.buttProductOtherDelete.Text = "-";
            this.buttProductOtherDelete.Click += new System.EventHandler(this.buttProductOtherDelete_Click);
            // 
            // buttProductOtherAdd
            // 
            this.buttProductOtherAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttProductOtherAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttProductOtherAdd.Location = new System.Drawing.Point(915, 220);
            this.buttProductOtherAdd.Name = "buttProductOtherAdd";
            this.buttProductOtherAdd.Size = new System.Drawing.Size(24, 17);
            this.buttProductOtherAdd.TabIndex = 96;
            this.buttProductOtherAdd.Text = "+";
            this.buttProductOtherAdd.Click += new System.EventHandler(this.buttProductOtherAdd_Click);
            // 
            // buttProductWWDelete
            // 
            this.buttProductWWDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttProductWWDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttProductWWDelete.Location = new System.Drawing.Point(936, 3);
            this.buttProductWWDelete.Name = "buttProductWWDelete";
            this.buttProductWWDelete.Size = new System.Drawing.Size(24, 17);
            this.buttProductWWDelete.TabIndex = 95;
            this.buttProductWWDelete.Text = "-";
            this.buttProductWWDelete.Click += new System.EventHandler(this.buttProductWWDelete_Click);
            // 
            // buttProductWWAdd
            // 
            this.buttProductWWAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttProductWWAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttProductWWAdd.Location = new System.Drawing.Point(911, 3);
            this.buttProductWWAdd.Name = "buttProductWWAdd";
            this.buttProductWWAdd.Size = new System.Drawing.Size(24, 17);
            this.buttProductWWAdd.TabIndex = 94;
            this.buttProductWWAdd.Text = "+";
            this.buttProductWWAdd.Click += new System.EventHandler(this.buttProductWWAdd_Click);
            // 
            // lvProductOther
            // 
            this.lvProductOther.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvProductOther.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader8});
            this.lvProductOther.ContextMenu = this.cmDirAnalysis_Other;
            this.lvProductOther.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvProductOther.FullRowSelect = true;
            this.lvProductOther.GridLines = true;
            this.lvProductOther.HideSelection = false;
            this.lvProductOther.Location = new System.Drawing.Point(0, 239);
            this.lvProductOther.Name = "lvProductOther";
            this.lvProductOther.Size = new System.Drawing.Size(964, 158);
            this.lvProductOther.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvProductOther.TabIndex = 88;
            this.lvProductOther.View = System.Windows.Forms.View.Details;
            this.lvProductOther.DockChanged += new System.EventHandler(this.lvProductOther_DockChanged);
            this.lvProductOther.DoubleClick += new System.EventHandler(this.lvProductOther_DoubleClick_1);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Product Name";
            this.columnHeader4.Width = 261;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Version";
            this.columnHeader5.Width = 93;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Install Location";
            this.columnHeader6.Width = 236;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "File Details";
            this.columnHeader8.Width = 395;
            // 
            // cmDirAnalysis_WW
            // 
            this.cmDirAnalysis_WW.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miDirAnalysis_WW_Add,
            this.miDirAnalysis_WW_AddFromAll,
            this.menuItem4,
            this.cmiExportFileVersionInfo2});
            // 
            // miDirAnalysis_WW_Add
            // 
            this.miDirAnalysis_WW_Add.Index = 0;
            this.miDirAnalysis_WW_Add.Text = "Add to directory analysis bucket";
            this.miDirAnalysis_WW_Add.Click += new System.EventHandler(this.miDirAnalysis_Add_Click);
            // 
            // miDirAnalysis_WW_AddFromAll
            // 
            this.miDirAnalysis_WW_AddFromAll.Index = 1;
            this.miDirAnalysis_WW_AddFromAll.Text = "Add similar products from all machines to directory analysis bucket";
            this.miDirAnalysis_WW_AddFromAll.Click += new System.EventHandler(this.miDirAnalysis_WW_AddFromAll_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.Text = "-";
            // 
            // cmiExportFileVersionInfo2
            // 
            this.cmiExportFileVersionInfo2.Index = 3;
            this.cmiExportFileVersionInfo2.Text = "Export file version information";
            this.cmiExportFileVersionInfo2.Click += new System.EventHandler(this.cmiExportFileVersionInfo2_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(0, 223);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 16);
            this.label4.TabIndex = 87;
            this.label4.Text = "Other Product Information:";
            // 
            // lvProductWW
            // 
            this.lvProductWW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvProductWW.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader1,
            this.ColumnHeader2,
            this.ColumnHeader3,
            this.columnHeader7});
            this.lvProductWW.ContextMenu = this.cmDirAnalysis_WW;
            this.lvProductWW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvProductWW.FullRowSelect = true;
            this.lvProductWW.GridLines = true;
            this.lvProductWW.HideSelection = false;
            this.lvProductWW.Location = new System.Drawing.Point(0, 23);
            this.lvProductWW.Name = "lvProductWW";
            this.lvProductWW.Size = new System.Drawing.Size(963, 194);
            this.lvProductWW.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvProductWW.TabIndex = 86;
            this.lvProductWW.View = System.Windows.Forms.View.Details;
            this.lvProductWW.DoubleClick += new System.EventHandler(this.lvProductWW_DoubleClick_1);
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Text = "Product Name";
            this.ColumnHeader1.Width = 260;
            // 
            // ColumnHeader2
            // 
            this.ColumnHeader2.Text = "Version";
            this.ColumnHeader2.Width = 91;
            // 
            // ColumnHeader3
            // 
            this.ColumnHeader3.Text = "Install Location";
            this.ColumnHeader3.Width = 238;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "File Details";
            this.columnHeader7.Width = 396;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(0, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(124, 16);
            this.label3.TabIndex = 85;
            this.label3.Text = "Galleto Products:";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.label10);
            this.tabPage6.Controls.Add(this.txtLoggerInfo);
            this.tabPage6.Location = new System.Drawing.Point(4, 25);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(968, 538);
            this.tabPage6.TabIndex = 3;
            this.tabPage6.Text = "Logger Information";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(0, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(734, 16);
            this.label10.TabIndex = 86;
            this.label10.Text = @"Log file: (NOTE: Tool will show only first 1000 lines of log information here, remaining information will be available in ""LogInfo.txt"" file on root drive.";
            // 
            // txtLoggerInfo
            // 
            this.txtLoggerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLoggerInfo.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoggerInfo.Location = new System.Drawing.Point(0, 30);
            this.txtLoggerInfo.MaxLength = 100000000;
            this.txtLoggerInfo.Multiline = true;
            this.txtLoggerInfo.Name = "txtLoggerInfo";
            this.txtLoggerInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLoggerInfo.Size = new System.Drawing.Size(968, 501);
            this.txtLoggerInfo.TabIndex = 79;
            this.txtLoggerInfo.Text = "";
            this.txtLoggerInfo.WordWrap = false;
            this.txtLoggerInfo.TextChanged += new System.EventHandler(this.txtLoggerInfo_TextChanged);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.txtEventSecurity);
            this.tabPage7.Controls.Add(this.txtEventSystem);
            this.tabPage7.Controls.Add(this.txtEventApplication);
            this.tabPage7.Controls.Add(this.label13);
            this.tabPage7.Controls.Add(this.label12);
            this.tabPage7.Controls.Add(this.label11);
            this.tabPage7.Location = new System.Drawing.Point(4, 25);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(968, 538);
            this.tabPage7.TabIndex = 4;
            this.tabPage7.Text = "Windows Events";
            // 
            // txtEventSecurity
            // 
            this.txtEventSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEventSecurity.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.txtEventSecurity.Location = new System.Drawing.Point(0, 390);
            this.txtEventSecurity.Multiline = true;
            this.txtEventSecurity.Name = "txtEventSecurity";
            this.txtEventSecurity.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtEventSecurity.Size = new System.Drawing.Size(962, 144);
            this.txtEventSecurity.TabIndex = 96;
            this.txtEventSecurity.Text = "";
            this.txtEventSecurity.WordWrap = false;
            this.txtEventSecurity.TextChanged += new System.EventHandler(this.txtEventSecurity_TextChanged);
            // 
            // txtEventSystem
            // 
            this.txtEventSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEventSystem.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.txtEventSystem.Location = new System.Drawing.Point(0, 206);
            this.txtEventSystem.Multiline = true;
            this.txtEventSystem.Name = "txtEventSystem";
            this.txtEventSystem.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtEventSystem.Size = new System.Drawing.Size(962, 160);
            this.txtEventSystem.TabIndex = 95;
            this.txtEventSystem.Text = "";
            this.txtEventSystem.WordWrap = false;
            this.txtEventSystem.TextChanged += new System.EventHandler(this.txtEventSystem_TextChanged);
            // 
            // txtEventApplication
            // 
            this.txtEventApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEventApplication.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.txtEventApplication.Location = new System.Drawing.Point(0, 23);
            this.txtEventApplication.Multiline = true;
            this.txtEventApplication.Name = "txtEventApplication";
            this.txtEventApplication.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtEventApplication.Size = new System.Drawing.Size(962, 157);
            this.txtEventApplication.TabIndex = 93;
            this.txtEventApplication.Text = "";
            this.txtEventApplication.WordWrap = false;
            this.txtEventApplication.TextChanged += new System.EventHandler(this.txtEventApplication_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(0, 375);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 16);
            this.label13.TabIndex = 92;
            this.label13.Text = "Security:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(0, 190);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 16);
            this.label12.TabIndex = 90;
            this.label12.Text = "System:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(0, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(66, 16);
            this.label11.TabIndex = 88;
            this.label11.Text = "Application:";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageQuetioners);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.ItemSize = new System.Drawing.Size(63, 18);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(991, 747);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.txtNotes);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(983, 721);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Notes";
            // 
            // txtNotes
            // 
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Location = new System.Drawing.Point(0, 0);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(983, 721);
            this.txtNotes.TabIndex = 0;
            this.txtNotes.TabStop = false;
            this.txtNotes.Text = "";
            this.txtNotes.TextChanged += new System.EventHandler(this.txtNotes_TextChanged);
            // 
            // cmDirAnalysis_Other
            // 
            this.cmDirAnalysis_Other.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miDirAnalysis_Other_Add,
            this.miDirAnalysis_Other_AddFromAll,
            this.menuItem10,
            this.cmiExportFileVersionInfo3});
            // 
            // miDirAnalysis_Other_Add
            // 
            this.miDirAnalysis_Other_Add.Index = 0;
            this.miDirAnalysis_Other_Add.Text = "Add to directory analysis bucket";
            this.miDirAnalysis_Other_Add.Click += new System.EventHandler(this.miDirAnalysis_Other_Add_Click);
            // 
            // miDirAnalysis_Other_AddFromAll
            // 
            this.miDirAnalysis_Other_AddFromAll.Index = 1;
            this.miDirAnalysis_Other_AddFromAll.Text = "Add similar products from all machines to directory analysis bucket";
            this.miDirAnalysis_Other_AddFromAll.Click += new System.EventHandler(this.miDirAnalysis_Other_AddFromAll_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 2;
            this.menuItem10.Text = "-";
            // 
            // cmiExportFileVersionInfo3
            // 
            this.cmiExportFileVersionInfo3.Index = 3;
            this.cmiExportFileVersionInfo3.Text = "Export file version information";
            this.cmiExportFileVersionInfo3.Click += new System.EventHandler(this.cmiExportFileVersionInfo3_Click);
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "Product Name";
            this.columnHeader17.Width = 260;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "Version";
            this.columnHeader18.Width = 91;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "Install Location";
            this.columnHeader19.Width = 238;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "File Details";
            this.columnHeader20.Width = 396;
            // 
            // frmParent
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScale = false;
            this.ClientSize = new System.Drawing.Size(991, 747);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "frmParent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Galleto Technical Support Info Tool";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmParent_Closing);
            this.Load += new System.EventHandler(this.frmParent_Load);
            this.tabPageQuetioners.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabControlSysInfo.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Form Load/ File related methods
        /// <summary>
        /// Form load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmParent_Load(object sender, System.EventArgs e)
        {
            //See if program is in Admin mode or User mode
            if (System.IO.File.Exists(Application.StartupPath + "\\ADMINMODE.MODE") == true)
            {
                // Admin mode is chosen only by whether a marker file exists next to the
                // executable. Its contents are never read.
                m_OperatorMode = "ADMIN";
            }
            else
            {
                // User mode disables clearing the whole questionnaire. LoadQuestionsEx also hides
                // the per-question delete icons in this mode.
                miQuestiones_Clear.Enabled = false;
                m_OperatorMode = "USER";
            }

            //Initialize some variables
            m_retrieveOptions.bIsAppServerUserInfo = true;
            // By default every kind of information is retrieved from the local machine.
            m_retrieveOptions.bIsLocalMachine = true;
            m_retrieveOptions.bIsLoggerInfo = true;
            m_retrieveOptions.bIsLoggerInfoDuration = true;
            m_retrieveOptions.bIsProductInfoDir = true;
            m_retrieveOptions.bIsProductInfoOther = true;
            m_retrieveOptions.bIsProductInfoWW = true;
            m_retrieveOptions.bIsRegitryInfo = true;
            m_retrieveOptions.bIsSysInfo = true;
            // The logger window ends now and starts one hour earlier. For example, an end of 10:00
            // gives a start of 09:00.
            m_retrieveOptions.iLoggerInfoDuration = 1;
            m_retrieveOptions.dtLoggerInfoEnd = System.DateTime.Now;
            TimeSpan hourSpan = new TimeSpan(1, 0, 0);
            m_retrieveOptions.dtLoggerInfoStart = m_retrieveOptions.dtLoggerInfoEnd.Subtract(hourSpan);

            // The fixed event window uses the same one-hour span. The last-entries count defaults
            // to 200.
            m_retrieveOptions.dtEvents_FixeTimeEnd = System.DateTime.Now;
            m_retrieveOptions.dtEvents_FixeTimeStart = m_retrieveOptions.dtEvents_FixeTimeEnd.Subtract(hourSpan);
            m_retrieveOptions.iEvents_Duration_Count = 1;
            m_retrieveOptions.iEvents_LastEntried_Count = 200;
            m_retrieveOptions.bIsEvents = true;
            m_retrieveOptions.bIsEvents_LastEntried = true;

            //Create new file
            NewFile();
            // The trailing asterisk marks the caption of an unsaved new document.
            this.Text = m_ApplicationTitle + " - NewFile.XML*";
        }

        /// <summary>
        /// Create new file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuitem_FileNew_Click(object sender, System.EventArgs e)
        {
            // The prompt only appears when there are unsaved changes; otherwise the current
            // document is replaced silently.
            if (m_SaveRequired)
            {
                if (MessageBox.Show("Changes will be lost if you create a NEW file without saving your current information. \r\nDo you still want to create a new file?",
                    m_ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            NewFile();
        }

        /// <summary>
        /// Open file 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuitem_FileOpen_Click(object sender, System.EventArgs e)
        {
            // Same guard as New: answering No leaves the current document untouched.
            if (m_SaveRequired)
            {
                if (MessageBox.Show("If you open the file without saving, you will losse your changes. \r\n Are you still want to Open the file?",
                    m_ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            OpenFileDialog Opendlg = new OpenFileDialog();
            Opendlg.Filter = "XML Files (*.XML)|*.XML";
            Opendlg.FilterIndex = 1;
            Opendlg.RestoreDirectory = true;
            if (Opendlg.ShowDialog() == DialogResult.OK)
            {
                // Setting this before clearing makes the per-machine text handlers and
                // BeforeSelect skip their writes while the old data is removed and the new data
                // arrives.
                m_OpeningFile = true;
                m_FileName = Opendlg.FileName;
                Opendlg.Dispose();
                m_Mode = "OPEN";
                ClearInformation();
                // The worker runs LoadInformation. ShowDialog blocks this handler but keeps
                // messages pumping, so the worker's Invoke calls can run. The dialog returns when
                // ThreadStopped closes it.
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(LoadInformation));
                thread.Priority = System.Threading.ThreadPriority.BelowNormal;
                thread.Start();

                m_fWait = new frmWait();
                m_fWait.ShowDialog();
                // The wait dialog has closed, so the worker has finished its work.
                m_OpeningFile = false;
                // LoadInformation clears m_Mode when LoadFileFromXML returns false, so the window
                // falls back to a fresh new document.
                if (m_Mode == "")
                {
                    MessageBox.Show("Error opening the file, file may be not in correct format");
                    NewFile();
                }
                else
                {
                    this.Text = m_ApplicationTitle + " - (" + m_FileName + ")";
                    // Loading sets txtSRNo, txtSRDetails and txtNotes, whose handlers mark the
                    // file as changed. Resetting here makes a freshly opened file count as
                    // unchanged.
                    m_SaveRequired = false;
                    // The bucket holds products of the previous document, so it is emptied.
                    m_objDirAnalysis.ClearBucket();
                }
            }
            else
            {
                Opendlg.Dispose();
            }
        }

        /// <summary>
        /// Clera all information and create new file
        /// </summary>
        private void NewFile()
        {
            // Resets everything, then builds one local-machine node and the default questionnaire
            // from Default.WWQUE next to the executable. A missing questionnaire file leaves the
            // page empty.
            ClearInformation();
            m_Mode = "NEW";
            // The node is named after the local computer and OS, selected, and put into label
            // editing.
            AddNewMachine(false, "");
            LoadQuestions(System.Windows.Forms.Application.StartupPath + "\\Default.WWQUE");
            tabPageQuetioners.Height = tabPageQuetioners.Height + 100;
            this.Text = m_ApplicationTitle + " - NewFile.XML*";
            // LoadQuestionsEx and the cleared text boxes mark the file as changed, so this reset
            // must come last for a new document to start clean.
            m_SaveRequired = false;
            m_objDirAnalysis.ClearBucket();
        }

        /// <summary>
        /// Save file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuitem_FileSave_Click(object sender, System.EventArgs e)
        {
            // A document never saved asks for a path. The suggested name uses the case number:
            // "123" gives "SR123_Info.XML". Cancel aborts the save.
            if (m_Mode == "NEW")
            {
                SaveFileDialog Savedlg = new SaveFileDialog();
                Savedlg.FileName = "SR" + txtSRNo.Text + "_Info.XML";
                Savedlg.Filter = "XML Files (*.XML)|*.XML";
                Savedlg.FilterIndex = 1;
                Savedlg.RestoreDirectory = true;
                Savedlg.DefaultExt = "*.XML";
                if (Savedlg.ShowDialog() == DialogResult.OK)
                {
                    m_FileName = Savedlg.FileName;
                    Savedlg.Dispose();
                }
                else
                {
                    Savedlg.Dispose();
                    return;
                }
            }
            else
            {
                //Take backup
                try
                {
                    // Before overwriting, the current file is copied to a ".Bak" file. The old
                    // backup is deleted first because File.Copy without overwrite throws when the
                    // target exists. Any failure only skips the backup.
                    if (File.Exists(m_FileName + ".Bak") == true)
                    {
                        File.Delete(m_FileName + ".Bak");
                    }
                    File.Copy(m_FileName, m_FileName + ".Bak");
                }
                catch
                {
                    //just continue
                }

                Thread.Sleep(500);
            }

            //Save questioners string
            SaveQuetioners();
            // Typed answers and edited node labels are copied into their objects on the window
            // thread, so the worker writes the current values.
            SaveMachineNames();

            // SaveInformation writes the file on a worker thread, and the modal wait dialog blocks
            // until ThreadStopped closes it.
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(SaveInformation));
            thread.Priority = System.Threading.ThreadPriority.BelowNormal;
            thread.Start();
            System.Threading.Thread.Sleep(100);

            m_fWait = new frmWait();
            m_fWait.ShowDialog();

            // Only SaveInformation's catch leaves the flag true at this point, so true means the
            // write failed and the caption is kept.
            if (m_SaveRequired)
            {
                MessageBox.Show("Error saving the file, it may be read-only or in use", m_ApplicationTitle);
                return;
            }
            // After a successful save the caption shows the path without the unsaved marker.
            this.Text = m_ApplicationTitle + " - (" + m_FileName + ")";
        }

        /// <summary>
        /// Worker-thread body of Save. Success switches to OPEN mode, so later saves reuse
        /// m_FileName and take a backup instead of asking. Either way the wait dialog is closed.
        /// </summary>
        private void SaveInformation()
        {
            //Save information to file
            try
            {
                SaveFileToXML(m_FileName);
                m_Mode = "OPEN"; // ony one time we should go to NEW mode only, After save file should go in OPEN mode
                m_SaveRequired = false;
            }
            catch (Exception)
            {
                // A file that cannot be written leaves the changes unsaved; menuitem_FileSave_Click
                // says so once the wait dialog is closed.
                m_SaveRequired = true;
            }
            // Closing the dialog must happen on the window thread that created it, hence Invoke.
            this.Invoke(new Del_ThreadStopped(ThreadStopped));
        }

        /// <summary>
        /// Copy the edited node names into the machine information objects
        /// </summary>
        private void SaveMachineNames()
        {
            // Editing a node label only changes the node text, and the object keeps its old name
            // until this runs. Save, the report, directory analysis and Import call it first.
            // Every child of the root must carry an AllMachineInformation Tag.
            AllMachineInformation objMachineInfo;
            foreach (TreeNode node in treeView1.Nodes[0].Nodes)
            {
                objMachineInfo = (AllMachineInformation)node.Tag;
                objMachineInfo.m_MachineName = node.Text;
            }
        }

        /// <summary>
        /// Load inoformation
        /// </summary>
        private void LoadInformation()
        {
            // Invokes go through the form, whose window always exists: Mono runs an Invoke on a
            // control without a window (txtUsage before its tab is shown) on the calling thread.
            //Load actual file
            if (LoadFileFromXML(m_FileName) == false)
            {
                // Failure clears the mode and path, which the Open handler reads once the dialog
                // closes.
                m_Mode = "";
                m_FileName = "";
                this.Invoke(new Del_ThreadStopped(ThreadStopped));
                return;
            }

            m_ShowAllNodesInProgress = true;
            // The tree nodes and question controls are created on the window thread. Invoke
            // returns after DisplayInformationAfterLoadFile has run.
            this.Invoke(new Del_DisplayInformationAfterLoadFile(DisplayInformationAfterLoadFile));

            while (m_ShowAllNodesInProgress == true)
            {
                System.Threading.Thread.Sleep(100);
            }
            // Returns control to menuitem_FileOpen_Click by closing the wait dialog.
            this.Invoke(new Del_ThreadStopped(ThreadStopped));
        }

        /// <summary>
        /// Target of Del_SetText, used by LoadFileFromXML to set a control's text on the window
        /// thread.
        /// </summary>
        private void SetText(Control ctlText, string strText)
        {
            ctlText.Text = strText;
        }

        /// <summary>
        /// Builds one child node per machine in collection order, with the object as its Tag, then
        /// recreates the question controls. Used after Open and after Import.
        /// </summary>
        private void DisplayInformationAfterLoadFile()
        {
            TreeNode NewNode;
            foreach (AllMachineInformation objMachineInfo in m_AllMachineInfoCollection)
            {

                NewNode = treeView1.Nodes[0].Nodes.Add(objMachineInfo.m_MachineName);
                NewNode.Tag = objMachineInfo;
            }

            // A file without machines still gets one local-machine node, so there is always a node
            // to select.
            if (treeView1.Nodes[0].Nodes.Count <= 0)
            {
                AddNewMachine(false, "");
            }
            // Selecting the first machine fires AfterSelect, which fills the tabs. While opening,
            // BeforeSelect copies nothing because DoesChangeAllowed is false.
            treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0];

            treeView1.ExpandAll();
            // Question controls are recreated from the loaded entries at the current
            // m_LastQuestionTopPos, which the callers reset first.
            DisplayQuestioners();
            m_ShowAllNodesInProgress = false;
        }

        /// <summary>
        /// Each loaded entry is passed as objNew, so LoadQuestionsEx attaches new controls to it
        /// instead of appending a duplicate. The stored answer is put back into the controls.
        /// </summary>
        private void DisplayQuestioners()
        {
            foreach (Questioners objQuestioner in m_QuestionsCollection)
            {
                this.LoadQuestionsEx(objQuestioner.m_Type, objQuestioner.m_Question, objQuestioner.m_MultilineHeight, objQuestioner.m_Answer, objQuestioner);
            }
        }

        /// <summary>
        /// Clear all information
        /// </summary>
        private void ClearInformation()
        {
            // Resets the document without touching m_Mode or m_SaveRequired; callers set those
            // afterwards.
            txtSRNo.Text = "";
            txtSRDetails.Text = "";
            // Placeholder text. It counts as real notes and is saved unless the user changes it.
            txtNotes.Text = "<Enter any notes here>";
            //remove all nodes, except the primary
            treeView1.Nodes[0].Nodes.Clear();
            // The controls must be removed before the collection is cleared, because
            // ClearAllQuestionControls finds them through the collection.
            ClearAllQuestionControls();
            m_QuestionsCollection.Clear();
            ClearInformationEx();

            m_AllMachineInfoCollection.Clear();
            // The next question starts directly below the summary box.
            m_LastQuestionTopPos = txtSRDetails.Top + txtSRDetails.Height;
            // Callers set the final caption after this.
            this.Text = m_ApplicationTitle;
        }

        /// <summary>
        /// Empties the per-machine display only, and is also used when the root node is selected.
        /// The text assignments fire handlers, but those skip because DoesChangeAllowed is false
        /// then.
        /// </summary>
        private void ClearInformationEx()
        {
            txtUsage.Text = "";
            txtAddtionalInfo.Text = "";
            txtSysInfo.Text = "";
            txtLoggerInfo.Text = "";
            txtEventApplication.Text = "";
            txtEventSystem.Text = "";
            txtEventSecurity.Text = "";
            lvProductWW.Items.Clear();
            lvProductOther.Items.Clear();
            lvProductDir.Items.Clear();
            lvRegitry.Items.Clear();
            lvRegitryValues.Items.Clear();
        }

        private void ClearAllQuestionControls()
        {
            // Removes the controls from the page but keeps the entries. Each control is
            // null-checked because a LABEL entry has no secondary control.
            foreach (Questioners objQuestioner in m_QuestionsCollection)
            {
                if (objQuestioner.m_ControlPrimary != null)
                {
                    tabPageQuetioners.Controls.Remove(objQuestioner.m_ControlPrimary);
                }
                if (objQuestioner.m_ControlSecondary != null)
                {
                    tabPageQuetioners.Controls.Remove(objQuestioner.m_ControlSecondary);
                }
                if (objQuestioner.m_DeleteControl != null)
                {
                    tabPageQuetioners.Controls.Remove(objQuestioner.m_DeleteControl);
                }
            }
        }

        /// <summary>
        /// Appends a new machine object and its node. An empty name gives "Machine:&lt;computer
        /// name&gt; (&lt;OS info&gt;)", stored in both the node and the object. A given name is
        /// only put on the node until SaveMachineNames copies it. With IsOpenFile false the node is
        /// selected and opened for renaming.
        /// </summary>
        private AllMachineInformation AddNewMachine(bool IsOpenFile, string machieName)
        {
            //machie information object
            AllMachineInformation objMachineInfo = new AllMachineInformation();
            m_AllMachineInfoCollection.Add(objMachineInfo);

            //Create node
            TreeNode NewNode;
            if (machieName == "")
            {
                string sMachine = "Machine:" + System.Environment.MachineName + " (" + SystemInformation.GetCurrentOSInfo() + ")";
                NewNode = this.treeView1.Nodes[0].Nodes.Add(sMachine);
                objMachineInfo.m_MachineName = sMachine;
            }
            else
            {
                NewNode = this.treeView1.Nodes[0].Nodes.Add(machieName);
            }

            NewNode.Tag = objMachineInfo;
            if (IsOpenFile == false)
            {
                treeView1.ExpandAll();
                treeView1.SelectedNode = NewNode;
                // Starting the label edit lets the user rename the machine at once; the change
                // reaches the object through SaveMachineNames.
                NewNode.BeginEdit();
            }
            return objMachineInfo;
        }
        #endregion

        #region System Information controls
        /// <summary>
        /// New item is selected. Display its corresponding information
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Runs after BeforeSelect has saved the previous node's text boxes.
            ShowSelectedNodeInformation();
        }

        /// <summary>
        /// Three cases: no selection disables the tabs and retrieve button; the root clears the
        /// display and disables them; a machine node fills every tab from its object.
        /// </summary>
        private void ShowSelectedNodeInformation()
        {
            //Ignoe if selected node is NULL
            if (treeView1.SelectedNode == null)
            {
                tabControlSysInfo.Enabled = false;
                butSysInfoMachineRetrive.Enabled = false;
                return;
            }
            if (treeView1.SelectedNode.Parent == null)
            {
                ClearInformationEx();
                butSysInfoMachineRetrive.Enabled = false;
                tabControlSysInfo.Enabled = false;
                return;
            }

            // Guards the TextChanged handlers while the boxes are filled, so loading does not
            // count as an edit.
            m_LoadingNodeInfo = true;
            butSysInfoMachineRetrive.Enabled = true;
            tabControlSysInfo.Enabled = true;

            //Retrive Index
            AllMachineInformation objMachineInfo = (AllMachineInformation)treeView1.SelectedNode.Tag;
            txtUsage.Text = objMachineInfo.m_Usage;
            txtAddtionalInfo.Text = objMachineInfo.m_AddtionalInfo;
            txtSysInfo.Text = objMachineInfo.m_SystemInfo;
            txtLoggerInfo.Text = objMachineInfo.m_LoggerInfo;
            txtEventApplication.Text = objMachineInfo.m_EventsApplicationInfo;
            txtEventSystem.Text = objMachineInfo.m_EventsSystemInfo;
            txtEventSecurity.Text = objMachineInfo.m_EventsSecurityInfo;

            // The product and registry lists are rebuilt from the selected object each time.
            SysInfoDisplayAllProductInformation(ref objMachineInfo.m_arrProducts);
            SysInfoDisplayAllRegitryInformation(ref objMachineInfo.m_objRegInfo);
            m_LoadingNodeInfo = false;
        }

        /// <summary>
        /// Copies the text boxes into the object of the node being left, before the selection
        /// changes. It is skipped while opening or when the current selection is the root or
        /// nothing. The selection is never cancelled here.
        /// </summary>
        private void treeView1_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            if (DoesChangeAllowed() == false)
            {
                return;
            }

            AllMachineInformation objMachineInfo = (AllMachineInformation)treeView1.SelectedNode.Tag;
            objMachineInfo.m_Usage = txtUsage.Text;
            objMachineInfo.m_AddtionalInfo = txtAddtionalInfo.Text;
            objMachineInfo.m_SystemInfo = txtSysInfo.Text;
            objMachineInfo.m_LoggerInfo = txtLoggerInfo.Text;
            objMachineInfo.m_EventsApplicationInfo = txtEventApplication.Text;
            objMachineInfo.m_EventsSystemInfo = txtEventSystem.Text;
            objMachineInfo.m_EventsSecurityInfo = txtEventSecurity.Text;
        }

        /// <summary>
        /// Double click on product item. If item has file details then display otherwsie update file details of that product
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvProductWW_DoubleClick_1(object sender, System.EventArgs e)
        {
            if (lvProductWW.SelectedItems.Count <= 0)
            {
                return;
            }

            // The number is the product type: 1 for Galleto products, 2 for other products, 3 for
            // directories. These match Product.m_ProductType.
            SysInfoModifyProductDetails(lvProductWW.SelectedItems[0], 1);
        }

        private void lvProductOther_DoubleClick_1(object sender, System.EventArgs e)
        {
            if (lvProductOther.SelectedItems.Count <= 0)
            {
                return;
            }
            // Type 2 marks the other-products list.
            SysInfoModifyProductDetails(lvProductOther.SelectedItems[0], 2);
        }

        /// <summary>
        /// Shows the name/data pairs of the first selected key in the right-hand list. Nothing
        /// happens while a file is opening or when nothing is selected.
        /// </summary>
        private void lvRegitry_SelectedIndexChanged_1(object sender, System.EventArgs e)
        {
            if (m_OpeningFile == true)
            {
                return;
            }

            if (lvRegitry.SelectedItems.Count <= 0)
            {
                return;
            }
            ListViewItem selecteditem = lvRegitry.SelectedItems[0];
            // Each list item's Tag is its RegitryValues, set by
            // SysInfoDisplayAllRegitryInformation.
            RegitryValues objRegVal = (RegitryValues)selecteditem.Tag;
            lvRegitryValues.Items.Clear();
            foreach (string val in objRegVal.m_Values)
            {
                // Registry values are stored as "name%data", as written when retrieved: split at
                // the first '%' only, the data may hold more. An entry without '%' shows with an
                // empty data column.
                string[] arrDetails = val.Split(new char[] { '%' }, 2);
                if (arrDetails.Length <= 0)
                {
                    continue;
                }
                ListViewItem litem = lvRegitryValues.Items.Add(arrDetails[0]);
                if (arrDetails.Length > 1)
                {
                    litem.SubItems.Add(arrDetails[1]);
                }
            }
        }
        #endregion

        #region Questionaries Controls

        private void miQuestiones_Add_Click(object sender, System.EventArgs e)
        {
            // The dialog supplies the type, question text and height. The new question goes at
            // m_LastQuestionTopPos with an empty answer, and objNew null makes LoadQuestionsEx
            // create a new entry.
            frmManualQuestion objForm = new frmManualQuestion();
            if (objForm.ShowDialog() == DialogResult.OK)
            {
                LoadQuestionsEx(objForm.GetQuestionType(), objForm.GetQuestion(), objForm.GetHeight(), "", null);
            }
            // The dialog is closed and disposed whatever the result.
            objForm.Close();
            objForm.Dispose();
        }

        private void miQuestiones_AddFromFile_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog Opendlg = new OpenFileDialog();
            // Picking a file appends its questions to the current questionnaire rather than
            // replacing it.
            Opendlg.Filter = "Galleto TS Info Tool Questionnaire Files (*.WWQUE)|*.WWQUE";
            Opendlg.FilterIndex = 1;
            Opendlg.RestoreDirectory = true;
            if (Opendlg.ShowDialog() == DialogResult.OK)
            {
                LoadQuestions(Opendlg.FileName);
            }
            Opendlg.Dispose();
        }

        private void miQuestiones_ExportAll_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog Savedlg = new SaveFileDialog();
            Savedlg.FileName = "WWInfoToolQuestionnaire.WWQUE";
            if (Savedlg.ShowDialog() == DialogResult.OK)
            {
                // Writes one line per question: "TYPE#Question", plus "#Height" when a height is
                // set. For example: "MULTILINETEXTBOX#Describe the issue#3". Answers are not
                // exported. This is the format LoadQuestions reads.
                string sContents = "";
                StreamWriter writer;
                foreach (Questioners objQue in m_QuestionsCollection)
                {
                    sContents = sContents + objQue.m_Type + "#" + objQue.m_Question;
                    if (objQue.m_MultilineHeight != "")
                    {
                        sContents = sContents + "#" + objQue.m_MultilineHeight;
                    }
                    sContents = sContents + "\r\n";
                }
                // The StreamWriter overwrites any existing file (append is false).
                writer = new StreamWriter(Savedlg.FileName, false);
                // Write the string to the file.
                writer.Write(sContents);
                writer.Flush();
                writer.Close();
            }
            Savedlg.Dispose();
        }

        private void LoadQuestions(string fileName)
        {
            // A missing file is ignored silently, which also covers an absent default
            // questionnaire.
            if (File.Exists(fileName) == false)
            {
                return;
            }

            StreamReader reader = new StreamReader(fileName);
            while (reader.Peek() != -1)
            {
                string strQuestion = reader.ReadLine();
                // Each line is split at '#'. Lines with fewer than two fields are skipped, the
                // first field is upper-cased as the type, and a third field is the height. For
                // example, "textbox#Version?" gives type TEXTBOX, question "Version?", no height.
                string[] arr = strQuestion.Split(new char[] { '#' });
                if (arr.Length >= 2)
                {
                    if (arr.Length > 2)
                    {
                        LoadQuestionsEx(arr[0].ToUpper(), arr[1], arr[2], "", null);
                    }
                    else
                    {
                        LoadQuestionsEx(arr[0].ToUpper(), arr[1], "", "", null);
                    }
                }
            }
            reader.Close();
            // After all lines are added, every question is re-laid out from the top of the page.
            ArrangeQuestions();
        }

        /// <summary>
        /// Creates the controls for one question at m_LastQuestionTopPos and moves that position
        /// down. objNew null appends a new entry; otherwise the given entry receives the controls.
        /// Any call marks the file as changed.
        /// </summary>
        private void LoadQuestionsEx(string type, string sQuestion, string sHeight, string strValue, Questioners objNew)
        {
            //basic 4 objects
            Label lb = null;
            TextBox txt = null;
            CheckBox chk = null;
            PictureBox pcture = null;

            int iControlsLeftPos = 20;

            //For all common items
            if (type.ToUpper() == "LABEL" || type.ToUpper() == "TEXTBOX" || type.ToUpper() == "MULTILINETEXTBOX" || type.ToUpper() == "CHECKBOX")
            {
                // A 5-pixel gap separates a question from the one above.
                m_LastQuestionTopPos = m_LastQuestionTopPos + 5;
                lb = new Label();
                lb.Left = iControlsLeftPos;
                lb.Top = m_LastQuestionTopPos;
                lb.Text = sQuestion;
                lb.AutoSize = true;
                lb.Visible = true;
                tabPageQuetioners.Controls.Add(lb);

                //Add "DELETE" button
                pcture = new PictureBox();
                // The delete icon copies the hidden picTemp template and sits at the left edge
                // beside the label. Its Tag is set by Add/UpdateQuestionersObject so picTemp_Click
                // can find the entry.
                pcture.Left = 0;
                pcture.Top = lb.Top;
                pcture.Width = picTemp.Width;
                pcture.Height = picTemp.Height;
                pcture.Image = picTemp.Image;
                pcture.SizeMode = PictureBoxSizeMode.StretchImage;

                // Only admin mode shows the delete icons.
                if (m_OperatorMode == "ADMIN")
                {
                    pcture.Visible = true;
                }
                else
                {
                    pcture.Visible = false;
                }

                pcture.Click += new EventHandler(this.picTemp_Click);

                
                tabPageQuetioners.Controls.Add(pcture);
            }

            // The switch matches the type exactly, so only upper-case type names get answer
            // controls and an entry.
            switch (type)
            {
                case "LABEL":
                    // A LABEL is a bold heading with no answer control.
                    m_LastQuestionTopPos = m_LastQuestionTopPos + lb.Height;
                    lb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, FontStyle.Bold);

                    if (objNew == null)
                    {
                        AddQuestionersObject(type, sQuestion, "", lb, null, pcture);
                    }
                    else
                    {
                        UpdateQuestionersObject(objNew, type, sQuestion, "", lb, null, pcture);
                    }
                    break;

                case "TEXTBOX":
                    //First add the question (lable)
                    m_LastQuestionTopPos = m_LastQuestionTopPos + lb.Height;

                    //Add answer (textbox)
                    txt = new TextBox();
                    txt.Left = iControlsLeftPos;
                    txt.Top = m_LastQuestionTopPos;
                    // The answer box is 50 pixels narrower than the page and anchored left and
                    // right, so it stretches with the page.
                    txt.Width = tabPageQuetioners.Width - 50;
                    txt.Visible = true;
                    txt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                    txt.Text = strValue;
                    txt.TextChanged += new EventHandler(this.QuestionModified);

                    m_LastQuestionTopPos = m_LastQuestionTopPos + txt.Height;
                    tabPageQuetioners.Controls.Add(txt);

                    if (objNew == null)
                    {
                        AddQuestionersObject(type, sQuestion, "", lb, txt, pcture);
                    }
                    else
                    {
                        UpdateQuestionersObject(objNew, type, sQuestion, "", lb, txt, pcture);
                    }
                    break;

                case "MULTILINETEXTBOX":
                    //First add the question (lable)
                    m_LastQuestionTopPos = m_LastQuestionTopPos + lb.Height;

                    //Add answer (textbox)
                    txt = new TextBox();
                    txt.Left = iControlsLeftPos;
                    txt.Top = m_LastQuestionTopPos;
                    txt.Width = tabPageQuetioners.Width - 50;
                    txt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    txt.Visible = true;
                    txt.Multiline = true;

                    txt.Text = strValue;
                    txt.ScrollBars = ScrollBars.Both;
                    txt.WordWrap = true;

                    txt.TextChanged += new EventHandler(this.QuestionModified);
                    // The height is a multiple of the single-line box height, with a minimum of 2.
                    // "3" gives three times the height; "", "abc" or "1" give 2. The corrected
                    // value is stored, so it is saved as "2".
                    int val = ConvertStringToInt(sHeight);
                    if (val < 2)
                    {
                        val = 2;
                    }
                    sHeight = val.ToString();
                    txt.Height = txt.Height * val;

                    tabPageQuetioners.Controls.Add(txt);
                    if (objNew == null)
                    {
                        AddQuestionersObject(type, sQuestion, sHeight, lb, txt, pcture);
                    }
                    else
                    {
                        UpdateQuestionersObject(objNew, type, sQuestion, sHeight, lb, txt, pcture);
                    }
                    m_LastQuestionTopPos = m_LastQuestionTopPos + txt.Height;
                    break;

                case "CHECKBOX":
                    chk = new CheckBox();
                    // The check box sits 5 pixels to the right of the label text and 3 pixels
                    // higher, to line up with it.
                    chk.Left = lb.Left + lb.Width + 5;
                    chk.Top = lb.Top - 3;
                    chk.Text = "";
                    chk.Visible = true;

                    // Only the exact text "True", which SaveQuetioners writes through
                    // bool.ToString, restores a checked box.
                    if (strValue == "True")
                    {
                        chk.Checked = true;
                    }

                    chk.CheckedChanged += new EventHandler(this.QuestionModified);

                    tabPageQuetioners.Controls.Add(chk);
                    m_LastQuestionTopPos = m_LastQuestionTopPos + lb.Height;

                    if (objNew == null)
                    {
                        AddQuestionersObject(type, sQuestion, "", lb, chk, pcture);
                    }
                    else
                    {
                        UpdateQuestionersObject(objNew, type, sQuestion, "", lb, chk, pcture);
                    }

                    break;
            }
            m_SaveRequired = true;
        }

        private int ConvertStringToInt(string val)
        {
            // Returns 0 for any input Convert.ToInt32 rejects, such as non-numeric or overflowing
            // text, so callers fall back to their minimum.
            int iRetVal = 0;
            try
            {
                iRetVal = Convert.ToInt32(val);
            }
            catch
            {
            }
            return iRetVal;
        }

        /// <summary>
        /// Shared TextChanged/CheckedChanged handler for every answer control.
        /// </summary>
        private void QuestionModified(object sender, System.EventArgs e)
        {
            m_SaveRequired = true;
        }

        /// <summary>
        /// Re-lays out every question from 5 pixels below the summary box, with 4 pixels between
        /// questions. For example, with txtSRDetails Top 31 and Height 34, the first label goes at
        /// 74. Every entry needs primary and delete controls, which LoadQuestionsEx gives.
        /// </summary>
        private void ArrangeQuestions()
        {
            int iControlsLeftPos = 20;

            m_LastQuestionTopPos = txtSRDetails.Top + txtSRDetails.Height + 5;
            foreach (Questioners objQue in m_QuestionsCollection)
            {
                m_LastQuestionTopPos = m_LastQuestionTopPos + 4;
                objQue.m_ControlPrimary.Left = iControlsLeftPos;
                objQue.m_ControlPrimary.Top = m_LastQuestionTopPos;
                // The label is sent behind the other controls, so the answer box, which starts 2
                // pixels up into the label, is drawn over it.
                objQue.m_ControlPrimary.SendToBack();

                //Add "Delete" button
                objQue.m_DeleteControl.Left = 0;
                objQue.m_DeleteControl.Top = m_LastQuestionTopPos;

                objQue.m_ControlPrimary.Visible = true;

                switch (objQue.m_Type)
                {
                    case "LABEL":
                        // A LABEL only advances by its own height.
                        m_LastQuestionTopPos += objQue.m_ControlPrimary.Height;
                        break;

                    case "TEXTBOX":
                    case "MULTILINETEXTBOX":
                        objQue.m_ControlSecondary.Left = iControlsLeftPos;
                        // The answer box starts 2 pixels above the label's bottom edge, and the
                        // next question starts after the box.
                        objQue.m_ControlSecondary.Top = objQue.m_ControlPrimary.Top + objQue.m_ControlPrimary.Height - 2;

                        m_LastQuestionTopPos = objQue.m_ControlSecondary.Top + objQue.m_ControlSecondary.Height;
                        break;

                    case "CHECKBOX":
                        // A check box keeps its place beside the label, so only the label height
                        // is added.
                        objQue.m_ControlSecondary.Left = objQue.m_ControlPrimary.Left + objQue.m_ControlPrimary.Width + 5;
                        objQue.m_ControlSecondary.Top = objQue.m_ControlPrimary.Top - 3;
                        m_LastQuestionTopPos += objQue.m_ControlPrimary.Height;
                        break;
                }
            }
        }


        /// <summary>
        /// Creates and appends a new entry. The delete icon's Tag points back to it, so clicking
        /// the icon finds the entry.
        /// </summary>
        private void AddQuestionersObject(string type, string question, string height, Control ctrlPrimary, Control ctrlSecondary, Control ctrlDeleteControl)
        {
            Questioners objNew = new Questioners();

            objNew.m_Question = question;
            objNew.m_Type = type;
            objNew.m_MultilineHeight = height;

            objNew.m_ControlPrimary = ctrlPrimary;
            objNew.m_ControlSecondary = ctrlSecondary;

            //Set "DELETE" control
            ctrlDeleteControl.Tag = objNew;
            objNew.m_DeleteControl = ctrlDeleteControl;

            m_QuestionsCollection.Add(objNew);
        }

        /// <summary>
        /// Used for loaded entries: type, question and answer stay as read from the file, and only
        /// the controls and the corrected height are replaced.
        /// </summary>
        private void UpdateQuestionersObject(Questioners objNew, string type, string question, string height, Control ctrlPrimary, Control ctrlSecondary, Control ctrlDeleteControl)
        {
            objNew.m_MultilineHeight = height;
            objNew.m_ControlPrimary = ctrlPrimary;
            objNew.m_ControlSecondary = ctrlSecondary;

            //Set "DELETE" control
            ctrlDeleteControl.Tag = objNew;
            objNew.m_DeleteControl = ctrlDeleteControl;
        }

        /// <summary>
        /// Copies the current answers out of the controls into m_Answer. A check box becomes "True"
        /// or "False"; a LABEL has no answer.
        /// </summary>
        private void SaveQuetioners()
        {
            foreach (Questioners objQue in m_QuestionsCollection)
            {
                switch (objQue.m_Type)
                {
                    case "TEXTBOX":
                    case "MULTILINETEXTBOX":
                        objQue.m_Answer = ((TextBox)objQue.m_ControlSecondary).Text;
                        break;

                    case "CHECKBOX":
                        objQue.m_Answer = ((CheckBox)objQue.m_ControlSecondary).Checked.ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// if it is ADMIN mode then program can modify the question. in other case, while opening the file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picTemp_Click(object sender, System.EventArgs e)
        {
            // Shared by every delete icon and by the hidden template. The template's Tag is null,
            // so clicking it removes nothing.
            if (MessageBox.Show("Are sure you want to delete this question?", this.m_ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                PictureBox picTemp = (PictureBox)sender;
                if (picTemp.Tag != null)
                {
                    Questioners objQue = (Questioners)picTemp.Tag;
                    tabPageQuetioners.Controls.Remove(objQue.m_ControlPrimary);
                    if (objQue.m_ControlSecondary != null)
                    {
                        tabPageQuetioners.Controls.Remove(objQue.m_ControlSecondary);
                    }

                    if (objQue.m_DeleteControl != null)
                    {
                        tabPageQuetioners.Controls.Remove(objQue.m_DeleteControl);
                    }
                    // Clearing the Tag drops the icon's link to the removed entry.
                    picTemp.Tag = null;

                    m_QuestionsCollection.Remove(objQue);
                    m_LastQuestionTopPos = txtSRDetails.Top + txtSRDetails.Height;
                    // The remaining questions move up to close the gap.
                    this.ArrangeQuestions();

                    MarkFileIsChanged();
                }
            }
        }

        private void miQuestiones_Clear_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Are sure you want to delete all questions?", m_ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Removes every question's controls, then the entries. Only reachable in admin
                // mode, where the menu item stays enabled.
                foreach (Questioners objQue in m_QuestionsCollection)
                {
                    if (objQue.m_ControlPrimary != null)
                    {
                        tabPageQuetioners.Controls.Remove(objQue.m_ControlPrimary);
                    }

                    if (objQue.m_ControlSecondary != null)
                    {
                        tabPageQuetioners.Controls.Remove(objQue.m_ControlSecondary);
                    }

                    if (objQue.m_DeleteControl != null)
                    {
                        tabPageQuetioners.Controls.Remove(objQue.m_DeleteControl);
                    }
                }

                this.m_QuestionsCollection.Clear();
                m_LastQuestionTopPos = txtSRDetails.Top + txtSRDetails.Height;
                MarkFileIsChanged();
            }
        }
        #endregion

        #region Add/ Remove machine in information tree
        /// <summary>
        /// Create new node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSysInfoMachineAdd_Click(object sender, System.EventArgs e)
        {
            // Adds a local-machine node, selects it and opens its label for renaming.
            this.AddNewMachine(false, "");
        }

        /// <summary>
        /// Remove current node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSysInfoMachineRemove_Click(object sender, System.EventArgs e)
        {
            // The root node cannot be removed: DoesChangeAllowed is false when it, or nothing, is
            // selected.
            if (DoesChangeAllowed() == false)
            {
                return;
            }

            if (MessageBox.Show("Are sure you want to delete this machine information?", m_ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Both the collection entry and the node are removed, keeping them in step.
                m_AllMachineInfoCollection.Remove((AllMachineInformation)this.treeView1.SelectedNode.Tag);
                this.treeView1.SelectedNode.Remove();
                // Selecting the root clears and disables the tabs.
                treeView1.SelectedNode = treeView1.Nodes[0];
            }
        }
        #endregion
        
        #region System Information Retrieval
        public void RetrieveInfo()
        {
            // Information is retrieved for a machine node; the root carries no machine, as the
            // System Information tab's own button, disabled then, shows.
            if (DoesChangeAllowed() == false)
            {
                return;
            }
            frmInformationRetriveOptions objOptions = new frmInformationRetriveOptions();

            //Set current options
            objOptions.SetOptions(m_retrieveOptions);
            // The options dialog is filled with the current choices. Only OK starts a retrieval
            // and keeps the edited choices.
            if (objOptions.ShowDialog() == DialogResult.OK)
            {

                //Retrieve options from this dialog
                objOptions.GetOptions(out m_retrieveOptions);
                objOptions.Close();
                objOptions.Dispose();

                // RetrieveInformation calls m_fWait.UpdateOperation at once, so the dialog is
                // created before the worker starts.
                m_fWait = new frmWait();
                // The worker fills the selected machine's object while the modal wait dialog shows
                // progress.
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(RetrieveInformation));
                thread.Priority = System.Threading.ThreadPriority.BelowNormal;
                thread.Start();

                m_fWait.ShowDialog();
            }
            else
            {
                objOptions.Close();
                objOptions.Dispose();
            }
            m_SaveRequired = true;
        }

        private void butSysInfoMachineRetrive_Click(object sender, System.EventArgs e)
        {
            RetrieveInfo();
        }

        /// <summary>
        /// Close the wait dialog
        /// </summary>
        public void ThreadStopped()
        {
            // Runs on the window thread through Invoke. Closing the modal dialog returns control
            // to the handler blocked in ShowDialog.
            m_fWait.Close();
            m_fWait.Dispose();
            m_fWait = null;
        }

        /// <summary>
        /// Retrieve information for selected node
        /// </summary>
        public void RetrieveInformation()
        {
            // Runs on a worker thread. It reads the selected node and text boxes directly, copies
            // usage and additional info into the object before retrieval, then redisplays and
            // closes the dialog through Invoke.
            if (treeView1.SelectedNode == null)
            {
                return;
            }
            AllMachineInformation selectedNode = (AllMachineInformation)treeView1.SelectedNode.Tag;
            selectedNode.m_Usage = txtUsage.Text;
            selectedNode.m_AddtionalInfo = txtAddtionalInfo.Text;
            m_fWait.UpdateOperation("Retrieving Information - Started");
            // m_fWait is passed by reference so the retrieval can report progress on the dialog.
            selectedNode.RetrieveInformation(this.m_retrieveOptions, ref m_fWait);
            m_fWait.UpdateOperation("Displaying Information");

            this.Invoke(new Del_ShowSelectedNodeInformation(ShowSelectedNodeInformation));
            this.Invoke(new Del_ThreadStopped(ThreadStopped));
        }

        private void SysInfoDisplayAllRegitryInformation(ref RegitryInformation regInfo)
        {
            // Rebuilds the key list from the object. Each item's Tag is its RegitryValues, which
            // selection and delete use. The list is sorted by name (Sorting Ascending).
            lvRegitry.Items.Clear();
            ListViewItem NewItem;
            foreach (RegitryValues RegVal in regInfo.m_RegitryInformation)
            {
                NewItem = lvRegitry.Items.Add(RegVal.m_RegitryName);
                NewItem.Tag = RegVal;
            }
        }

        /// <summary>
        /// Routes each product by type: 1 to the main products list, 2 to the other list, and any
        /// other value to the directory list. The Tag of each row is the Product, which
        /// double-click, delete, bucket and export read.
        /// </summary>
        private void SysInfoDisplayAllProductInformation(ref ArrayList arrAllProductInformation)
        {
            lvProductWW.Items.Clear();
            lvProductOther.Items.Clear();
            lvProductDir.Items.Clear();

            ListViewItem newitem;
            foreach (Product objProd in arrAllProductInformation)
            {
                if (objProd.m_ProductType == 1)
                {
                    newitem = lvProductWW.Items.Add(objProd.m_Name);
                }
                else if (objProd.m_ProductType == 2)
                {
                    newitem = lvProductOther.Items.Add(objProd.m_Name);
                }
                else
                {
                    // Directory rows show the install location as their first column.
                    newitem = lvProductDir.Items.Add(objProd.m_InstallLocation);
                }

                // Product rows get version and install-location columns, so they have four columns
                // in all; directory rows have two.
                if (objProd.m_ProductType == 1 || objProd.m_ProductType == 2)
                {
                    newitem.SubItems.Add(objProd.m_Version);
                    newitem.SubItems.Add(objProd.m_InstallLocation);
                }

                // Types 1 and 3 hint about the directory when the location is empty. For example,
                // a type 2 product with an empty location shows "<No file details, Double click to
                // add file details>".
                if (objProd.m_ProductType == 1 || objProd.m_ProductType == 3)
                {
                    if (objProd.m_InstallLocation == "")
                    {
                        newitem.SubItems.Add("<Install location not found, Double click to update directory location manually");
                    }
                    else
                    {
                        newitem.SubItems.Add("<Double click to update or see file details>");
                    }
                }
                else
                {
                    if (objProd.m_InstallLocation == "")
                    {
                        newitem.SubItems.Add("<No file details, Double click to add file details>");
                    }
                    else
                    {
                        newitem.SubItems.Add("<Double click to update or see file details>");
                    }
                }
                newitem.Tag = objProd;
            }
        }

        /// <summary>
        /// Directories (type 3) open read-only. Products open for editing, and on OK the row is
        /// refreshed from the edited Product and the file is marked as changed.
        /// </summary>
        private void SysInfoModifyProductDetails(ListViewItem lvSelected, int ProductType)
        {
            if (DoesChangeAllowed() == false)
            {
                return;
            }

            if (ProductType == 3)
            {
                frmFileList objFileObject = new frmFileList();
                Product objProd = (Product)lvSelected.Tag;
                objFileObject.ShowReadOnlyMode(ref objProd);
                objFileObject.ShowDialog();
                objFileObject.Close();
                objFileObject.Dispose();
            }
            else
            {
                frmFileList objFileObject = new frmFileList();
                Product objProd = (Product)lvSelected.Tag;
                objFileObject.DisplayFileList(ref objProd);

                if (objFileObject.ShowDialog() == DialogResult.OK)
                {
                    // The columns are rewritten from objProd, which frmFileList received by
                    // reference. SubItems 1–3 exist because product rows have four columns.
                    lvSelected.Text = objProd.m_Name;
                    lvSelected.SubItems[1].Text = objProd.m_Version;
                    lvSelected.SubItems[2].Text = objProd.m_InstallLocation;
                    if (objProd.m_InstallLocation == "")
                    {
                        if (objProd.m_ProductType == 1)
                        {
                            lvSelected.SubItems[3].Text = "<Install location not found, Double click to update directory location manually";
                        }
                        else
                        {
                            lvSelected.SubItems[3].Text = "<No file details, Double click to add file details>";
                        }
                    }
                    else
                    {
                        lvSelected.SubItems[3].Text = "<Double click to update or see file details>";
                    }

                    m_SaveRequired = true;
                }
                objFileObject.Close();
                objFileObject.Dispose();
            }
        }
        #endregion

        #region Report Generation
        private void miGenerateReport_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog Savedlg = new SaveFileDialog();
            string sFileName = "";

            Savedlg.FileName = "*.*";
            Savedlg.Filter = "html Files (*.html)|*.html";
            Savedlg.FilterIndex = 1;
            Savedlg.RestoreDirectory = true;
            Savedlg.DefaultExt = "*.html";
            // The suggested name is "SR<case number>_InfoReport_<current date-time>.html", with
            // '/' and ':' replaced by '_' so the timestamp is valid in a file name.
            sFileName = "SR" + txtSRNo.Text + "_InfoReport_" + DateTime.Now.ToString().Replace("/", "_").Replace(":", "_") + ".html";
            Savedlg.FileName = sFileName;
            if (Savedlg.ShowDialog() == DialogResult.OK)
            {
                sFileName = Savedlg.FileName;
                Savedlg.Dispose();

                Cursor.Current = Cursors.WaitCursor;
                // Tree edits and typed answers are copied into the objects first so the report
                // shows the current names and answers.
                this.SaveQuetioners();
                // Answers and node labels are copied into their objects before the report is
                // built.
                this.SaveMachineNames();
                Report objReport = new Report();
                // Collections are passed by reference to Report.GenerateReport together with the
                // case number, summary and notes.
                objReport.GenerateReport(sFileName, ref m_AllMachineInfoCollection, ref m_QuestionsCollection, txtSRNo.Text, txtSRDetails.Text, txtNotes.Text);
                Cursor.Current = Cursors.Default;
                // The report is offered for opening only if the file now exists. Process.Start
                // with a file path opens it in its associated program, and any failure is ignored.
                if (File.Exists(sFileName) && MessageBox.Show("Do you want to open this report file?", m_ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        System.Diagnostics.Process.Start(sFileName);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                Savedlg.Dispose();
            }
        }
        #endregion

        #region Product Add / Delete buttons
        //common function to add product information
        private void AddProduct(int iProductType)
        {
            // Shared by the three "+" buttons. It needs a selected machine; frmFileList in "ADD"
            // mode builds the product.
            if (DoesChangeAllowed() == false)
            {
                return;
            }

            frmFileList objFileObject = new frmFileList("ADD");
            if (objFileObject.ShowDialog() == DialogResult.OK)
            {
                AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
                Product objProd = objFileObject.GetProductObject();
                // The caller's number sets which list the product appears in: 1, 2 or 3.
                objProd.m_ProductType = iProductType;
                objMac.m_arrProducts.Add(objProd);
                // All three lists are rebuilt from the machine's product list, so the new row
                // appears in the right one.
                this.SysInfoDisplayAllProductInformation(ref objMac.m_arrProducts);

                this.MarkFileIsChanged();
            }
            objFileObject.Close();
            objFileObject.Dispose();
        }

        private void buttProductWWAdd_Click(object sender, System.EventArgs e)
        {
            AddProduct(1);
        }

        private void buttProductWWDelete_Click(object sender, System.EventArgs e)
        {
            if (DoesChangeAllowed() == false)
            {
                return;

            }
            // Deletes every selected row, not just the first.
            if (lvProductWW.SelectedItems.Count <= 0)
            {
                return;
            }

            if (MessageBox.Show("Do you want to delete selected items?", m_ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
                foreach (ListViewItem item in lvProductWW.SelectedItems)
                {
                    // ArrayList.Remove removes the first element equal to the Tag; for the Product
                    // objects here that is the same instance the row shows.
                    objMac.m_arrProducts.Remove(item.Tag);
                    item.Remove();
                }
                this.MarkFileIsChanged();
            }
        }

        private void buttProductOtherAdd_Click(object sender, System.EventArgs e)
        {
            // Type 2 adds to the other-products list.
            AddProduct(2);
        }

        private void buttProductOtherDelete_Click(object sender, System.EventArgs e)
        {
            if (DoesChangeAllowed() == false)
            {
                return;
            }
            if (lvProductOther.SelectedItems.Count <= 0)
            {
                return;
            }
            if (MessageBox.Show("Do you want to delete selected items?", m_ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
                foreach (ListViewItem item in lvProductOther.SelectedItems)
                {
                    objMac.m_arrProducts.Remove(item.Tag);
                    item.Remove();
                }
                this.MarkFileIsChanged();
            }
        }
        #endregion

        #region Regitry Button Add/ Delete
        private void buttRegitryAdd_Click(object sender, System.EventArgs e)
        {
            if (DoesChangeAllowed() == false)
            {
                return;

            }
            // The typed full key path is passed to the selected machine's registry object, and the
            // list is then rebuilt from that object.
            InputBoxDialog inputbox = new InputBoxDialog("Add regitry manually", "Enter full path of regitry here", @"HKEY_LOCAL_MACHINE\SOFTWARE\ArchestrA");
            if (inputbox.ShowDialog() == DialogResult.OK)
            {
                AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
                //Get information
                objMac.m_objRegInfo.GetRegitry(inputbox.InputValue, true, "");
                //Display information
                this.SysInfoDisplayAllRegitryInformation(ref objMac.m_objRegInfo);
                this.MarkFileIsChanged();
            }
            inputbox.Close();
            inputbox.Dispose();
        }

        private void buttRegitryDelete_Click(object sender, System.EventArgs e)
        {
            if (DoesChangeAllowed() == false)
            {
                return;
            }

            if (lvRegitry.SelectedItems.Count <= 0)
            {
                return;
            }
            if (MessageBox.Show("Do you want to delete selected items?", m_ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
                foreach (ListViewItem item in lvRegitry.SelectedItems)
                {
                    // The list holds the RegitryValues kept in the Tag.
                    objMac.m_objRegInfo.m_RegitryInformation.Remove(item.Tag);
                    item.Remove();
                }
                this.MarkFileIsChanged();
            }
        }
        #endregion

        #region Exit the tool program
        private void frmParent_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled only when there are unsaved changes and the user answers No.
            // File > Exit goes through Close, so it gets the same prompt.
            if (m_SaveRequired == true)
            {
                if (MessageBox.Show("Changes will be lost if you close the tool without saving your current information. \r\nDo you still want to close the tool?",
                    m_ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        private void menuitem_FileExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Product Directory Analysis Buttons
        private void buttProductDirAdd_Click(object sender, EventArgs e)
        {
            // Type 3 adds a directory entry.
            AddProduct(3);
        }

        private void buttProductDirDelete_Click(object sender, EventArgs e)
        {
            if (DoesChangeAllowed() == false)
            {
                return;
            }

            // Deletes every selected directory row and its Product from the selected machine.
            if (lvProductDir.SelectedItems.Count <= 0)
            {
                return;
            }

            if (MessageBox.Show("Do you want to delete selected items?", m_ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
                foreach (ListViewItem item in lvProductDir.SelectedItems)
                {
                    objMac.m_arrProducts.Remove(item.Tag);
                    item.Remove();
                }
                this.MarkFileIsChanged();
            }
        }

        /// <summary>
        /// Double click on product item. If item has file details then display otherwsie update file details of that product
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvProductDir_DoubleClick(object sender, EventArgs e)
        {
            if (lvProductDir.SelectedItems.Count <= 0)
            {
                return;
            }
            // Type 3 opens the read-only file list.
            SysInfoModifyProductDetails(lvProductDir.SelectedItems[0], 3);
        }
        #endregion
       
        #region Load and Save from File
        /// <summary>
        /// Load all information from the file.
        /// Returns false if the file has no ROOT element
        /// </summary>
        /// <param name="fileName"></param>
        private bool LoadFileFromXML(string fileName)
        {
            // Runs on the Open worker thread, and on the window thread for Import. The XmlResolver
            // is null, so no external resource named by the document is fetched. Questions and
            // machines are appended to the existing collections, which Open clears first.
            XmlDocument RootDoc = new XmlDocument();
            RootDoc.XmlResolver = null;
            // A file that cannot be read or is malformed XML, as missing or non-ROOT top elements,
            // causes a false return.
            try
            {
                RootDoc.Load(fileName);
            }
            catch (Exception)
            {
                return false;
            }

            // SaveFileToXML writes no XML declaration, so Root is the first node of files it
            // writes. A file starting with a declaration or comment fails this check.
            if (RootDoc.ChildNodes.Count == 0)
            {
                return false;
            }
            else
            {
                if (RootDoc.ChildNodes[0].Name.ToUpper() != "ROOT")
                {
                    return false;
                }
                else
                {
                    //Get all basic information
                    foreach (XmlNode nChild in RootDoc.ChildNodes[0].ChildNodes)
                    {
                        switch (nChild.Name.ToUpper())
                        {
                            // Open loads on a worker thread: the text boxes are set on the window's
                            // own thread.
                            case "SRNO":
                                // When Import calls this on the window thread, Invoke runs the
                                // delegate directly.
                                this.Invoke(new Del_SetText(SetText), new object[] { txtSRNo, nChild.InnerText });
                                break;

                            case "SRDETAIL":
                                this.Invoke(new Del_SetText(SetText), new object[] { txtSRDetails, nChild.InnerText });
                                break;

                            case "NOTES":
                                this.Invoke(new Del_SetText(SetText), new object[] { txtNotes, this.GetCDATAString(nChild.InnerText) });
                                break;
                        }
                    }
                        
                    // GetElementsByTagName matches exact case and searches the whole document, so
                    // every "Question" element becomes an entry, whatever its parent.
                    XmlNodeList nodes = RootDoc.GetElementsByTagName("Question");

                    foreach (XmlNode child in nodes)
                    {
                        Questioners objQue = new Questioners();
                        XmlElement el = (XmlElement)child;
                        foreach (XmlNode amchild in el.ChildNodes)
                        {
                            switch (amchild.Name.ToUpper())
                            {
                                case "TYPE":
                                    // The type is kept as written, not upper-cased.
                                    objQue.m_Type = amchild.InnerText;
                                    break;

                                case "MULTILINEHEIGHT":
                                    objQue.m_MultilineHeight = amchild.InnerText;
                                    break;

                                case "QUEST":
                                    objQue.m_Question = amchild.InnerText;
                                    break;

                                case "ANSWER":
                                    objQue.m_Answer = GetCDATAString(amchild.InnerText);
                                    break;
                            }
                        }
                        m_QuestionsCollection.Add(objQue);
                    }

                    //FIND ALL MACHINES
                    XmlNodeList nodesAllMachines = RootDoc.GetElementsByTagName("Machine");
                    // Every "Machine" element anywhere in the document becomes a new machine
                    // appended to the collection.
                    foreach (XmlNode child in nodesAllMachines)
                    {
                        AllMachineInformation objAM = new AllMachineInformation();
                        XmlElement el = (XmlElement)child;
                        XmlElement elChild;
                        foreach (XmlNode amchild in el.ChildNodes)
                        {
                            elChild = (XmlElement)amchild;
                            switch (elChild.Name.ToUpper())
                            {
                                case "NAME":
                                    objAM.m_MachineName = elChild.InnerText;
                                    break;

                                case "USAGE":
                                    objAM.m_Usage = elChild.InnerText;
                                    break;

                                case "ADDITIONALINFO":
                                    objAM.m_AddtionalInfo = elChild.InnerText;
                                    break;

                                case "SYSTEMINFO":
                                    objAM.m_SystemInfo = GetCDATAString(elChild.InnerText);
                                    break;

                                case "LOGGERINFO":
                                    objAM.m_LoggerInfo = GetCDATAString(elChild.InnerText);
                                    break;

                                case "EVENTSAPPLICATION":
                                    objAM.m_EventsApplicationInfo = GetCDATAString(elChild.InnerText);
                                    break;

                                case "EVENTSSYSTEM":
                                    objAM.m_EventsSystemInfo = GetCDATAString(elChild.InnerText);
                                    break;

                                case "EVENTSSECURITY":
                                    objAM.m_EventsSecurityInfo = GetCDATAString(elChild.InnerText);
                                    break;

                                // Each child of ALLPRODUCTS is one product, and each of its
                                // children is matched by name.
                                case "ALLPRODUCTS":
                                    // first child node is Product Node
                                    XmlNodeList productsList = elChild.ChildNodes;
                                    foreach (XmlNode product in productsList)
                                    {
                                        Product objProd = new Product();
                                        XmlNodeList prodChilds = ((XmlElement)product).ChildNodes;
                                        foreach (XmlNode prodChild in prodChilds)
                                        {
                                            XmlElement nodeValue = (XmlElement)prodChild;
                                            switch (nodeValue.Name.ToUpper())
                                            {
                                                case "NAME":
                                                    objProd.m_Name = nodeValue.InnerText;
                                                    break;

                                                case "VERSION":
                                                    objProd.m_Version = nodeValue.InnerText;
                                                    break;

                                                case "INSTALLDIR":
                                                    objProd.m_InstallLocation = nodeValue.InnerText;
                                                    break;

                                                case "TYPE":
                                                    // The type text must parse as an integer; 1, 2 and 3
                                                    // select the list the product appears in.
                                                    objProd.m_ProductType = Convert.ToInt32(nodeValue.InnerText);
                                                    break;

                                                // Each FILE element becomes one FileInformation
                                                // appended to the product's file list.
                                                case "FILE":
                                                    XmlNodeList fileChilds = nodeValue.ChildNodes;
                                                    FileInformation objFile = new FileInformation();
                                                    foreach (XmlNode node in fileChilds)
                                                    {
                                                        switch (node.Name.ToUpper())
                                                        {
                                                            case "NAME":
                                                                objFile.m_Name = node.InnerText;
                                                                break;

                                                            case "VERSION":
                                                                objFile.m_Version = node.InnerText;
                                                                break;

                                                            case "TIMESTAMP":
                                                                objFile.m_TimeStamp = node.InnerText;
                                                                break;

                                                            case "SIZE":
                                                                objFile.m_Size = node.InnerText;
                                                                break;

                                                            case "PRODUCTVERSION":
                                                                objFile.m_ProductVersion = node.InnerText;
                                                                break;

                                                            case "COMPANY":
                                                                objFile.m_Company = node.InnerText;
                                                                break;
                                                        }
                                                    }
                                                    objProd.m_FileList.Add(objFile);
                                                    break;
                                            }
                                        }
                                        objAM.m_arrProducts.Add(objProd);
                                    }
                                    break;

                                case "ALLREGISTRY":
                                    // Each "Regitry" element inside ALLREGISTRY gives one
                                    // RegitryValues with its NAME and unwrapped DATA values.
                                    XmlNodeList allRegitryNodes = elChild.GetElementsByTagName("Regitry");
                                    RegitryValues objRegitry;
                                    foreach (XmlNode nodeRegitry in allRegitryNodes)
                                    {
                                        XmlNodeList nodeRegitryChilds = nodeRegitry.ChildNodes;
                                        objRegitry = new RegitryValues();
                                        foreach (XmlNode nodeRegitryChild in nodeRegitryChilds)
                                        {
                                            switch (nodeRegitryChild.Name.ToUpper())
                                            {
                                                case "NAME":
                                                    objRegitry.m_RegitryName = nodeRegitryChild.InnerText;
                                                    break;

                                                case "VALUES":
                                                    XmlNodeList RegChilds = nodeRegitryChild.ChildNodes;
                                                    foreach (XmlNode Regval in RegChilds)
                                                    {
                                                        if (Regval.Name.ToUpper() == "DATA")
                                                        {
                                                            // Each value string is a "name%data" pair, split
                                                            // when displayed.
                                                            objRegitry.m_Values.Add(this.GetCDATAString(Regval.InnerText));
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                        // The built entry is handed to the machine's registry
                                        // object.
                                        objAM.m_objRegInfo.AddregitryManually(objRegitry);
                                    }
                                    break;
                            }
                        }
                        m_AllMachineInfoCollection.Add(objAM);
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Remove CDATA[ from beging and remove ]] in the end
        /// </summary>
        /// <param name="nodeText"></param>
        /// <returns></returns>
        private string GetCDATAString(string nodeText)
        {
            // Strips a leading "<![CDATA[" (9 characters) and a trailing "]]>" (3 characters). For
            // example, "<![CDATA[abc]]>" gives "abc". Text without the markers is returned
            // unchanged. The markers come back as text because SaveFileToXML writes them with
            // WriteString, which escapes them.
            string strRetVal = nodeText;
            if (strRetVal.StartsWith("<![CDATA["))
            {
                strRetVal = strRetVal.Substring(9);
            }

            if (strRetVal.EndsWith("]]>") == true)
            {
                strRetVal = strRetVal.Substring(0, strRetVal.Length - 3);
            }
            return strRetVal;
        }

        private void SaveFileToXML(string fileName)
        {
            XmlTextWriter xmlWriter;
            // A null encoding makes XmlTextWriter write UTF-8. No declaration is written, which
            // LoadFileFromXML's first-node check depends on.
            xmlWriter = new XmlTextWriter(fileName, null);
            // Element names must match the loader: the switches ignore case, but "Question",
            // "Machine" and "Regitry" are found by exact-case tag lookup.
            xmlWriter.WriteStartElement("Root");

            //Basic Information
            this.XMLWriteElement(ref xmlWriter, "SRNO", this.txtSRNo.Text);
            this.XMLWriteElement(ref xmlWriter, "SRDETAIL", this.txtSRDetails.Text);
            // Free text is wrapped in marker text, escaped by WriteString, and stripped again by
            // GetCDATAString when loading.
            this.XMLWriteElement(ref xmlWriter, "NOTES", "<![CDATA[" + txtNotes.Text + "]]>");

            //All questioners information
            xmlWriter.WriteStartElement("Quetioners");
            foreach (Questioners objQ in m_QuestionsCollection)
            {
                xmlWriter.WriteStartElement("Question");
                XMLWriteElement(ref xmlWriter, "Type", objQ.m_Type);
                XMLWriteElement(ref xmlWriter, "MultilineHeight", objQ.m_MultilineHeight);
                XMLWriteElement(ref xmlWriter, "Quest", objQ.m_Question);
                XMLWriteElement(ref xmlWriter, "Answer", "<![CDATA[" + objQ.m_Answer + "]]>");
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();

            //All Machines
            xmlWriter.WriteStartElement("AllMachines");

            foreach (AllMachineInformation objMac in m_AllMachineInfoCollection)
            {
                xmlWriter.WriteStartElement("Machine");
                // The name saved is the object's; Save calls SaveMachineNames first so edited
                // labels reach it.
                XMLWriteElement(ref xmlWriter, "Name", objMac.m_MachineName);
                XMLWriteElement(ref xmlWriter, "Usage", objMac.m_Usage);
                XMLWriteElement(ref xmlWriter, "AdditionalInfo", objMac.m_AddtionalInfo);
                XMLWriteElement(ref xmlWriter, "SystemInfo", "<![CDATA[" + objMac.m_SystemInfo + "]]>");
                XMLWriteElement(ref xmlWriter, "LoggerInfo", "<![CDATA[" + objMac.m_LoggerInfo + "]]>");
                XMLWriteElement(ref xmlWriter, "EventsApplication", "<![CDATA[" + objMac.m_EventsApplicationInfo + "]]>");
                XMLWriteElement(ref xmlWriter, "EventsSystem", "<![CDATA[" + objMac.m_EventsSystemInfo + "]]>");
                XMLWriteElement(ref xmlWriter, "EventsSecurity", "<![CDATA[" + objMac.m_EventsSecurityInfo + "]]>");

                //SAVE PRODUCTS INFORMATION
                xmlWriter.WriteStartElement("AllProducts");

                foreach (Product objProd in objMac.m_arrProducts)
                {
                    xmlWriter.WriteStartElement("Product");
                    XMLWriteElement(ref xmlWriter, "Name", objProd.m_Name);
                    XMLWriteElement(ref xmlWriter, "Version", objProd.m_Version);
                    XMLWriteElement(ref xmlWriter, "InstallDir", objProd.m_InstallLocation);
                    // The integer overload writes the type as decimal text, which the loader reads
                    // with Convert.ToInt32.
                    XMLWriteElement(ref xmlWriter, "Type", objProd.m_ProductType);
                    foreach (FileInformation objFile in objProd.m_FileList)
                    {
                        xmlWriter.WriteStartElement("File");
                        XMLWriteElement(ref xmlWriter, "Name", objFile.m_Name);
                        XMLWriteElement(ref xmlWriter, "Version", objFile.m_Version);
                        XMLWriteElement(ref xmlWriter, "TimeStamp", objFile.m_TimeStamp);
                        XMLWriteElement(ref xmlWriter, "Size", objFile.m_Size);
                        XMLWriteElement(ref xmlWriter, "ProductVersion", objFile.m_ProductVersion);
                        XMLWriteElement(ref xmlWriter, "Company", objFile.m_Company);
                        xmlWriter.WriteEndElement();
                    }

                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();

                //SAVE REGITRY INFORMATION
                xmlWriter.WriteStartElement("AllRegistry");
                foreach (RegitryValues objRegitry in objMac.m_objRegInfo.m_RegitryInformation)
                {
                    xmlWriter.WriteStartElement("Regitry");
                    XMLWriteElement(ref xmlWriter, "Name", objRegitry.m_RegitryName);
                    xmlWriter.WriteStartElement("Values");
                    foreach (string values in objRegitry.m_Values)
                    {
                        //For each regitry entry in format returnstring = sName + "%" + sValue;
                        XMLWriteElement(ref xmlWriter, "Data", "<![CDATA[" + values + "]]>");
                    }
                    // Closes Values, then Regitry.
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();
            }

            // Closes AllMachines, then Root. Close flushes the writer and releases the file.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.Close();
        }

        /// <summary>
        /// Writes one element holding escaped text.
        /// </summary>
        private void XMLWriteElement(ref XmlTextWriter xmlWriter, string elementName, string valueString)
        {
            xmlWriter.WriteStartElement(elementName);
            xmlWriter.WriteString(valueString);
            xmlWriter.WriteEndElement();
        }

        private void XMLWriteElement(ref XmlTextWriter xmlWriter, string elementName, Int32 valueString)
        {
            xmlWriter.WriteStartElement(elementName);
            xmlWriter.WriteString(valueString.ToString());
            xmlWriter.WriteEndElement();
        }
        #endregion
        #region Directory Analysis Options

        /// <summary>
        /// Host WW
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miDirAnalysis_Add_Click(object sender, System.EventArgs e)
        {
            // Adds the selected row of the main products list to the bucket.
            AddToBucket(lvProductWW);
        }

        /// <summary>
        /// Host Directory
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miDirAnalysis_Dir_Add_Click(object sender, System.EventArgs e)
        {
            // Adds the selected directory row to the bucket.
            AddToBucket(lvProductDir);
        }

        /// <summary>
        /// Host other
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miDirAnalysis_Other_Add_Click(object sender, System.EventArgs e)
        {
            AddToBucket(lvProductOther);
        }

        /// <summary>
        /// All Common details
        /// </summary>
        /// <param name="lvBox"></param>
        private void AddToBucket(ListView lvBox)
        {
            // Only the first selected row is added, together with the selected machine.
            if (DoesChangeAllowed() == false)
            {
                return;
            }

            if (lvBox.SelectedItems.Count <= 0)
            {
                return;
            }

            Product objProd = (Product)lvBox.SelectedItems[0].Tag;
            AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
            this.AddToBucketEx(objMac, objProd);
        }

        private void AddToBucketEx(AllMachineInformation objMachineInfo, Product pProd)
        {
            // The per-product flag prevents duplicates in the bucket; RemoveFromBucket and
            // ClearBucket reset it.
            if (pProd.m_AddedToDirAnalysisBucket == true)
            {
                MessageBox.Show("Product is already in the directory analysis bucket");
                return;
            }

            // The bucket records the product together with its machine.
            m_objDirAnalysis.AddToBucket(objMachineInfo, pProd);
            pProd.m_AddedToDirAnalysisBucket = true;
        }

        private void miDirectoryAnalysis_Click(object sender, System.EventArgs e)
        {
            // The bucket and the analysis show the machines' current names, as the report does.
            this.SaveMachineNames();
            frmFileAnalysisBucket frm = new frmFileAnalysisBucket();
            // The bucket is passed by reference, so changes made in the dialog apply to
            // m_objDirAnalysis.
            frm.ShowBucket(ref m_objDirAnalysis);
            frm.ShowDialog();
            frm.Close();
            frm.Dispose();
        }

        private void miDirAnalysis_Dir_AddFromAll_Click(object sender, EventArgs e)
        {
            AddToBucketSimilarItems(lvProductDir);
        }

        private void miDirAnalysis_WW_AddFromAll_Click(object sender, System.EventArgs e)
        {
            AddToBucketSimilarItems(lvProductWW);
        }

        private void miDirAnalysis_Other_AddFromAll_Click(object sender, System.EventArgs e)
        {
            AddToBucketSimilarItems(lvProductOther);
        }

        /// <summary>
        /// Add the selected product and the similar products of all other machines to the bucket
        /// </summary>
        /// <param name="lvBox"></param>
        private void AddToBucketSimilarItems(ListView lvBox)
        {
            // Adds the selected product, then from each other machine the first product whose
            // install location matches, or whose name and version both match. For example, a
            // product "P" 2.0 selected on machine A also adds machine B's "P" 2.0, even if it is
            // installed elsewhere.
            if (DoesChangeAllowed() == false)
            {
                return;
            }

            if (lvBox.SelectedItems.Count <= 0)
            {
                return;
            }

            Product objProd = (Product)lvBox.SelectedItems[0].Tag;
            AllMachineInformation objMachineInfo = (AllMachineInformation)treeView1.SelectedNode.Tag;
            this.AddToBucketEx(objMachineInfo, objProd);

            //all other entries
            foreach (AllMachineInformation objMac in m_AllMachineInfoCollection)
            {
                // Machines are compared by reference, so the selected machine is skipped.
                if (objMachineInfo != objMac)
                {
                    //For each product on this machine
                    foreach (Product objOtherProd in objMac.m_arrProducts)
                    {
                        //If it points to same directory than add it automactially
                        if (objOtherProd.m_InstallLocation == objProd.m_InstallLocation ||
                            (objOtherProd.m_Name == objProd.m_Name && objOtherProd.m_Version == objProd.m_Version))
                        {
                            this.AddToBucketEx(objMac, objOtherProd);
                            // Stops at the first match, so each machine adds at most one product.
                            // A match already in the bucket shows the duplicate message.
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region How tos
        /// <summary>
        /// Open How tos web page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miHelp_HowTos_Click(object sender, System.EventArgs e)
        {
            // Opens a fixed help web page in the default handler; any failure is ignored.
            try
            {
                System.Diagnostics.Process.Start("https://support.example/HowTo.aspx");
            }
            catch
            {

            }
        }
        #endregion

        //Save textbox change in global AllMachineInformation variable
        #region Editable textboxes save in global variables
        private void txtUsage_TextChanged(object sender, EventArgs e)
        {
            // Skipped while a node is being displayed, and when no machine node is selected or a
            // file is opening. Otherwise each change is copied straight into the selected
            // machine's object.
            if (m_LoadingNodeInfo == true)
            {
                return;
            }
            if (DoesChangeAllowed() == false)
            {
                return;
            }
            AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
            objMac.m_Usage = txtUsage.Text;
            MarkFileIsChanged();
        }

        /// <summary>
        /// Same guard as txtUsage_TextChanged; copies into m_AddtionalInfo.
        /// </summary>
        private void txtAddtionalInfo_TextChanged(object sender, EventArgs e)
        {
            if (m_LoadingNodeInfo == true)
            {
                return;
            }
            if (DoesChangeAllowed() == false)
            {
                return;
            }
            AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
            objMac.m_AddtionalInfo = txtAddtionalInfo.Text;
            MarkFileIsChanged();
        }

        /// <summary>
        /// Same guard; copies the system information text into the selected machine.
        /// </summary>
        private void txtSysInfo_TextChanged(object sender, EventArgs e)
        {
            if (m_LoadingNodeInfo == true)
            {
                return;
            }
            if (DoesChangeAllowed() == false)
            {
                return;
            }
            AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
            objMac.m_SystemInfo = txtSysInfo.Text;
            MarkFileIsChanged();
        }

        /// <summary>
        /// Same guard; copies the logger text into the selected machine.
        /// </summary>
        private void txtLoggerInfo_TextChanged(object sender, EventArgs e)
        {
            if (m_LoadingNodeInfo == true)
            {
                return;
            }
            if (DoesChangeAllowed() == false)
            {
                return;
            }
            AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
            objMac.m_LoggerInfo = txtLoggerInfo.Text;
            MarkFileIsChanged();
        }



        /// <summary>
        /// The case number, summary and notes have no object; SaveFileToXML and the report read
        /// these text boxes directly, so a change only marks the file.
        /// </summary>
        private void txtSRNo_TextChanged(object sender, EventArgs e)
        {
            MarkFileIsChanged();

        }

        private void txtSRDetails_TextChanged(object sender, EventArgs e)
        {
            MarkFileIsChanged();
        }

        private void txtNotes_TextChanged(object sender, EventArgs e)
        {
            MarkFileIsChanged();
        }

        /// <summary>
        /// Single place that records an unsaved change; New, Open and Closing prompt on it.
        /// </summary>
        private void MarkFileIsChanged()
        {
            m_SaveRequired = true;
        }
        #endregion

        #region Windows Events - Application, System and Security
        /// <summary>
        /// Same guard as the other per-machine boxes; copies the application events text.
        /// </summary>
        private void txtEventApplication_TextChanged(object sender, EventArgs e)
        {
            if (m_LoadingNodeInfo == true)
            {
                return;
            }
            if (DoesChangeAllowed() == false)
            {
                return;
            }
            AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
            objMac.m_EventsApplicationInfo = txtEventApplication.Text;
            MarkFileIsChanged();
        }

        /// <summary>
        /// Same guard; copies the system events text.
        /// </summary>
        private void txtEventSystem_TextChanged(object sender, EventArgs e)
        {
            if (m_LoadingNodeInfo == true)
            {
                return;
            }
            if (DoesChangeAllowed() == false)
            {
                return;
            }
            AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
            objMac.m_EventsSystemInfo = txtEventSystem.Text;
            MarkFileIsChanged();
        }

        /// <summary>
        /// Same guard; copies the security events text.
        /// </summary>
        private void txtEventSecurity_TextChanged(object sender, EventArgs e)
        {
            if (m_LoadingNodeInfo == true)
            {
                return;
            }
            if (DoesChangeAllowed() == false)
            {
                return;
            }
            AllMachineInformation objMac = (AllMachineInformation)treeView1.SelectedNode.Tag;
            objMac.m_EventsSecurityInfo = txtEventSecurity.Text;
            MarkFileIsChanged();
        }
        #endregion

        /// <summary>
        /// Editing a label text in the machine name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            // Only marks the change. The new label reaches the object when SaveMachineNames runs.
            MarkFileIsChanged();
        }
        #region Miscellaneous

        /// <summary>
        /// IF user is trying to open the file or made any changes during load of the file then return false
        /// If selected node is NULL or Root then return false
        /// </summary>
        /// <returns></returns>
        private bool DoesChangeAllowed()
        {
            // Edits are refused while a file opens, when nothing is selected, and when the root is
            // selected. Only a machine node lets handlers cast SelectedNode.Tag to
            // AllMachineInformation.
            if (m_OpeningFile == true)
            {
                return false;
            }

            if (treeView1.SelectedNode == null)
            {
                return false;
            }

            if (treeView1.SelectedNode.Parent == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Open the help file that matches the operator mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miHelp_HelpContents_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The mode picks which help file next to the executable opens. A missing file does
                // nothing, and launch failures are ignored.
                if (this.m_OperatorMode == "ADMIN")
                {
                    if (System.IO.File.Exists(Application.StartupPath + "\\Galleto TS Info Tool-Admin.mht"))
                    {
                        System.Diagnostics.Process.Start(Application.StartupPath + "\\Galleto TS Info Tool-Admin.mht");
                    }
                }
                else
                {
                    if (System.IO.File.Exists(Application.StartupPath + "\\Galleto TS Info Tool.mht"))
                    {
                        System.Diagnostics.Process.Start(Application.StartupPath + "\\Galleto TS Info Tool.mht");
                    }
                }
            }
            catch
            {
            }
        }

        private void miHelp_About_Click(object sender, System.EventArgs e)
        {
            // Shown modally, then disposed.
            frmAbout objAbout = new frmAbout();
            objAbout.ShowDialog();
            objAbout.Dispose();
        }

        /// <summary>
        /// Import information from file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuitem_FileImport_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog Opendlg = new OpenFileDialog();
            Opendlg.Filter = "XML Files (*.XML)|*.XML";
            Opendlg.FilterIndex = 1;
            Opendlg.RestoreDirectory = true;
            if (Opendlg.ShowDialog() == DialogResult.OK)
            {
                // Import appends: the loaded questions and machines are added to the existing
                // collections, the tree and question controls are rebuilt from them, and the
                // return value is ignored. Unsaved answers and names are kept in the objects first.
                SaveQuetioners();
                // Answers and node labels must be saved into the objects first, because the
                // controls and nodes are rebuilt below from the objects.
                SaveMachineNames();
                LoadFileFromXML(Opendlg.FileName);
                // Import always counts as a change, even if the file could not be read.
                this.m_SaveRequired = true;
                // The old controls are removed but their entries are kept, so
                // DisplayInformationAfterLoadFile recreates controls for the old and imported
                // questions alike.
                ClearAllQuestionControls();
                // The tree is emptied and rebuilt from the whole combined machine collection.
                treeView1.Nodes[0].Nodes.Clear();
                // Question layout restarts below the summary box.
                m_LastQuestionTopPos = txtSRDetails.Top + txtSRDetails.Height;

                this.DisplayInformationAfterLoadFile();
            }
            Opendlg.Dispose();
        }

        private void lvProductOther_DockChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// True when the name contains "Microsoft." or "System." anywhere, matching case. For
        /// example, "System.Xml.dll" is true and "system.xml.dll" is false. Such files are left out
        /// of version exports.
        /// </summary>
        private bool IsMicrosoftFiles(string fileName)
        {
            if (fileName.IndexOf("Microsoft.") >= 0)
            {
                return true;
            }

            if (fileName.IndexOf("System.") >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Export version information for all the files for all machines
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuitem_ExportFileVersionInformation_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder sContents = new StringBuilder();
            // CSV with a header row, then one "path,version" line per file of every product on
            // every machine.
            sContents.Append("File Path,File Version" + "\r\n");
            //for all ms
            foreach (AllMachineInformation objMac in this.m_AllMachineInfoCollection)
            {
                foreach (Product objProd in objMac.m_arrProducts)
                {
                    // false makes the helper return the lines instead of writing them.
                    sContents.Append(Export_GetFileInformationOfProduct(objProd, false));
                }
            }
            Export_WritetToFile(sContents.ToString());
        }

        private void Export_WritetToFile(string scontents)
        {
            StreamWriter writer;
            try
            {
                // The CSV goes to a fixed path on drive C and overwrites any existing file. A
                // failure to create it is reported with the exception message.
                writer = new StreamWriter("c:\\fileList.csv", false);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Version information file could not be created at following location \r\n" + "c:\\fileList.csv\r\n" + ex.Message, m_ApplicationTitle);
                return;
            }
            writer.Write(scontents);
            writer.Close();

            MessageBox.Show("Version information file has been created at following location \r\n" + "c:\\fileList.csv");
        }

        private string Export_GetFileInformationOfProduct(Product objProd, bool bWriteToFile)
        {
            // A missing product gives no lines; a message appears only when this call was to write
            // the file.
            if (objProd == null)
            {
                if (bWriteToFile == true)
                {
                    MessageBox.Show("Can not export file version information");
                }
                return "";
            }
            System.Text.StringBuilder sContents = new StringBuilder();

            string globalPath = objProd.m_InstallLocation;
            // The install location gets a trailing backslash so file names append cleanly. For
            // example, "D:\App" and "a.dll" give "D:\App\a.dll,1.0". An empty location gives
            // "\a.dll".
            if (globalPath.EndsWith("\\") == false)
            {
                globalPath = globalPath + "\\";
            }
            for (int ifile = 0; ifile < objProd.m_FileList.Count; ifile++)
            {
                FileInformation objfile = (FileInformation)objProd.m_FileList[ifile];
                if (IsMicrosoftFiles(objfile.m_Name) == false)
                {
                    sContents.Append(globalPath + objfile.m_Name + "," + objfile.m_Version + "\r\n");
                }
            }

            // When writing, only this product's lines go to the file and an empty string is
            // returned.
            if (bWriteToFile == true)
            {
                Export_WritetToFile(sContents.ToString());
                return "";
            }

            return sContents.ToString();
        }

        /// <summary>
        /// Export version informatio for one product in directory analysis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmiExportFileVersionInfo1_Click(object sender, EventArgs e)
        {
            // Exports the first selected directory row's files.
            if (lvProductDir.SelectedItems.Count <= 0)
            {
                return;
            }
            Export_GetFileInformationOfProduct((Product)lvProductDir.SelectedItems[0].Tag, true);
        }

        /// <summary>
        /// Export version information for host galleto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmiExportFileVersionInfo2_Click(object sender, EventArgs e)
        {
            // Exports the first selected row of the main products list.
            if (lvProductWW.SelectedItems.Count <= 0)
            {
                return;
            }
            Export_GetFileInformationOfProduct((Product)lvProductWW.SelectedItems[0].Tag, true);
        }

        /// <summary>
        /// Export version informatio for host other
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmiExportFileVersionInfo3_Click(object sender, EventArgs e)
        {
            // Exports the first selected row of the other-products list.
            if (lvProductOther.SelectedItems.Count <= 0)
            {
                return;
            }
            Export_GetFileInformationOfProduct((Product)lvProductOther.SelectedItems[0].Tag, true);
        }
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            // Switches to the System Information tab, then runs the same retrieval as that tab's
            // button. It does nothing unless a machine node is selected.
            this.tabControl1.SelectedTab = this.tabPage2;
            this.RetrieveInfo();
        }


    }//CLASS

}//NAMESPACE
