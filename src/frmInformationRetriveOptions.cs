/*
 * Shows a fixed-size modal dialog where the user picks which kinds of information to collect, and,
 * for logger data and Windows events, the time window or entry count to use. A caller loads a
 * GlobalClass.RetrieveOptions value with SetOptions and reads the edited values back with
 * GetOptions. The check boxes and radio buttons feed two enable/disable routines, so only the
 * inputs of the chosen mode can be edited. OK checks only the sections that are checked, and
 * within each one only the chosen mode. It stops at the first failure and keeps the dialog open.
 * The Load handler fills the domain and user boxes from the current Windows identity.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;    
using System.Security.Principal;

namespace DalraVex
{
	public class frmInformationRetriveOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Used as the caption of every validation message box; it matches the form title set in
		/// InitializeComponent.
		/// </summary>
		private string m_ApplicationTitle = "Information retrieval options";

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkRegitryInfo;
		private System.Windows.Forms.CheckBox chkProductInfoOther;
		private System.Windows.Forms.CheckBox chkProductInfoWW;
		private System.Windows.Forms.CheckBox chkSysInfo;		
		private System.Windows.Forms.Button buttOK;
		private System.Windows.Forms.Button buttCancel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtUserDomain;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.TextBox txtUserPassword;
		private System.Windows.Forms.TextBox txtMachine;
		private System.Windows.Forms.RadioButton rbLocal;
		private System.Windows.Forms.RadioButton rbRemote;
		private System.Windows.Forms.GroupBox groupBoxUser;
		private System.Windows.Forms.CheckBox chkProductInfoDir;
		private System.Windows.Forms.CheckBox chkLoggerInfo;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtLoggerDuration;
		private System.Windows.Forms.RadioButton rbLoggerFixTime;
		private System.Windows.Forms.RadioButton rbLoggerDuration;
		private System.Windows.Forms.DateTimePicker dtpLoggerFixTimeStart;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.DateTimePicker dtpLoggerFixTimeEnd;
		private System.Windows.Forms.CheckBox chkAppServerUserInfo;
		private System.Windows.Forms.CheckBox chkEvents;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtEventsLastEntriesCount;
		private System.Windows.Forms.RadioButton rbEventsLastEntries;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtEventsDurationCount;
		private System.Windows.Forms.RadioButton rbEventsFixTime;
		private System.Windows.Forms.RadioButton rbEventsDuration;
		private System.Windows.Forms.DateTimePicker dtEventsFixTimeStart;
		private System.Windows.Forms.DateTimePicker dtEventsFixTimeEnd;
		private System.Windows.Forms.GroupBox grpBoxEvent;
		/// <summary>
		/// Nothing in InitializeComponent assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private	System.ComponentModel.Container components = null;

		public frmInformationRetriveOptions()
		{
			// The controls exist only after this call, and every other method of the form reads
			// them.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Sets the starting state: every check box is checked, logger uses duration mode with "1"
		/// hour, and events use last-entries mode with "200". All four date pickers start disabled.
		/// The machine group is hidden and placed at y 481, below the 456-high client area, so
		/// local machine stays the checked choice unless SetOptions changes it.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkLoggerInfo = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtLoggerDuration = new System.Windows.Forms.TextBox();
			this.rbLoggerFixTime = new System.Windows.Forms.RadioButton();
			this.rbLoggerDuration = new System.Windows.Forms.RadioButton();
			this.dtpLoggerFixTimeStart = new System.Windows.Forms.DateTimePicker();
			this.dtpLoggerFixTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.chkEvents = new System.Windows.Forms.CheckBox();
			this.grpBoxEvent = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtEventsLastEntriesCount = new System.Windows.Forms.TextBox();
			this.rbEventsLastEntries = new System.Windows.Forms.RadioButton();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.txtEventsDurationCount = new System.Windows.Forms.TextBox();
			this.rbEventsFixTime = new System.Windows.Forms.RadioButton();
			this.rbEventsDuration = new System.Windows.Forms.RadioButton();
			this.dtEventsFixTimeStart = new System.Windows.Forms.DateTimePicker();
			this.dtEventsFixTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.chkAppServerUserInfo = new System.Windows.Forms.CheckBox();
			this.chkProductInfoDir = new System.Windows.Forms.CheckBox();
			this.chkRegitryInfo = new System.Windows.Forms.CheckBox();
			this.chkProductInfoOther = new System.Windows.Forms.CheckBox();
			this.chkProductInfoWW = new System.Windows.Forms.CheckBox();
			this.chkSysInfo = new System.Windows.Forms.CheckBox();
			this.buttOK = new System.Windows.Forms.Button();
			this.buttCancel = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtMachine = new System.Windows.Forms.TextBox();
			this.groupBoxUser = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtUserPassword = new System.Windows.Forms.TextBox();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.txtUserDomain = new System.Windows.Forms.TextBox();
			this.rbRemote = new System.Windows.Forms.RadioButton();
			this.rbLocal = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.grpBoxEvent.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBoxUser.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkLoggerInfo);
			this.groupBox1.Controls.Add(this.groupBox4);
			this.groupBox1.Controls.Add(this.chkEvents);
			this.groupBox1.Controls.Add(this.grpBoxEvent);
			this.groupBox1.Controls.Add(this.chkAppServerUserInfo);
			this.groupBox1.Controls.Add(this.chkProductInfoDir);
			this.groupBox1.Controls.Add(this.chkRegitryInfo);
			this.groupBox1.Controls.Add(this.chkProductInfoOther);
			this.groupBox1.Controls.Add(this.chkProductInfoWW);
			this.groupBox1.Controls.Add(this.chkSysInfo);
			this.groupBox1.Location = new System.Drawing.Point(10, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(350, 391);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Retirve Information Options";
			// 
			// chkLoggerInfo
			// 
			this.chkLoggerInfo.Checked = true;
			this.chkLoggerInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLoggerInfo.Location = new System.Drawing.Point(17, 154);
			this.chkLoggerInfo.Name = "chkLoggerInfo";
			this.chkLoggerInfo.Size = new System.Drawing.Size(169, 19);
			this.chkLoggerInfo.TabIndex = 7;
			this.chkLoggerInfo.Text = "Retrieve Logger Information";
			this.chkLoggerInfo.CheckedChanged += new System.EventHandler(this.chkLoggerInfo_CheckedChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Controls.Add(this.txtLoggerDuration);
			this.groupBox4.Controls.Add(this.rbLoggerFixTime);
			this.groupBox4.Controls.Add(this.rbLoggerDuration);
			this.groupBox4.Controls.Add(this.dtpLoggerFixTimeStart);
			this.groupBox4.Controls.Add(this.dtpLoggerFixTimeEnd);
			this.groupBox4.Location = new System.Drawing.Point(18, 157);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(314, 93);
			this.groupBox4.TabIndex = 36;
			this.groupBox4.TabStop = false;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(108, 62);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(17, 16);
			this.label7.TabIndex = 30;
			this.label7.Text = "To";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(108, 42);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(31, 16);
			this.label6.TabIndex = 29;
			this.label6.Text = "From";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(146, 20);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(31, 16);
			this.label5.TabIndex = 28;
			this.label5.Text = "hour)";
			// 
			// txtLoggerDuration
			// 
			this.txtLoggerDuration.Location = new System.Drawing.Point(108, 18);
			this.txtLoggerDuration.Name = "txtLoggerDuration";
			this.txtLoggerDuration.Size = new System.Drawing.Size(33, 20);
			this.txtLoggerDuration.TabIndex = 24;
			this.txtLoggerDuration.Text = "1";
			// 
			// rbLoggerFixTime
			// 
			this.rbLoggerFixTime.Location = new System.Drawing.Point(22, 43);
			this.rbLoggerFixTime.Name = "rbLoggerFixTime";
			this.rbLoggerFixTime.Size = new System.Drawing.Size(72, 14);
			this.rbLoggerFixTime.TabIndex = 25;
			this.rbLoggerFixTime.Text = "Fix time";
			this.rbLoggerFixTime.CheckedChanged += new System.EventHandler(this.rbLoggerFixTime_CheckedChanged);
			// 
			// rbLoggerDuration
			// 
			this.rbLoggerDuration.Checked = true;
			this.rbLoggerDuration.Location = new System.Drawing.Point(22, 21);
			this.rbLoggerDuration.Name = "rbLoggerDuration";
			this.rbLoggerDuration.Size = new System.Drawing.Size(105, 14);
			this.rbLoggerDuration.TabIndex = 23;
			this.rbLoggerDuration.TabStop = true;
			this.rbLoggerDuration.Text = "Duration (last";
			this.rbLoggerDuration.CheckedChanged += new System.EventHandler(this.rbLoggerDuration_CheckedChanged);
			// 
			// dtpLoggerFixTimeStart
			// 
			this.dtpLoggerFixTimeStart.CustomFormat = "MMM/dd/yyyy HH:mm:ss";
			this.dtpLoggerFixTimeStart.Enabled = false;
			this.dtpLoggerFixTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpLoggerFixTimeStart.Location = new System.Drawing.Point(146, 40);
			this.dtpLoggerFixTimeStart.Name = "dtpLoggerFixTimeStart";
			this.dtpLoggerFixTimeStart.Size = new System.Drawing.Size(147, 20);
			this.dtpLoggerFixTimeStart.TabIndex = 26;
			// 
			// dtpLoggerFixTimeEnd
			// 
			this.dtpLoggerFixTimeEnd.CustomFormat = "MMM/dd/yyyy HH:mm:ss";
			this.dtpLoggerFixTimeEnd.Enabled = false;
			this.dtpLoggerFixTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpLoggerFixTimeEnd.Location = new System.Drawing.Point(146, 62);
			this.dtpLoggerFixTimeEnd.Name = "dtpLoggerFixTimeEnd";
			this.dtpLoggerFixTimeEnd.Size = new System.Drawing.Size(147, 20);
			this.dtpLoggerFixTimeEnd.TabIndex = 27;
			// 
			// chkEvents
			// 
			this.chkEvents.Checked = true;
			this.chkEvents.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEvents.Location = new System.Drawing.Point(17, 257);
			this.chkEvents.Name = "chkEvents";
			this.chkEvents.Size = new System.Drawing.Size(306, 19);
			this.chkEvents.TabIndex = 23;
			this.chkEvents.Text = "Retrieve Windows event (Application, System, Security)";
			this.chkEvents.CheckedChanged += new System.EventHandler(this.chkEvents_CheckedChanged);
			// 
			// grpBoxEvent
			// 
			this.grpBoxEvent.Controls.Add(this.label11);
			this.grpBoxEvent.Controls.Add(this.txtEventsLastEntriesCount);
			this.grpBoxEvent.Controls.Add(this.rbEventsLastEntries);
			this.grpBoxEvent.Controls.Add(this.label10);
			this.grpBoxEvent.Controls.Add(this.label8);
			this.grpBoxEvent.Controls.Add(this.label9);
			this.grpBoxEvent.Controls.Add(this.txtEventsDurationCount);
			this.grpBoxEvent.Controls.Add(this.rbEventsFixTime);
			this.grpBoxEvent.Controls.Add(this.rbEventsDuration);
			this.grpBoxEvent.Controls.Add(this.dtEventsFixTimeStart);
			this.grpBoxEvent.Controls.Add(this.dtEventsFixTimeEnd);
			this.grpBoxEvent.Location = new System.Drawing.Point(18, 259);
			this.grpBoxEvent.Name = "grpBoxEvent";
			this.grpBoxEvent.Size = new System.Drawing.Size(314, 114);
			this.grpBoxEvent.TabIndex = 35;
			this.grpBoxEvent.TabStop = false;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(155, 19);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(39, 16);
			this.label11.TabIndex = 45;
			this.label11.Text = "Entries";
			// 
			// txtEventsLastEntriesCount
			// 
			this.txtEventsLastEntriesCount.Location = new System.Drawing.Point(117, 16);
			this.txtEventsLastEntriesCount.Name = "txtEventsLastEntriesCount";
			this.txtEventsLastEntriesCount.Size = new System.Drawing.Size(33, 20);
			this.txtEventsLastEntriesCount.TabIndex = 44;
			this.txtEventsLastEntriesCount.Text = "200";
			// 
			// rbEventsLastEntries
			// 
			this.rbEventsLastEntries.Checked = true;
			this.rbEventsLastEntries.Location = new System.Drawing.Point(31, 19);
			this.rbEventsLastEntries.Name = "rbEventsLastEntries";
			this.rbEventsLastEntries.Size = new System.Drawing.Size(73, 14);
			this.rbEventsLastEntries.TabIndex = 43;
			this.rbEventsLastEntries.TabStop = true;
			this.rbEventsLastEntries.Text = "Last ";
			this.rbEventsLastEntries.CheckedChanged += new System.EventHandler(this.rbEventsLastEntries_CheckedChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(154, 41);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(31, 16);
			this.label10.TabIndex = 42;
			this.label10.Text = "hour)";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(116, 82);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(17, 16);
			this.label8.TabIndex = 41;
			this.label8.Text = "To";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(116, 62);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(31, 16);
			this.label9.TabIndex = 40;
			this.label9.Text = "From";
			// 
			// txtEventsDurationCount
			// 
			this.txtEventsDurationCount.Location = new System.Drawing.Point(116, 38);
			this.txtEventsDurationCount.Name = "txtEventsDurationCount";
			this.txtEventsDurationCount.Size = new System.Drawing.Size(33, 20);
			this.txtEventsDurationCount.TabIndex = 36;
			this.txtEventsDurationCount.Text = "1";
			// 
			// rbEventsFixTime
			// 
			this.rbEventsFixTime.Location = new System.Drawing.Point(30, 63);
			this.rbEventsFixTime.Name = "rbEventsFixTime";
			this.rbEventsFixTime.Size = new System.Drawing.Size(72, 14);
			this.rbEventsFixTime.TabIndex = 37;
			this.rbEventsFixTime.Text = "Fix time";
			this.rbEventsFixTime.CheckedChanged += new System.EventHandler(this.rbEventsFixTime_CheckedChanged);
			// 
			// rbEventsDuration
			// 
			this.rbEventsDuration.Location = new System.Drawing.Point(30, 41);
			this.rbEventsDuration.Name = "rbEventsDuration";
			this.rbEventsDuration.Size = new System.Drawing.Size(105, 14);
			this.rbEventsDuration.TabIndex = 35;
			this.rbEventsDuration.Text = "Duration (last";
			this.rbEventsDuration.CheckedChanged += new System.EventHandler(this.rbEventsDuration_CheckedChanged);
			// 
			// dtEventsFixTimeStart
			// 
			this.dtEventsFixTimeStart.CustomFormat = "MMM/dd/yyyy HH:mm:ss";
			this.dtEventsFixTimeStart.Enabled = false;
			this.dtEventsFixTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtEventsFixTimeStart.Location = new System.Drawing.Point(154, 60);
			this.dtEventsFixTimeStart.Name = "dtEventsFixTimeStart";
			this.dtEventsFixTimeStart.Size = new System.Drawing.Size(147, 20);
			this.dtEventsFixTimeStart.TabIndex = 38;
			// 
			// dtEventsFixTimeEnd
			// 
			this.dtEventsFixTimeEnd.CustomFormat = "MMM/dd/yyyy HH:mm:ss";
			this.dtEventsFixTimeEnd.Enabled = false;
			this.dtEventsFixTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtEventsFixTimeEnd.Location = new System.Drawing.Point(154, 82);
			this.dtEventsFixTimeEnd.Name = "dtEventsFixTimeEnd";
			this.dtEventsFixTimeEnd.Size = new System.Drawing.Size(147, 20);
			this.dtEventsFixTimeEnd.TabIndex = 39;
			// 
			// chkAppServerUserInfo
			// 
			this.chkAppServerUserInfo.Checked = true;
			this.chkAppServerUserInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAppServerUserInfo.Location = new System.Drawing.Point(17, 133);
			this.chkAppServerUserInfo.Name = "chkAppServerUserInfo";
			this.chkAppServerUserInfo.Size = new System.Drawing.Size(322, 19);
			this.chkAppServerUserInfo.TabIndex = 13;
			this.chkAppServerUserInfo.Text = "Retrieve Galleto Application Server User Information";
			// 
			// chkProductInfoDir
			// 
			this.chkProductInfoDir.Checked = true;
			this.chkProductInfoDir.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkProductInfoDir.Location = new System.Drawing.Point(17, 93);
			this.chkProductInfoDir.Name = "chkProductInfoDir";
			this.chkProductInfoDir.Size = new System.Drawing.Size(325, 19);
			this.chkProductInfoDir.TabIndex = 5;
			this.chkProductInfoDir.Text = "Retrieve Common components && GAC directory information";
			// 
			// chkRegitryInfo
			// 
			this.chkRegitryInfo.Checked = true;
			this.chkRegitryInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRegitryInfo.Location = new System.Drawing.Point(17, 113);
			this.chkRegitryInfo.Name = "chkRegitryInfo";
			this.chkRegitryInfo.Size = new System.Drawing.Size(240, 19);
			this.chkRegitryInfo.TabIndex = 6;
			this.chkRegitryInfo.Text = "Retrieve Registry Information";
			// 
			// chkProductInfoOther
			// 
			this.chkProductInfoOther.Checked = true;
			this.chkProductInfoOther.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkProductInfoOther.Location = new System.Drawing.Point(17, 74);
			this.chkProductInfoOther.Name = "chkProductInfoOther";
			this.chkProductInfoOther.Size = new System.Drawing.Size(240, 19);
			this.chkProductInfoOther.TabIndex = 4;
			this.chkProductInfoOther.Text = "Retrieve Other Product Information";
			// 
			// chkProductInfoWW
			// 
			this.chkProductInfoWW.Checked = true;
			this.chkProductInfoWW.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkProductInfoWW.Location = new System.Drawing.Point(17, 53);
			this.chkProductInfoWW.Name = "chkProductInfoWW";
			this.chkProductInfoWW.Size = new System.Drawing.Size(240, 19);
			this.chkProductInfoWW.TabIndex = 3;
			this.chkProductInfoWW.Text = "Retrieve Galleto Product Information";
			// 
			// chkSysInfo
			// 
			this.chkSysInfo.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkSysInfo.Checked = true;
			this.chkSysInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSysInfo.Location = new System.Drawing.Point(17, 22);
			this.chkSysInfo.Name = "chkSysInfo";
			this.chkSysInfo.Size = new System.Drawing.Size(307, 42);
			this.chkSysInfo.TabIndex = 2;
			this.chkSysInfo.Text = "Retrieve System Information (like Processor, Operating system, Process, Environme" +
				"nt variables etc.)";
			this.chkSysInfo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// buttOK
			// 
			this.buttOK.Location = new System.Drawing.Point(87, 415);
			this.buttOK.Name = "buttOK";
			this.buttOK.Size = new System.Drawing.Size(89, 29);
			this.buttOK.TabIndex = 0;
			this.buttOK.Text = "&OK";
			this.buttOK.Click += new System.EventHandler(this.buttOK_Click);
			// 
			// buttCancel
			// 
			this.buttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttCancel.Location = new System.Drawing.Point(189, 415);
			this.buttCancel.Name = "buttCancel";
			this.buttCancel.Size = new System.Drawing.Size(89, 29);
			this.buttCancel.TabIndex = 1;
			this.buttCancel.Text = "&Cancel";
			this.buttCancel.Click += new System.EventHandler(this.buttCancel_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.txtMachine);
			this.groupBox2.Controls.Add(this.groupBoxUser);
			this.groupBox2.Controls.Add(this.rbRemote);
			this.groupBox2.Controls.Add(this.rbLocal);
			this.groupBox2.Location = new System.Drawing.Point(10, 481);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(337, 241);
			this.groupBox2.TabIndex = 10;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Machine";
			this.groupBox2.Visible = false;
			// 
			// txtMachine
			// 
			this.txtMachine.Enabled = false;
			this.txtMachine.Location = new System.Drawing.Point(119, 43);
			this.txtMachine.Name = "txtMachine";
			this.txtMachine.Size = new System.Drawing.Size(192, 20);
			this.txtMachine.TabIndex = 4;
			this.txtMachine.Text = "";
			// 
			// groupBoxUser
			// 
			this.groupBoxUser.Controls.Add(this.label4);
			this.groupBoxUser.Controls.Add(this.label3);
			this.groupBoxUser.Controls.Add(this.label2);
			this.groupBoxUser.Controls.Add(this.label1);
			this.groupBoxUser.Controls.Add(this.txtUserPassword);
			this.groupBoxUser.Controls.Add(this.txtUserName);
			this.groupBoxUser.Controls.Add(this.txtUserDomain);
			this.groupBoxUser.Enabled = false;
			this.groupBoxUser.Location = new System.Drawing.Point(32, 69);
			this.groupBoxUser.Name = "groupBoxUser";
			this.groupBoxUser.Size = new System.Drawing.Size(291, 158);
			this.groupBoxUser.TabIndex = 2;
			this.groupBoxUser.TabStop = false;
			this.groupBoxUser.Text = "User Information";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(11, 98);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(270, 55);
			this.label4.TabIndex = 6;
			this.label4.Text = "Note: For remote computer connection, current logged on user should have Admin pr" +
				"ivileges on remote machine. Also you need to provide current user information o" +
				"f this node.";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(24, 70);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(57, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Password:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(18, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "User name:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(35, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(46, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Domain:";
			// 
			// txtUserPassword
			// 
			this.txtUserPassword.Location = new System.Drawing.Point(87, 70);
			this.txtUserPassword.Name = "txtUserPassword";
			this.txtUserPassword.PasswordChar = '*';
			this.txtUserPassword.Size = new System.Drawing.Size(194, 20);
			this.txtUserPassword.TabIndex = 2;
			this.txtUserPassword.Text = "";
			// 
			// txtUserName
			// 
			this.txtUserName.Enabled = false;
			this.txtUserName.Location = new System.Drawing.Point(87, 43);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(194, 20);
			this.txtUserName.TabIndex = 1;
			this.txtUserName.Text = "";
			// 
			// txtUserDomain
			// 
			this.txtUserDomain.Location = new System.Drawing.Point(87, 17);
			this.txtUserDomain.Name = "txtUserDomain";
			this.txtUserDomain.Size = new System.Drawing.Size(194, 20);
			this.txtUserDomain.TabIndex = 0;
			this.txtUserDomain.Text = "";
			// 
			// rbRemote
			// 
			this.rbRemote.Location = new System.Drawing.Point(13, 46);
			this.rbRemote.Name = "rbRemote";
			this.rbRemote.Size = new System.Drawing.Size(112, 14);
			this.rbRemote.TabIndex = 1;
			this.rbRemote.Text = "Remote machine";
			this.rbRemote.CheckedChanged += new System.EventHandler(this.rbRemote_CheckedChanged);
			// 
			// rbLocal
			// 
			this.rbLocal.Checked = true;
			this.rbLocal.Location = new System.Drawing.Point(13, 23);
			this.rbLocal.Name = "rbLocal";
			this.rbLocal.Size = new System.Drawing.Size(109, 14);
			this.rbLocal.TabIndex = 0;
			this.rbLocal.TabStop = true;
			this.rbLocal.Text = "Local machine";
			this.rbLocal.CheckedChanged += new System.EventHandler(this.rbLocal_CheckedChanged);
			// 
			// frmInformationRetriveOptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttCancel;
			this.ClientSize = new System.Drawing.Size(383, 456);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.buttCancel);
			this.Controls.Add(this.buttOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInformationRetriveOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Information retrieval options";
			this.Load += new System.EventHandler(this.frmInformationRetriveOptions_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.grpBoxEvent.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBoxUser.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Copies the control state into the out struct. OK validation checks only the count boxes
		/// of the chosen modes; a box left with text that is not a number gives -1.
		/// </summary>
		public void GetOptions(out GlobalClass.RetrieveOptions rtOptions)
		{
			rtOptions.bIsLocalMachine = rbLocal.Checked;
			rtOptions.strMachineName = txtMachine.Text;

			rtOptions.strDomain = txtUserDomain.Text;
			rtOptions.strUser = txtUserName.Text;
			rtOptions.strPassword = txtUserPassword.Text;
			rtOptions.bIsSysInfo = chkSysInfo.Checked;
			rtOptions.bIsProductInfoWW = chkProductInfoWW.Checked;
			rtOptions.bIsProductInfoOther  = chkProductInfoOther.Checked;
			rtOptions.bIsProductInfoDir = chkProductInfoDir.Checked;
			rtOptions.bIsRegitryInfo = chkRegitryInfo.Checked;

			rtOptions.bIsLoggerInfo = chkLoggerInfo.Checked;
			rtOptions.bIsLoggerInfoDuration = rbLoggerDuration.Checked;
			// All three counts are read whatever mode is chosen, so a box of a mode not chosen,
			// which OK does not check, may hold any text.
			rtOptions.iLoggerInfoDuration = ConvertToNumber(txtLoggerDuration.Text);
			rtOptions.dtLoggerInfoStart = dtpLoggerFixTimeStart.Value;
			rtOptions.dtLoggerInfoEnd = dtpLoggerFixTimeEnd.Value;

			rtOptions.bIsAppServerUserInfo = chkAppServerUserInfo.Checked;

			rtOptions.bIsEvents = chkEvents.Checked;
			rtOptions.bIsEvents_LastEntried = rbEventsLastEntries.Checked;
			rtOptions.bIsEvents_Duration = rbEventsDuration.Checked;
			rtOptions.bIsEvents_FixTime = rbEventsFixTime.Checked;
			rtOptions.iEvents_LastEntried_Count = ConvertToNumber(txtEventsLastEntriesCount.Text);
			rtOptions.iEvents_Duration_Count = ConvertToNumber(txtEventsDurationCount.Text);
			rtOptions.dtEvents_FixeTimeStart = dtEventsFixTimeStart.Value;
			rtOptions.dtEvents_FixeTimeEnd = dtEventsFixTimeEnd.Value;
		}

		/// <summary>
		/// Each Checked assignment that changes a value raises that control's handler, which
		/// re-runs the matching enable/disable routine before this method ends.
		/// </summary>
		public void SetOptions(GlobalClass.RetrieveOptions rtOptions)
		{
			// Both are set: unchecking rbLocal alone checks neither.
			rbLocal.Checked = rtOptions.bIsLocalMachine;
			rbRemote.Checked = !rtOptions.bIsLocalMachine;
			txtMachine.Text = rtOptions.strMachineName;

			txtUserDomain.Text  = rtOptions.strDomain;
			txtUserName.Text = rtOptions.strUser;
			txtUserPassword.Text = rtOptions.strPassword;
			chkProductInfoWW.Checked = rtOptions.bIsProductInfoWW;
			chkProductInfoOther.Checked = rtOptions.bIsProductInfoOther;
			chkProductInfoDir.Checked = rtOptions.bIsProductInfoDir;
			chkRegitryInfo.Checked = rtOptions.bIsRegitryInfo;
			chkSysInfo.Checked = rtOptions.bIsSysInfo;

			chkLoggerInfo.Checked = rtOptions.bIsLoggerInfo;
			// Both are set, as for the machine: unchecking rbLoggerDuration alone checks neither.
			rbLoggerDuration.Checked = rtOptions.bIsLoggerInfoDuration ;
			rbLoggerFixTime.Checked = !rtOptions.bIsLoggerInfoDuration;
			txtLoggerDuration.Text = rtOptions.iLoggerInfoDuration.ToString();
			// The dates must lie within the picker's MinDate and MaxDate, or the Value setter
			// throws.
			dtpLoggerFixTimeStart.Value = rtOptions.dtLoggerInfoStart;
			dtpLoggerFixTimeEnd.Value = rtOptions.dtLoggerInfoEnd;

			chkAppServerUserInfo.Checked = rtOptions.bIsAppServerUserInfo;

			chkEvents.Checked = rtOptions.bIsEvents;
			// Checking a radio button clears its siblings in grpBoxEvent, so if more than one flag
			// is true, the last one set stays checked. If all three are false, none is checked.
			rbEventsLastEntries.Checked = rtOptions.bIsEvents_LastEntried;
			rbEventsDuration.Checked = rtOptions.bIsEvents_Duration;
			rbEventsFixTime.Checked = rtOptions.bIsEvents_FixTime;
			txtEventsLastEntriesCount.Text = rtOptions.iEvents_LastEntried_Count.ToString();
			txtEventsDurationCount.Text = rtOptions.iEvents_Duration_Count.ToString();
			dtEventsFixTimeStart.Value = rtOptions.dtEvents_FixeTimeStart;
			dtEventsFixTimeEnd.Value = rtOptions.dtEvents_FixeTimeEnd;
	
			// These calls also cover the case where no Checked value changed, because then no
			// handler has run.
			EnableDisableLoggerControls();
			EnableDisableEventControls();

	
		}
 
		/// <summary>
		/// Validates the logger section first, then the events section. Any failure shows a
		/// message, moves focus to the bad control and returns, leaving DialogResult unset. For
		/// example, a duration of "0" passes IsValidNumber, converts to 0 and is rejected by the
		/// greater-than-zero test.
		/// </summary>
		private void buttOK_Click(object sender, System.EventArgs e)
		{	
			if (chkLoggerInfo.Checked)
			{
				if(rbLoggerDuration.Checked)
				{
					// Check duration is proper
					if (!IsValidNumber(txtLoggerDuration.Text))
					{
						MessageBox.Show("Logger information - Duration is not a valid number",
							m_ApplicationTitle);
						txtLoggerDuration.Focus();
						return;
					}
					int num;
					num = ConvertToNumber(txtLoggerDuration.Text);
					if (num <= 0)
					{
						MessageBox.Show("Logger information - Duration should be greater than zero",
							m_ApplicationTitle);
						txtLoggerDuration.Focus();
						return;
					}
				}
				else // Fix Time logger
				{
					// The test is <=, so equal start and end times are rejected as well, for
					// example 10:00 to 10:00.
					if (dtpLoggerFixTimeEnd.Value <= dtpLoggerFixTimeStart.Value)
					{
						MessageBox.Show("Logger information - End time cannot be less than equal to Start time",
							m_ApplicationTitle);
						dtpLoggerFixTimeEnd.Focus();
						return;
					}
				}
			}

			if (chkEvents.Checked)
			{
				if(rbEventsLastEntries.Checked)
				{
					// Check duration is proper
					if (!IsValidNumber(txtEventsLastEntriesCount.Text))
					{
						MessageBox.Show("Events information - Last entry count is not a valid number",
							m_ApplicationTitle);
						txtEventsLastEntriesCount.Focus();
						return;
					}
					int num;
					num = ConvertToNumber(txtEventsLastEntriesCount.Text);
					if (num <= 0)
					{
						MessageBox.Show("Events information - Last entry count should be greater than zero",
							m_ApplicationTitle);
						txtEventsLastEntriesCount.Focus();
						return;
					}
				}
				else if (rbEventsDuration.Checked)
				{
					// Check duration is proper
					if (!IsValidNumber(txtEventsDurationCount.Text))
					{
						MessageBox.Show("Events information - Duration is not a valid number",
							m_ApplicationTitle);
						txtEventsDurationCount.Focus();
						return;
					}
					int num;
					num = ConvertToNumber(txtEventsDurationCount.Text);
					if (num <= 0)
					{
						MessageBox.Show("Events information - Duration should be greater than zero",
							m_ApplicationTitle);
						txtEventsDurationCount.Focus();
						return;
					}
				}
				else if (rbEventsFixTime.Checked)
				{
					if (dtEventsFixTimeEnd.Value <= dtEventsFixTimeStart.Value)
					{
						MessageBox.Show("Events information - End time cannot be less than equal to Start time",
							m_ApplicationTitle);
						dtEventsFixTimeEnd.Focus();
						return;
					}
				}
			}
			// The form is hidden, not closed, so its controls keep their values for a later
			// GetOptions call.
			DialogResult = DialogResult.OK;
			Hide();
		}

		/// <summary>
		/// Convert.ToInt32 throws for text such as "", "1.5" or "abc", and for values outside the
		/// Int32 range. Each of these gives false here, while text such as "-3" gives true and is
		/// left to the caller's range test.
		/// </summary>
		private bool IsValidNumber(string num)
		{
			try
			{
				Convert.ToInt32(num);
				return true;
			}
			catch
			{
				return false;
			}	
		}

		/// <summary>
		/// Returns -1 when parsing fails. OK checks IsValidNumber first, so there a failed parse is
		/// reported as "not a valid number".
		/// </summary>
		private int ConvertToNumber(string num)
		{
			// The text "-1" also returns -1, so the caller cannot tell it apart from a failed
			// parse. OK's <= 0 test rejects both.
			int number = 0;
			try
			{
				number = Convert.ToInt32(num);
			}
			catch
			{
				number = -1;
			}
			return number ;
		}

		private void buttCancel_Click(object sender, System.EventArgs e)
		{
			// The button also carries DialogResult.Cancel and is the form's CancelButton, so
			// pressing Escape takes the same path.
			DialogResult = DialogResult.Cancel;
			Hide();
		}

		/// <summary>
		/// Load runs when the form is first shown. If SetOptions is called before that, the domain
		/// and user it set are replaced here whenever the identity name contains a backslash.
		/// </summary>
		private void frmInformationRetriveOptions_Load(object sender, System.EventArgs e)
		{
			// Get Domain & user name
			string strUser;
			strUser = WindowsIdentity.GetCurrent().Name;
			// Quote characters are stripped from the name.
			strUser = strUser.Replace("'", "");

			// Parse Name to get user name and domain info
			int index;
			index = strUser.IndexOf(@"\");
			if (index > 0)
			{
				txtUserDomain.Text = strUser.Substring(0, index);
				txtUserName.Text = strUser.Substring(index + 1);
			}

		}

		/// <summary>
		/// Each of the pair acts only when its own button becomes checked. The event from the
		/// button being unchecked does nothing, so the two handlers together switch the user group
		/// and machine box.
		/// </summary>
		private void rbRemote_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbRemote.Checked)
			{	
				groupBoxUser.Enabled = true;
				txtMachine.Enabled = true;
			}
		}

		private void rbLocal_CheckedChanged(object sender, System.EventArgs e)
		{	
			if (rbLocal.Checked)
			{
				groupBoxUser.Enabled = false;
				txtMachine.Enabled = false;
			}
		}

		/// <summary>
		/// This fires for both the button being checked and the one being unchecked, so the routine
		/// runs twice per switch. That is harmless because it depends only on the current state.
		/// </summary>
		private void rbLoggerDuration_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableDisableLoggerControls();
		}

		private void rbLoggerFixTime_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableDisableLoggerControls();
		}
		/// <summary>
		/// Duration mode enables only the hour box, and fix-time mode enables only the two pickers,
		/// each only while logger information is checked.
		/// </summary>
		private void EnableDisableLoggerControls()
		{
			if (rbLoggerDuration.Checked == true)
			{
				dtpLoggerFixTimeStart.Enabled = false;
				dtpLoggerFixTimeEnd.Enabled = false;
				txtLoggerDuration.Enabled = chkLoggerInfo.Checked;
			}
			else
			{
				dtpLoggerFixTimeStart.Enabled = chkLoggerInfo.Checked;
				dtpLoggerFixTimeEnd.Enabled = chkLoggerInfo.Checked;
				txtLoggerDuration.Enabled = false;
			}
		}

		/// <summary>
		/// When unchecked, this disables the two radio buttons and the box or pickers of the mode.
		/// </summary>
		private void chkLoggerInfo_CheckedChanged(object sender, System.EventArgs e)
		{
			rbLoggerDuration.Enabled = chkLoggerInfo.Checked;
			rbLoggerFixTime.Enabled = chkLoggerInfo.Checked;
			EnableDisableLoggerControls();
		}

		/// <summary>
		/// Disabling grpBoxEvent disables every child control. The four lines after it keep the
		/// other modes' inputs disabled while the group is enabled.
		/// </summary>
		private void EnableDisableEventControls()
		{
			grpBoxEvent.Enabled = chkEvents.Checked;
			// The & operator on two bools gives the same result as &&; both sides are evaluated.
			txtEventsLastEntriesCount.Enabled = (chkEvents.Checked) & (rbEventsLastEntries.Checked);
			txtEventsDurationCount.Enabled = (chkEvents.Checked) & (rbEventsDuration.Checked);
			dtEventsFixTimeStart.Enabled = (chkEvents.Checked) & (rbEventsFixTime.Checked);
			dtEventsFixTimeEnd.Enabled = (chkEvents.Checked) & (rbEventsFixTime.Checked);
		}

		private void rbEventsLastEntries_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableDisableEventControls();
		}

		private void rbEventsDuration_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableDisableEventControls();
		}

		private void rbEventsFixTime_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableDisableEventControls();
		}

		/// <summary>
		/// This one routine handles the check box and all three mode buttons, since each input's
		/// enabled state depends on both the check box and the chosen mode.
		/// </summary>
		private void chkEvents_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableDisableEventControls();
		}

	                 

	}
}
