/*
 * Tests for a machine's product lists in frmParent and the frmFileList dialog behind them.
 * Products are added and edited through the dialog, using a real temporary folder as the install
 * location. They are listed in lvProductWW or lvProductOther by product type, sorted, exported,
 * and sent to the directory analysis bucket. Helpers build folders of files, fill the dialog, open
 * the products sub-tab, and fetch the selected tree node's machine, which is the one the product
 * handlers act on.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DalraVex.Tests
{
    public class ProductTests
    {
        private static string FolderWith(params string[] names)
        {
            string strFolder = Ui.NewFolder();
            foreach (string strName in names)
            {
                string strPath = Path.Combine(strFolder, strName);
                Directory.CreateDirectory(Path.GetDirectoryName(strPath));
                // Each file's content is its own relative name. Subfolders such as bin are created
                // first so that names like bin/b.exe can be written.
                File.WriteAllText(strPath, strName);
            }
            return strFolder;
        }

        /// <summary>
        /// Returns a handler that fills the file list dialog with the name, a fixed version 1.0 and
        /// the location, then clicks the named button.
        /// </summary>
        private static Action<Form> FillFileList(string name, string location, string button)
        {
            return delegate(Form dialog)
            {
                ((TextBox)Ui.Get(dialog, "txtName")).Text = name;
                ((TextBox)Ui.Get(dialog, "txtVersion")).Text = "1.0";
                ((TextBox)Ui.Get(dialog, "txtInstallLocation")).Text = location;
                Ui.Click(button)(dialog);
            };
        }

        private static frmParent StartOnProducts()
        {
            frmParent form = Ui.StartProgram();
            ((TabControl)Ui.Get(form, "tabControl1")).SelectedIndex = 1;
            ((TabControl)Ui.Get(form, "tabControlSysInfo")).SelectedTab = (TabPage)Ui.Get(form, "tabPage1");
            // Pending messages run so that the tab switch takes effect before the test touches the
            // lists.
            Application.DoEvents();
            return form;
        }

        private static AllMachineInformation Machine(frmParent form)
        {
            // The selected node is the machine the product handlers work on. In a fresh form that
            // is its only machine.
            return (AllMachineInformation)((TreeView)Ui.Get(form, "treeView1")).SelectedNode.Tag;
        }

        [Fact]
        public void AddedProductHoldsTheFilesUnderItsLocation()
        {
            string strFolder = FolderWith("a.dll", "bin/b.exe");
            frmParent form = StartOnProducts();
            try
            {
                // Product type 1 puts the product in lvProductWW, and its files are taken from
                // strFolder.
                Ui.Run(() => Ui.Call(form, "AddProduct", 1), FillFileList("Galleto Historian", strFolder, "OK"));

                Product objProd = (Product)Machine(form).m_arrProducts[0];
                Assert.Equal(1, objProd.m_ProductType);
                Assert.Equal("Galleto Historian", objProd.m_Name);
                // File names are stored relative to the install location, with a leading / and /
                // between folders. They are sorted here because the collection's order is not what
                // is being tested.
                Assert.Equal(new string[] { "/a.dll", "/bin/b.exe" }, objProd.m_FileList.Cast<FileInformation>().Select(f => f.m_Name).OrderBy(n => n).ToArray());
                ListViewItem row = ((ListView)Ui.Get(form, "lvProductWW")).Items[0];
                Assert.Equal("Galleto Historian", row.Text);
                // Column 3 carries a hint for opening the file details rather than any file data.
                Assert.Equal("<Double click to update or see file details>", row.SubItems[3].Text);

                // An empty location is a product without file details.
                Ui.Run(() => Ui.Call(form, "AddProduct", 2), FillFileList("Editor", "", "OK"));
                // Type 2 goes to lvProductOther. With no location the file list stays empty, and
                // the hint says so.
                Assert.Empty(((Product)Machine(form).m_arrProducts[1]).m_FileList);
                Assert.Equal("<No file details, Double click to add file details>", ((ListView)Ui.Get(form, "lvProductOther")).Items[0].SubItems[3].Text);

                ListView lvWW = (ListView)Ui.Get(form, "lvProductWW");
                lvWW.Items[0].Selected = true;
                // Delete acts on the selected row after a Yes, removing both the row and the
                // product from the machine.
                Ui.Run(() => Ui.Raise(form, "buttProductWWDelete_Click"), Ui.Message("delete selected items", "Yes"));
                Assert.Empty(lvWW.Items);
                Assert.DoesNotContain(objProd, Machine(form).m_arrProducts.ToArray());
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void EditBringsTheNewLocationsFilesAndCancelLeavesTheProduct()
        {
            string strOld = FolderWith("old.dll");
            string strNew = FolderWith("new1.dll", "new2.dll");
            frmParent form = StartOnProducts();
            try
            {
                Ui.Run(() => Ui.Call(form, "AddProduct", 1), FillFileList("Galleto InTouch", strOld, "OK"));
                ListView lvWW = (ListView)Ui.Get(form, "lvProductWW");
                // The row's Tag is the Product object itself, so the edits below are checked on
                // this same object.
                Product objProd = (Product)lvWW.Items[0].Tag;

                // Cancel must leave the name, location and files as they were, even though the
                // dialog was filled with new values.
                Ui.Run(() => Ui.Call(form, "SysInfoModifyProductDetails", lvWW.Items[0], 1), FillFileList("Renamed", strNew, "Cancel"));
                Assert.Equal("Galleto InTouch", objProd.m_Name);
                Assert.Equal(strOld, objProd.m_InstallLocation);
                Assert.NotNull(objProd.GetFile("/old.dll"));

                Ui.Run(() => Ui.Call(form, "SysInfoModifyProductDetails", lvWW.Items[0], 1), FillFileList("Galleto InTouch 2", strNew, "OK"));
                Assert.Equal("Galleto InTouch 2", objProd.m_Name);
                Assert.Equal(strNew, objProd.m_InstallLocation);
                // OK replaces the file list with the new folder's two files, leaving none from the
                // old folder, and updates the row's name and location cells.
                Assert.Equal(2, objProd.m_FileList.Count);
                Assert.Null(objProd.GetFile("/old.dll"));
                Assert.Equal("Galleto InTouch 2", lvWW.Items[0].Text);
                Assert.Equal(strNew, lvWW.Items[0].SubItems[2].Text);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void LocationThatDoesNotExistIsRefused()
        {
            frmParent form = StartOnProducts();
            try
            {
                // OK with a missing folder shows an error and leaves the dialog open, so Cancel is
                // clicked to close it. No product is added.
                Ui.Run(() => Ui.Call(form, "AddProduct", 1),
                    FillFileList("Galleto X", "/no/such/folder", "OK"),
                    Ui.Message("Install location does not exist", "OK"),
                    Ui.Click("Cancel"));
                Assert.Empty(Machine(form).m_arrProducts);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void FileListSortsByTheClickedColumnAndTurnsOnASecondClick()
        {
            Product objProd = new Product();
            // Versions and sizes are chosen so each column sorts differently: by name a, b, c; by
            // size 10, 20, 30 gives a, b, c; by version c, b, a.
            objProd.AddFileManually("/b.dll", "1.0.0.2", "", "20", "", "");
            objProd.AddFileManually("/a.dll", "1.0.0.9", "", "10", "", "");
            objProd.AddFileManually("/c.dll", "1.0.0.1", "", "30", "", "");
            frmFileList dialog = new frmFileList();
            dialog.DisplayFileList(ref objProd);
            dialog.Show();
            ListView lvFiles = (ListView)Ui.Get(dialog, "lvFiles");

            // Column 1 is the version column. The handler is called directly, with the list view
            // as sender.
            Ui.Call(dialog, "lvFiles_ColumnClick", lvFiles, new ColumnClickEventArgs(1));
            // The first click sorts ascending: versions 1.0.0.1, 1.0.0.2, 1.0.0.9.
            string[] first = lvFiles.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            Assert.Equal(new[] { "/c.dll", "/b.dll", "/a.dll" }, first);

            Ui.Call(dialog, "lvFiles_ColumnClick", lvFiles, new ColumnClickEventArgs(1));
            // A second click on the same column reverses the order.
            Assert.Equal(first.Reverse(), lvFiles.Items.Cast<ListViewItem>().Select(i => i.Text));
            dialog.Dispose();
        }

        [Fact]
        public void DirectoryOpensReadOnly()
        {
            string strFolder = FolderWith("x.dll");
            // Type 3 and true, with an empty string array, build a product for a directory. The
            // read-only view lists its folder's file by relative name.
            Product objDir = new Product("", "", strFolder, 3, true, new string[0]);
            frmFileList dialog = new frmFileList();
            dialog.ShowReadOnlyMode(ref objDir);
            Assert.True(((TextBox)Ui.Get(dialog, "txtInstallLocation")).ReadOnly);
            // In read-only mode the location cannot be edited and files cannot be collected again.
            Assert.False(((Button)Ui.Get(dialog, "buttCollectFiles")).Visible);
            Assert.Equal("/x.dll", ((ListView)Ui.Get(dialog, "lvFiles")).Items[0].Text);
            dialog.Dispose();
        }

        [Fact]
        public void EachProductListsMenuActsOnItsOwnSelection()
        {
            frmParent form = StartOnProducts();
            try
            {
                AllMachineInformation objMachine = Machine(form);
                Product objWW = new Product("Galleto A", "1", "/opt/a", 1, false);
                Product objOther = new Product("Editor", "2", "/opt/e", 2, false);
                objOther.AddFileManually("/e.exe", "2.0.0.0", "", "5", "", "");
                objOther.AddFileManually("/Microsoft.Shared.dll", "1.0.0.0", "", "5", "", "");
                objMachine.m_arrProducts.Add(objWW);
                objMachine.m_arrProducts.Add(objOther);
                Ui.Call(form, "SysInfoDisplayAllProductInformation", objMachine.m_arrProducts);
                ((ListView)Ui.Get(form, "lvProductWW")).Items[0].Selected = true;
                ListView lvOther = (ListView)Ui.Get(form, "lvProductOther");
                // Both lists have a selected row, so a menu that read the wrong list would pick
                // the other product.
                lvOther.Items[0].Selected = true;

                // Add to the bucket, from the Other list's own context menu.
                lvOther.ContextMenu.MenuItems[0].PerformClick();
                DirectoryAnalysis objBucket = (DirectoryAnalysis)Ui.Get(form, "m_objDirAnalysis");
                // Only the Other product lands in the bucket, and the WW product's flag stays
                // false.
                Assert.Same(objOther, ((DirectoryAnalysisBucket)objBucket.m_arrDirAnalysisBuck[0]).m_Product);
                Assert.False(objWW.m_AddedToDirAnalysisBucket);

                // Export its file versions, the framework's own files left out.
                Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, "c:"));
                Ui.Run(() => lvOther.ContextMenu.MenuItems[3].PerformClick(), Ui.Message("Version information file has been created", "OK"));
                string strExport = Path.Combine(Environment.CurrentDirectory, "c:", "fileList.csv");
                // Each line is the install location, a backslash, the relative name and the
                // version. The framework's own file is absent.
                Assert.Equal("/opt/e\\/e.exe,2.0.0.0\r\n", File.ReadAllText(strExport));

                // A file that cannot be written there is reported, not thrown.
                File.Delete(strExport);
                // A folder at the export's path makes the write fail. It is removed in the finally
                // block whatever the outcome.
                Directory.CreateDirectory(strExport);
                try
                {
                    Ui.Run(() => lvOther.ContextMenu.MenuItems[3].PerformClick(), Ui.Message("could not be created", "OK"));
                }
                finally
                {
                    Directory.Delete(strExport);
                }
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void SameProductIsAddedFromAllMachines()
        {
            frmParent form = StartOnProducts();
            try
            {
                // Machine 1 holds this product. Machine 2 holds a different product and the same
                // name and version at another location. Machine 3 holds the same name with version
                // 2.
                Product objHere = new Product("Galleto A", "1", "/opt/a", 1, false);
                Machine(form).m_arrProducts.Add(objHere);
                Ui.Raise(form, "butSysInfoMachineAdd_Click");
                Product objThere = new Product("Galleto A", "1", "/other/place", 1, false);
                Machine(form).m_arrProducts.Add(new Product("Galleto B", "1", "/opt/b", 1, false));
                Machine(form).m_arrProducts.Add(objThere);
                Ui.Raise(form, "butSysInfoMachineAdd_Click");
                Machine(form).m_arrProducts.Add(new Product("Galleto A", "2", "/opt/a2", 1, false));

                TreeView tree = (TreeView)Ui.Get(form, "treeView1");
                // Back on the first machine, whose only product is row 0 of lvProductWW.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                ((ListView)Ui.Get(form, "lvProductWW")).Items[0].Selected = true;
                Ui.Raise(form, "miDirAnalysis_WW_AddFromAll_Click");

                DirectoryAnalysis objBucket = (DirectoryAnalysis)Ui.Get(form, "m_objDirAnalysis");
                // Matching goes by name and version, not location: the version 2 product and the
                // other name are left out, and the bucket follows machine order.
                Assert.Equal(new Product[] { objHere, objThere }, objBucket.m_arrDirAnalysisBuck.Cast<DirectoryAnalysisBucket>().Select(b => b.m_Product));
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
