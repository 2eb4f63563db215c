using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalraVex
{
	/// <summary>
	/// Asks for one question to add to the questionnaire: its type, its text and, for a
	/// multiline box, its height in lines.
	/// </summary>
	public class frmManualQuestion : System.Windows.Forms.Form
	{
		private string m_ApplicationTitle = "Add question";

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbQuestionType;
		private System.Windows.Forms.TextBox txtQuestion;
		private System.Windows.Forms.TextBox txtHeight;
		private System.Windows.Forms.Button buttOK;
		private System.Windows.Forms.Button buttCancel;
		private System.ComponentModel.Container components = null;

		public frmManualQuestion()
		{
			InitializeComponent();
			cmbQuestionType.SelectedIndex = 1;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbQuestionType = new System.Windows.Forms.ComboBox();
			this.txtQuestion = new System.Windows.Forms.TextBox();
			this.txtHeight = new System.Windows.Forms.TextBox();
			this.buttOK = new System.Windows.Forms.Button();
			this.buttCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Type:";
			// 
			// cmbQuestionType
			// 
			this.cmbQuestionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbQuestionType.Items.AddRange(new object[] {
			"LABEL",
			"TEXTBOX",
			"MULTILINETEXTBOX",
			"CHECKBOX"});
			this.cmbQuestionType.Location = new System.Drawing.Point(80, 10);
			this.cmbQuestionType.Name = "cmbQuestionType";
			this.cmbQuestionType.Size = new System.Drawing.Size(180, 21);
			this.cmbQuestionType.TabIndex = 1;
			this.cmbQuestionType.SelectedIndexChanged += new System.EventHandler(this.cmbQuestionType_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Question:";
			// 
			// txtQuestion
			// 
			this.txtQuestion.Location = new System.Drawing.Point(80, 40);
			this.txtQuestion.Name = "txtQuestion";
			this.txtQuestion.Size = new System.Drawing.Size(380, 20);
			this.txtQuestion.TabIndex = 3;
			this.txtQuestion.Text = "";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Height (lines):";
			// 
			// txtHeight
			// 
			this.txtHeight.Enabled = false;
			this.txtHeight.Location = new System.Drawing.Point(80, 70);
			this.txtHeight.Name = "txtHeight";
			this.txtHeight.Size = new System.Drawing.Size(40, 20);
			this.txtHeight.TabIndex = 5;
			this.txtHeight.Text = "2";
			// 
			// buttOK
			// 
			this.buttOK.Location = new System.Drawing.Point(290, 100);
			this.buttOK.Name = "buttOK";
			this.buttOK.Size = new System.Drawing.Size(80, 25);
			this.buttOK.TabIndex = 6;
			this.buttOK.Text = "&OK";
			this.buttOK.Click += new System.EventHandler(this.buttOK_Click);
			// 
			// buttCancel
			// 
			this.buttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttCancel.Location = new System.Drawing.Point(380, 100);
			this.buttCancel.Name = "buttCancel";
			this.buttCancel.Size = new System.Drawing.Size(80, 25);
			this.buttCancel.TabIndex = 7;
			this.buttCancel.Text = "&Cancel";
			this.buttCancel.Click += new System.EventHandler(this.buttCancel_Click);
			// 
			// frmManualQuestion
			// 
			this.AcceptButton = this.buttOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttCancel;
			this.ClientSize = new System.Drawing.Size(472, 134);
			this.Controls.Add(this.buttCancel);
			this.Controls.Add(this.buttOK);
			this.Controls.Add(this.txtHeight);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtQuestion);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbQuestionType);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmManualQuestion";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add question";
			this.ResumeLayout(false);

		}
		#endregion

		public string GetQuestionType()
		{
			return cmbQuestionType.Text;
		}

		public string GetQuestion()
		{
			return txtQuestion.Text;
		}

		/// <summary>
		/// Only a multiline box has a height; LoadQuestionsEx makes it at least 2 lines.
		/// </summary>
		public string GetHeight()
		{
			if (cmbQuestionType.Text == "MULTILINETEXTBOX")
			{
				return txtHeight.Text;
			}
			return "";
		}

		private void cmbQuestionType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtHeight.Enabled = (cmbQuestionType.Text == "MULTILINETEXTBOX");
		}

		/// <summary>
		/// An empty question keeps the dialog open; otherwise it is hidden with OK, so the caller
		/// can still read the controls.
		/// </summary>
		private void buttOK_Click(object sender, System.EventArgs e)
		{
			if (txtQuestion.Text.Trim() == "")
			{
				MessageBox.Show("Please enter the question", m_ApplicationTitle);
				txtQuestion.Focus();
				return;
			}
			DialogResult = DialogResult.OK;
			Hide();
		}

		private void buttCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Hide();
		}
	}
}
