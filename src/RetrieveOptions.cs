/*
 * A plain value type whose public fields hold the target machine and its credentials, flags for
 * each kind of information to gather, and the logger and event-log limits.
 */
using System;

namespace GlobalClass
{
	/// <summary>
	/// The choices of the information retrieval options dialog, kept by frmParent between runs
	/// and read by AllMachineInformation.RetrieveInformation.
	/// </summary>
	public struct RetrieveOptions
	{
		public bool bIsLocalMachine;
		/// <summary>
		/// In a default instance, these strings are null rather than empty.
		/// </summary>
		public string strMachineName;
		public string strDomain;
		public string strUser;
		public string strPassword;

		public bool bIsSysInfo;
		public bool bIsProductInfoWW;
		public bool bIsProductInfoOther;
		public bool bIsProductInfoDir;
		public bool bIsRegitryInfo;
		public bool bIsAppServerUserInfo;

		public bool bIsLoggerInfo;
		public bool bIsLoggerInfoDuration;
		/// <summary>
		/// If never set, the counts are zero and the dates are DateTime.MinValue, because a default
		/// struct zeroes every field.
		/// </summary>
		public int iLoggerInfoDuration;
		public DateTime dtLoggerInfoStart;
		public DateTime dtLoggerInfoEnd;

		public bool bIsEvents;
		public bool bIsEvents_LastEntried;
		public bool bIsEvents_Duration;
		public bool bIsEvents_FixTime;
		public int iEvents_LastEntried_Count;
		public int iEvents_Duration_Count;
		public DateTime dtEvents_FixeTimeStart;
		public DateTime dtEvents_FixeTimeEnd;
	}
}
