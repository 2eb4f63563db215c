/*
 * Shows a fixed-size dialog that asks for one line of text. The three-argument constructor stores
 * the title, prompt and default value before the controls are built. The Load handler then copies
 * them onto the caption, label and text box. OK and Cancel set DialogResult and hide the form.
 * Afterwards the caller reads InputValue.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalraVex
{
	public class InputBoxDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttOK;
		private System.Windows.Forms.Button buttCancel;
		private System.Windows.Forms.TextBox txtValue;	
		private System.Windows.Forms.Label lblCaption;
		private System.ComponentModel.Container components = null;
		private string m_title = "InputBox";
		private string m_prompt = "Enter value";
		private string m_defaultValue = "";


		public InputBoxDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	
		public InputBoxDialog(string title, string prompt, string defaultValue)
		{
			// An empty title or prompt keeps the field's initial text. The default value is stored
			// as given.
			if(title != "")
				m_title = title;
			if(prompt != "")
				m_prompt = prompt;
			m_defaultValue = defaultValue;

			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtValue = new System.Windows.Forms.TextBox();
			this.lblCaption = new System.Windows.Forms.Label();
			this.buttOK = new System.Windows.Forms.Button();
			this.buttCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(6, 82);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(460, 20);
			this.txtValue.TabIndex = 0;
			this.txtValue.Text = "";
			// 
			// lblCaption
			// 
			this.lblCaption.Location = new System.Drawing.Point(6, 5);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(355, 61);
			this.lblCaption.TabIndex = 3;
			this.lblCaption.Text = "Enter Value";
			// 
			// buttOK
			// 
			this.buttOK.Location = new System.Drawing.Point(371, 10);
			this.buttOK.Name = "buttOK";
			this.buttOK.Size = new System.Drawing.Size(95, 25);
			this.buttOK.TabIndex = 1;
			this.buttOK.Text = "&OK";
			this.buttOK.Click += new System.EventHandler(this.buttOK_Click);
			// 
			// buttCancel
			// 
			this.buttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttCancel.Location = new System.Drawing.Point(371, 41);
			this.buttCancel.Name = "buttCancel";
			this.buttCancel.Size = new System.Drawing.Size(95, 25);
			this.buttCancel.TabIndex = 2;
			this.buttCancel.Text = "&Cancel";
			this.buttCancel.Click += new System.EventHandler(this.buttCancel_Click);
			// 
			// InputBoxDialog
			// 
			this.AcceptButton = this.buttOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttCancel;
			this.ClientSize = new System.Drawing.Size(474, 108);
			this.Controls.Add(this.buttCancel);
			this.Controls.Add(this.buttOK);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.txtValue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputBoxDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "InputBoxDialog";
			this.Load += new System.EventHandler(this.InputBoxDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers
		
		public string InputValue
		{		
			get
			{
				// The text box is read directly, so the typed text is still available after the
				// form is hidden.
				return txtValue.Text;
			}		
		}
		
		private void buttOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			this.Hide();
		}

		private void buttCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Hide();
		}

		private void InputBoxDialog_Load(object sender, System.EventArgs e)
		{
			this.Text = m_title;
			lblCaption.Text = m_prompt;
			txtValue.Text = m_defaultValue;
		}
		#endregion	
	}
}
