/*
 * Describes one product: its name, version, install location, type number and a list of
 * FileInformation entries. When no install location is given, the constructors look it up in
 * HKEY_LOCAL_MACHINE by matching keywords in the product name. For types 1 and 3 they then walk
 * the install folder recursively, adding one entry per file that the skip list does not match.
 * Entries can also be appended by hand. GetFile and FindFile search the same list.
 */
using System;
using System.Collections;
using Microsoft.Win32;

namespace DalraVex
{
	public class Product
	{
        public int m_ProductID = -1;
        public string m_Name = "";
        public string m_Version = "";
        public string m_InstallLocation = "";
        public int m_ProductType = 0;
        /// <summary>
        /// Holds FileInformation objects, in the order they were added by the directory walk or
        /// AddFileManually. Duplicates are not checked.
        /// </summary>
        public ArrayList m_FileList = new ArrayList();
        public bool m_AddedToDirAnalysisBucket = false;

        public Product()
        {
        }
        /// <summary>
        /// Linear search for the first entry whose m_Name equals fileName exactly, including case.
        /// Returns null when none does.
        /// </summary>
        public FileInformation GetFile(string fileName)
        {
            foreach (FileInformation fileInfo in m_FileList)
            {
                if (fileInfo.m_Name == fileName)
                {
                    return fileInfo;
                }
            }
            return null;
        }
		public Product(string name, string version, string installLocation, int iProductType, bool findFileList)
		{
			m_Name = name;
			m_Version = version;
            m_InstallLocation = installLocation;
            m_ProductType = iProductType;

            // If the registry lookup finds nothing, the location stays "" and the file scan below
            // is skipped.
            if (m_InstallLocation == "")
			{
				m_InstallLocation = GetDefaultPath(name);
			}

			if (findFileList && (m_InstallLocation != ""))
			{
                // Only product types 1 and 3 get their files collected. An empty skip list keeps
                // every file.
                if ((m_ProductType == 1) || (m_ProductType == 3))
				{
					string [] strSkipFileList = {};
                    RetrieveFileInformation(m_InstallLocation, m_InstallLocation, strSkipFileList);
				}
			}
		}

        //----------------------------------------------------------------
        // This constructor lets the calling function pass 
        // in a list of files it wants to skip to free up memory.  The 
        // constitution of strSkipFileList is: one file name per item
        //----------------------------------------------------------------
        public Product(string name, string version, string installLocation, int iProductType, bool findFileList, string[] strSkipFileList)
        {
            m_Name = name;
            m_Version = version;
            m_InstallLocation = installLocation;
            m_ProductType = iProductType;

            if (m_InstallLocation == "")
            {
                m_InstallLocation = GetDefaultPath(name);
            }

            if (findFileList && (m_InstallLocation != ""))
            {
                if ((m_ProductType == 1) || (m_ProductType == 3))
                {
                    RetrieveFileInformation(m_InstallLocation, m_InstallLocation, strSkipFileList);
                }
            }
        }

        public FileInformation FindFile(string fileName)
        {
            //----------------------------
            // Search for a file by name
            //----------------------------
            foreach (FileInformation fileInfo in m_FileList)
            {
                if (fileInfo.m_Name == fileName)
                {
                    return fileInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds an entry from the given strings without touching the file system. Note that the
        /// argument order differs from the FileInformation constructor.
        /// </summary>
        public void AddFileManually(string name, string version, string timeStamp, string size, string productVersion, string company)
		{
			
            FileInformation fileInfoObj = new FileInformation(name, version, productVersion, company, timeStamp, size);
            m_FileList.Add(fileInfoObj);

		}

		/// <summary>
		/// Walks depth-first: the files of dirName come first, then each subdirectory through the
		/// same method. originalDirName stays the starting folder at every level. A directory that
		/// does not exist adds nothing, and errors from listing files or folders are not caught
		/// here.
		/// </summary>
		public void RetrieveFileInformation(string dirName, string originalDirName, string[] strSkipFileList)
		{
			if (System.IO.Directory.Exists(dirName))
			{
				string [] strFiles = System.IO.Directory.GetFiles(dirName);
				FileInformation fileInfoObj;

				foreach (string file in strFiles)
				{
                    //----------------------------------------------------------------
                    // only collect file data if the current file should not be skipped
                    //----------------------------------------------------------------
                    if (!SkipTheFile(file, strSkipFileList))
                    {
                        fileInfoObj = new FileInformation(file, originalDirName);					
                        m_FileList.Add(fileInfoObj);
                    }
				}

				string [] strDirs = System.IO.Directory.GetDirectories(dirName);
				
				foreach(string dir in strDirs)
				{
                    RetrieveFileInformation(dir, originalDirName, strSkipFileList);
				}
			}
		}

        //----------------------------------------------------------------
        // Determines if a file fileName should be skipped or not
        //  true says SKIP
        //  false don't SKIP
        //----------------------------------------------------------------
        private bool SkipTheFile(string fileName, string[] strSkipFileList)
        {
            //------------------------
            // general error checking
            //------------------------
            if (strSkipFileList == null)
            {
                return false;
            }
            if (strSkipFileList.Length <= 0)
            {
                return false;
            }

            // loop through each 'skip file name' and see if it applies to the current fileName
            foreach (string fileToSkip in strSkipFileList)
            {
                if (fileToSkip != "")
                {
                    // Both strings are upper-cased and tested as a substring of the full path. For
                    // example, the entry "log" skips "C:\App\Logs\a.dll" as well as
                    // "C:\App\catalog.xml". Empty entries never match.
                    if(fileName.ToUpper().IndexOf(fileToSkip.ToUpper()) >= 0)
                    {
                        return true;
                    }
                }
            }
        
            return false;
        }

		/// <summary>
		/// Description: if the user leaves the installation directory blank, this method gets the 
		/// corresponding installation location of the product from the registry.
		/// </summary>
		/// <param name="ProductName">Name of the product.</param>
		/// <returns>string containing location in file system of the installed product.</returns>
		private string GetDefaultPath(string ProductName)
		{
			// The keywords are tested in this order and the first match picks the registry key. A
			// name matching none of them returns "".
			if (ProductName.ToUpper().IndexOf("APPLICATION SERVER") > 0)
			{
				return GetRegitryKeyValue(@"SOFTWARE\ArchestrA\Framework", "InstallPath");
			}
			else if (ProductName.ToUpper().IndexOf("INCONTROL") > 0)
			{
                return GetRegitryKeyValue(@"SOFTWARE\Galleto\InControl\Install", "Path");
			}
			else if (ProductName.ToUpper().IndexOf("INTOUCH") > 0)
			{
                return GetRegitryKeyValue(@"SOFTWARE\Galleto\InTouch\Installation", "InstallPath");
			}
			else if (ProductName.ToUpper().IndexOf("COMMON COMPONENTS") > 0)
			{
				return GetRegitryKeyValue(@"SOFTWARE\ArchestrA", "CommonPath");
			}			
			else
			{
				return "";
			}
		}
		
        private string GetRegitryKeyValue(string sKey, string RegKeyName)
		{
			// Opens the key read-only under HKEY_LOCAL_MACHINE. A missing key returns "", and a
			// missing value also returns "" through GetValue's default.
			RegistryKey regKey = Registry.LocalMachine;
			RegistryKey regKeyOpened = regKey.OpenSubKey(sKey, false);
            if (regKeyOpened == null)
            {
                return "";
            }
            string strValue = regKeyOpened.GetValue(RegKeyName, "").ToString();
            regKeyOpened.Close();
            return strValue;
		}
	}
}
