// Stand-in for System.Management's connection classes (WMI is not on these machines): a scope
// names a namespace on a machine, and connects only when that machine is this one.
using System;
using System.Runtime.InteropServices;

namespace System.Management
{
    public enum ImpersonationLevel
    {
        Default,
        Anonymous,
        Identify,
        Impersonate,
        Delegate
    }

    public class ConnectionOptions
    {
        public string Username;
        public string Password;
        public string Authority;
        public ImpersonationLevel Impersonation;
        public bool EnablePrivileges;
    }

    public class ManagementScope
    {
        private string m_Machine = ".";
        private string m_Namespace;

        public ManagementScope(string path, ConnectionOptions options)
        {
            // "\\MACHINE\root\CIMV2" names a machine; "root\CIMV2" is this one.
            string strPath = path;
            if (strPath.StartsWith("\\\\"))
            {
                int iIndex = strPath.IndexOf('\\', 2);
                m_Machine = iIndex < 0 ? strPath.Substring(2) : strPath.Substring(2, iIndex - 2);
                strPath = iIndex < 0 ? "" : strPath.Substring(iIndex + 1);
            }
            m_Namespace = strPath;
        }

        internal string Namespace
        {
            get { return m_Namespace; }
        }

        public void Connect()
        {
            if (m_Machine != "." && string.Compare(m_Machine, "localhost", true) != 0 &&
                string.Compare(m_Machine, Environment.MachineName, true) != 0)
            {
                // What WMI reports for a machine it cannot reach.
                throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
            }
        }
    }
}
