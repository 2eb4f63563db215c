using System;
using Microsoft.Win32;
using System.Collections;

namespace DalraVex
{

	/// <summary>
	/// Collects RegitryValues for a key and all its subkeys, on this machine or on a named remote
	/// one.
	/// </summary>
	public class RegitryInformation
	{
		public ArrayList m_RegitryInformation = new ArrayList();

		public RegitryInformation()
		{
		}

        public void AddregitryManually(RegitryValues regValueObj)
		{
            m_RegitryInformation.Add(regValueObj);
		}

		/// <summary>
		/// strMainKey must begin with a full hive name, as in "HKEY_LOCAL_MACHINE\SOFTWARE\X".
		/// Abbreviations like "HKLM", a bare hive name, or a missing key return false. Exceptions
		/// from OpenRemoteBaseKey reach the caller.
		/// </summary>
		public bool GetRegitry(string strMainKey, bool bIsLocalMachine, string strMachineName)
		{
			string strRemainingKey = strMainKey;

			RegistryKey regKey = GetRootKey(strMainKey, out strRemainingKey, bIsLocalMachine, strMachineName);

			if (regKey == null)
			{
				return false;
			}

			RegistryKey regOpenedkey = regKey.OpenSubKey(strRemainingKey);
			// A remote base key is this call's own: it is closed once the subkey is opened.
			if (bIsLocalMachine == false)
			{
				regKey.Close();
			}

			if (regOpenedkey == null)
			{
				return false;
			}

			GetRegitryEx(regOpenedkey);
			return true;
		}

		/// <summary>
		/// Depth-first. A key adds an entry only when it has values, but its subkeys are still
		/// walked. Every key is closed after its children, including the one passed in, so callers
		/// must not use it afterwards. Subkeys that OpenSubKey cannot find come back null and are
		/// ignored, and so are subkeys this user may not read.
		/// </summary>
		public void GetRegitryEx(RegistryKey regKey)
		{
			if(regKey != null)
			{
                if (regKey.ValueCount > 0)
                {
                    RegitryValues regValueObj = new RegitryValues(regKey.Name);
                    regValueObj.GetRegitryKeyValues(regKey);
                    m_RegitryInformation.Add(regValueObj);
                }
					
				string [] strSubKeys = regKey.GetSubKeyNames();
				
				foreach (string strSub in strSubKeys)
				{
					RegistryKey regSubKey = null;
					try
					{
						regSubKey = regKey.OpenSubKey(strSub, false);
					}
					catch (System.Security.SecurityException)
					{
					}
					GetRegitryEx(regSubKey);
				}
				regKey.Close();
			}
		}

		private RegistryKey GetRootKey(string strKey, out string strRemainingKey, bool bIsLocalMachine, string strMachineName)
		{
			// The separator must follow a non-empty hive name. For example, "HKEY_USERS\.DEFAULT"
			// splits into "HKEY_USERS" and ".DEFAULT".
			int iIndex = strKey.ToUpper().IndexOf(@"\", 0);
			RegistryKey retRegKey = null;
			strRemainingKey = strKey;
			
			if (iIndex > 0)
			{
				string strRootKey = strKey.Substring(0, iIndex);
				strRemainingKey = strRemainingKey.Substring(iIndex+1);

			
				switch (strRootKey.ToUpper())
				{
					case "HKEY_CLASSES_ROOT":
						if (bIsLocalMachine)
						{
							retRegKey = Registry.ClassesRoot;
						}
						else
						{
							retRegKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.ClassesRoot, strMachineName);
						}
						break;
					case "HKEY_CURRENT_USER":
						if (bIsLocalMachine)
						{
							retRegKey = Registry.CurrentUser;
						}
						else
						{
							retRegKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.CurrentUser, strMachineName);
						}
						break;
					case "HKEY_LOCAL_MACHINE":
						if (bIsLocalMachine)
						{
							retRegKey = Registry.LocalMachine;
						}
						else
						{
							retRegKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, strMachineName);
						}
						break;
					case "HKEY_USERS":
						if (bIsLocalMachine)
						{
							retRegKey = Registry.Users;
						}
						else
						{
							retRegKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.Users, strMachineName);
						}
						break;
					case "HKEY_CURRENT_CONFIG":
						if (bIsLocalMachine)
						{
							retRegKey = Registry.CurrentConfig;
						}
						else
						{
							retRegKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.CurrentConfig, strMachineName);
						}
						break;
					default:
						break;
				}
			}

			return retRegKey;
		}

	}
}
