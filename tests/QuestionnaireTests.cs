using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace DalraVex.Tests
{
    public class QuestionnaireTests
    {
        private static Action<Form> AskQuestion(string type, string question, string height)
        {
            return delegate(Form dialog)
            {
                ((ComboBox)Ui.Get(dialog, "cmbQuestionType")).SelectedItem = type;
                ((TextBox)Ui.Get(dialog, "txtQuestion")).Text = question;
                ((TextBox)Ui.Get(dialog, "txtHeight")).Text = height;
                Ui.Click("OK")(dialog);
            };
        }

        [Fact]
        public void AddedQuestionAppearsWithItsControlAndItsAnswerIsSaved()
        {
            string strFile = Path.Combine(Ui.NewFolder(), "Q.XML");
            frmParent form = Ui.StartProgram();
            try
            {
                Ui.Run(() => Ui.Raise(form, "miQuestiones_Add_Click"),
                    AskQuestion("MULTILINETEXTBOX", "Steps to reproduce?", "3"));

                Questioners objQue = (Questioners)form.m_QuestionsCollection[4];
                Assert.Equal("MULTILINETEXTBOX", objQue.m_Type);
                Assert.Equal("Steps to reproduce?", ((Label)objQue.m_ControlPrimary).Text);
                Assert.Equal("3", objQue.m_MultilineHeight);
                TextBox txtAnswer = (TextBox)objQue.m_ControlSecondary;
                Assert.True(txtAnswer.Multiline);
                Assert.Contains(txtAnswer, ((TabPage)Ui.Get(form, "tabPageQuetioners")).Controls.Cast<Control>());

                txtAnswer.Text = "Open a file";
                Ui.Run(() => Ui.Raise(form, "menuitem_FileSave_Click"), Ui.File(strFile));
                XmlDocument doc = new XmlDocument();
                doc.Load(strFile);
                XmlNode question = doc.GetElementsByTagName("Question")[4];
                Assert.Equal("Steps to reproduce?", question["Quest"].InnerText);
                Assert.Equal("<![CDATA[Open a file]]>", question["Answer"].InnerText);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void EmptyQuestionIsRefusedAndTheDialogStaysOpen()
        {
            frmParent form = Ui.StartProgram();
            try
            {
                Ui.Run(() => Ui.Raise(form, "miQuestiones_Add_Click"),
                    AskQuestion("TEXTBOX", "  ", ""),
                    Ui.Message("Please enter the question", "OK"),
                    Ui.Click("Cancel"));

                Assert.Equal(4, form.m_QuestionsCollection.Count);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void HeightIsOnlyForAMultilineBox()
        {
            frmManualQuestion dialog = new frmManualQuestion();
            ComboBox cmbType = (ComboBox)Ui.Get(dialog, "cmbQuestionType");
            cmbType.SelectedItem = "MULTILINETEXTBOX";
            Assert.True(((TextBox)Ui.Get(dialog, "txtHeight")).Enabled);
            Assert.Equal("2", dialog.GetHeight());
            cmbType.SelectedItem = "CHECKBOX";
            Assert.False(((TextBox)Ui.Get(dialog, "txtHeight")).Enabled);
            Assert.Equal("", dialog.GetHeight());
            Assert.Equal("CHECKBOX", dialog.GetQuestionType());
            dialog.Dispose();
        }

        [Fact]
        public void QuestionnaireFromFileIsAddedAndExportedBack()
        {
            string strFolder = Ui.NewFolder();
            string strIn = Path.Combine(strFolder, "More.WWQUE");
            File.WriteAllText(strIn, "checkbox#Is it licensed?\r\nMULTILINETEXTBOX#Log excerpt#5\r\nno separator\r\n");
            string strOut = Path.Combine(strFolder, "All.WWQUE");

            frmParent form = Ui.StartProgram();
            try
            {
                Ui.Run(() => Ui.Raise(form, "miQuestiones_AddFromFile_Click"), Ui.File(strIn));
                Assert.Equal(6, form.m_QuestionsCollection.Count);
                Assert.IsType<CheckBox>(((Questioners)form.m_QuestionsCollection[4]).m_ControlSecondary);

                Ui.Run(() => Ui.Raise(form, "miQuestiones_ExportAll_Click"), Ui.File(strOut));
                string[] lines = File.ReadAllLines(strOut);
                Assert.Equal("LABEL#Problem description", lines[0]);
                Assert.Equal("MULTILINETEXTBOX#What happens, and what did you expect?#4", lines[2]);
                Assert.Equal("CHECKBOX#Is it licensed?", lines[4]);
                Assert.Equal("MULTILINETEXTBOX#Log excerpt#5", lines[5]);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void ClearAndDeleteAreForAdminModeOnly()
        {
            frmParent user = Ui.StartProgram();
            try
            {
                Assert.False(((MenuItem)Ui.Get(user, "miQuestiones_Clear")).Enabled);
                Assert.False(((Questioners)user.m_QuestionsCollection[0]).m_DeleteControl.Visible);
            }
            finally
            {
                Ui.Close(user);
            }

            frmParent admin;
            using (Ui.BesideExe("ADMINMODE.MODE", ""))
            {
                admin = Ui.StartProgram();
            }
            try
            {
                Assert.True(((MenuItem)Ui.Get(admin, "miQuestiones_Clear")).Enabled);
                Questioners objFirst = (Questioners)admin.m_QuestionsCollection[0];
                Assert.True(objFirst.m_DeleteControl.Visible);

                Ui.Run(() => Ui.Call(admin, "picTemp_Click", objFirst.m_DeleteControl, EventArgs.Empty),
                    Ui.Message("delete this question", "Yes"));
                Assert.Equal(3, admin.m_QuestionsCollection.Count);
                Assert.DoesNotContain(objFirst.m_ControlPrimary, ((TabPage)Ui.Get(admin, "tabPageQuetioners")).Controls.Cast<Control>());

                Ui.Run(() => Ui.Raise(admin, "miQuestiones_Clear_Click"),
                    Ui.Message("delete all questions", "Yes"));
                Assert.Empty(admin.m_QuestionsCollection);

                // A question added after Clear all starts just below the SR summary again.
                Ui.Run(() => Ui.Raise(admin, "miQuestiones_Add_Click"), AskQuestion("TEXTBOX", "Which site?", ""));
                Assert.Equal(admin.txtSRDetails.Bottom + 5, ((Questioners)admin.m_QuestionsCollection[0]).m_ControlPrimary.Top);
            }
            finally
            {
                Ui.Close(admin);
            }
        }
    }
}
