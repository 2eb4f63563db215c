/*
 * Tests for the machine tree on frmParent's system information tab. They cover the layout of its
 * buttons, adding and removing machines with the plus and minus buttons, renaming a machine
 * through its tree node, and keeping per-machine text boxes with the machine they were typed for.
 * Each node under the tree's root carries its AllMachineInformation in Tag.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DalraVex.Tests
{
    public class MachineTests
    {
        [Fact]
        public void PlusAddsAMachineAndMinusRemovesTheSelectedOne()
        {
            frmParent form = Ui.StartProgram();
            try
            {
                // Every button of the tab and of its sub-tabs lies inside its page, where a click reaches it.
                TabControl tabs = (TabControl)Ui.Get(form, "tabControlSysInfo");
                ((TabControl)Ui.Get(form, "tabControl1")).SelectedIndex = 1;
                // The sub-tab control must fit inside its parent page before the buttons in it are
                // measured.
                Assert.True(tabs.Right <= tabs.Parent.Width, "tabControlSysInfo right " + tabs.Right + " > " + tabs.Parent.Width);
                foreach (Control page in new[] { tabs.Parent }.Concat(tabs.TabPages.Cast<Control>()))
                {
                    // The outer page is not one of the sub-tab control's pages, so for it the
                    // current selection stays. Each sub-page is selected and laid out before its
                    // buttons are measured.
                    tabs.SelectedTab = page.Parent == tabs ? (TabPage)page : tabs.SelectedTab;
                    Application.DoEvents();
                    foreach (Button button in page.Controls.OfType<Button>())
                    {
                        Assert.True(button.Right <= page.Width, button.Name + " right " + button.Right + " > " + page.Width);
                    }
                }

                TreeView tree = (TreeView)Ui.Get(form, "treeView1");
                Ui.Raise(form, "butSysInfoMachineAdd_Click");
                // The form starts with one machine, so one click gives two nodes, and the new node
                // is selected.
                Assert.Equal(2, tree.Nodes[0].Nodes.Count);
                Assert.Equal(2, form.m_AllMachineInfoCollection.Count);
                Assert.Same(tree.Nodes[0].Nodes[1], tree.SelectedNode);

                // A node renamed in place gives the machine its name when the file is saved.
                tree.SelectedNode.Text = "Machine:HISTORIAN";
                // SaveMachineNames copies each node's text into m_MachineName of the machine in
                // that node's Tag.
                Ui.Call(form, "SaveMachineNames");
                Assert.Equal("Machine:HISTORIAN", ((AllMachineInformation)form.m_AllMachineInfoCollection[1]).m_MachineName);

                // The Tag is kept before removal to check that this same object leaves the
                // collection.
                object objRemoved = tree.SelectedNode.Tag;
                Ui.Run(() => Ui.Raise(form, "butSysInfoMachineRemove_Click"),
                    Ui.Message("delete this machine", "Yes"));
                Assert.Single(tree.Nodes[0].Nodes);
                Assert.DoesNotContain(objRemoved, form.m_AllMachineInfoCollection.ToArray());
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void EditedTextBoxesStayWithTheirMachine()
        {
            frmParent form = Ui.StartProgram();
            try
            {
                ((TabControl)Ui.Get(form, "tabControl1")).SelectedIndex = 1;
                TreeView tree = (TreeView)Ui.Get(form, "treeView1");
                TextBox txtSysInfo = (TextBox)Ui.Get(form, "txtSysInfo");
                TextBox txtLogger = (TextBox)Ui.Get(form, "txtLoggerInfo");
                TreeNode first = tree.Nodes[0].Nodes[0];
                txtSysInfo.Text = "edited system text";
                txtLogger.Text = "edited logger text";

                Ui.Raise(form, "butSysInfoMachineAdd_Click");
                // Adding selects the new machine, whose system text box starts empty.
                Assert.Equal("", txtSysInfo.Text);
                tree.SelectedNode = first;

                // Selecting the first node again brings back its edited text, so the edit stayed
                // with that machine across the switch.
                Assert.Equal("edited system text", txtSysInfo.Text);
                Assert.Equal("edited logger text", ((AllMachineInformation)first.Tag).m_LoggerInfo);
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
