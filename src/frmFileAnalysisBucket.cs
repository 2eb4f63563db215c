/*
 * A Windows Forms dialog that lists the entries of a DirectoryAnalysis object, one row per machine
 * and product, with each row's Tag pointing back to its bucket entry. ShowBucket must run first:
 * it stores the analysis object and fills the list, and every other handler works through that
 * stored reference. The two remove buttons delete entries from both the analysis object and the
 * list, then disable buttons according to how many rows remain. Start Analysis passes the object
 * and the chosen display options to a modal frmFileAnalysis. Double-clicking a row opens a
 * read-only frmFileList for that row's product.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace DalraVex
{
	public class frmFileAnalysisBucket : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button buttStartAnalysis;
        private System.Windows.Forms.Button buttClose;
        private System.Windows.Forms.Button buttRemove;
        private System.Windows.Forms.RadioButton rbShowAll;
        private System.Windows.Forms.RadioButton rbShowMismatch;
        private System.Windows.Forms.CheckBox chkIgnoreTimeStampMismatch;
        private System.Windows.Forms.Button btnRemoveAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set by ShowBucket and null before that; handlers that use it assume ShowBucket has
        /// already been called.
        /// </summary>
        private DirectoryAnalysis m_objDirAnalysis = null;

		public frmFileAnalysisBucket()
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.buttStartAnalysis = new System.Windows.Forms.Button();
            this.buttClose = new System.Windows.Forms.Button();
            this.buttRemove = new System.Windows.Forms.Button();
            this.rbShowAll = new System.Windows.Forms.RadioButton();
            this.rbShowMismatch = new System.Windows.Forms.RadioButton();
            this.chkIgnoreTimeStampMismatch = new System.Windows.Forms.CheckBox();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                         this.columnHeader2,
                                                                                         this.columnHeader3,
                                                                                         this.columnHeader1,
                                                                                         this.columnHeader4});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(6, 8);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(893, 165);
            this.listView1.TabIndex = 6;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Machine";
            this.columnHeader2.Width = 232;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Product Name";
            this.columnHeader3.Width = 181;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Version";
            this.columnHeader1.Width = 91;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Install Location";
            this.columnHeader4.Width = 321;
            // 
            // buttStartAnalysis
            // 
            this.buttStartAnalysis.Location = new System.Drawing.Point(8, 182);
            this.buttStartAnalysis.Name = "buttStartAnalysis";
            this.buttStartAnalysis.Size = new System.Drawing.Size(134, 26);
            this.buttStartAnalysis.TabIndex = 0;
            this.buttStartAnalysis.Text = "&Start Analysis";
            this.buttStartAnalysis.Click += new System.EventHandler(this.buttStartAnalysis_Click);
            // 
            // buttClose
            // 
            this.buttClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttClose.Location = new System.Drawing.Point(833, 182);
            this.buttClose.Name = "buttClose";
            this.buttClose.Size = new System.Drawing.Size(64, 26);
            this.buttClose.TabIndex = 5;
            this.buttClose.Text = "&Close";
            this.buttClose.Click += new System.EventHandler(this.buttClose_Click);
            // 
            // buttRemove
            // 
            this.buttRemove.Location = new System.Drawing.Point(560, 182);
            this.buttRemove.Name = "buttRemove";
            this.buttRemove.Size = new System.Drawing.Size(125, 26);
            this.buttRemove.TabIndex = 4;
            this.buttRemove.Text = "&Remove from bucket";
            this.buttRemove.Click += new System.EventHandler(this.buttRemove_Click);
            // 
            // rbShowAll
            // 
            this.rbShowAll.Checked = true;
            this.rbShowAll.Location = new System.Drawing.Point(151, 187);
            this.rbShowAll.Name = "rbShowAll";
            this.rbShowAll.Size = new System.Drawing.Size(97, 16);
            this.rbShowAll.TabIndex = 1;
            this.rbShowAll.TabStop = true;
            this.rbShowAll.Text = "Show All Files";
            this.rbShowAll.CheckedChanged += new System.EventHandler(this.rbShowAll_CheckedChanged);
            // 
            // rbShowMismatch
            // 
            this.rbShowMismatch.Location = new System.Drawing.Point(241, 187);
            this.rbShowMismatch.Name = "rbShowMismatch";
            this.rbShowMismatch.Size = new System.Drawing.Size(127, 16);
            this.rbShowMismatch.TabIndex = 2;
            this.rbShowMismatch.Text = "Show only mismatch files";
            this.rbShowMismatch.CheckedChanged += new System.EventHandler(this.rbShowMismatch_CheckedChanged);
            // 
            // chkIgnoreTimeStampMismatch
            // 
            this.chkIgnoreTimeStampMismatch.Enabled = false;
            this.chkIgnoreTimeStampMismatch.Location = new System.Drawing.Point(364, 187);
            this.chkIgnoreTimeStampMismatch.Name = "chkIgnoreTimeStampMismatch";
            this.chkIgnoreTimeStampMismatch.Size = new System.Drawing.Size(167, 16);
            this.chkIgnoreTimeStampMismatch.TabIndex = 3;
            this.chkIgnoreTimeStampMismatch.Text = "Ignore Timestamp Mismatch";
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Location = new System.Drawing.Point(691, 182);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(82, 26);
            this.btnRemoveAll.TabIndex = 7;
            this.btnRemoveAll.Text = "&Remove All";
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // frmFileAnalysisBucket
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttClose;
            this.ClientSize = new System.Drawing.Size(909, 216);
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.chkIgnoreTimeStampMismatch);
            this.Controls.Add(this.rbShowMismatch);
            this.Controls.Add(this.rbShowAll);
            this.Controls.Add(this.buttRemove);
            this.Controls.Add(this.buttClose);
            this.Controls.Add(this.buttStartAnalysis);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFileAnalysisBucket";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Directory Analysis Bucket";
            this.ResumeLayout(false);

        }
		#endregion

        // Pls pass the main object...
        public void ShowBucket(ref DirectoryAnalysis objDirAnalysis)
        {
            // Keeps the caller's object rather than a copy of its list, so later removals through
            // RemoveFromBucket act on the caller's data.
            m_objDirAnalysis = objDirAnalysis;

            ListViewItem v_item = null;
            foreach (DirectoryAnalysisBucket v_bucket in 
                        m_objDirAnalysis.m_arrDirAnalysisBuck)
            {
                v_item = listView1.Items.Add(v_bucket.m_AllMachineInfo.m_MachineName);
                v_item.SubItems.Add(v_bucket.m_Product.m_Name);
                v_item.SubItems.Add(v_bucket.m_Product.m_Version);
                v_item.SubItems.Add(v_bucket.m_Product.m_InstallLocation);
                // The Tag lets the remove and double-click handlers get from a row back to its
                // bucket entry and that entry's m_Index.
                v_item.Tag = v_bucket;
            }
            
            // When the list is empty, Remove starts disabled; Remove All is left enabled. A
            // comparison needs at least two entries, so with fewer Start Analysis starts disabled.
            if (listView1.Items.Count <= 0)
            {
                buttRemove.Enabled = false;
            }
            if (listView1.Items.Count <= 1)
            {
                buttStartAnalysis.Enabled = false;
            }
        }

        /// <summary>
        /// Only hides the form and does not dispose it, so the caller's instance and its list stay
        /// alive.
        /// </summary>
        private void buttClose_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        private void buttStartAnalysis_Click(object sender, System.EventArgs e)
        {
            frmFileAnalysis frmFileAnalysisViewer = new frmFileAnalysis();
            // Passing rbShowAll.Checked as true selects the all-files view. The timestamp flag is
            // passed as it stands even while its box is disabled, so a tick left from mismatch
            // mode still reaches the viewer.
            frmFileAnalysisViewer.StartAnalysis(ref m_objDirAnalysis, 
                                                rbShowAll.Checked, 
                                                chkIgnoreTimeStampMismatch.Checked);
            // The dialog is modal, so the viewer is closed and disposed only after the user
            // dismisses it.
            frmFileAnalysisViewer.ShowDialog();
            frmFileAnalysisViewer.Close();
            frmFileAnalysisViewer.Dispose();
        }

        private void buttRemove_Click(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0)
                return;

            DirectoryAnalysisBucket v_bucket = null;
            // Removing a row also removes it from SelectedItems, and the i-- undoes the loop's ++.
            // As a result index 0 is read on every pass until the selection is empty. For example,
            // with three selected rows the loop runs three times, always at index 0.
            for (int i = 0; i < listView1.SelectedItems.Count; i++)
            {
                v_bucket = (DirectoryAnalysisBucket)listView1.SelectedItems[i].Tag;
                m_objDirAnalysis.RemoveFromBucket(v_bucket.m_Index);
                listView1.SelectedItems[i].Remove();
                i--;
            }

            if (listView1.Items.Count <= 0)
            {
                buttRemove.Enabled = false;
                btnRemoveAll.Enabled = false;
            }

            if (listView1.Items.Count <= 1)
            {
                buttStartAnalysis.Enabled = false;
            }
        }

        private void listView1_DoubleClick(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0)
                return;

            // Only the first selected row is opened, even if the user has selected several.
            DirectoryAnalysisBucket v_Bucket = 
                (DirectoryAnalysisBucket)listView1.SelectedItems[0].Tag;
            frmFileList frmFileListViewer = new frmFileList();
            // The product is passed by reference to a viewer that shows it in read-only mode.
            frmFileListViewer.ShowReadOnlyMode(ref v_Bucket.m_Product);
            frmFileListViewer.ShowDialog();
            frmFileListViewer.Close();
            frmFileListViewer.Dispose();
        }

        private void rbShowAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // The timestamp option only makes sense for the mismatch view, so it is greyed out
            // here and enabled again by the mismatch handler.
            if (rbShowAll.Checked)
            {
                chkIgnoreTimeStampMismatch.Enabled = false;
            }
        }

        private void rbShowMismatch_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbShowMismatch.Checked)
            {
                chkIgnoreTimeStampMismatch.Enabled = true;
            }	
        }

        private void btnRemoveAll_Click(object sender, System.EventArgs e)
        {
            DirectoryAnalysisBucket v_bucket = null;
            // This uses the same i-- pattern as Remove, so row 0 is taken each time and the loop
            // ends once the list is empty. Each row is dropped from the analysis object first,
            // then from the list.
            for (int i = 0 ; i < listView1.Items.Count ; ++i)
            {   
                v_bucket = (DirectoryAnalysisBucket)listView1.Items[i].Tag;
                m_objDirAnalysis.RemoveFromBucket(v_bucket.m_Index);
                listView1.Items[i].Remove();
                i--;
            }

            if (listView1.Items.Count <= 0)
            {
                buttRemove.Enabled = false;
                btnRemoveAll.Enabled = false;
            }

            // Fewer than two rows leaves nothing to compare, so Start Analysis is disabled. None
            // of these handlers turns it back on.
            if (listView1.Items.Count <= 1)
            {
                buttStartAnalysis.Enabled = false;
            }
        }
	}
}
