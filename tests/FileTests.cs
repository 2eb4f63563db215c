/*
 * Round-trip tests of the program's XML case file through frmParent's File menu handlers. A sample
 * is saved from a filled form, then opened or imported into a fresh form, and the tests compare SR
 * fields, question answers, machines, products and registry keys. Other tests cover the failure
 * paths: a file that is not XML, a path that cannot be written, and the prompt shown before
 * unsaved changes are lost. Each test closes its form in a finally block, so a failed assertion
 * leaves no window open.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace DalraVex.Tests
{
    public class FileTests
    {
        private static AllMachineInformation FirstMachine(frmParent form)
        {
            return (AllMachineInformation)form.m_AllMachineInfoCollection[0];
        }

        /// <summary>A file saved by the program: SR details, answers, a product with a file, a registry key.</summary>
        private static string SaveSample(string strFolder, string strSRNo)
        {
            // The save dialog is answered with this path, and the returned path is what the later
            // tests open or import.
            string strFile = Path.Combine(strFolder, "SR" + strSRNo + "_Info.XML");
            frmParent form = Ui.StartProgram();
            try
            {
                form.txtSRNo.Text = strSRNo;
                // The notes hold markup and an entity, and they must come back unchanged, showing
                // that XML-special characters survive the round trip. Questions 1 to 3 get a
                // single-line text, a two-line text and a ticked box.
                form.txtSRDetails.Text = "Summary of " + strSRNo;
                ((TextBox)Ui.Get(form, "txtNotes")).Text = "Notes <b>&amp;</b>";
                ((TextBox)((Questioners)form.m_QuestionsCollection[1]).m_ControlSecondary).Text = "InTouch 10";
                ((TextBox)((Questioners)form.m_QuestionsCollection[2]).m_ControlSecondary).Text = "line 1\r\nline 2";
                ((CheckBox)((Questioners)form.m_QuestionsCollection[3]).m_ControlSecondary).Checked = true;

                Product objProd = new Product("Galleto InTouch", "10.0", "/opt/intouch", 1, false);
                objProd.AddFileManually("/bin/view.exe", "10.0.0.1", "12/1/2026 10:00:00 AM", "2048", "10.0", "Galleto");
                FirstMachine(form).m_arrProducts.Add(objProd);
                RegitryValues objReg = new RegitryValues("HKEY_LOCAL_MACHINE\\SOFTWARE\\Galleto");
                // The value string is expected back exactly as given, percent sign included.
                objReg.AddRegitryValueManually("Path%C:\\Galleto");
                FirstMachine(form).m_objRegInfo.AddregitryManually(objReg);

                // Saving a new file asks for a name. The dialog gets strFile, and the window title
                // then ends with that path inside " - (...)".
                Ui.Run(() => Ui.Raise(form, "menuitem_FileSave_Click"), Ui.File(strFile));
                Assert.Equal(" - (" + strFile + ")", form.Text.Substring(form.Text.IndexOf(" - (")));
            }
            finally
            {
                Ui.Close(form);
            }
            return strFile;
        }

        [Fact]
        public void SaveThenOpenKeepsTheFile()
        {
            string strFile = SaveSample(Ui.NewFolder(), "1234");

            frmParent form = Ui.StartProgram();
            try
            {
                // The loading worker hands the loaded text to the window's own thread.
                int iThread = -1;
                // TextChanged records the thread that sets the SR number while the file loads.
                form.txtSRNo.TextChanged += delegate { iThread = Thread.CurrentThread.ManagedThreadId; };
                Ui.Run(() => Ui.Raise(form, "menuitem_FileOpen_Click"), Ui.File(strFile));

                // Equal ids mean the text was set on the thread running the test, which is the
                // thread the form was created on.
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, iThread);
                Assert.Equal("1234", form.txtSRNo.Text);
                Assert.Equal("Summary of 1234", form.txtSRDetails.Text);
                Assert.Equal("Notes <b>&amp;</b>", ((TextBox)Ui.Get(form, "txtNotes")).Text);
                // Four questions, not eight: opening replaces the form's questions with the
                // file's, unlike the import below.
                Assert.Equal(4, form.m_QuestionsCollection.Count);
                Assert.Equal("InTouch 10", ((TextBox)((Questioners)form.m_QuestionsCollection[1]).m_ControlSecondary).Text);
                Assert.Equal("line 1\r\nline 2", ((TextBox)((Questioners)form.m_QuestionsCollection[2]).m_ControlSecondary).Text);
                Assert.True(((CheckBox)((Questioners)form.m_QuestionsCollection[3]).m_ControlSecondary).Checked);

                Assert.Single(form.m_AllMachineInfoCollection);
                // The saved machine was the saving form's starting machine, named after this
                // computer. StartsWith allows whatever follows that name.
                Assert.StartsWith("Machine:" + Environment.MachineName, FirstMachine(form).m_MachineName);
                Product objProd = (Product)FirstMachine(form).m_arrProducts[0];
                Assert.Equal("Galleto InTouch", objProd.m_Name);
                Assert.Equal(1, objProd.m_ProductType);
                FileInformation objFile = objProd.GetFile("/bin/view.exe");
                Assert.Equal("10.0.0.1", objFile.m_Version);
                Assert.Equal("2048", objFile.m_Size);
                RegitryValues objReg = (RegitryValues)FirstMachine(form).m_objRegInfo.m_RegitryInformation[0];
                Assert.Equal("HKEY_LOCAL_MACHINE\\SOFTWARE\\Galleto", objReg.m_RegitryName);
                Assert.Equal("Path%C:\\Galleto", objReg.m_Values[0]);
                ((TabControl)Ui.Get(form, "tabControl1")).SelectedIndex = 1;
                // The product list is checked only after the products tab is selected and pending
                // messages have run.
                Application.DoEvents();
                Assert.Single(((ListView)Ui.Get(form, "lvProductWW")).Items);

                // A re-save keeps the old file as .Bak, and the multiline box keeps its height.
                Ui.Raise(form, "menuitem_FileSave_Click");
                // No dialog handler is given, because the opened file is saved straight back to
                // its own path.
                Assert.True(File.Exists(strFile + ".Bak"));
                XmlDocument doc = new XmlDocument();
                doc.Load(strFile);
                // The third MultilineHeight element must still read 4 after a load and a re-save.
                Assert.Equal("4", doc.GetElementsByTagName("MultilineHeight")[2].InnerText);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void ImportAddsTheOtherFilesMachinesAndQuestions()
        {
            // The sample brings four questions and one machine with one product.
            string strFile = SaveSample(Ui.NewFolder(), "77");

            frmParent form = Ui.StartProgram();
            try
            {
                // Typed answers and a renamed machine, unsaved, stay through the import.
                ((TextBox)((Questioners)form.m_QuestionsCollection[1]).m_ControlSecondary).Text = "typed, unsaved";
                ((CheckBox)((Questioners)form.m_QuestionsCollection[3]).m_ControlSecondary).Checked = true;
                TreeView tree = (TreeView)Ui.Get(form, "treeView1");
                // This rename is never saved, to check that the import does not rebuild the tree
                // from stored machine names.
                tree.Nodes[0].Nodes[0].Text = "Machine:RENAMED";

                Ui.Run(() => Ui.Raise(form, "menuitem_FileImport_Click"), Ui.File(strFile));

                // The import adds the file's machine beside the form's own, giving two machines
                // and two tree nodes.
                Assert.Equal(2, form.m_AllMachineInfoCollection.Count);
                Assert.Equal(2, tree.Nodes[0].Nodes.Count);
                Assert.Equal("Machine:RENAMED", tree.Nodes[0].Nodes[0].Text);
                Assert.Equal("typed, unsaved", ((TextBox)((Questioners)form.m_QuestionsCollection[1]).m_ControlSecondary).Text);
                Assert.True(((CheckBox)((Questioners)form.m_QuestionsCollection[3]).m_ControlSecondary).Checked);
                // The rebuilt questions are laid out from just below the SR summary again.
                Assert.Equal(form.txtSRDetails.Bottom + 5, ((Questioners)form.m_QuestionsCollection[0]).m_ControlPrimary.Top);
                // Eight questions: the form's four followed by the file's four, so index 5 is the
                // file's question 1.
                Assert.Equal(8, form.m_QuestionsCollection.Count);
                Assert.Equal("InTouch 10", ((TextBox)((Questioners)form.m_QuestionsCollection[5]).m_ControlSecondary).Text);
                // The imported machine, at index 1, brings the sample's single product.
                Assert.Single(((AllMachineInformation)form.m_AllMachineInfoCollection[1]).m_arrProducts);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void OpenOfAFileThatIsNotXmlSaysSoAndStartsANewFile()
        {
            string strFile = Path.Combine(Ui.NewFolder(), "Broken.XML");
            // The root element is never closed, so the text cannot be parsed as XML.
            File.WriteAllText(strFile, "<Root><SRNO>1</SRNO>");

            frmParent form = Ui.StartProgram();
            try
            {
                form.txtSRNo.Text = "keep?";
                // m_SaveRequired is cleared so that no "changes will be lost" prompt comes before
                // the open dialog. The typed SR number then shows whether the form was reset.
                Ui.Set(form, "m_SaveRequired", false);
                using (Ui.DefaultQuestionnaire())
                {
                    // The open dialog gets the broken file, and the error message is answered with
                    // OK. Inside the DefaultQuestionnaire scope, the new file that follows gets
                    // four questions.
                    Ui.Run(() => Ui.Raise(form, "menuitem_FileOpen_Click"),
                        Ui.File(strFile),
                        Ui.Message("Error opening the file", "OK"));
                }

                // After the failure the form starts a new, empty file rather than keeping "keep?".
                Assert.Equal("", form.txtSRNo.Text);
                Assert.Equal("NEW", form.m_Mode);
                Assert.Equal(4, form.m_QuestionsCollection.Count);

                // A file that cannot be read (here a folder) fails the load the same way.
                Assert.False((bool)Ui.Call(form, "LoadFileFromXML", Ui.NewFolder()));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void SaveThatCannotWriteSaysSoAndKeepsTheChangesUnsaved()
        {
            frmParent form = Ui.StartProgram();
            try
            {
                // The file's place is taken by a folder, so it cannot be written.
                form.m_FileName = Ui.NewFolder();
                // Mode OPEN with a known file name makes save write straight to m_FileName,
                // without a dialog.
                form.m_Mode = "OPEN";
                // The flag is cleared first, so reading true afterwards shows that the failed save
                // set it again.
                Ui.Set(form, "m_SaveRequired", false);
                Ui.Run(() => Ui.Raise(form, "menuitem_FileSave_Click"), Ui.Message("Error saving the file", "OK"));

                Assert.True((bool)Ui.Get(form, "m_SaveRequired"));
                // The wait window reference is cleared even when saving fails.
                Assert.Null(Ui.Get(form, "m_fWait"));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void ExitAsksWhenUnsavedAndStaysOpenOnNo()
        {
            frmParent form = Ui.StartProgram();
            try
            {
                // Typing into the SR number marks the form as changed, which is what brings up the
                // prompt.
                form.txtSRNo.Text = "5";
                // Answering No cancels the exit, so the form stays undisposed and visible.
                Ui.Run(() => Ui.Raise(form, "menuitem_FileExit_Click"), Ui.Message("Changes will be lost", "No"));
                Assert.False(form.IsDisposed);
                Assert.True(form.Visible);

                // A new file asks too.
                Ui.Run(() => Ui.Raise(form, "menuitem_FileNew_Click"), Ui.Message("Changes will be lost", "Yes"));
                // Yes discards the typed number and starts an empty file.
                Assert.Equal("", form.txtSRNo.Text);
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
