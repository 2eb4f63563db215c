using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DalraVex.Tests
{
    public class ReportTests
    {
        [Fact]
        public void ReportMenuWritesTheHtmlReport()
        {
            string strReport = Path.Combine(Ui.NewFolder(), "Report.html");
            frmParent form = Ui.StartProgram();
            try
            {
                Assert.True(((MenuItem)Ui.Get(form, "menuItem7")).Enabled);
                form.txtSRNo.Text = "4711";
                // Answers typed, not saved: the report takes them as they stand.
                ((TextBox)((Questioners)form.m_QuestionsCollection[1]).m_ControlSecondary).Text = "InTouch <10>";
                ((TextBox)((Questioners)form.m_QuestionsCollection[2]).m_ControlSecondary).Text = "It stops";
                ((CheckBox)((Questioners)form.m_QuestionsCollection[3]).m_ControlSecondary).Checked = true;
                AllMachineInformation objMachine = (AllMachineInformation)form.m_AllMachineInfoCollection[0];
                objMachine.m_SystemInfo = "CSName: HOST1";
                Product objProd = new Product("Galleto InTouch", "10.0", "/opt/intouch", 1, false);
                objProd.AddFileManually("/view.exe", "10.0.0.1", "12/1/2026 10:00:00 AM", "2048", "10.0", "Galleto");
                objMachine.m_arrProducts.Add(objProd);
                // Registry data keep their own '%': only the first one parts name and data.
                RegitryValues objReg = new RegitryValues("HKEY_LOCAL_MACHINE\\SOFTWARE\\Galleto");
                objReg.AddRegitryValueManually("Format%%d %m");
                objMachine.m_objRegInfo.AddregitryManually(objReg);

                Ui.Run(() => Ui.Raise(form, "miGenerateReport_Click"),
                    Ui.File(strReport),
                    Ui.Message("Do you want to open this report file?", "No"));

                string strHtml = File.ReadAllText(strReport);
                Assert.StartsWith("<html>", strHtml);
                Assert.Contains("4711", strHtml);
                Assert.Contains("InTouch &lt;10&gt;", strHtml);
                Assert.Contains("It stops", strHtml);
                Assert.Contains("<td>True</td>", strHtml);
                Assert.Contains("Machine:" + Environment.MachineName, strHtml);
                Assert.Contains("CSName: HOST1", strHtml);
                Assert.Contains("/view.exe", strHtml);
                Assert.Contains("<td>Format</td>\r\n        <td>%d %m</td>", strHtml);
                Assert.EndsWith("</html>\r\n", strHtml);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void AboutShowsItsBox()
        {
            frmParent form = Ui.StartProgram();
            try
            {
                Ui.Run(() => Ui.Raise(form, "miHelp_About_Click"), Ui.Click("OK"));
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
