using System;
using Microsoft.Win32;
using System.Collections;

namespace DalraVex
{

	/// <summary>
	/// One key's full name and its values, each stored as "name%data".
	/// </summary>
	public class RegitryValues
	{
		public string m_RegitryName;
		public ArrayList m_Values = new ArrayList();

		public RegitryValues()
		{
		}

		public RegitryValues(string name)
		{
			m_RegitryName = name;
		}
        
        public void AddRegitryValueManually(string strValue)
        {
            m_Values.Add(strValue);
        }
        
        public void GetRegitryKeyValues(RegistryKey regKey)
		{
			if( regKey == null )
			{
				return;
			}

			if (regKey.ValueCount > 0)
			{
				String [] strValues = regKey.GetValueNames();
				
				foreach(String strVal in strValues)
				{
					// The unnamed default value is listed as "(Default)%data". A value "Path"
					// holding "C:\X" gives "Path%C:\X".
					if(strVal == "")
					{
						m_Values.Add("(Default)%" + ValueText(regKey.GetValue(strVal, "")));
					}
					else
					{
						m_Values.Add(strVal + "%" + ValueText(regKey.GetValue(strVal, "")));
					}
				}
			}
		}

		/// <summary>
		/// A multi-string value gives its strings, a binary value its bytes in hex, each
		/// separated by a space, as "a b" or "01 AB"; any other value its text.
		/// </summary>
		private static string ValueText(object objValue)
		{
			if (objValue is string[])
			{
				return String.Join(" ", (string[])objValue);
			}
			if (objValue is byte[])
			{
				return BitConverter.ToString((byte[])objValue).Replace("-", " ");
			}
			return objValue.ToString();
		}
	}

}
