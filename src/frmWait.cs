using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalraVex
{
	/// <summary>
	/// Modal wait dialog shown while a worker thread opens, saves or retrieves; it shows the step
	/// that the worker reports and is closed by frmParent.ThreadStopped, not by the user.
	/// </summary>
	public class frmWait : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblOperation;
		private System.ComponentModel.Container components = null;
		private string m_Operation = "Please wait...";

		public frmWait()
		{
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblOperation = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblOperation
			// 
			this.lblOperation.Location = new System.Drawing.Point(12, 20);
			this.lblOperation.Name = "lblOperation";
			this.lblOperation.Size = new System.Drawing.Size(376, 40);
			this.lblOperation.TabIndex = 0;
			this.lblOperation.Text = "Please wait...";
			this.lblOperation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmWait
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 80);
			this.ControlBox = false;
			this.Controls.Add(this.lblOperation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWait";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Please wait";
			this.Load += new System.EventHandler(this.frmWait_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Called by the worker thread. The text is kept and shown on the dialog's own thread;
		/// before the dialog has a window, Load shows the last text kept.
		/// </summary>
		public void UpdateOperation(string strOperation)
		{
			lock (this)
			{
				m_Operation = strOperation;
			}
			if (this.IsHandleCreated)
			{
				this.BeginInvoke(new MethodInvoker(this.ShowOperation));
			}
		}

		private void ShowOperation()
		{
			lock (this)
			{
				lblOperation.Text = m_Operation;
			}
		}

		private void frmWait_Load(object sender, System.EventArgs e)
		{
			ShowOperation();
		}
	}
}
