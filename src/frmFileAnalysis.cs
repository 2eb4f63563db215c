using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;

// frmFileAnalysis is where the interaction with the user occurs
// in the File Version Analysis section
namespace DalraVex
{
	// This class is created on the fly and displays a list of
	// machines analyzed (usually only two or three) and then
	// displays a ListView with two or three columns, each
	// displaying <filename,version,size,timestamp> for each machine
	// In case of a discrepancy, the entry is highlighted yellow
	public class frmFileAnalysis : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.ContextMenu cmExportResults;
		private System.Windows.Forms.MenuItem miExportList;
		private System.ComponentModel.Container components = null;

		private bool m_bSelectionStarted = false; // to make sure we handle one event at the time in selection
		private System.Windows.Forms.ListView m_SelectedListView = null; // holds the ListView the mouse is over

		public frmFileAnalysis()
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
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.cmExportResults = new System.Windows.Forms.ContextMenu();
			this.miExportList = new System.Windows.Forms.MenuItem();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(1089, 770);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.AutoScroll = true;
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(1081, 744);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "File Analysis";
			// 
			// cmExportResults
			// 
			this.cmExportResults.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.miExportList});
			// 
			// miExportList
			// 
			this.miExportList.Index = 0;
			this.miExportList.Text = "Export file list";
			this.miExportList.Click += new System.EventHandler(this.miExportList_Click);
			// 
			// frmFileAnalysis
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1089, 770);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFileAnalysis";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "File Analysis";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabPage1_MouseDown);
			this.Load += new System.EventHandler(this.frmFileAnalysis_Load);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		// Screen ListViews are created to fit evenly on the screen
		// and File Analysis is called to populate them
		public void StartAnalysis(ref DirectoryAnalysis objDirAnalysis,
			bool bShowAllFiles, bool bIgnoreTimeStampMismatch)
		{

			// Splits the page width, less a 50 px margin, evenly among the machines, with a
			// minimum of 350 px. With a 1081 px page, two machines get 515 each. Three machines
			// would get 343, which is raised to 350, and AutoScroll on the page then scrolls
			// sideways. Assumes at least one bucket.
			int width = tabControl1.TabPages[0].Width  -50;
			int w = width / objDirAnalysis.m_arrDirAnalysisBuck.Count;
			if (w < 350)
				w = 350;
			int left = 5;
			foreach (DirectoryAnalysisBucket DirAnalBuck in objDirAnalysis.m_arrDirAnalysisBuck)
			{
				Label caption = new Label();
				caption.Left = left;
				caption.Top = 0;
				caption.Height = 30;
				caption.Width = w;
				caption.Text = DirAnalBuck.m_AllMachineInfo.m_MachineName;
				caption.AutoSize = false;
				caption.Visible = true;
				this.tabControl1.TabPages[0].Controls.Add(caption);

				Label sub = new Label();
				sub.Left = left;
				sub.Top = caption.Top + caption.Height + 5;
				sub.Text = DirAnalBuck.m_Product.m_Name;
				sub.AutoSize = true;
				sub.Visible = true;
				this.tabControl1.TabPages[0].Controls.Add(sub);

				ListView lv = new ListView();
				lv.Top = sub.Top + sub.Height + 2;
				lv.Left = left;
				lv.Width = w;
				// The list fills the remaining page height, leaving a 20 px bottom margin.
				lv.Height = this.tabControl1.TabPages[0].Height - lv.Top - 20;
				lv.Visible = true;
				lv.View = View.Details;
				lv.GridLines = true;
				lv.FullRowSelect = true;
				lv.MultiSelect = false;
				lv.HideSelection = false;
				lv.Name = "listView" + DirAnalBuck.m_Index;
				lv.SelectedIndexChanged += new System.EventHandler(this.ListView_SelectedIndexChanged);
				// DirectoryAnalysis writes rows through this reference, so it must be set before
				// that call.
				DirAnalBuck.m_listViewFileAnalysis = lv;

				// Column order is relied on elsewhere. SubItems[1] is the version, [2] the size
				// and [3] the timestamp, both in the comparison and in the export.
				lv.Columns.Add("File Name", 150, HorizontalAlignment.Left);
				lv.Columns.Add("Version", 50, HorizontalAlignment.Left);
				lv.Columns.Add("Size", 50, HorizontalAlignment.Right);
				lv.Columns.Add("Time Stamp", 100, HorizontalAlignment.Left);

				lv.MouseDown += new MouseEventHandler(this.MouseDownEvent);
				lv.ContextMenu = cmExportResults;

				this.tabControl1.TabPages[0].Controls.Add(lv);

				left += lv.Width + 5;
			
			}
			
			// to make sure we handle this correctly (if the function is called
			// after the form was already open once) we need to reset flag on all files
			for(int i=0; i<=objDirAnalysis.m_arrDirAnalysisBuck.Count-1; i++)
			{
				DirectoryAnalysisBucket buck = (DirectoryAnalysisBucket)
					objDirAnalysis.m_arrDirAnalysisBuck[i];
				foreach (FileInformation fInfo in buck.m_Product.m_FileList)
				{
					fInfo.m_bAlreadyAnalysed = false;
				}
			}
			// DirectoryAnalysis skips every file whose flag is set, so the reset above must happen
			// first.
			DirectoryAnalysis(ref objDirAnalysis, bShowAllFiles, bIgnoreTimeStampMismatch);
		}




		// The main piece of this class, File Analysis functionality

		// Adds a new item in the list view with added functionality to handle case
		// of a file that is missing, i.e. <""> entry with red background
		private ListViewItem AddItem(ListView lv, string text, string subitem1, string subitem2, string subitem3)
		{
			ListViewItem li = lv.Items.Add(text);
			li.SubItems.Add(subitem1);
			li.SubItems.Add(subitem2);
			li.SubItems.Add(subitem3);
			// Without this, per-cell BackColor set in MarkColor is ignored and the item style
			// colors the whole row.
			li.UseItemStyleForSubItems = false;
			// An empty name marks a placeholder row for a file this machine lacks.
			if (text == "")
				this.MarkColor(li, true, true, true, true, Color.Red);
			return li;
		}
		
		// Once the proper ListViewItem was detected as mis-matched when comparing
		// against the same row in other machines, this function will color the selected cells with the given color
		private void MarkColor(ListViewItem li, bool bColorItem1, bool bColorItem2, bool bColorItem3, bool bColorItem4, Color clr)
		{
			if (bColorItem1)
				li.BackColor = clr;
			if (bColorItem2)
				li.SubItems[1].BackColor = clr;
			if (bColorItem3)
				li.SubItems[2].BackColor = clr;
			if (bColorItem4)
				li.SubItems[3].BackColor = clr;

			// The tag is set whichever cells were colored.
			li.Tag = "MISMATCH"; // this will identify a ListViewItem as mismatch for later functions
		}

		// The master function that will do the comparison
		// This function compares items from one (A) machine to every other machine (x)
		// and sets the ListViewItem BackColor property accordingly. As DirectoryAnalysis requires,
		// the function will also have to add entries ("" Empty text)
		// in cases where machine A has a file that machines x are missing (see above)
		// or machines x have files that machine A are missing (in which case a new row will be added
		// with empty text for machine A)
		private void DirectoryAnalysis(ref DirectoryAnalysis objDirAnalysis, 
			bool bShowAllFiles, bool bIgnoreTimeStampMismatch)
		{
			DateTime dt;
			// Every list must end up with the same number of rows, so that row k means the same
			// file in all of them. The last machine is handled after this loop because no machine
			// follows it.
			for (int j = 0; j <= objDirAnalysis.m_arrDirAnalysisBuck.Count-2; j++)
			{
				DirectoryAnalysisBucket buck = (DirectoryAnalysisBucket)
					objDirAnalysis.m_arrDirAnalysisBuck[j];

				// buck represents each machine name
				foreach (FileInformation fInfo in buck.m_Product.m_FileList)
				{
					// to prevent double handling of files
					// e.g. machine A checked vs B, then B checked vs C (B already checked)
					if (!fInfo.m_bAlreadyAnalysed)
					{
						try 
						{
							dt = System.Convert.ToDateTime(fInfo.m_TimeStamp);
							this.AddItem(buck.m_listViewFileAnalysis,
								fInfo.m_Name, fInfo.m_Version, fInfo.m_Size, 
								dt.ToLocalTime().ToString());
						}
						catch
						{
							this.AddItem(buck.m_listViewFileAnalysis,
								fInfo.m_Name, fInfo.m_Version, fInfo.m_Size, fInfo.m_TimeStamp);
						}
						// Flagged before the comparison so that no later machine lists this file
						// again.
						fInfo.m_bAlreadyAnalysed = true;

						// get the same file in the next Machine ListViews
						for(int i = j+1; i<=objDirAnalysis.m_arrDirAnalysisBuck.Count-1; i++)
						{
							DirectoryAnalysisBucket nextBuck = (DirectoryAnalysisBucket)
								objDirAnalysis.m_arrDirAnalysisBuck[i];
							FileInformation fInfoLook = nextBuck.m_Product.FindFile(fInfo.m_Name);
							// file is not found in another machine
							if (fInfoLook == null)
							{
								// A blank row keeps this machine's list aligned with machine j.
								this.AddItem(nextBuck.m_listViewFileAnalysis, "", "", "", "");
							}
							// file is found in another machine
							else
							{
								try 
								{
									dt = System.Convert.ToDateTime(fInfoLook.m_TimeStamp);
									this.AddItem(nextBuck.m_listViewFileAnalysis,
										fInfoLook.m_Name, fInfoLook.m_Version, fInfoLook.m_Size, 
										dt.ToLocalTime().ToString());
								}
								catch
								{
									this.AddItem(nextBuck.m_listViewFileAnalysis,
										fInfoLook.m_Name, fInfoLook.m_Version, fInfoLook.m_Size, fInfoLook.m_TimeStamp);
								}
								// Flagged so this machine does not list the file again as its own
								// row when it becomes j.
								fInfoLook.m_bAlreadyAnalysed = true;
							}
						}
						// now go all the way back until j (current machine)
						// and set empty strings for all files found in 
						// next buck(s), one row for this file
						for (int gap = 0; gap<=j-1; gap++)
						{
							DirectoryAnalysisBucket gapBuck = (DirectoryAnalysisBucket)
								objDirAnalysis.m_arrDirAnalysisBuck[gap];
							this.AddItem(gapBuck.m_listViewFileAnalysis, "", "", "", "");
						}
					}
				}
			}
			
			
			// outer loop will allow us to loop through the last machine
			// and just add the files that were not analyzed yet
			// (since last machine won't have done a comparison due
			// to lack of any more files to compare against)
			{
				DirectoryAnalysisBucket buck = (DirectoryAnalysisBucket)
					objDirAnalysis.m_arrDirAnalysisBuck[objDirAnalysis.m_arrDirAnalysisBuck.Count-1];
				foreach (FileInformation fInfo in buck.m_Product.m_FileList)
				{
					// to prevent double handling of files
					// e.g. machine A checked vs B, then B checked vs C (B already checked)
					if (!fInfo.m_bAlreadyAnalysed)
					{
						try 
						{
							dt = System.Convert.ToDateTime(fInfo.m_TimeStamp);
							this.AddItem(buck.m_listViewFileAnalysis,
								fInfo.m_Name, fInfo.m_Version, fInfo.m_Size, dt.ToLocalTime().ToString());
						}
						catch
						{
							this.AddItem(buck.m_listViewFileAnalysis,
								fInfo.m_Name, fInfo.m_Version, fInfo.m_Size, fInfo.m_TimeStamp);
						}
						fInfo.m_bAlreadyAnalysed = true;
						// data is added, now create blank data for other machine Lview(s)
						for(int i=0; i < objDirAnalysis.m_arrDirAnalysisBuck.Count-1; i++)
						{
							DirectoryAnalysisBucket gapBuck = (DirectoryAnalysisBucket)
								objDirAnalysis.m_arrDirAnalysisBuck[i];
							this.AddItem(gapBuck.m_listViewFileAnalysis, "", "", "", "");
						}
					}
				}



				// now, the base line is set - it is machine A - we will compare every
				// other machine against
				buck = (DirectoryAnalysisBucket)objDirAnalysis.m_arrDirAnalysisBuck[0];
				
				bool bVersionMismatch, bSizeMismatch, bTimeMismatch;
				int maxcount1 = buck.m_listViewFileAnalysis.Items.Count;
				for (int k = 0; k<maxcount1; k++)
				{
					bVersionMismatch = false;
					bSizeMismatch = false;
					bTimeMismatch = false;
					// go through list of items in machine A
					// compare them agains machine B, C ... n
					for(int i = 1; i < objDirAnalysis.m_arrDirAnalysisBuck.Count; i++)
					{
						DirectoryAnalysisBucket nextBuck = (DirectoryAnalysisBucket)
							objDirAnalysis.m_arrDirAnalysisBuck[i];

						// important to not do the SubItem comparison that one the Text of the
						// ListViewItem is "" - e.g. the removals for mis-matched files,
						// this would otherwise show up as red
						if (nextBuck.m_listViewFileAnalysis.Items[k].Text != "")
						{
							if (buck.m_listViewFileAnalysis.Items[k].SubItems[1].Text !=
								nextBuck.m_listViewFileAnalysis.Items[k].SubItems[1].Text)
								bVersionMismatch = true;
							if (buck.m_listViewFileAnalysis.Items[k].SubItems[2].Text !=
								nextBuck.m_listViewFileAnalysis.Items[k].SubItems[2].Text)
								bSizeMismatch = true;
							// Compares the displayed strings. Two unparsed timestamps count as
							// equal only if their text matches.
							if (buck.m_listViewFileAnalysis.Items[k].SubItems[3].Text !=
								nextBuck.m_listViewFileAnalysis.Items[k].SubItems[3].Text &&
								!bIgnoreTimeStampMismatch)
								bTimeMismatch = true;
							if (bVersionMismatch ||	bSizeMismatch || bTimeMismatch)
							{
								// Colors the row in every list except blank placeholders, which
								// are already red.
								for (int l = 0; l < objDirAnalysis.m_arrDirAnalysisBuck.Count; l++)
								{
									DirectoryAnalysisBucket buck1 =	(DirectoryAnalysisBucket)
										objDirAnalysis.m_arrDirAnalysisBuck[l];
									if (buck1.m_listViewFileAnalysis.Items[k].Text != "")
									{
										this.MarkColor(
											buck1.m_listViewFileAnalysis.Items[k],
											false,
											bVersionMismatch,
											bSizeMismatch,
											bTimeMismatch,
											Color.Yellow);
									}
								}
								// Comparison stops at the first mismatching machine. Differences
								// in other columns on later machines are not checked for this row.
								i = 99999; // to get out of this loop
							}
						}
					}
				}
				if (!bShowAllFiles)
				{

					// the following deletes rows in all ListViews that do not have
					// a mis-match (at least one yellow cell) per row
					// the conditions includes a try/catch to ensure complete deletion
					// even when some Listviews already have more Items than others
					buck = (DirectoryAnalysisBucket)
						objDirAnalysis.m_arrDirAnalysisBuck[0];
					int maxcount = buck.m_listViewFileAnalysis.Items.Count;
					// Removing row k shifts the later rows up, so k and maxcount both step back.
					// After removing row 2, the old row 3 is checked as row 2.
					for(int k = 0; k < maxcount; k++)
					{
						bool bFoundYellow = false;
						for(int i = 0; i < objDirAnalysis.m_arrDirAnalysisBuck.Count; i++)
						{
							try
							{
								DirectoryAnalysisBucket nextBuck =
									(DirectoryAnalysisBucket)
									objDirAnalysis.m_arrDirAnalysisBuck[i];
								ListViewItem li = nextBuck.m_listViewFileAnalysis.Items[k];
								// A red placeholder row is kept, because a missing file counts as
								// a difference.
								if (li.BackColor == Color.Red || li.BackColor == Color.Yellow)
								{
									bFoundYellow = true;
									break;
								}
								if (li.SubItems[1].BackColor == Color.Yellow)
								{
									bFoundYellow = true;
									break;
								}
								if (li.SubItems[2].BackColor == Color.Yellow)
								{
									bFoundYellow = true;
									break;
								}
								if (li.SubItems[3].BackColor == Color.Yellow && !bIgnoreTimeStampMismatch)
								{
									bFoundYellow = true;
									break;
								}

							}
							catch{
								// A list with no row k makes this throw, and the row is then kept.
								bFoundYellow = true;
								break;
							}
						}
						if (!bFoundYellow)
						{
							// Reached only when every list has row k. Removing it from all of them
							// keeps the rows aligned.
							for(int i = 0; i < objDirAnalysis.m_arrDirAnalysisBuck.Count; i++)
							{
								DirectoryAnalysisBucket nextBuck =
									(DirectoryAnalysisBucket)
									objDirAnalysis.m_arrDirAnalysisBuck[i];
								nextBuck.m_listViewFileAnalysis.Items[k].Remove();
							}
							maxcount--;
							k--;
						}
					}
				}
			}
		}

		// Support for synchronized scrolling in different ListViews
		private void ListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// prevents endless cycle of handling synching events
			if (this.m_bSelectionStarted)
				return;

			ListView that_lv = (ListView) sender;
			if (that_lv.SelectedItems.Count > 0)
			{
				int Selind = that_lv.SelectedItems[0].Index;

				// Selecting rows in the other lists raises their SelectedIndexChanged, and this
				// flag stops that from recursing.
				m_bSelectionStarted = true;

				foreach(Control it in this.tabControl1.TabPages[0].Controls)
				{
					// Matches on the type name. Labels on the page are skipped.
					if(it.GetType().ToString().IndexOf("ListView") > 0)
					{
						// Lists with fewer rows are left unselected.
						if (Selind < ((ListView) it).Items.Count)
						{
							((ListView) it).Items[Selind].Selected = true;
							((ListView) it).EnsureVisible(Selind);
						}
					}
				}
				m_bSelectionStarted = false;
			}
        }

		// Stores the focused listview for purpose of exporting cotnents
		private void MouseDownEvent(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Every list shares one context menu, so the list last clicked decides what is
			// exported.
			this.m_SelectedListView = (ListView) sender;
		}

		// Allows exporting the entire contents of focused ListView
		private void miExportList_Click(object sender, System.EventArgs e)
		{
			if (this.m_SelectedListView == null)
				return;

			if (this.m_SelectedListView.Items.Count <= 0)
				return;

			SaveFileDialog fileDialog = new SaveFileDialog();
			fileDialog.InitialDirectory = Application.StartupPath;
			fileDialog.FileName = "Results.txt";

			if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				// Collect the list contents as comma separated lines
				StringBuilder lists = new StringBuilder();
				
				foreach(ListViewItem li in m_SelectedListView.Items)
				{
					// Blank placeholder rows are written as ",,,".
					lists.Append(li.Text + "," + 
						li.SubItems[1].Text + "," +
						li.SubItems[2].Text + "," +
						li.SubItems[3].Text + "\r\n");
				}

				// Save File
				using(StreamWriter sw = new StreamWriter(fileDialog.FileName, false))
				{
					sw.Write(lists.ToString());
					sw.Close();
				}
			}
		}


		// Release the ListView object when form is redisplayed
		private void frmFileAnalysis_Load(object sender, System.EventArgs e)
		{	
			// Clears a reference to a list from an earlier showing of the form.
			this.m_SelectedListView = null;
		}

		private void tabPage1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
		}


	}
}
