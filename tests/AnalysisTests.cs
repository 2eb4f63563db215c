/*
 * Exercises the directory analysis, which compares the same product's files across machines. Tests
 * fill a DirectoryAnalysis bucket with one product per machine, run frmFileAnalysis.StartAnalysis
 * directly or through the bucket and analysis windows, and then read each bucket's
 * m_listViewFileAnalysis. The helpers build a shared two-machine fixture and find rows by file
 * name. The assertions check row alignment, blank rows for missing files, and the yellow and red
 * marks on differing cells.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DalraVex.Tests
{
    public class AnalysisTests
    {
        /// <summary>Two machines (new ones, or those given): same.dll alike, version.dll differs, time.dll differs in time only, only1.dll only on the first.</summary>
        private static DirectoryAnalysis TwoMachines(params AllMachineInformation[] machines)
        {
            DirectoryAnalysis objAnalysis = new DirectoryAnalysis();
            for (int i = 1; i <= 2; i++)
            {
                // Given machines are used in order, so there must be at least two. Each one's name
                // is overwritten with Machine:M1 or Machine:M2, and the product goes into its own
                // product list as well as the bucket.
                AllMachineInformation objMachine = machines.Length > 0 ? machines[i - 1] : new AllMachineInformation();
                objMachine.m_MachineName = "Machine:M" + i;
                Product objProd = new Product("Galleto A", "1", "/opt/a", 1, false);
                objProd.AddFileManually("/same.dll", "1.0.0.0", "12/1/2026 10:00:00 AM", "100", "1.0", "Galleto");
                objProd.AddFileManually("/version.dll", "1.0.0." + i, "12/1/2026 10:00:00 AM", "100", "1.0", "Galleto");
                // The time stamp string is built from i, so on this file only the time column
                // differs between the two machines.
                objProd.AddFileManually("/time.dll", "1.0.0.0", "12/" + i + "/2026 10:00:00 AM", "100", "1.0", "Galleto");
                if (i == 1)
                {
                    objProd.AddFileManually("/only1.dll", "1.0.0.0", "12/1/2026 10:00:00 AM", "100", "1.0", "Galleto");
                }
                objMachine.m_arrProducts.Add(objProd);
                objAnalysis.AddToBucket(objMachine, objProd);
            }
            return objAnalysis;
        }

        private static ListView List(DirectoryAnalysis objAnalysis, int i)
        {
            // Index i is the bucket's position, which follows the order of the AddToBucket calls,
            // so 0 is Machine:M1's list.
            return ((DirectoryAnalysisBucket)objAnalysis.m_arrDirAnalysisBuck[i]).m_listViewFileAnalysis;
        }

        private static ListViewItem Row(ListView lv, string name)
        {
            // Single throws unless exactly one row carries that text, so a duplicated or missing
            // file name fails the test here.
            return lv.Items.Cast<ListViewItem>().Single(item => item.Text == name);
        }

        [Fact]
        public void AnalysisFromTheBucketMarksMissingAndDifferingFiles()
        {
            frmParent form = Ui.StartProgram();
            // The form's single starting machine plus the one added here become the fixture's two
            // machines, so they are tied to the form's tree nodes.
            Ui.Raise(form, "butSysInfoMachineAdd_Click");
            DirectoryAnalysis objAnalysis = TwoMachines((AllMachineInformation)form.m_AllMachineInfoCollection[0], (AllMachineInformation)form.m_AllMachineInfoCollection[1]);
            Ui.Set(form, "m_objDirAnalysis", objAnalysis);
            // Machine nodes renamed in place: the bucket and the analysis show the new names.
            TreeView tree = (TreeView)Ui.Get(form, "treeView1");
            // The node text is changed directly. The bucket window is expected to show these names
            // rather than the Machine:M1 and Machine:M2 set by the fixture.
            tree.Nodes[0].Nodes[0].Text = "HOST-A";
            tree.Nodes[0].Nodes[1].Text = "HOST-B";
            try
            {
                // The handlers deal in turn with the bucket window, the analysis window it opens,
                // and the bucket window again once the analysis is closed, where Close is clicked.
                Ui.Run(() => Ui.Raise(form, "miDirectoryAnalysis_Click"),
                    delegate(Form bucket)
                    {
                        Assert.Equal(new[] { "HOST-A", "HOST-B" }, ((ListView)Ui.Get(bucket, "listView1")).Items.Cast<ListViewItem>().Select(item => item.Text));
                        Ui.Click("Start Analysis")(bucket);
                    },
                    delegate(Form analysis)
                    {
                        Control page = ((TabControl)Ui.Get(analysis, "tabControl1")).TabPages[0];
                        Assert.Contains("HOST-B", page.Controls.OfType<Label>().Select(label => label.Text));
                        ListView lv1 = List(objAnalysis, 0);
                        ListView lv2 = List(objAnalysis, 1);
                        // Four rows on both sides: the three shared files plus /only1.dll, with a
                        // blank row standing in for it on the second machine.
                        Assert.Equal(4, lv1.Items.Count);
                        Assert.Equal(4, lv2.Items.Count);
                        int iMissing = Row(lv1, "/only1.dll").Index;
                        // The blank row sits at the same index as /only1.dll on the first machine,
                        // which keeps the two lists aligned row by row.
                        Assert.Equal("", lv2.Items[iMissing].Text);
                        Assert.Equal(Color.Red, lv2.Items[iMissing].BackColor);
                        ListViewItem version = Row(lv2, "/version.dll");
                        // Columns are name, version, size and time, as the export line below
                        // shows. /version.dll differs in version only, so its size cell stays
                        // unmarked.
                        Assert.Equal(Color.Yellow, version.SubItems[1].BackColor);
                        Assert.NotEqual(Color.Yellow, version.SubItems[2].BackColor);
                        // Marks appear on the first machine's list too, not only on the machine
                        // whose value differs.
                        Assert.Equal(Color.Yellow, Row(lv1, "/time.dll").SubItems[3].BackColor);
                        Assert.NotEqual(Color.Yellow, Row(lv1, "/same.dll").SubItems[1].BackColor);
                        analysis.Close();
                    },
                    Ui.Click("Close"));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void MismatchesOnlyWithTimeStampsIgnored()
        {
            DirectoryAnalysis objAnalysis = TwoMachines();
            frmFileAnalysis analysis = new frmFileAnalysis();
            // The second argument false keeps only rows that differ, and the third argument true
            // ignores time stamps. So /same.dll and /time.dll drop out, while /version.dll and
            // /only1.dll stay.
            analysis.StartAnalysis(ref objAnalysis, false, true);
            Assert.Equal(new[] { "/only1.dll", "/version.dll" }, List(objAnalysis, 0).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
            // Machine 2 also has two rows: its /version.dll and the blank row aligned with
            // /only1.dll.
            Assert.Equal(2, List(objAnalysis, 1).Items.Count);
            analysis.Dispose();

            // Analysed again, with time stamps: the time-only difference shows too.
            analysis = new frmFileAnalysis();
            // With time stamps compared, /time.dll joins the other two. The count is 3, not 5, so
            // a second analysis replaces the lists rather than appending to them.
            analysis.StartAnalysis(ref objAnalysis, false, false);
            Assert.Equal(3, List(objAnalysis, 0).Items.Count);
            analysis.Dispose();
        }

        [Fact]
        public void FourMachinesKeepTheirRowsAlignedForAFileOnlyTheSecondHas()
        {
            DirectoryAnalysis objAnalysis = new DirectoryAnalysis();
            for (int i = 1; i <= 4; i++)
            {
                AllMachineInformation objMachine = new AllMachineInformation();
                objMachine.m_MachineName = "Machine:M" + i;
                Product objProd = new Product("Galleto A", "1", "/opt/a", 1, false);
                objProd.AddFileManually("/same.dll", "1.0.0.0", "12/1/2026 10:00:00 AM", "100", "1.0", "Galleto");
                // Only the second of four machines has /only2.dll, so blank rows are needed both
                // before it (machine 1) and after it (machines 3 and 4).
                if (i == 2)
                {
                    objProd.AddFileManually("/only2.dll", "1.0.0.0", "12/1/2026 10:00:00 AM", "100", "1.0", "Galleto");
                }
                objMachine.m_arrProducts.Add(objProd);
                objAnalysis.AddToBucket(objMachine, objProd);
            }
            frmFileAnalysis analysis = new frmFileAnalysis();
            // The second argument true lists every file, so each list holds /same.dll and a row
            // for /only2.dll.
            analysis.StartAnalysis(ref objAnalysis, true, false);
            int iRow = Row(List(objAnalysis, 1), "/only2.dll").Index;
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(2, List(objAnalysis, i).Items.Count);
                // Every list has its /only2.dll row, filled or blank, at the index that row has on
                // the second machine.
                Assert.Equal(i == 1 ? "/only2.dll" : "", List(objAnalysis, i).Items[iRow].Text);
            }
            analysis.Dispose();
        }

        [Fact]
        public void BucketRemovesAndExportsAList()
        {
            DirectoryAnalysis objAnalysis = TwoMachines();
            frmFileAnalysisBucket bucket = new frmFileAnalysisBucket();
            // ShowBucket fills listView1 with one row per bucket entry, in bucket order.
            bucket.ShowBucket(ref objAnalysis);
            bucket.Show();
            ListView lvBucket = (ListView)Ui.Get(bucket, "listView1");
            Assert.Equal("Machine:M1", lvBucket.Items[0].Text);
            Product objFirst = ((DirectoryAnalysisBucket)objAnalysis.m_arrDirAnalysisBuck[0]).m_Product;

            // The double click acts on the selected row. It opens that product's file list with
            // the name box read-only and all four of Machine:M1's files.
            lvBucket.Items[0].Selected = true;
            Ui.Run(() => Ui.Raise(bucket, "listView1_DoubleClick"), delegate(Form files)
            {
                Assert.True(((TextBox)Ui.Get(files, "txtName")).ReadOnly);
                Assert.Equal(4, ((ListView)Ui.Get(files, "lvFiles")).Items.Count);
                Ui.Click("OK")(files);
            });

            // Removing the selected row also clears the product's m_AddedToDirAnalysisBucket flag.
            // With one machine left, Start Analysis is disabled.
            Ui.Raise(bucket, "buttRemove_Click");
            Assert.Single(objAnalysis.m_arrDirAnalysisBuck);
            Assert.False(objFirst.m_AddedToDirAnalysisBucket);
            Assert.False(((Button)Ui.Get(bucket, "buttStartAnalysis")).Enabled);

            Ui.Raise(bucket, "btnRemoveAll_Click");
            Assert.Empty(objAnalysis.m_arrDirAnalysisBuck);
            bucket.Dispose();

            // A fresh fixture is built, since the bucket above was emptied.
            objAnalysis = TwoMachines();
            frmFileAnalysis analysis = new frmFileAnalysis();
            analysis.StartAnalysis(ref objAnalysis, true, false);
            Ui.Set(analysis, "m_SelectedListView", List(objAnalysis, 1));
            string strExport = Path.Combine(Ui.NewFolder(), "Results.txt");
            Ui.Run(() => Ui.Raise(analysis, "miExportList_Click"), Ui.File(strExport));
            string[] lines = File.ReadAllLines(strExport);
            // Each row gives one line. The blank /only1.dll row becomes four empty fields, ",,,",
            // and /version.dll carries the second machine's version 1.0.0.2.
            Assert.Equal(4, lines.Length);
            Assert.Contains(",,,", lines);
            Assert.Contains(lines, line => line.StartsWith("/version.dll,1.0.0.2,100,"));
            analysis.Dispose();
        }
    }
}
