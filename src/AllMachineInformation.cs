/*
 * Gathers diagnostic text and product lists about a machine into public fields.
 * RetrieveInformation drives it in a fixed order: system sections, then installed products, then
 * registry, logger and event-log text. A RetrieveOptions flag gates each of these. System sections
 * are pipe-separated lines that ParseStringAndRetreiveInformation splits and hands to
 * SystemInformation.GetInformation. The two product methods fill one shared list, so a name and
 * version pair found by the first is skipped by the second. Each section has its own try block, so
 * a failure in one still lets the later sections run.
 */
using System;
using System.Text;
using Microsoft.Win32;
using DalraVex;

namespace DalraVex
{
    /// <summary>
    /// Holds the results of one RetrieveInformation pass; callers read the public fields
    /// afterwards.
    /// </summary>
    public class AllMachineInformation
    {
        public string m_Usage;
        public string m_AddtionalInfo;
        public string m_MachineName;
        /// <summary>
        /// Concatenation of every system-information section, in the order the lines were
        /// processed.
        /// </summary>
        public string m_SystemInfo;
        public string m_LoggerInfo;
        /// <summary>
        /// This field and the next two hold the Application, System and Security event-log text,
        /// filled together in the events section.
        /// </summary>
        public string m_EventsApplicationInfo;
        public string m_EventsSystemInfo;
        public string m_EventsSecurityInfo;
        /// <summary>
        /// Product objects added by both product methods and by AddDirectoryInformation;
        /// IsProductAlreadyExists scans this same list to skip repeats.
        /// </summary>
        public System.Collections.ArrayList m_arrProducts = new System.Collections.ArrayList();
        public RegitryInformation m_objRegInfo = new RegitryInformation();
        /// <summary>
        /// Set only in the constructor; when true, each catch block shows the exception message in
        /// a message box instead of staying silent.
        /// </summary>
        private bool m_DebugModeOn = false;

        public AllMachineInformation()
        {
            // CurrentDirectory is the process working directory, which need not be the
            // executable's folder, so the marker file is looked for wherever the process was
            // started.
            if (System.IO.File.Exists(System.Environment.CurrentDirectory + "\\DEBUG.MODE"))
            {
                m_DebugModeOn = true;
            }
        }

        /// <summary>
        /// Runs every enabled section in sequence and stores results in the fields; fWaitDialog is
        /// only used to show a status line before each step.
        /// </summary>
        public void RetrieveInformation(GlobalClass.RetrieveOptions retrieveOptions, ref frmWait fWaitDialog)
     
        {
            // Shared by both branches below so file-driven and built-in section lists build the
            // same m_SystemInfo text.
            System.Text.StringBuilder strbSystemInfo = new System.Text.StringBuilder();
            SystemInformation objSystem = new SystemInformation();

            //---------------------------------------------------------
            //                  SYSTEM INFO AND USAGE
            //---------------------------------------------------------
            try
            {
                // With SYSINFOLIST.ini present its lines replace the built-in list entirely;
                // without it the eleven built-in lines below are used.
                if (retrieveOptions.bIsSysInfo == true )
                {
                    if (System.IO.File.Exists(System.Environment.CurrentDirectory + "\\SYSINFOLIST.ini"))
                    {
                        System.IO.StreamReader sReader = new System.IO.StreamReader(System.Environment.CurrentDirectory + "\\SYSINFOLIST.ini");
                        // The reader is closed also when a line throws.
                        try
                        {
                            // Each file line uses the same "title|source|flag|properties" format
                            // as the built-in strings; lines with fewer than three parts add
                            // nothing.
                            while (sReader.Peek() != -1)
                            {
                                string strInfoList = sReader.ReadLine();
                                strbSystemInfo.Append(ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions ,strInfoList ,ref fWaitDialog));
                            }
                        }
                        finally
                        {
                            sReader.Close();
                        }
                    }
                    else
                    {
                        // Format is section title, source name, flag, comma-separated property
                        // names; the title also appears in the wait dialog text.
                        strbSystemInfo.Append(ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions ,"PC Information|ComputerSystemProduct|TRUE|Vendor,Name",ref fWaitDialog));
                        strbSystemInfo.Append(ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions ,"Operating System|OperatingSystem|TRUE|CSName,Name,CSDVersion,Version,TotalVirtualMemorySize,TotalVisibleMemorySize,FreePhysicalMemory,FreeSpaceInPagingFiles,FreeVirtualMemory,DataExecutionPrevention_32BitApplications,DataExecutionPrevention_Available,LastBootUpTime,LocalDateTime,MaxProcessMemorySize,OSLanguage,SizeStoredInPagingFiles,SystemDirectory,SystemDrive,WindowsDirectory",ref fWaitDialog));
                        // The trailing bar yields a fourth part that is empty, so the property
                        // array holds a single empty name rather than being null.
                        strbSystemInfo.Append(ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions ,"Other Information|Other|TRUE|",ref fWaitDialog));
                        strbSystemInfo.Append(ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions ,"Display Configuration|DisplayConfiguration|TRUE|Caption,PelsWidth,PelsHeight,DisplayFrequency,LogPixels,BitsPerPel,Description,DriverVersion",ref fWaitDialog));
                        strbSystemInfo.Append(ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions ,"Processor Information|Processor|TRUE|Name",ref fWaitDialog));
                        strbSystemInfo.Append(ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions ,"Disk Information|LogicalDisk|FALSE|Name,Description,FileSystem,Size,FreeSpace,ProviderName,DriveType",ref fWaitDialog));
                        strbSystemInfo.Append(ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions ,"Process Information|Process|FALSE|Name,ProcessID,Handle,Priority,CreationDate,HandleCount,GDIObjects,UserObjects,WorkingSetSize,VirtualSize,ThreadCount,MaximumWorkingSetSize,MinimumWorkingSetSize,KernelModeTime,UserModeTime,Description,PageFaults,ExecutablePath,CommandLine",ref fWaitDialog));
                        strbSystemInfo.Append(ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions ,"Service Information|Service|FALSE|Name,DisplayName,ServiceType,StartMode,State,ProcessId,StartName,Status,PathName",ref fWaitDialog));
                        strbSystemInfo.Append(ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions ,"Environment Variable Information|Environment|FALSE|Name,SystemVariable,VariableValue",ref fWaitDialog));
                        strbSystemInfo.Append(ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions ,"Network Adaptors|NetworkAdapter|FALSE|Name,Manufacturer,MACAddress,Description",ref fWaitDialog));
                        strbSystemInfo.Append(ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions ,"Share Information|Share|FALSE|Name,Path,Status,Type,Caption,Description,MaximumAllowed,AllowMaximum,AccessMask",ref fWaitDialog));
                    }
                }
                if(retrieveOptions.bIsAppServerUserInfo == true )
                {
                    // Only three parts, so ParseStringAndRetreiveInformation passes a null
                    // property array for this section.
                    strbSystemInfo.Append( ParseStringAndRetreiveInformation(ref objSystem ,ref retrieveOptions , "ArchestrA & Local User Information|ArchestrAUser|TRUE" , ref fWaitDialog));
                }

                // Reached only if no section threw; otherwise m_SystemInfo keeps whatever value it
                // had before this call.
                m_SystemInfo = strbSystemInfo.ToString();
            
            }
            catch(System.Exception ex)
            {
                if(m_DebugModeOn == true)
                {
                    System.Windows.Forms.MessageBox.Show("RetrieveInformation - Part 1 \r\n" + ex.Message,"Debug");
                }
            }

            //---------------------------------------------------------
            //                  PRODUCT INFO
            //---------------------------------------------------------
            try
            {
                // Runs whatever the options say; the called method checks the product flags
                // itself.
                fWaitDialog.UpdateOperation("Retrieving Product Information");
                // The uninstall key is read first, so its entries win;
                // SysInfoRetrieveProductInformation2 then skips any name and version pair already
                // in m_arrProducts.
                SysInfoRetrieveProductInformation(ref m_arrProducts, retrieveOptions.bIsProductInfoWW, retrieveOptions.bIsProductInfoOther, retrieveOptions.bIsProductInfoDir);
            }
            catch(System.Exception ex)
            {
                if(m_DebugModeOn == true )
                {
                    System.Windows.Forms.MessageBox.Show("Calling SysInfoRetrieveProductInformation \r\n" + ex.Message , "Debug");
                }
            }

            try
            {
                fWaitDialog.UpdateOperation("Retrieving Product Information");
                SysInfoRetrieveProductInformation2(ref m_arrProducts, retrieveOptions.bIsProductInfoWW, retrieveOptions.bIsProductInfoOther, retrieveOptions.bIsProductInfoDir);
            }
            catch (System.Exception ex)
            {
                if (m_DebugModeOn == true)
                {
                    System.Windows.Forms.MessageBox.Show("Calling SysInfoRetrieveProductInformation2 \r\n" + ex.Message, "Debug");
                }
            }
           

            //---------------------------------------------------------
            //                  REGITRY INFO
            //---------------------------------------------------------
            if (retrieveOptions.bIsRegitryInfo == true)
            {
                try
                {
                    fWaitDialog.UpdateOperation("Retrieving Registry Information");
                    // Two registry trees are read into m_objRegInfo, locally or from the named
                    // machine depending on the options.
                    m_objRegInfo.GetRegitry("HKEY_LOCAL_MACHINE\\SOFTWARE\\Galleto", retrieveOptions.bIsLocalMachine, retrieveOptions.strMachineName);
                    m_objRegInfo.GetRegitry("HKEY_LOCAL_MACHINE\\SOFTWARE\\ArchestrA", retrieveOptions.bIsLocalMachine, retrieveOptions.strMachineName);
                }
                catch (System.Exception ex)
                {
                    if (m_DebugModeOn == true)
                    {
                        System.Windows.Forms.MessageBox.Show("Calling m_objRegInfo.GetRegitry \r\n" + ex.Message, "Debug");
                    }
                }
            }

            
            //---------------------------------------------------------
            //                  LOGGER INFO
            //---------------------------------------------------------
            if(retrieveOptions.bIsLoggerInfo == true)
            {
                try
                {
                    fWaitDialog.UpdateOperation("Retrieving Logger Information");
                    // Replaces m_LoggerInfo with a fresh string; on an exception the earlier value
                    // stays.
                    m_LoggerInfo = LoggerInformation.GetLoggerInformation(retrieveOptions.bIsLoggerInfoDuration,retrieveOptions.iLoggerInfoDuration, retrieveOptions.dtLoggerInfoStart ,retrieveOptions.dtLoggerInfoEnd);
                }
                catch (System.Exception ex)
                {
                    if (m_DebugModeOn == true)
                    {
                        System.Windows.Forms.MessageBox.Show("Calling m_objRegInfo.GetRegitry \r\n" + ex.Message, "Debug");
                    }
                }
            }

             //---------------------------------------------------------
            //                  EVENTS
            //---------------------------------------------------------
            if(retrieveOptions.bIsEvents == true )
            {
                try
                {
                    fWaitDialog.UpdateOperation("Retrieving Event Information");
                    EventViewer objEventViewer = new EventViewer();

                    // Count mode passes the same entry count to each of the three logs.
                    if(retrieveOptions.bIsEvents_LastEntried == true )
                    {
                        m_EventsApplicationInfo = objEventViewer.GetEventLogs("Application",retrieveOptions.iEvents_LastEntried_Count);
                        m_EventsSystemInfo = objEventViewer.GetEventLogs("System", retrieveOptions.iEvents_LastEntried_Count);
                        m_EventsSecurityInfo = objEventViewer.GetEventLogs("Security", retrieveOptions.iEvents_LastEntried_Count);
                    }
                    else
                    {
                        // Fixed-range mode starts from the configured start and end times.
                        System.DateTime dtStart = retrieveOptions.dtEvents_FixeTimeStart;
                        System.DateTime dtEnd = retrieveOptions.dtEvents_FixeTimeEnd;
                        // Duration mode overrides both ends: with 24 hours configured, end is now
                        // and start is now minus 24 hours.
                        if(retrieveOptions.bIsEvents_Duration == true )
                        {
                            dtEnd = System.DateTime.Now;
                            // The count is taken as hours; minutes and seconds are zero.
                            System.TimeSpan span = new System.TimeSpan(retrieveOptions.iEvents_Duration_Count, 0, 0);
                            dtStart = dtEnd.Subtract(span);
                        }

                        m_EventsApplicationInfo = objEventViewer.GetEventLogs("Application",dtStart,dtEnd);
                        m_EventsSystemInfo = objEventViewer.GetEventLogs("System", dtStart,dtEnd);
                        m_EventsSecurityInfo = objEventViewer.GetEventLogs("Security", dtStart, dtEnd);
                    }
                }
                catch(System.Exception ex)
                {
                    if (m_DebugModeOn == true)
                    {
                        System.Windows.Forms.MessageBox.Show("Calling EventViewer \r\n" + ex.Message, "Debug");
                    }
                }
            }
        }

        /// <summary>
        /// Splits one section line on '|' and, when it has at least three parts, asks
        /// SystemInformation for that section using the connection settings from the options.
        /// </summary>
        private string ParseStringAndRetreiveInformation(ref SystemInformation obj,ref GlobalClass.RetrieveOptions retrieveOptions ,string strInfoList , ref frmWait fWaitDialog)
        {
            string strTemp = strInfoList;
            string[] sa;
            string[] saPropertys;

            // Example: "Processor Information|Processor|TRUE|Name" gives title, source, flag and a
            // property array of ["Name"].
            sa = strTemp.Split('|');
            if (sa.Length >= 3)
            {
                // A fourth part is split on commas; with exactly three parts the property array is
                // null.
                if (sa.Length >= 4)
                {
                    saPropertys = sa[3].Split(',');
                }
                else
                {
                    saPropertys = null;
                }
                bool bIsOsOrOther = false;
                // The flag is true for "TRUE" in any casing or "1"; any other text counts as
                // false.
                if ((sa[2].ToUpper() == "TRUE") || (sa[2].ToUpper() == "1"))
                {
                    bIsOsOrOther = true;
                }
                // The section title is shown in the wait dialog before the possibly slow query.
                fWaitDialog.UpdateOperation("Retrieving System Information - " + sa[0]);
                return obj.GetInformation(sa[0], sa[1], saPropertys, bIsOsOrOther, retrieveOptions.bIsLocalMachine, retrieveOptions.strMachineName, retrieveOptions.strDomain, retrieveOptions.strUser, retrieveOptions.strPassword);
            }
            // Lines with fewer than three parts, including blank lines, contribute an empty
            // string.
            return "";
        }

       

        /// <summary>
        /// Lists products recorded under the installer data for the LocalSystem SID, reading each
        /// product's InstallProperties subkey, and adds the ones the flags ask for to arrProdInfo.
        /// </summary>
        public void SysInfoRetrieveProductInformation2(ref System.Collections.ArrayList  arrProdInfo , bool bIsProductInfoWW , bool bIsProductInfoOther , bool bIsProductInfoDir)
        {
            const String RegKeyInstallerProducts= "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Installer\\UserData\\S-1-5-18\\Products";

            RegistryKey registryKey;

            // Nothing is read unless at least one product flag is set; the directory flag is not
            // consulted here.
            if((bIsProductInfoWW == true ) || ( bIsProductInfoOther == true))
            {
                registryKey = Registry.LocalMachine;
                if (registryKey == null )
                {
                    return;
                }

                RegistryKey registrySubKey = registryKey.OpenSubKey(RegKeyInstallerProducts,false);
                // Without the installer products key the method adds nothing.
                if (registrySubKey == null )
                {
                    registryKey.Close();
                    return;
                }

                string[] SubKeyNames = registrySubKey.GetSubKeyNames();
                foreach (string name in SubKeyNames )
                {
                    RegistryKey InstalledProductKey = registrySubKey.OpenSubKey(name + "\\InstallProperties\\",false);
                    if(InstalledProductKey!= null)
                    {
                        // Type 2 is the default; names containing the marker text become type 1;
                        // directory entries added elsewhere use type 3.
                        int iProductType = 2;
                        string strProductName = InstalledProductKey.GetValue("DisplayName", "").ToString();
                        string strInstallLoc = InstalledProductKey.GetValue("InstallLocation", "").ToString();
                        string strVersion = InstalledProductKey.GetValue("DisplayVersion", "").ToString();

                        // A product is added only if its name is non-empty and its name and
                        // version pair is not already in the list.
                        if (IsProductAlreadyExists(ref arrProdInfo,strProductName,strVersion) == false  && strProductName != "")
                        {
                            // The upper-cased name is searched for the marker, so any casing of it
                            // matches.
                            if (strProductName.ToUpper().IndexOf("GALLETO") >= 0)
                            {
                                iProductType = 1;
                                if (strInstallLoc == "")
                                {
                                    // With no InstallLocation, the location is derived from the
                                    // uninstall command via
                                    // SysInfoGetProductInstallLocationSecondary.
                                    strInstallLoc = SysInfoGetProductInstallLocationSecondary(InstalledProductKey.GetValue("UninstallString", "").ToString());
                                }
                            }

                            // The first flag admits only type 1 products and the second only the
                            // rest; with both set every named product is added.
                            if (bIsProductInfoWW == true && iProductType == 1)
                            {
                                Product obj = new Product(strProductName, InstalledProductKey.GetValue("DisplayVersion", "").ToString(), strInstallLoc, iProductType,true);
                                arrProdInfo.Add(obj);
                            }

                            if (bIsProductInfoOther == true && iProductType != 1)
                            {
                                Product obj1 = new Product(strProductName, InstalledProductKey.GetValue("DisplayVersion", "").ToString(), strInstallLoc, iProductType, true);
                                arrProdInfo.Add(obj1);
                            }
                        }
                        // Each product key is closed after use, whether or not it was added.
                        InstalledProductKey.Close();
                    }
                }

                registrySubKey.Close();
                registryKey.Close();
            }
        }

        /// <summary>
        /// Adds products from the uninstall key, then, if asked, two directory entries; the two
        /// parts are gated by separate flags.
        /// </summary>
        public void SysInfoRetrieveProductInformation(ref System.Collections.ArrayList  arrProdInfo , bool bIsProductInfoWW , bool bIsProductInfoOther , bool bIsProductInfoDir)
        {
            const String RegKeyUninstall = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
        
            RegistryKey registryKey;
            RegistryKey registrySubKey ;
        
            if ( bIsProductInfoWW == true || bIsProductInfoOther == true )
            {
                registryKey = Microsoft.Win32.Registry.LocalMachine;
                // OpenSubKey returns null when the key is absent: no products then, and the
                // directory entries below are still added.
                registrySubKey = registryKey.OpenSubKey (RegKeyUninstall,false);
         
                string[] SubKeyNames = (registrySubKey == null) ? new string[0] : registrySubKey.GetSubKeyNames();
                
                // Each subkey name is one uninstall entry; entries without a DisplayName are
                // skipped below.
                foreach ( string name in SubKeyNames )
                {
                    RegistryKey InstalledProductKey = registrySubKey.OpenSubKey(name , false);

                    if (InstalledProductKey != null)
                    {
                        int iProductType = 2;
                        string strProductName = InstalledProductKey.GetValue("DisplayName", "").ToString();
                        if (strProductName != "")
                        {
                            string strInstallLoc = InstalledProductKey.GetValue("InstallLocation", "").ToString();
                            string strVersion = InstalledProductKey.GetValue("DisplayVersion", "").ToString();

                            // Same dedup and typing rules as SysInfoRetrieveProductInformation2,
                            // applied to the uninstall entries.
                            if(IsProductAlreadyExists(ref arrProdInfo,strProductName,strVersion) == false )
                            {
                                if (strProductName.ToUpper().IndexOf ("GALLETO") >= 0)
                                {
                                    iProductType = 1;

                                    if (strInstallLoc == "") 
                                    {
                                        strInstallLoc = SysInfoGetProductInstallLocationSecondary(InstalledProductKey.GetValue("UninstallString", "").ToString());
                                    }
                                }
                                
                                if (bIsProductInfoWW == true && iProductType == 1)
                                {
                                    Product obj = new Product(strProductName, InstalledProductKey.GetValue("DisplayVersion", "").ToString(), strInstallLoc, iProductType, true);
                                    arrProdInfo.Add(obj);
                                }

                                if (bIsProductInfoOther == true && iProductType != 1)
                                {
                                    Product obj1 = new Product(strProductName, InstalledProductKey.GetValue("DisplayVersion", "").ToString(), strInstallLoc, iProductType, true);
                                    arrProdInfo.Add(obj1);
                                }
                            }
                        }

                        InstalledProductKey.Close();
                    }
                }

                if (registrySubKey != null)
                {
                    registrySubKey.Close();
                }
                registryKey.Close();
            }

            


            //--------------------------------
            //  COMMON DIRECTORY INFORMATION
            //--------------------------------
            if( bIsProductInfoDir == true)
            {
                // The directory part runs whenever its flag is set, even when no product flag is.
                registryKey = Microsoft.Win32.Registry.LocalMachine;
                registrySubKey = registryKey.OpenSubKey("SOFTWARE\\Galleto\\FS2000\\Common", false);
                if (registrySubKey != null)
                {
                    // A missing Path value still adds a directory entry, with an empty path.
                    string strCommonPath = registrySubKey.GetValue("Path", "").ToString();
                    AddDirectoryInformation(ref arrProdInfo, strCommonPath, new string[0]);
                    registrySubKey.Close();
                }
                registryKey.Close();

                // The second entry is the %WinDir% assembly folder, for example
                // C:\Windows\assembly, and skips the file named in the array.
                AddDirectoryInformation(ref arrProdInfo, System.Environment.ExpandEnvironmentVariables("%WinDir%") + "\\assembly", new string[] { "__AssemblyInfo__.ini"});
            }
        }

        /// <summary>
        /// Linear scan with exact, case-sensitive comparison of both name and version; same name
        /// with another version counts as new.
        /// </summary>
        private bool IsProductAlreadyExists(ref System.Collections.ArrayList  arrProdInfo , string prodName , string prodVersion)
        {
            foreach (Product product in  arrProdInfo)
            {
                if (product.m_Name == prodName && product.m_Version == prodVersion)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Directory entries have an empty name and version, type 3, and carry the file names to
        /// skip.
        /// </summary>
        private void AddDirectoryInformation(ref System.Collections.ArrayList  arrProdInfo , string directory , string []strSkipFiles )
        {
            Product obj = new Product("", "", directory, 3, true, strSkipFiles );
            arrProdInfo.Add(obj);
        }


        /// <summary>
        /// Takes an uninstall command line, cuts it at the first brace and reads that key's
        /// DisplayIcon to derive a folder path ending in a backslash.
        /// </summary>
        public string SysInfoGetProductInstallLocationSecondary(string productGUID) 
        {
			int index = productGUID.IndexOf ("{");
			// Only a brace after the first character is used; for "MsiExec.exe /X{AB12}" the brace
			// is at index 12 and the tail "{AB12}" becomes the key name.
			if (index > 0 ) 
			{
				productGUID = productGUID.Substring (index);

				string strInstallLoc="";

                RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine;
                RegistryKey registrySubKey = registryKey.OpenSubKey ("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + productGUID+"\\",false);
                if (registrySubKey != null)
                {
                   // The folder is everything before the last backslash: "C:\App\bin\app.exe"
                   // becomes "C:\App\bin" and then "C:\App\bin\".
                   strInstallLoc = registrySubKey.GetValue("DisplayIcon","").ToString();

				   index = strInstallLoc.LastIndexOf ("\\");
				   if (index > 0 ) 
				   {						
						strInstallLoc = strInstallLoc.Substring(0,index);
						if (strInstallLoc.EndsWith("\\")  == false ) 
						{
							strInstallLoc = strInstallLoc + "\\";
						}
				   }
				   else 
				   {
						// A DisplayIcon without a backslash after its first character gives an
						// empty location.
						strInstallLoc = "";
				   }
                   registrySubKey.Close();
                }

				return strInstallLoc;
			}
			// Text with no usable brace gives an empty location.
			return "";
        }
    }
}
