/*
 * Writes one HTML report file describing a support request, a questionnaire and the collected data
 * of one or more machines. GenerateReport drives the whole process: it writes the header table,
 * the questionnaire, the notes and a per-machine summary, then for each machine the detailed
 * system, event, product file and registry sections, flushing the file after each piece. The
 * private helpers only return HTML fragment strings and never touch the file. Summary rows and
 * detail sections are tied together by anchor names built from the same prefix plus a one-based
 * machine counter (and, for file details, the product type and a product counter), so both sides
 * must count in the same order. Free text is passed through HtmlText or GetFormattedSystemInfo
 * before it is inserted.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;

namespace DalraVex
{
	/// <summary>
	/// This class is responsible for generation of report.
	/// </summary>
	public class Report
	{
		/// <summary>
		/// The class keeps no fields, so every method works only on its arguments and a local
		/// StringBuilder, and one instance can be reused for several reports.
		/// </summary>
		public Report()
		{

		}




		/// <summary>
		/// Main function for generation of report. 
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="allMachineInfoCollection"></param>
		/// <param name="questionsCollection"></param>
		/// <param name="SRNo"></param>
		/// <param name="SRDetail"></param>
		/// <param name="strNotes"></param>
		public void GenerateReport(string fileName, ref ArrayList allMachineInfoCollection, ref ArrayList questionsCollection, string SRNo, string SRDetail, string strNotes)
		{
			// open a stream to write a file
			System.IO.StreamWriter oWriter = new System.IO.StreamWriter(fileName, false);

			// The writer was opened with append set to false, so an existing file of this name is
			// overwritten. The page is then built in pieces: each piece is appended to a builder,
			// written and flushed, and the builder is replaced, so only one section is held in
			// memory at a time while the file grows in order.
			System.Text.StringBuilder strBldHTMLPage = new System.Text.StringBuilder();

			// generate report header
			strBldHTMLPage.Append("<html>\r\n");
			strBldHTMLPage.Append("  <head>\r\n");
			// These rules set the fonts for all tables. The ids myid1, myidNotes, myid2 and myid3
			// are used later by the detail text cells, the notes cell, the file-details title
			// table and the registry and file tables; myid3 also gets a fixed table layout.
			strBldHTMLPage.Append("  <style type='text/css'>table {font-size:100%;font-family: 'Verdana';border-collapse: collapse;}</style>\r\n");
			strBldHTMLPage.Append("  <STYLE type='text/css'>#myid1 {font-size:100%;font-family: 'Courier New';}</STYLE>\r\n");
			strBldHTMLPage.Append("  <STYLE type='text/css'>#myidNotes {font-size:100%;font-family: 'Courier New';}</STYLE>\r\n");
			strBldHTMLPage.Append("  <STYLE type='text/css'>#myid2 {font-size:100%;font-family: 'Verdana';}</STYLE>\r\n");
			strBldHTMLPage.Append("  <STYLE type='text/css'>#myid3 {font-size:100%;font-family: 'Verdana';table-layout:fixed;}</STYLE>\r\n");
			strBldHTMLPage.Append("  </head>\r\n");
			strBldHTMLPage.Append("  <body>\r\n");

			// The first table pairs a black label cell with the encoded SRNo and SRDetail text. A
			// null value shows as an empty cell because HtmlText returns an empty string for null.
			strBldHTMLPage.Append("  <table border='1'  width='100%'>\r\n");
			strBldHTMLPage.Append("    <tr>\r\n");
			strBldHTMLPage.Append("        <td width='15%' BGCOLOR=Black><font COLOR=White><b>SRNo:</b></font></td>\r\n");
			strBldHTMLPage.Append("        <td width='85%' BGCOLOR='#EEEEEE'>" + HtmlText(SRNo) + "</td>\r\n");
			strBldHTMLPage.Append("    </tr>\r\n");
			strBldHTMLPage.Append("    <tr>\r\n");
			strBldHTMLPage.Append("        <td width='15%' BGCOLOR=Black><font COLOR=White><b>SR Details:</b></font></td>\r\n");
			strBldHTMLPage.Append("        <td width='85%' BGCOLOR='#EEEEEE'>" + HtmlText(SRDetail) + "</td>\r\n");
			strBldHTMLPage.Append("    </tr>\r\n");
			strBldHTMLPage.Append("  </table>\r\n");
			
			// generate questioners
			strBldHTMLPage.Append(Generate_Questioners(ref questionsCollection));
			
			// write the generated information to a file
			oWriter.Write(strBldHTMLPage.ToString());
			// Flushing after every piece pushes the buffered text to the file, so earlier sections
			// are already written when later ones are built.
			oWriter.Flush();

			// A fresh builder starts the next piece; appending to the old one would write the
			// header and questionnaire a second time.
			strBldHTMLPage = new System.Text.StringBuilder();
			// This is where you can enter your notes
			strBldHTMLPage.Append("  <h3>Notes</h3>\r\n");
			strBldHTMLPage.Append("  <br><table border='1' width='100%' cellspacing='0' cellpadding='0'>\r\n");
			strBldHTMLPage.Append("    <tr>\r\n");
			// Notes go through GetFormattedSystemInfo instead of HtmlText, so CRLF line breaks and
			// runs of spaces in the notes survive as <br> and non-breaking spaces. Null notes give
			// an empty cell.
			strBldHTMLPage.Append("        <td id='myidNotes'>" + GetFormattedSystemInfo(strNotes) + " </td>\r\n");
			strBldHTMLPage.Append("    </tr>\r\n");
			strBldHTMLPage.Append("  </table>\r\n");

			// generate machine summary
			strBldHTMLPage.Append(Generate_MachineSummary(ref allMachineInfoCollection));

			// write the generated information to a file
			oWriter.Write(strBldHTMLPage.ToString());
			oWriter.Flush();

			strBldHTMLPage = new System.Text.StringBuilder();
			// This counter must advance exactly like the one in Generate_MachineSummary. Both
			// start at zero and add one per machine in collection order, so machine n's summary
			// links and detail anchors end in the same number n.
			int iMachineLinkCounter = 0;
			
			// for each machine, generate the other information
			foreach(AllMachineInformation objMachine in allMachineInfoCollection)
			{
				// foreach casts every element to AllMachineInformation, so the collection must
				// hold only that type. The counter is incremented before use, which makes the
				// first machine number 1.
				iMachineLinkCounter ++;
				// generate details of system information
				strBldHTMLPage.Append(Generate_SystemInfodetails(objMachine,iMachineLinkCounter));
				
				// generate file details
				strBldHTMLPage.Append(Generate_ProductDetails(1, objMachine, iMachineLinkCounter)); // Galleto
				// Each of these calls filters m_arrProducts by one type value and numbers only the
				// matching products from 1. This is the same numbering Generate_ProductSummary
				// used for the links pointing at these sections.
				strBldHTMLPage.Append(Generate_ProductDetails(2, objMachine, iMachineLinkCounter)); // Non-Galleto
				strBldHTMLPage.Append(Generate_ProductDetails(3, objMachine, iMachineLinkCounter)); // Directories

				// generate regitry details
				strBldHTMLPage.Append(Generate_RegitryDetails(objMachine.m_objRegInfo,iMachineLinkCounter));
				// write the generated information to a file
				oWriter.Write(strBldHTMLPage.ToString());
				// Each machine's sections are written and flushed before the next machine is
				// built, and the builder is renewed right after.
				oWriter.Flush();

				strBldHTMLPage = new System.Text.StringBuilder();
			}

			// generation of report - END
			strBldHTMLPage.Append("  </body>\r\n");
			strBldHTMLPage.Append("</html>\r\n");
			oWriter.Write(strBldHTMLPage.ToString());

			// Close writes out the closing tags, which were not followed by an explicit Flush, and
			// releases the file.
			oWriter.Close();
		}




		/// <summary>
		/// Function for generation of questioners
		/// </summary>
		/// <param name="questionsCollection"></param>
		/// <returns></returns>
		private string Generate_Questioners(ref ArrayList questionsCollection)
		{
			// Builds a two-column table with one row per questionnaire entry, in collection order.
			// An empty collection still yields the heading and the column header row.
			System.Text.StringBuilder strBldHTMLPage = new System.Text.StringBuilder();

			strBldHTMLPage.Append("  <h3>Questionnaire</h3>\r\n");
			strBldHTMLPage.Append("  <table border='1' width='100%' cellspacing='0' cellpadding='0'>\r\n");
			strBldHTMLPage.Append("    <tr>\r\n");
			strBldHTMLPage.Append("        <td width='30%' BGCOLOR='#CCCCCC'><b>Question</b></td>\r\n");
			strBldHTMLPage.Append("        <td width='70%' BGCOLOR='#CCCCCC'><b>Answer</b></td>\r\n");
			strBldHTMLPage.Append("    </tr>\r\n");
			
			foreach(Questioners objQuestioner in questionsCollection)
			{
				strBldHTMLPage.Append("    <tr>\r\n");
				
				// Only an m_Type equal to "LABEL" is shown in bold as a heading row. Every other
				// value is wrapped in a <dd> element, so it is indented beneath the last label.
				if(objQuestioner.m_Type == "LABEL")
				{
					strBldHTMLPage.Append("        <td><b>" + HtmlText(objQuestioner.m_Question) + "</b></td>\r\n");
				}
				else
				{
					strBldHTMLPage.Append("        <td><dd>" + HtmlText(objQuestioner.m_Question) + "</dd></td>\r\n");
				}
	
				// The answer is encoded like the question. HtmlText calls ToString, so a
				// non-string answer is shown in its default text form.
				strBldHTMLPage.Append("        <td>" + HtmlText(objQuestioner.m_Answer) + "</td>\r\n");
				strBldHTMLPage.Append("    </tr>\r\n");
			}

			strBldHTMLPage.Append("  </table>\r\n");

			return strBldHTMLPage.ToString();
		}




		/// <summary>
		/// Function for generating information of each machine 
		/// in summary format
		/// </summary>
		/// <param name="allMachineInfoCollection"></param>
		/// <returns></returns>
		private string Generate_MachineSummary(ref ArrayList allMachineInfoCollection)
		{
			// Produces one small table per machine. Each table starts with the machine name and
			// usage, followed by optional link rows for the collected texts that are non-empty,
			// the three product rows and an optional registry row.
			System.Text.StringBuilder strBldHTMLPage = new System.Text.StringBuilder();
			// This counts machines in the same order as GenerateReport, so the anchor numbers
			// written here match the detail sections written there.
			int iMachineLinkCounter = 0;

			strBldHTMLPage.Append("  <h3>System Information</h3>\r\n");


			// for each machine, generate the summary information
			// with links to the detailed information
			
			foreach(AllMachineInformation objMachine in allMachineInfoCollection)
			{
				iMachineLinkCounter ++;
				strBldHTMLPage.Append("  <table border='1' width='100%' cellspacing='0' cellpadding='0'>\r\n");
				strBldHTMLPage.Append("    <tr>\r\n");
				strBldHTMLPage.Append("        <td width='20%' BGCOLOR='#CCCCCC'><b>Machine</b></td>\r\n");
				strBldHTMLPage.Append("        <td width='80%' BGCOLOR='#CCCCCC'>" + HtmlText(objMachine.m_MachineName) + "</td>\r\n");
				strBldHTMLPage.Append("    </tr>\r\n");
				strBldHTMLPage.Append("    <tr>\r\n");
				strBldHTMLPage.Append("        <td width='20%'><b>Machie Usage</b></td>\r\n");
				strBldHTMLPage.Append("        <td width='80%'>" + HtmlText(objMachine.m_Usage) + "</td>\r\n");
				strBldHTMLPage.Append("    </tr>\r\n");
				// A field equal to "" skips its row. A null field is not equal to "", so it still
				// gets a row. For the link rows, ShowDetailInfo then omits the matching detail
				// section, because GetFormattedSystemInfo turns null into an empty string.
				if(objMachine.m_AddtionalInfo != "")
				{
					strBldHTMLPage.Append("    <tr>\r\n");
					strBldHTMLPage.Append("        <td width='20%'><b>Additional info</b></td>\r\n");
					strBldHTMLPage.Append("        <td width='80%'>" + HtmlText(objMachine.m_AddtionalInfo) + "</td>\r\n");
					strBldHTMLPage.Append("    </tr>\r\n");
				}

				if(objMachine.m_SystemInfo != "")
				{
					strBldHTMLPage.Append("    <tr>\r\n");
					strBldHTMLPage.Append("        <td width='20%'><b>System information</b></td>\r\n");
					// The row carries two anchors: a name built from SYSINFO_UP plus the machine
					// counter, which the detail section's back link targets, and an href built
					// from SYSINFO plus the same counter, which Generate_SystemInfodetails uses to
					// name the detail block. For machine 2 these are SYSINFO_UP2 and SYSINFO2.
					strBldHTMLPage.Append("        <td width='80%'><A name='#SYSINFO_UP" + iMachineLinkCounter.ToString() + "'><A href='#SYSINFO" + iMachineLinkCounter.ToString() + "'>Click to see detail information</td>\r\n");
					strBldHTMLPage.Append("    </tr>\r\n");
				}

				// The logger row and the three event rows repeat the same anchor pattern with
				// their own prefixes. Each prefix must stay identical to the one passed to
				// ShowDetailInfo for that block.
				if(objMachine.m_LoggerInfo != "")
				{
					strBldHTMLPage.Append("    <tr>\r\n");
					strBldHTMLPage.Append("        <td width='20%'><b>Logger information</b></td>\r\n");
					strBldHTMLPage.Append("        <td width='80%'><A name='#LOGGERINFO_UP" + iMachineLinkCounter.ToString() +"'><A href='#LOGGERINFO" + iMachineLinkCounter.ToString() +"'>Click to see detail information</td>\r\n");
					strBldHTMLPage.Append("    </tr>\r\n");
				}
				
				if(objMachine.m_EventsApplicationInfo != "")
				{
					strBldHTMLPage.Append("    <tr>\r\n");
					strBldHTMLPage.Append("        <td width='20%'><b>Windows Events - Application</b></td>\r\n");
					strBldHTMLPage.Append("        <td width='80%'><A name='#EVENTAPPLICATION_UP" + iMachineLinkCounter.ToString() +"'><A href='#EVENTAPPLICATION" + iMachineLinkCounter.ToString() +"'>Click to see detail information</td>\r\n");
					strBldHTMLPage.Append("    </tr>\r\n");
				}
				
				if(objMachine.m_EventsSystemInfo != "")
				{
					strBldHTMLPage.Append("    <tr>\r\n");
					strBldHTMLPage.Append("        <td width='20%'><b>Windows Events - System</b></td>\r\n");
					strBldHTMLPage.Append("        <td width='80%'><A name='#EVENTSYSTEM_UP" + iMachineLinkCounter.ToString() +"'><A href='#EVENTSYSTEM" + iMachineLinkCounter.ToString() +"'>Click to see detail information</td>\r\n");
					strBldHTMLPage.Append("    </tr>\r\n");
				}
				
				if(objMachine.m_EventsSecurityInfo != "")
				{
					strBldHTMLPage.Append("    <tr>\r\n");
					strBldHTMLPage.Append("        <td width='20%'><b>Windows Events - Security</b></td>\r\n");
					strBldHTMLPage.Append("        <td width='80%'><A name='#EVENTSECURITY_UP" + iMachineLinkCounter.ToString() +"'><A href='#EVENTSECURITY" + iMachineLinkCounter.ToString() +"'>Click to see detail information</td>\r\n");
					strBldHTMLPage.Append("    </tr>\r\n");
				}
				
				// The three product rows are always emitted. For a machine with no products of a
				// type, that row's nested table has only its header row.
				strBldHTMLPage.Append(Generate_ProductSummary(1, iMachineLinkCounter, objMachine));
				strBldHTMLPage.Append(Generate_ProductSummary(2, iMachineLinkCounter, objMachine));
				strBldHTMLPage.Append(Generate_ProductSummary(3, iMachineLinkCounter, objMachine));

				// This test mirrors the early return in Generate_RegitryDetails, so the link row
				// appears exactly when a registry section is written. m_objRegInfo and its list
				// are dereferenced here and must not be null.
				if(objMachine.m_objRegInfo.m_RegitryInformation.Count > 0)
				{
					strBldHTMLPage.Append("    <tr>\r\n");
					strBldHTMLPage.Append("        <td width='20%'><b>Regitry Information</b></td>\r\n");
					strBldHTMLPage.Append("        <td width='80%'><A name='#REGITRY_UP" + iMachineLinkCounter.ToString() +"'><A href='#REGITRY" + iMachineLinkCounter.ToString() +"'>Click to see detail information</td>\r\n");
					strBldHTMLPage.Append("    </tr>\r\n");
				}
				
				strBldHTMLPage.Append("  </table>\r\n");
				strBldHTMLPage.Append("  <br>\r\n");
			}

			return strBldHTMLPage.ToString();
		}



		/// <summary>
		/// Function for generating registry information
		/// </summary>
		/// <param name="objRegInfo"></param>
		/// <param name="iMachineLinkCounter"></param>
		/// <returns></returns>
		private string Generate_RegitryDetails(RegitryInformation objRegInfo, int iMachineLinkCounter)
		{
			// Nothing to show if there is no registry information
			if(objRegInfo.m_RegitryInformation.Count <= 0)
			{
				// Returning an empty string writes nothing at all, not even a heading, which
				// matches the summary leaving out its registry link.
				return "";
			}

			System.Text.StringBuilder strBldHTMLPage = new System.Text.StringBuilder();

			// The heading carries the REGITRY anchor that the summary links to, and the next line
			// links back to REGITRY_UP with the same machine counter. The run of &nbsp entities
			// only pushes that back link to the right.
			strBldHTMLPage.Append("  <h3><A name='#REGITRY" + iMachineLinkCounter.ToString() +"'>Regitry Information</A></h3>\r\n");
			strBldHTMLPage.Append("  &nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp<A href='#REGITRY_UP" + iMachineLinkCounter.ToString() +"'>Click to go back\r\n");
			strBldHTMLPage.Append("  <table id='myid3' width='100%' border='1'' cellspacing='0' cellpadding='0'>\r\n");
			strBldHTMLPage.Append("    <tr>\r\n");
			strBldHTMLPage.Append("        <td width='30%' BGCOLOR='#CCCCCC'><b>Regitry Key</b></td>\r\n");
			strBldHTMLPage.Append("        <td width='20%' BGCOLOR='#CCCCCC'><b>Key</b></td>\r\n");
			strBldHTMLPage.Append("        <td width='50%' BGCOLOR='#CCCCCC'><b>Value</b></td>\r\n");
			strBldHTMLPage.Append("    </tr>\r\n");
					
			foreach(RegitryValues objRegKeys in objRegInfo.m_RegitryInformation)
			{
				// Each registry entry first gets a grey row with its name and two blank cells,
				// then one row per value beneath it. This groups the values under their key name.
				strBldHTMLPage.Append("    <tr>\r\n");
				strBldHTMLPage.Append("        <td BGCOLOR='#EEEEEE'>" + HtmlText(objRegKeys.m_RegitryName) + "</td>\r\n");
				strBldHTMLPage.Append("        <td BGCOLOR='#EEEEEE'></td>\r\n");
				strBldHTMLPage.Append("        <td BGCOLOR='#EEEEEE'></td>\r\n");
				strBldHTMLPage.Append("    </tr>\r\n");
				
				// Each entry is expected in the form "name%value". For example, "Path%C:\App"
				// gives the key "Path" and the value "C:\App". Only the first '%' splits, so the
				// value may hold '%' itself.
				for(int i=0; i<objRegKeys.m_Values.Count ; i++)
				{
					char[] splitChar = {'%'};
					// The cast expects every m_Values item to be a string; a null item makes the
					// Split call throw a NullReferenceException.
					string[] newValues = ((string)objRegKeys.m_Values[i]).Split(splitChar, 2);

					// Split returns at least one element for any string, so every value gets a
					// row. An empty string yields a row with an empty key, and text without '%'
					// yields one element, which leaves the value cell blank.
					if(newValues.Length > 0)
					{
						strBldHTMLPage.Append("    <tr>\r\n");
						strBldHTMLPage.Append("        <td></td>\r\n");
						strBldHTMLPage.Append("        <td>" + HtmlText(newValues[0]) + "</td>\r\n");
						if(newValues.Length > 1)
						{
							strBldHTMLPage.Append("        <td>" + HtmlText(newValues[1]) + "</td>\r\n");
						}
						else
						{
							strBldHTMLPage.Append("        <td></td>\r\n");
						}
						strBldHTMLPage.Append("    </tr>\r\n");
					}
				}
			}
			
			strBldHTMLPage.Append("  </table>\r\n");

			return strBldHTMLPage.ToString();
		}
		
		
		/// <summary>
		/// Function for generating product summary
		/// </summary>
		/// <param name="iProductType"></param>
		/// <param name="iMachineLinkCounter"></param>
		/// <param name="objMachine"></param>
		/// <returns></returns>
		private string Generate_ProductSummary(int iProductType, int iMachineLinkCounter, AllMachineInformation objMachine)
		{
			// Builds one row of the machine summary table for a single product type. The row holds
			// a nested table with one line per matching product and, where the product has files,
			// a link to its file-details section.
			System.Text.StringBuilder strBldHTMLPage = new System.Text.StringBuilder();
			
			strBldHTMLPage.Append("    <tr valign='top'>\r\n");
			// Only 1, 2 and 3 get a label cell, and the callers in this class pass exactly these
			// values. Types 1 and 2 share one layout and differ only in the label.
			if (iProductType == 1)
				strBldHTMLPage.Append("        <td width='20%'><b>Product Info (Galleto)</b></td>\r\n");
			else if (iProductType == 2)
				strBldHTMLPage.Append("        <td width='20%'><b>Product Info (Others)</b></td>\r\n");
			else if (iProductType == 3)
				strBldHTMLPage.Append("        <td width='20%'><b>Directory Information</b></td>\r\n");
			strBldHTMLPage.Append("        <td width='80%'>\r\n");
			strBldHTMLPage.Append("                <table border='1' width='100%' cellspacing='0' cellpadding='0'>\r\n");
			strBldHTMLPage.Append("                <tr valign='top'>\r\n");
			// Type 3 entries have no name or version, so only the install location column is
			// shown, headed "Directory". The "File Details" column is common to all types.
			if (iProductType == 1 || iProductType == 2)
			{
				strBldHTMLPage.Append("                      <td width='30%' BGCOLOR='#EEEEEE'><b>Name</b></td>\r\n");
				strBldHTMLPage.Append("                      <td width='15%' BGCOLOR='#EEEEEE'><b>Version</b></td>\r\n");
				strBldHTMLPage.Append("                      <td width='30%' BGCOLOR='#EEEEEE'><b>Install Location</b></td>\r\n");
			}
			else
				strBldHTMLPage.Append("                      <td width='30%' BGCOLOR='#EEEEEE'><b>Directory</b></td>\r\n");
			strBldHTMLPage.Append("                      <td width='25%' BGCOLOR='#EEEEEE'><b>File Details</b></td>\r\n");
			strBldHTMLPage.Append("                </tr>\r\n");
			// This counts every product of this type, including those without files, so the n-th
			// matching product here gets the same number as in Generate_ProductDetails, which
			// counts the same way.
			int iProductLinkCounter = 0;
			// Foreach the product
			foreach(Product objProduct in objMachine.m_arrProducts)
			{
				// Check if the product is appropriate
				if(objProduct.m_ProductType == iProductType)
				{
					iProductLinkCounter ++;
					strBldHTMLPage.Append("                <tr valign='top'>\r\n");
					
					if (iProductType == 1 || iProductType == 2)
					{
						strBldHTMLPage.Append("                      <td width='30%'>" + HtmlText(objProduct.m_Name) + "</td>\r\n");
						strBldHTMLPage.Append("                      <td width='15%'>" + HtmlText(objProduct.m_Version) + "</td>\r\n");
					}
					strBldHTMLPage.Append("                      <td width='30%'>" + HtmlText(objProduct.m_InstallLocation) + "</td>\r\n");
					if(objProduct.m_FileList.Count > 0)
					{
						// The anchors combine product type, machine counter and product counter.
						// For example, type 2, machine 1 and the third product give
						// FILEDETAILS_TYPE2_1_3 and FILEDETAILS_UP_TYPE2_1_3, so names stay
						// distinct across types and machines.
						strBldHTMLPage.Append("                      <td width='25%'><A name='#FILEDETAILS_UP_TYPE" + 
						iProductType.ToString() + "_" +
						iMachineLinkCounter.ToString() + "_" +
						iProductLinkCounter.ToString() + "'><A href='#FILEDETAILS_TYPE" + 
						iProductType.ToString() + "_" +
						iMachineLinkCounter.ToString() + "_" +
						iProductLinkCounter.ToString() + "'>Click to see detail information</td>\r\n");
					}
					else
					{
						// A product with no files still gets an empty cell, so the line keeps its
						// four columns, or two for type 3.
						strBldHTMLPage.Append("                      <td width='25%'></td>\r\n");
					}

					strBldHTMLPage.Append("                </tr>\r\n");
				}
			}
			
			strBldHTMLPage.Append("                </table>\r\n");
			strBldHTMLPage.Append("        </td>\r\n");
			strBldHTMLPage.Append("    </tr>\r\n");

			return strBldHTMLPage.ToString();
		}





		/// <summary>
		/// Function for generating system info details
		/// </summary>
		/// <param name="objMachine"></param>
		/// <param name="iMachineLinkCounter"></param>
		/// <returns></returns>
		private string Generate_SystemInfodetails(AllMachineInformation objMachine, int iMachineLinkCounter)
		{
			// Emits up to five detail blocks for one machine, in the same order as the summary's
			// link rows. ShowDetailInfo drops any block whose formatted text is empty.
			System.Text.StringBuilder strBldHTMLPage = new System.Text.StringBuilder();

			// For machine 1 this block is named SYSINFO1 and links back to SYSINFO_UP1, the pair
			// written in that machine's summary row.
			strBldHTMLPage.Append(ShowDetailInfo("System Information - Machine: " + objMachine.m_MachineName, 
				"SYSINFO" + iMachineLinkCounter.ToString(), 
				"SYSINFO_UP" + iMachineLinkCounter.ToString(), 
				GetFormattedSystemInfo(objMachine.m_SystemInfo)));
			
			strBldHTMLPage.Append(ShowDetailInfo("Logger Information - Machine: " + objMachine.m_MachineName, 
				"LOGGERINFO" + iMachineLinkCounter.ToString() , 
				"LOGGERINFO_UP" + iMachineLinkCounter.ToString(), 
				GetFormattedSystemInfo(objMachine.m_LoggerInfo)));
			
			strBldHTMLPage.Append(ShowDetailInfo("Windows Event: Application - Machine: " + objMachine.m_MachineName, 
				"EVENTAPPLICATION" + iMachineLinkCounter.ToString() , 
				"EVENTAPPLICATION_UP" + iMachineLinkCounter.ToString(), 
				GetFormattedSystemInfo(objMachine.m_EventsApplicationInfo)));
			
			strBldHTMLPage.Append(ShowDetailInfo("Windows Event: System - Machine: " + objMachine.m_MachineName, 
				"EVENTSYSTEM" + iMachineLinkCounter.ToString() , 
				"EVENTSYSTEM_UP" + iMachineLinkCounter.ToString(), 
				GetFormattedSystemInfo(objMachine.m_EventsSystemInfo)));

			strBldHTMLPage.Append(ShowDetailInfo("Windows Event: Security - Machine: " + objMachine.m_MachineName, 
				"EVENTSECURITY" + iMachineLinkCounter.ToString() , 
				"EVENTSECURITY_UP" + iMachineLinkCounter.ToString(), 
				GetFormattedSystemInfo(objMachine.m_EventsSecurityInfo)));

			return strBldHTMLPage.ToString();
		}



		/// <summary>
		/// Function for generating infos
		/// </summary>
		/// <param name="title"></param>
		/// <param name="tagRef"></param>
		/// <param name="tagRefUp"></param>
		/// <param name="strValue"></param>
		/// <returns></returns>
		private string ShowDetailInfo(string title, string tagRef, string tagRefUp, string strValue)
		{
			// Not going to show it if the value is nothing
			if(strValue == "")
			{
				// An empty formatted value means there is nothing to show, so the whole block,
				// title included, is left out.
				return "";
			}

			System.Text.StringBuilder strBldHTMLPage = new System.Text.StringBuilder();

			strBldHTMLPage.Append("  <br><table border='1' width='100%' cellspacing='0' cellpadding='0'>\r\n");
			strBldHTMLPage.Append("    <tr>\r\n");
			// The title is encoded here, and its anchor takes tagRef while the back link takes
			// tagRefUp, so callers pass the detail name first and the summary name second.
			strBldHTMLPage.Append("        <td BGCOLOR='#CCCCCC'><b><A name='#" + tagRef + "'>" + HtmlText(title) + "&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp</A></b><A href='#" + tagRefUp + "'>Click to go back</td>\r\n");
			strBldHTMLPage.Append("    </tr>\r\n");
			strBldHTMLPage.Append("    <tr>\r\n");
			// strValue is inserted without encoding, so callers must pass text that is already
			// encoded. Generate_SystemInfodetails does this through GetFormattedSystemInfo.
			strBldHTMLPage.Append("        <td id='myid1'>" + strValue + " </td>\r\n");
			strBldHTMLPage.Append("    </tr>\r\n");
			strBldHTMLPage.Append("  </table>\r\n");

			return strBldHTMLPage.ToString();
		}




		/// <summary>
		/// Function for creating file details
		/// </summary>
		/// <param name="iProductType"></param>
		/// <param name="objMachine"></param>
		/// <param name="iMachineLinkCounter"></param>
		/// <returns></returns>
		private string Generate_ProductDetails(int iProductType, AllMachineInformation objMachine, int iMachineLinkCounter)
		{
			// For each product of the given type that has files, writes a two-row title table with
			// the anchor, the back link and the product name. It follows that with a wide file
			// table that lists two files per row.
			int iProductLinkCounter = 0;
			System.Text.StringBuilder strBldHTMLPage = new System.Text.StringBuilder();
			
			// For each product, get the file details
			foreach(Product objProduct in objMachine.m_arrProducts)
			{
				// We need to get the file details that the product is appropriate  
				if(objProduct.m_ProductType == iProductType)
				{
					// The counter advances before the file check, so products without files still
					// use up a number. This keeps it in step with Generate_ProductSummary, which
					// only links products that have files but counts them all.
					iProductLinkCounter ++;
					// And it contains files
					if(objProduct.m_FileList.Count > 0)
					{
						strBldHTMLPage.Append("  <br>\r\n");
						strBldHTMLPage.Append("  <table id='myid2' border='1' width='100%' cellspacing='0' cellpadding='0'>\r\n");
						strBldHTMLPage.Append("    <tr>\r\n");
						// This anchor is built from the same three numbers as the summary link,
						// and the back link targets the summary's FILEDETAILS_UP_TYPE name.
						strBldHTMLPage.Append("        <td  id='myid2' BGCOLOR='#CCCCCC' width='100%'><b><A name='#FILEDETAILS_TYPE" + 
							iProductType.ToString() + "_" +
							iMachineLinkCounter.ToString() + "_" +
							iProductLinkCounter.ToString() + "'>File Details: " +
							HtmlText(objMachine.m_MachineName) + "</A></b> &nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp&nbsp</A></b><A href='#FILEDETAILS_UP_TYPE" + 
							iProductType.ToString() + "_" +
							iMachineLinkCounter.ToString() + "_" +
							iProductLinkCounter.ToString() + "'>Click to go back</td>\r\n");
						strBldHTMLPage.Append("    </tr>\r\n");
						strBldHTMLPage.Append("    <tr>\r\n");
						strBldHTMLPage.Append("        <td  id='myid2' BGCOLOR='#CCCCCC' width='100%'>Product: " + HtmlText(objProduct.m_Name) + " </td>\r\n");
						strBldHTMLPage.Append("    </tr>\r\n");
						strBldHTMLPage.Append("  </table>\r\n");
						strBldHTMLPage.Append("  <br>\r\n");
						// The header repeats the six file columns twice with a blank separator
						// column between them, because each body row holds two files side by side.
						strBldHTMLPage.Append("  <table id='myid3' width='150%' border='1'' cellspacing='0' cellpadding='0'>\r\n");
						strBldHTMLPage.Append("    <tr>\r\n");
						strBldHTMLPage.Append("        <td width='16% BGCOLOR='#DDDDDD'><b>File Name</b></td>\r\n");
						strBldHTMLPage.Append("        <td width='5% BGCOLOR='#DDDDDD'><b>File Version</b></td>\r\n");
						strBldHTMLPage.Append("        <td width='8% BGCOLOR='#DDDDDD'><b>Timestamp</b></td>\r\n");
						strBldHTMLPage.Append("        <td width='2% BGCOLOR='#DDDDDD'><b>Size</b></td>\r\n");
						strBldHTMLPage.Append("        <td width='5% BGCOLOR='#DDDDDD'><b>ProductVersion</b></td>\r\n");
						strBldHTMLPage.Append("        <td width='10% BGCOLOR='#DDDDDD'><b>Company</b></td>\r\n");
						strBldHTMLPage.Append("        <td width='4% BGCOLOR='#DDDDDD'><b></b></td>\r\n");
						strBldHTMLPage.Append("        <td width='16% BGCOLOR='#DDDDDD'><b>File Name</b></td>\r\n");
						strBldHTMLPage.Append("        <td width='5% BGCOLOR='#DDDDDD'><b>File Version</b></td>\r\n");
						strBldHTMLPage.Append("        <td width='8% BGCOLOR='#DDDDDD'><b>Timestamp</b></td>\r\n");
						strBldHTMLPage.Append("        <td width='2% BGCOLOR='#DDDDDD'><b>Size (KB)</b></td>\r\n");
						strBldHTMLPage.Append("        <td width='5% BGCOLOR='#DDDDDD'><b>ProductVersion</b></td>\r\n");
						strBldHTMLPage.Append("        <td width='10% BGCOLOR='#DDDDDD'><b>Company</b></td>\r\n");
						strBldHTMLPage.Append("    </tr>\r\n");
						
						// The loop index is also advanced inside the body, so each pass consumes
						// two files. With 3 files, the first pass shows files 0 and 1 and leaves i
						// at 1. The loop step moves it to 2, the second pass shows file 2, i
						// becomes 3 and the second half of that row is omitted.
						int iCounter = objProduct.m_FileList.Count;
						// Foreach the file information
						for(int i=0;i<iCounter;i++)
						{
							// Each item is cast to FileInformation, so m_FileList must hold only
							// that type.
							FileInformation objFileInfo = (FileInformation)objProduct.m_FileList[i];
							strBldHTMLPage.Append("    <tr>\r\n");
							strBldHTMLPage.Append("        <td>" + HtmlText(objFileInfo.m_Name) + "</td>\r\n");
							strBldHTMLPage.Append("        <td>" + HtmlText(objFileInfo.m_Version) + "</td>\r\n");
							// The timestamp is parsed with Convert.ToDateTime under the current
							// culture and shown in local time in the default DateTime format. If
							// parsing throws, the exception is swallowed and the raw timestamp is
							// shown encoded instead.
							try
							{
								DateTime dateTime = System.Convert.ToDateTime(objFileInfo.m_TimeStamp);
								strBldHTMLPage.Append("        <td>" + dateTime.ToLocalTime().ToString() + "</td>\r\n");
							}
							catch
							{
								strBldHTMLPage.Append("        <td>" + HtmlText(objFileInfo.m_TimeStamp) + "</td>\r\n");
							}
							strBldHTMLPage.Append("        <td>" + HtmlText(objFileInfo.m_Size) + "</td>\r\n");
							strBldHTMLPage.Append("        <td>" + HtmlText(objFileInfo.m_ProductVersion) + "</td>\r\n");
							strBldHTMLPage.Append("        <td>" + HtmlText(objFileInfo.m_Company) + "</td>\r\n");
							// This empty cell is the separator column between the two files of a
							// row.
							strBldHTMLPage.Append("        <td></td>\r\n");
							
							// Next col
							i++;
							
							// Normally, we have 2 file information per row
							// but we also need to consider that we may have an odd file
							if(i < iCounter)
							{
								// The second file fills the same six cells and uses the same
								// timestamp fallback.
								objFileInfo = (FileInformation)objProduct.m_FileList[i];
								strBldHTMLPage.Append("        <td>" + HtmlText(objFileInfo.m_Name) + "</td>\r\n");
								strBldHTMLPage.Append("        <td>" + HtmlText(objFileInfo.m_Version) + "</td>\r\n");
								try
								{
									DateTime dateTime = System.Convert.ToDateTime(objFileInfo.m_TimeStamp);
									strBldHTMLPage.Append("        <td>" + dateTime.ToLocalTime().ToString() + "</td>\r\n");
								}
								catch
								{
									strBldHTMLPage.Append("        <td>" + HtmlText(objFileInfo.m_TimeStamp) + "</td>\r\n");
								}
								
								strBldHTMLPage.Append("        <td>" + HtmlText(objFileInfo.m_Size) + "</td>\r\n");
								strBldHTMLPage.Append("        <td>" + HtmlText(objFileInfo.m_ProductVersion) + "</td>\r\n");
								strBldHTMLPage.Append("        <td>" + HtmlText(objFileInfo.m_Company) + "</td>\r\n");
							}
							
							// The row is closed in both cases; an odd last file leaves its row
							// with seven cells instead of thirteen.
							strBldHTMLPage.Append("    </tr>\r\n");
						}

						strBldHTMLPage.Append("  </table>\r\n");
					}
				}
			}

			return strBldHTMLPage.ToString();
		}
		
		

		/// <summary>
		/// Function for getting formatted system info
		/// </summary>
		/// <param name="sysInfo"></param>
		/// <returns></returns>
		private string GetFormattedSystemInfo(string sysInfo)
		{
			// A null input becomes an empty string, which ShowDetailInfo treats as nothing to
			// show.
			if(sysInfo == null)
				return "";
			// Encoding comes first so that the <br> and &nbsp markup added next is not itself
			// escaped.
			sysInfo = System.Net.WebUtility.HtmlEncode(sysInfo);
			// Only CRLF pairs gain a <br>, and a lone LF is left as it is and renders as plain
			// whitespace. For example, "a\r\nb" becomes "a\r\n <br>b".
			sysInfo = sysInfo.Replace("\r\n", "\r\n <br>");
			// Pairs of spaces become two non-breaking spaces, so alignment in the text survives
			// HTML whitespace collapsing. Replace works left to right without overlap, so three
			// spaces become "&nbsp&nbsp" plus one plain space.
			sysInfo = sysInfo.Replace("  ", "&nbsp&nbsp");
			return sysInfo;
		}

		/// <summary>
		/// Function for writing a value as HTML text
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string HtmlText(object value)
		{
			// Accepts any object: null gives "", and anything else is turned into text with
			// ToString and then encoded, so numbers and other non-string fields can be passed
			// directly.
			if(value == null)
				return "";
			return System.Net.WebUtility.HtmlEncode(value.ToString());
		}
	}
}
