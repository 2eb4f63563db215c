/*
 * Reads entries from a named Windows event log and returns them as formatted text. Both
 * GetEventLogs overloads open an EventLog, walk Entries from the highest index down and flatten
 * each kept entry into a seven-string row in itemList order. They then close the log and pass the
 * rows, with itemList as headers, to SystemInformation.GetFormatedInformationSpecial.
 */
namespace DalraVex
{
	using System;
	using System.Collections;
	using System.Diagnostics;

	// EventViewer class is used for collecting Windows NT events
	public class EventViewer
	{
		/// <summary>
		/// Column headers; every row built below must keep this same order of seven values.
		/// </summary>
		private string[] itemList = {"EntryType","DateTime", "Source", "Category", "Event", "User", "Message"};

		public EventViewer()
		{
		}
		
		// Get the most recent event log entries, up to maxEntry
		public string GetEventLogs(string logName, int maxEntry)
		{
			EventLog logger = new EventLog(logName);
			EventLogEntryCollection logCollection = logger.Entries;

			ArrayList hlist = new ArrayList();
			int count = 0;
			// A maxEntry of zero or less breaks before the first entry, so the result has no rows.
			for (int i=logCollection.Count-1; i>=0; i--)
			{
				if (count >= maxEntry)
					break;
				EventLogEntry entry = logCollection[i];

				string[] entryList = {
										 entry.EntryType + "",
										 entry.TimeGenerated + "",
										 entry.Source + "",
										 entry.Category + "",
										 entry.EventID + "",
										 entry.UserName + "",
										 entry.Message + ""
									 };
				hlist.Add(entryList);
				count++;

			}
			logger.Close();

			SystemInformation sys = new SystemInformation();
			return sys.GetFormatedInformationSpecial("" , hlist , itemList).ToString();
		}
		
		// Get Event Logs for User defined period
		// Overloaded method of GetEventLogs
		public string GetEventLogs(string logName, DateTime startTime, DateTime endTime)
		{
			EventLog logger = new EventLog(logName);
			EventLogEntryCollection logCollection = logger.Entries;
			
			ArrayList hlist = new ArrayList();
			for (int i=logCollection.Count-1; i>=0; i--)
			{
				EventLogEntry entry = logCollection[i];
				// Entries are taken to be in time order: newer than endTime are skipped, and the
				// first older than startTime ends the scan, so times 1..5 with range 2..4 keep 4,
				// 3, 2.
				if (entry.TimeGenerated > endTime)
					continue;
				if (entry.TimeGenerated >= startTime && entry.TimeGenerated <= endTime)
				{
					string[] entryList = {
											 entry.EntryType + "",
											 entry.TimeGenerated + "",
											 entry.Source + "",
											 entry.Category + "",
											 entry.EventID + "",
											 entry.UserName + "",
											 entry.Message + ""
										 };
					hlist.Add(entryList);

				}
				else 
					break;
			}
			logger.Close();

			SystemInformation sys = new SystemInformation();
			return sys.GetFormatedInformationSpecial("" , hlist , itemList).ToString();
		}
	}
}
