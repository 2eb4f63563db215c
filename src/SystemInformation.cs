/*
 * Builds plain-text sections of a system report from WMI queries, a local SQL Server query, the
 * .NET Framework folder and the security center. GetInformation is the entry point. It either
 * assembles the "Other" and "ArchestrAUser" sections itself or runs GetWin32Information against
 * Win32_<class>, which returns one string array per instance with cells in the order of the
 * requested properties. GetInformation then rewrites coded or byte-valued cells in place, and one
 * of two formatters turns the rows into a heading block followed by either "name: value" lines or
 * an aligned table. Most lookups catch their own errors and fall back to an empty or placeholder
 * string, while GetWin32Information shows the error message and returns the rows it already has.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Data.SqlClient;

namespace DalraVex {
    /// <summary>
    /// Has no fields, so every method works only from its arguments and the machine it queries.
    /// </summary>
    public class SystemInformation {
        /// <summary>
        /// GetGuiResources takes a process handle and a flag that picks which count to return;
        /// GetGuiObjectCount passes 0 or 1.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetGuiResources")]
        static extern uint GetGuiResources(IntPtr hProcess, uint uiFlags);

        /// <summary>
        /// Returns one string[] per WMI instance of objectName, each the same length as itemName
        /// and aligned with it by index. Credentials are used only when bIsLocalMachine is false.
        /// </summary>
        public ArrayList GetWin32Information(string objectName, string[] itemName, bool bIsLocalMachine, string strMachineName, string strDomain, string strUser, string strPassword) {
            ArrayList arrReturnArray = new ArrayList();
            try {
                ManagementObjectSearcher theSearcher = null;

                if (bIsLocalMachine) {
                    // The local query runs under the current user's credentials, so the domain,
                    // user and password arguments are ignored here.
                    theSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM " + objectName);
                } else {
                    ConnectionOptions con_op = new ConnectionOptions();
                    con_op.Username = strUser;
                    con_op.Password = strPassword;
                    // The "ntlmdomain:" prefix makes WMI authenticate with NTLM against strDomain.
                    con_op.Authority = "ntlmdomain:" + strDomain;
                    con_op.Impersonation = ImpersonationLevel.Impersonate;
                    con_op.EnablePrivileges = true;

                    ManagementScope ms = new ManagementScope("\\\\" + strMachineName + "\\root\\CIMV2", con_op);
                    // Connecting before the query means an unreachable host or bad credentials
                    // fail here and fall into the outer catch with no rows.
                    ms.Connect();

                    ObjectQuery oQuery = new ObjectQuery("SELECT * FROM " + objectName);
                    theSearcher = new ManagementObjectSearcher(ms, oQuery);
                }

                string[] resultString;
                int i;
                foreach (ManagementObject item in theSearcher.Get()) {
                    // A fresh array is needed for each instance because the list keeps a reference
                    // to it; reusing one would make every row show the last instance.
                    resultString = new string[itemName.Length];

                    // i starts at -1 and is incremented before use, so resultString[i] lines up
                    // with the position of s in itemName.
                    i = -1;
                    foreach (string s in itemName) {
                        i++;

                        // Asking an instance for a property its class lacks throws, and the cell
                        // becomes "" so the columns stay aligned.
                        try {
                            resultString[i] = ConvertToString(item[s]);
                        } catch {
                            resultString[i] = "";
                        }
                    }

                    arrReturnArray.Add(resultString);
                    item.Dispose();
                }

                theSearcher.Dispose();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }

            return arrReturnArray;
        }

        /// <summary>
        /// One section of the system information text for a "Title|Class|Flag|Props" line. The
        /// flag chooses the Simple (first row, one property a line) or the Special (table) format.
        /// </summary>
        public string GetInformation(string title, string className, string[] itemList, bool bIsOsOrOther, bool bIsLocalMachine, string strMachineName, string strDomain, string strUser, string strPassword) {
            if (className == "Other") {
                ArrayList alOther = new ArrayList();
                // The three values form a single row whose positions match the three labels passed
                // below.
                alOther.Add(new string[] { Retrieve_SQLServerVersion(), Retrieve_NetFrameWorkVersion(), Retrieve_AntiVirusInformation() });
                return GetFormatedInformationSimple(title, alOther, new string[] { "SQL Server", ".NET Framework", "Antivirus" });
            }

            if (className == "ArchestrAUser") {
                return GetHeadingBlock(title) + new ArchestrAUserInfo().GetArchestrAUserInfo();
            }

            // For example, className "LogicalDisk" queries Win32_LogicalDisk.
            ArrayList alInfo = GetWin32Information("Win32_" + className, itemList, bIsLocalMachine, strMachineName, strDomain, strUser, strPassword);

            foreach (string[] aryRow in alInfo) {
                for (int i = 0; i < itemList.Length; i++) {
                    // The key joins class and property, such as "LogicalDisk.Size", so the same
                    // property name can be converted differently per class. Unlisted columns keep
                    // their raw text.
                    switch (className + "." + itemList[i]) {
                    case "LogicalDisk.DriveType":
                        aryRow[i] = GetDriveTypeDesc(aryRow[i]);
                        break;
                    case "LogicalDisk.Size":
                    case "LogicalDisk.FreeSpace":
                        aryRow[i] = GetSizeInMB(aryRow[i]);
                        break;
                    case "Share.Type":
                        aryRow[i] = GetShareTypeDescription(aryRow[i]);
                        break;
                    case "Process.GDIObjects":
                        aryRow[i] = GetGuiObjectCount(aryRow, itemList, 0);
                        break;
                    case "Process.UserObjects":
                        aryRow[i] = GetGuiObjectCount(aryRow, itemList, 1);
                        break;
                    case "Process.WorkingSetSize":
                    case "Process.VirtualSize":
                        aryRow[i] = GetSizeInKB(aryRow[i]);
                        break;
                    }
                }
            }

            // GetFormatedInformationSimple needs a row; a class without instances gives its
            // heading alone.
            if (bIsOsOrOther) {
                return alInfo.Count > 0 ? GetFormatedInformationSimple(title, alInfo, itemList) : GetHeadingBlock(title);
            }
            return GetFormatedInformationSpecial(title, alInfo, itemList);
        }

        /// <summary>
        /// WMI has no GDI or user object counts: they are asked of the row's process (uiFlags 0
        /// GDI objects, 1 user objects); an empty cell where that fails.
        /// </summary>
        string GetGuiObjectCount(string[] aryRow, string[] itemList, uint uiFlags) {
            try {
                // If itemList has no "ProcessID" column, IndexOf gives -1 and the indexing throws.
                // A process that has exited throws as well, and both cases yield "".
                int iProcessId = Convert.ToInt32(aryRow[Array.IndexOf(itemList, "ProcessID")]);
                return GetGuiResources(System.Diagnostics.Process.GetProcessById(iProcessId).Handle, uiFlags).ToString();
            } catch {
                return "";
            }
        }

        /// <summary>
        /// A text table: a header line, a dashed line under each column, then one line a row, each
        /// column as wide as its widest cell.
        /// </summary>
        public string GetFormatedInformationSpecial(string title, ArrayList alInfo, string[] itemList) {
            StringBuilder sb = new StringBuilder();
            if (title != "") {
                sb.Append(GetHeadingBlock(title));
            }

            // Each width starts at the header length and grows to the longest cell. For example,
            // header "Name" with cells "abc" and "abcdef" gives 6.
            int[] aryWidth = new int[itemList.Length];
            for (int i = 0; i < itemList.Length; i++) {
                aryWidth[i] = itemList[i].Length;
                foreach (string[] aryRow in alInfo) {
                    aryWidth[i] = Math.Max(aryWidth[i], aryRow[i].Length);
                }
            }

            StringBuilder sbDashes = new StringBuilder();
            for (int i = 0; i < itemList.Length; i++) {
                // Header names are padded to the same widths as the data, and one space follows
                // each column, so headers, dashes and cells line up.
                sb.Append(GetFormatedString(itemList[i], aryWidth[i]) + " ");
                sbDashes.Append(GetStringWithSameCharcater("-", aryWidth[i]) + " ");
            }
            sb.Append("\r\n" + sbDashes.ToString() + "\r\n");

            foreach (string[] aryRow in alInfo) {
                for (int i = 0; i < itemList.Length; i++) {
                    sb.Append(GetFormatedString(aryRow[i], aryWidth[i]) + " ");
                }
                sb.Append("\r\n");
            }

            return sb.ToString();
        }

        string GetHeadingBlock(string title) {
            // Produces a 100-dash line, then "----" followed by the title, then another 100-dash
            // line, each ending in CRLF.
            return GetHeadingLine(100) + "\r\n" + "----" + title + "\r\n" + GetHeadingLine(100) + "\r\n";
        }

        string GetSizeInMB(string sSize) {
            // retain 0 decimal
            string sReturn = "0";

            if (sSize != "") {
                try {
                    // For example, "5368709120" bytes / 1024 / 1024 = 5120. Convert.ToInt64 rounds
                    // to the nearest whole number, so 1.5 MB becomes 2. Text that does not parse
                    // leaves "0".
                    double doubleSize = Convert.ToDouble(sSize);
                    doubleSize = doubleSize / 1024 / 1024;
                    sReturn = Convert.ToInt64(doubleSize).ToString();
                } catch {
                }
            }

            return sReturn;
        }

        string GetSizeInKB(string sSize) {
            // retain 0 decimal
            string sReturn = "0";

            if (sSize != "") {
                try {
                    // For example, "1536000" / 1024 = 1500. Empty or unparsable input stays "0".
                    double doubleSize = Convert.ToDouble(sSize);
                    doubleSize = doubleSize / 1024;
                    sReturn = Convert.ToInt64(doubleSize).ToString();
                } catch {
                }
            }

            return sReturn;
        }

        public string GetFormatedInformationSimple(string title, ArrayList alInfo, string[] itemList) {
            StringBuilder sb = new StringBuilder();
            sb.Append(GetHeadingBlock(title));

            // Only the first row is printed; it must exist, and further rows are ignored.
            string[] aryTemp = (string[])alInfo[0];

            for (int i = 0; i < itemList.Length; i++) {
                // Writes one "Property: value" line per requested property, in itemList order.
                sb.Append(itemList[i] + ": " + aryTemp[i] + "\r\n");
            }

            return sb.ToString();
        }

        string GetFormatedString(string strValue, int iLength) {
            string strRVal = "";

            int iLen = strValue.Length;
            // Pads on the right up to iLength. For example, "ab" with 5 gives "ab" plus three
            // spaces. Longer values are kept whole, not cut.
            for (int i = 1; i <= iLength - iLen; i++) {
                strRVal += " ";
            }

            strRVal = strValue + strRVal;

            return strRVal;
        }

        string GetStringWithSameCharcater(string charcater, int iLength) {
            string strRVal = "";

            // An iLength of zero or less returns "".
            for (int i = 1; i <= iLength; i++) {
                strRVal += charcater;
            }

            return strRVal;
        }

        string GetHeadingLine(int iLength) {
            string strRVal = "";

            for (int i = 1; i <= iLength; i++) {
                strRVal += "-";
            }

            return strRVal;
        }

        string ConvertToString(object valueToConvert) {
            // WMI returns null for unset properties; these become "" so the formatters can measure
            // and pad every cell.
            if (valueToConvert == null) {
                return "";
            } else {
                return valueToConvert.ToString();
            }
        }

        string GetDriveTypeDesc(string driveType) {
            // Any code outside "0" to "6", including "", also reads "Unknown".
            switch (driveType) {
            case "0":
                return "Unknown";
            case "1":
                return "No Root Directory";
            case "2":
                return "Removable Disk";
            case "3":
                return "Local Disk";
            case "4":
                return "Network Drive";
            case "5":
                return "Compact Disc";
            case "6":
                return "RAM Disk";

            default:
                return "Unknown";
            }
        }

        public string Retrieve_SQLServerVersion() {
            // Stays "<Not Installed>" if the connection or either query fails before the text is
            // replaced.
            string sOutput = "<Not Installed>";

            try {
                // Connects to the default instance on this machine with Windows authentication.
                SqlConnection cnn = new SqlConnection("Data Source=localhost; Integrated Security=SSPI");
                cnn.Open();

                SqlCommand cmd = new SqlCommand("SELECT @@VERSION", cnn);
                SqlDataReader dr = cmd.ExecuteReader();
                string sTemp;
                int iTemp;
                while (dr.Read()) {
                    sTemp = dr[0].ToString();
                    // Keeps the text before the first hyphen, minus the character just before it.
                    // For example, "X Y - Z" has the hyphen at 4 and gives Substring(0, 3) = "X
                    // Y".
                    iTemp = sTemp.IndexOf("-");
                    if (iTemp > 0) {
                        sOutput = sTemp.Substring(0, iTemp - 1);
                    }
                }
                dr.Close();


                cmd.CommandText = "SELECT  SERVERPROPERTY('productversion'), SERVERPROPERTY ('productlevel'), SERVERPROPERTY ('edition')";
                dr = cmd.ExecuteReader();
                while (dr.Read()) {
                    // Appends edition, level, then "Version" and the version number, reading the
                    // columns in reverse of their order in the SELECT.
                    sOutput = sOutput + " " + dr[2].ToString() + " " + dr[1].ToString() + " Version " + dr[0].ToString();
                }
                dr.Close();

                cnn.Close();
            } catch {
            }

            return sOutput;
        }

        public string Retrieve_NetFrameWorkVersion() {
            string sOutput = "";

            try {
                // Lists the folders under %windir%\Microsoft.NET\Framework\ and reduces each to
                // its bare name.
                string sWinDir = System.Environment.GetEnvironmentVariable("windir") + "\\Microsoft.NET\\Framework\\";
                string[] aryDir = System.IO.Directory.GetDirectories(sWinDir);
                string sNetDir, sCreate, sAccess;
                foreach (string str in aryDir) {
                    sNetDir = str.Replace(sWinDir, "");

                    // Accepts names whose first character is "v" and whose second is a digit above
                    // 0. For example, "v4.0.30319" passes, while "v0.x" does not.
                    if (sNetDir.Substring(0, 1) == "v" && Convert.ToInt32(sNetDir.Substring(1, 1)) > 0) {
                        sCreate = Directory.GetCreationTime(str).ToString();
                        sAccess = Directory.GetLastWriteTime(str).ToString();

                        sOutput = sOutput + "\r\n" + sNetDir + "==> Creation Time-" + sCreate + ", Last Access Time-" + sAccess;
                    }
                }
            } catch {
                sOutput = "<Not Installed>";
            }

            // Each entry is prefixed with CRLF, so Trim removes the leading break before the first
            // one.
            return sOutput.Trim();
        }

        public string Retrieve_AntiVirusInformation() {
            string sOutput = "";

            try {
                // The two lookups are combined as "displayName - companyName", or just the one
                // that is non-empty; "<Unknown>" if both are empty.
                sOutput = sOutput + Antivirus("displayName");
            } catch {
            }

            try {
                if (sOutput == "") {
                    sOutput = Antivirus("companyName");
                } else {
                    sOutput = sOutput + " - " + Antivirus("companyName");
                }
            } catch {
            }

            if (sOutput == "") {
                sOutput = "<Unknown>";
            }

            return sOutput;
        }

        string Antivirus(string type) {
            string machinename = System.Environment.MachineName;
            // Queries the SecurityCenter namespace on this machine by name.
            string wmipathstr = @"\\" + machinename + @"\root\SecurityCenter";
            string strValue = "";

            try {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(wmipathstr, "SELECT * FROM AntivirusProduct");
                ManagementObjectCollection instances = searcher.Get();

                foreach (ManagementObject queryObj in instances) {
                    // With several products installed, the last instance's value wins. A null
                    // property throws, and the value found so far is returned.
                    strValue = queryObj[type].ToString();
                    queryObj.Dispose();
                }

                searcher.Dispose();
            } catch {
            }

            return strValue;
        }

        public static string GetCurrentOSInfo() {
            string strOSName = "";

            try {
                ManagementObjectSearcher theSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem");

                foreach (ManagementObject item in theSearcher.Get()) {
                    // The name is cut at the first "|". For example, "A|B" becomes "A", and the
                    // CSDVersion text is then appended after " - ".
                    strOSName = item["Name"].ToString();
                    int iTemp = strOSName.IndexOf("|");
                    if (iTemp > 0) {
                        strOSName = strOSName.Substring(0, iTemp);
                    }

                    // If CSDVersion is null, this throws and the catch returns the name without
                    // the suffix.
                    strOSName = strOSName + " - " + (item["CSDVersion"].ToString());

                    item.Dispose();
                }

                theSearcher.Dispose();
            } catch {
            }

            return strOSName;
        }

        string GetShareTypeDescription(string type) {
            // The four large codes map to the same four kinds as 0 to 3 with "Admin" added; any
            // other code is returned unchanged.
            switch (type) {
            case "0":
                return "Disk Drive";
            case "1":
                return "Print Queue";
            case "2":
                return "Device";
            case "3":
                return "IPC";
            case "2147483648":
                return "Disk Drive Admin";
            case "2147483649":
                return "Print Queue Admin";
            case "2147483650":
                return "Device Admin";
            case "2147483651":
                return "IPC Admin";
            default:
                return type;
            }
        }
    }
}
