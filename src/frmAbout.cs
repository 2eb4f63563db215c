using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

// frmAbout displays the About information box
namespace DalraVex
{
	// This class displays About information box
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttOK;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.Container components = null;

		public frmAbout()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Disposes the designer's component container only on explicit disposal, then lets the
		/// base form release its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAbout));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.buttOK = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(23, 68);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(473, 90);
			this.label1.TabIndex = 0;
			this.label1.Text = "Galleto Technical Support Info Tool";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(4, 216);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(161, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "(c) 2007 Ixvoto Systems Inc.";
			// 
			// buttOK
			// 
			this.buttOK.BackColor = System.Drawing.SystemColors.Control;
			this.buttOK.Location = new System.Drawing.Point(419, 200);
			this.buttOK.Name = "buttOK";
			this.buttOK.Size = new System.Drawing.Size(87, 30);
			this.buttOK.TabIndex = 2;
			this.buttOK.Text = "&OK";
			this.buttOK.Click += new System.EventHandler(this.buttOK_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(4, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(131, 53);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 20;
			this.pictureBox1.TabStop = false;
			// 
			// frmAbout
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(514, 237);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.buttOK);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Closing is the only way this button ends the dialog.
		/// </summary>
		private void buttOK_Click(object sender, System.EventArgs e)
		{
			this.Close();	
		}
	}
}
