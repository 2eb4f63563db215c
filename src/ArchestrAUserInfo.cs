/*
 * Builds a text report about two accounts: one returned by a native export, and the current
 * Windows identity. Each account gets a line with the first local group that lists it, from the
 * Net API group functions. WMI account properties for that account follow. Native buffers from the
 * Net API are walked record by record with PtrToStructure and then freed with NetApiBufferFree.
 * The report and detail methods swallow exceptions, so on failure they return whatever text was
 * built so far.
 */
using System;
using System.Runtime.InteropServices;
using System.Management;
using System.Runtime.InteropServices.ComTypes;
namespace DalraVex
{
	public class ArchestrAUserInfo
	{
        /// <summary>
        /// The native export fills the strings through Unicode pointers passed by reference.
        /// </summary>
        [DllImport("AdminAccountInfo.dll")]
        public static extern long GetAdminAccountInfoEx( [MarshalAs( UnmanagedType.LPWStr)] ref string domain , [MarshalAs( UnmanagedType.LPWStr)] ref string user ,[MarshalAs( UnmanagedType.LPWStr)] ref string password);

		public ArchestrAUserInfo()
		{
			
		}
        /// <summary>
        /// Enumerates every local group on this machine and returns the name of the first one whose
        /// member list holds userName, or a fixed text when none does.
        /// </summary>
        private string GetUserRole(string userName)
        {
            System.Collections.ArrayList arrAllLocal = GetAllLocalGroups(null);
            foreach( string locagroup  in  arrAllLocal)
            {
                // One member query per group, so the cost grows with the number of local groups.
                System.Collections.ArrayList  alUserList = GetLocalGroupMembers(null , locagroup);
                char[] cs = ",".ToCharArray();
                foreach( string members in alUserList)
                {
                    // Members look like "HOST\svc,1": the part before the comma is the account
                    // name, compared without regard to case.
                    string[] userNameLocal = members.Split(cs);
                    if ( userName.ToUpper() == userNameLocal[0].ToUpper() )
                    {
                        return locagroup;
                    }
                }
            }

            // Returned text is a message, not a group name, and is written into the report as the
            // role.
            return "<Not exists in any of the local group>";

        }
		/// <summary>
		/// Returns a multi-line report: account line with role, its WMI details, then the same for
		/// the current user.
		/// </summary>
		public string GetArchestrAUserInfo()
		{
			string strAcName="";
			string strDomain ="";
			string strPassword ="";
            string strRetValue = "";
			
			try
			{
				GetAdminAccountInfoEx(ref strDomain,ref strAcName,ref strPassword);
				
				System.Security.Principal.WindowsIdentity myWinID = System.Security.Principal.WindowsIdentity.GetCurrent();
				
				// Domain and account are joined with a backslash so they match the "domain\name"
				// form of group members.
				strRetValue += "ArchestrA User: " + strDomain + "\\" + strAcName + " (Role in local machine-" + GetUserRole( strDomain + "\\" + strAcName) + ")\r\n";
                strRetValue += GetUserDetail(strDomain, strAcName);

                strRetValue += "Currently logged in user: " + myWinID.Name + " (Role in local machine-" + GetUserRole(myWinID.Name ) + ")\r\n";

           
                // The current identity is split at its first backslash: "HOST\op" becomes domain
                // "HOST" and user "op".
                int index = myWinID.Name.IndexOf("\\" );
			    if(index  >= 0 )
			    {
				    strRetValue += GetUserDetail(myWinID.Name.Substring(0,index ), myWinID.Name.Substring(index + 1))  + "\r\n";
			    }
                else 
			    {
				    // A name without a backslash is looked up with the machine name as its domain.
				    strRetValue += GetUserDetail(System.Environment.MachineName , myWinID.Name)  + "\r\n";
			    }
			}
			catch
			{
			}

			return strRetValue;
		}

        /// <summary>
        /// Makes a value usable inside a single-quoted WQL literal; backslashes are doubled first
        /// so the backslash added before a quote is not doubled again. "a\b" becomes "a\\b" and
        /// "a'b" becomes "a\'b"; null is returned as is.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        private string GetUserDetail(string domain, string user)
        {
            string strRetValue="";
			try
			{
				// Both values pass through EscapeWql so quotes or backslashes in them cannot end
				// the literals early.
				ManagementObjectSearcher oSearcher=new ManagementObjectSearcher("root\\CIMV2",@"SELECT * FROM Win32_UserAccount where Domain='" + EscapeWql(domain) + "' and name='" + EscapeWql(user) + "'"); 
         
                // Each matching account appends fourteen indented property lines; no match leaves
                // the result empty.
                foreach(ManagementObject oReturn in oSearcher.Get())
                {
                    strRetValue += "          AccountType: " + oReturn["AccountType"] + "\r\n";
                    strRetValue += "          Caption: " + oReturn["Caption"] + "\r\n";
                    strRetValue += "          Description: " + oReturn["Description"] + "\r\n";
                    strRetValue += "          Disabled: " + oReturn["Disabled"] + "\r\n";
                    strRetValue += "          FullName: " + oReturn["FullName"] + "\r\n";
                    strRetValue += "          InstallDate: " + oReturn["InstallDate"] + "\r\n";
                    strRetValue += "          LocalAccount: " + oReturn["LocalAccount"] + "\r\n";
                    strRetValue += "          Lockout: " + oReturn["Lockout"] + "\r\n";
                    strRetValue += "          PasswordChangeable: " + oReturn["PasswordChangeable"] + "\r\n";
                    strRetValue += "          PasswordExpires: " + oReturn["PasswordExpires"] + "\r\n";
                    strRetValue += "          PasswordRequired: " + oReturn["PasswordRequired"] + "\r\n";
                    strRetValue += "          SID: " + oReturn["SID"] + "\r\n";
                    strRetValue += "          SIDType: " + oReturn["SIDType"] + "\r\n";
                    strRetValue += "          Status: " + oReturn["Status"] + "\r\n";

                }
            }
			catch
			{
			}
			
            return strRetValue;

        }

        #region GetNetUsersGroups
        /// <summary>
        /// Sequential Unicode layout matching a level-2 member record: SID pointer, SID usage and a
        /// pointer to the "domain\name" text.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct LOCALGROUP_MEMBERS_INFO_2
        {
            public IntPtr lgrmi2_sid;
            public int lgrmi2_sidusage;
            public string lgrmi2_domainandname;
        }

        [DllImport("NetAPI32.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern int NetLocalGroupGetMembers([MarshalAs(UnmanagedType.LPWStr)]string servername, [MarshalAs(UnmanagedType.LPWStr)]string localgroupname, int level, out IntPtr bufptr, int prefmaxlen, out int entriesread, out int totalentries, ref int resume_handle);

        /// <summary>
        /// Returns each member of the group as "domain\name,sidusage"; a null server name means
        /// this machine.
        /// </summary>
        public static System.Collections.ArrayList GetLocalGroupMembers(string ServerName, string GroupName)
        {
            System.Collections.ArrayList localUsers = new System.Collections.ArrayList();

            int entriesread;
            int totalentries;
            int resume_handle = 0;
            IntPtr bufPtr;

            // Level 2 with a preferred length of -1 lets the API return all members in one buffer;
            // the status code is not checked, only entriesread.
            NetLocalGroupGetMembers(ServerName, GroupName, 2, out bufPtr, -1, out entriesread, out totalentries, ref resume_handle);
            
            if (entriesread > 0)
            {
                LOCALGROUP_MEMBERS_INFO_2[] lmUsers = new LOCALGROUP_MEMBERS_INFO_2[entriesread];
                IntPtr iter = bufPtr;

                for (int i = 0; i < entriesread; i++)
                {
                    lmUsers[i] = (LOCALGROUP_MEMBERS_INFO_2)System.Runtime.InteropServices.Marshal.PtrToStructure(iter, typeof(LOCALGROUP_MEMBERS_INFO_2));
                    // Advances by the struct size, keeping the whole pointer in a 64-bit process.
                    iter = new IntPtr(iter.ToInt64() + System.Runtime.InteropServices.Marshal.SizeOf(typeof(LOCALGROUP_MEMBERS_INFO_2)));
                    localUsers.Add(lmUsers[i].lgrmi2_domainandname + "," +  lmUsers[i].lgrmi2_sidusage);
                }
            }
            // The buffer is freed whether or not entries were read.
            NetApiBufferFree(bufPtr);
            return localUsers;
        }
        #endregion





        #region GetNetGroups
        /// <summary>
        /// Level-0 record used by GetAllLocalGroups: only a pointer to the group name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        internal struct LOCALGROUP_USERS_INFO_0
        {
            [MarshalAs (UnmanagedType.LPWStr)]
            public string name;
        }

        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        internal struct LOCALGROUP_USERS_INFO_1
        {
            [MarshalAs (UnmanagedType.LPWStr)]
            public string name;
            [MarshalAs (UnmanagedType.LPWStr)]
            public string comment;
        }
        [DllImport("Netapi32.dll")]
        internal extern static int NetLocalGroupEnum(
            [MarshalAs(UnmanagedType.LPWStr)] string servername, 
            int level,
            out IntPtr bufptr, 
            int prefmaxlen,
            out int entriesread,
            out int totalentries,
            ref int resume_handle);

        [DllImport("Netapi32.dll")]
        static extern int NetApiBufferFree(IntPtr Buffer);

        /// <summary>
        /// Level 0 enumeration of local group names. The loop retries with a doubled size for codes
        /// 234 and 2123, freeing the buffer of the call before.
        /// </summary>
        private System.Collections.ArrayList GetAllLocalGroups(string ServerName)
        {
            System.Collections.ArrayList arrGroups = new System.Collections.ArrayList();

            int entriesread;
            int totalentries;
            int resume_handle=0;

            // First attempt asks for 1023 bytes; each retry doubles bufferSize, so 2047, then
            // 4095, and so on.
            int bufferSize = 1024;
            IntPtr bufPtr;
            int pref_max_size = (bufferSize-1);

            int returnVal=0 ;
            do 
            {
                pref_max_size = (bufferSize-1);
                // The resume handle is reset so each retry enumerates from the first group again.
                resume_handle = 0;

                returnVal = NetLocalGroupEnum(ServerName,0,out bufPtr,pref_max_size, out entriesread, out totalentries,ref resume_handle);
                switch(returnVal)
                {
                    case 234:
                    case 2123:
                        NetApiBufferFree(bufPtr);
                        bufferSize=bufferSize*2;
                        break;
                    case 0:
                        break;
                    case 2351:
                        break;
                }
            }
            while(returnVal == 234 || returnVal == 2123);

            LOCALGROUP_USERS_INFO_0 group_info =new LOCALGROUP_USERS_INFO_0();
            IntPtr iter = bufPtr;
            // Walks the records returned, entriesread.
            for (int i=0;i<entriesread;i++)
            {
                group_info = (LOCALGROUP_USERS_INFO_0) Marshal.PtrToStructure(iter, typeof(LOCALGROUP_USERS_INFO_0));
                arrGroups.Add (group_info.name);
                iter = new IntPtr(iter.ToInt64() + Marshal.SizeOf(typeof(LOCALGROUP_USERS_INFO_0)));
            }
            NetApiBufferFree(bufPtr);

            return arrGroups;
        }
        #endregion


	}
}
