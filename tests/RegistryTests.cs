using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DalraVex.Tests
{
    public class RegistryTests
    {
        [Fact]
        public void KeyAddedByPathShowsItsValuesAndADeletedKeyIsGoneFromTheFile()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\DalraVexTest\\Engine"))
            {
                key.SetValue("Port", "8080");
                key.SetValue("Format", "%d %m");
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\DalraVexTest\\Viewer"))
            {
                key.SetValue("Theme", "Dark");
            }
            string strFile = Path.Combine(Ui.NewFolder(), "Reg.XML");
            frmParent form = Ui.StartProgram();
            try
            {
                ((TabControl)Ui.Get(form, "tabControl1")).SelectedIndex = 1;
                ((TabControl)Ui.Get(form, "tabControlSysInfo")).SelectedTab = (TabPage)Ui.Get(form, "tabPage5");
                Application.DoEvents();

                Ui.Run(() => Ui.Raise(form, "buttRegitryAdd_Click"), delegate(Form dialog)
                {
                    ((TextBox)Ui.Get(dialog, "txtValue")).Text = "HKEY_LOCAL_MACHINE\\SOFTWARE\\DalraVexTest";
                    Ui.Click("OK")(dialog);
                });
                ListView lvKeys = (ListView)Ui.Get(form, "lvRegitry");
                Assert.Equal(2, lvKeys.Items.Count);
                lvKeys.Items[0].Selected = true;
                ListView lvValues = (ListView)Ui.Get(form, "lvRegitryValues");
                ListViewItem port = lvValues.Items.Cast<ListViewItem>().Single(item => item.Text == "Port");
                Assert.Equal("8080", port.SubItems[1].Text);
                // Data holding '%' show whole: only the first '%' parts name and data.
                Assert.Equal("%d %m", lvValues.Items.Cast<ListViewItem>().Single(item => item.Text == "Format").SubItems[1].Text);

                string strDeleted = lvKeys.Items[0].Text;
                Ui.Run(() => Ui.Raise(form, "buttRegitryDelete_Click"), Ui.Message("delete selected items", "Yes"));
                Assert.Single(lvKeys.Items);

                // Selected again, the machine shows the key no more, nor does the saved file.
                Ui.Call(form, "ShowSelectedNodeInformation");
                Assert.Single(lvKeys.Items);
                Ui.Run(() => Ui.Raise(form, "menuitem_FileSave_Click"), Ui.File(strFile));
                string strSaved = File.ReadAllText(strFile);
                Assert.DoesNotContain(strDeleted, strSaved);
                Assert.Contains(lvKeys.Items[0].Text, strSaved);
            }
            finally
            {
                Ui.Close(form);
                Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\DalraVexTest");
            }
        }
    }
}
