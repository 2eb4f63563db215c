/*
 * Holds one file's name, file and product version, company, last-write time and size as strings.
 * They are filled either from disk through FileVersionInfo and FileInfo, or directly from six
 * given strings. frmFileAnalysis reads these fields and uses m_bAlreadyAnalysed so each file is
 * listed once.
 */
using System;
using System.IO;
using System.Management;
using System.Diagnostics;

// FileInformation class holds information about a file (version, product version, name, size, timestamp...)
// It is used by both FileCollector and FileAnalysis
namespace DalraVex
{
	public class FileInformation
	{
		public string m_Name;
		public string m_Version;
		public string m_ProductVersion;
		public string m_Company;
		public string m_TimeStamp;
		public string m_Size;

		public bool m_bAlreadyAnalysed;

		public FileInformation()
		{
		}
		public FileInformation(string fileName, string directoryName)
		{
			FileVersionInfo info = FileVersionInfo.GetVersionInfo(fileName);
			FileInfo fileInfo = new FileInfo(fileName);

			// Replace removes every occurrence of directoryName, so C:\App\bin\a.dll with C:\App\
			// becomes bin\a.dll.
			m_Name = fileName.Replace(directoryName,"");
			// Built from four dotted parts, for example 6.1.0.12.
			m_Version = info.FileMajorPart + "." +
				info.FileMinorPart + "." +
				info.FileBuildPart + "." +
				info.FilePrivatePart;

			m_ProductVersion = info.ProductMajorPart + "." +
				info.ProductMinorPart + "." +
				info.ProductBuildPart + "." +
				info.ProductPrivatePart;

			m_TimeStamp = fileInfo.LastWriteTimeUtc.ToString();
			m_Company = info.CompanyName;
			m_Size = fileInfo.Length.ToString();
		}

		public  FileInformation(string name, string version, string productVersion,
			string company, string timeStamp, string size)
		{
			m_Name = name;
			m_Version = version;
			m_ProductVersion = productVersion;
			m_TimeStamp = timeStamp;
			m_Company = company;
			m_Size = size;
		}
	}
}
