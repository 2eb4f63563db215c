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
                string strNode = tree.Nodes[0].Nodes[0].Text;
                Assert.StartsWith("Machine:" + Environment.MachineName + " (", strNode);
                // The OS part comes from the WMI stand-in's Win32_OperatingSystem Name.
                Assert.True(strNode.Length > ("Machine:" + Environment.MachineName + " ()").Length);

                Assert.Equal(4, form.m_QuestionsCollection.Count);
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
                Ui.Close(form);
            }
        }
    }
}
