/*
 * Starts the program as a user would and checks the first screen. The tree must hold one machine
 * node named after this host and its OS, and the default questionnaire must load four questions.
 * The main window is closed in a finally block, so a failed assertion does not leave it open for
 * the next test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DalraVex.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsThisMachineAndTheDefaultQuestionnaire()
        {
            frmParent form = Ui.StartProgram();
            try
            {
                TreeView tree = (TreeView)Ui.Get(form, "treeView1");
                Assert.Single(tree.Nodes[0].Nodes);
                // The OS part is Win32_OperatingSystem's Name, from /etc/os-release here.
                string strOS = System.IO.File.ReadAllLines("/etc/os-release").First(line => line.StartsWith("PRETTY_NAME=")).Substring(12).Trim('"');
                // The expected text is built the same way the tree label is: the machine name,
                // then the OS name in parentheses.
                Assert.Equal("Machine:" + Environment.MachineName + " (" + strOS + ")", tree.Nodes[0].Nodes[0].Text);

                Assert.Equal(4, form.m_QuestionsCollection.Count);
                // Index 2 is the third question. Its height is kept as the string "4", not a
                // number.
                Questioners objMultiline = (Questioners)form.m_QuestionsCollection[2];
                Assert.Equal("MULTILINETEXTBOX", objMultiline.m_Type);
                Assert.Equal("4", objMultiline.m_MultilineHeight);
                Assert.True(((TextBox)objMultiline.m_ControlSecondary).Multiline);
                TabPage page = (TabPage)Ui.Get(form, "tabPageQuetioners");
                Assert.Contains(objMultiline.m_ControlPrimary, page.Controls.Cast<Control>());
                Assert.IsType<CheckBox>(((Questioners)form.m_QuestionsCollection[3]).m_ControlSecondary);
            }
            finally
            {
                // Ui.Close clears m_SaveRequired first, so closing raises no unsaved-changes
                // question that would block the test.
                Ui.Close(form);
            }
        }
    }
}
