// Stand-in for the WMI classes that the program queries, answered from this machine
// (Environment, Process, DriveInfo, NetworkInterface, Screen, /proc, /etc/os-release,
// /etc/passwd, /sys). A property this machine cannot tell is left out, as WMI leaves out one it
// does not know; a class with no instance here (Windows services, shares, antivirus products)
// returns none.
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;

namespace System.Management
{
    internal static class LocalMachineClasses
    {
        private delegate object ValueGetter();

        public static ArrayList GetInstances(string strNamespace, string className)
        {
            ArrayList instances = new ArrayList();
            if (string.Compare(strNamespace, "root\\SecurityCenter", true) == 0 && string.Compare(className, "AntivirusProduct", true) == 0)
            {
                return instances;
            }
            if (string.Compare(strNamespace, "root\\CIMV2", true) != 0)
            {
                throw new ArgumentException("Invalid namespace");
            }

            switch (className.ToUpper())
            {
                case "WIN32_COMPUTERSYSTEMPRODUCT":
                    Hashtable product = NewInstance(instances);
                    Set(product, "Vendor", delegate { return File.ReadAllText("/sys/class/dmi/id/sys_vendor").Trim(); });
                    Set(product, "Name", delegate { return File.ReadAllText("/sys/class/dmi/id/product_name").Trim(); });
                    break;

                case "WIN32_OPERATINGSYSTEM":
                    AddOperatingSystem(NewInstance(instances));
                    break;

                case "WIN32_DISPLAYCONFIGURATION":
                    System.Windows.Forms.Screen screen;
                    try
                    {
                        screen = System.Windows.Forms.Screen.PrimaryScreen;
                    }
                    catch
                    {
                        // No display: no instance.
                        break;
                    }
                    Hashtable display = NewInstance(instances);
                    display["Caption"] = screen.DeviceName;
                    display["PelsWidth"] = screen.Bounds.Width;
                    display["PelsHeight"] = screen.Bounds.Height;
                    display["BitsPerPel"] = screen.BitsPerPixel;
                    break;

                case "WIN32_PROCESSOR":
                    Hashtable processor = NewInstance(instances);
                    Set(processor, "Name", delegate { return ProcValue("/proc/cpuinfo", "model name"); });
                    break;

                case "WIN32_LOGICALDISK":
                    foreach (DriveInfo drive in DriveInfo.GetDrives())
                    {
                        // Mono lists every mount; only those holding space are disks.
                        try
                        {
                            if (!drive.IsReady || drive.TotalSize <= 0)
                            {
                                continue;
                            }
                        }
                        catch
                        {
                            continue;
                        }
                        Hashtable disk = NewInstance(instances);
                        disk["Name"] = drive.Name;
                        disk["Size"] = drive.TotalSize.ToString();
                        disk["FreeSpace"] = drive.TotalFreeSpace.ToString();
                        disk["DriveType"] = DriveTypeCode(drive.DriveType);
                        Set(disk, "FileSystem", delegate { return drive.DriveFormat; });
                    }
                    break;

                case "WIN32_PROCESS":
                    foreach (Process process in Process.GetProcesses())
                    {
                        AddProcess(NewInstance(instances), process);
                    }
                    break;

                case "WIN32_SERVICE":
                case "WIN32_SHARE":
                    break;

                case "WIN32_ENVIRONMENT":
                    foreach (DictionaryEntry variable in Environment.GetEnvironmentVariables())
                    {
                        Hashtable environment = NewInstance(instances);
                        environment["Name"] = variable.Key;
                        environment["VariableValue"] = variable.Value;
                        environment["SystemVariable"] = false;
                        environment["UserName"] = Environment.UserName;
                    }
                    break;

                case "WIN32_NETWORKADAPTER":
                    foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        Hashtable network = NewInstance(instances);
                        network["Name"] = adapter.Name;
                        network["Description"] = adapter.Description;
                        byte[] address = adapter.GetPhysicalAddress().GetAddressBytes();
                        network["MACAddress"] = BitConverter.ToString(address).Replace('-', ':');
                    }
                    break;

                case "WIN32_USERACCOUNT":
                    foreach (string line in File.ReadAllLines("/etc/passwd"))
                    {
                        string[] fields = line.Split(':');
                        if (fields.Length >= 7)
                        {
                            AddUserAccount(NewInstance(instances), fields);
                        }
                    }
                    break;

                default:
                    throw new ArgumentException("Invalid class");
            }
            return instances;
        }

        private static Hashtable NewInstance(ArrayList instances)
        {
            // WMI property names are not case-sensitive.
            Hashtable instance = new Hashtable(StringComparer.OrdinalIgnoreCase);
            instances.Add(instance);
            return instance;
        }

        private static void Set(Hashtable instance, string name, ValueGetter getter)
        {
            try
            {
                object value = getter();
                if (value != null && value.ToString() != "")
                {
                    instance[name] = value;
                }
            }
            catch
            {
                // This machine cannot tell it: the property stays out.
            }
        }

        private static void AddOperatingSystem(Hashtable os)
        {
            os["CSName"] = Environment.MachineName;
            Set(os, "Name", delegate { return OsReleaseName(); });
            Set(os, "Version", delegate { return File.ReadAllText("/proc/sys/kernel/osrelease").Trim(); });
            Set(os, "TotalVisibleMemorySize", delegate { return MemInfo("MemTotal"); });
            Set(os, "FreePhysicalMemory", delegate { return MemInfo("MemAvailable"); });
            Set(os, "TotalVirtualMemorySize", delegate { return MemInfo("MemTotal") + MemInfo("SwapTotal"); });
            Set(os, "FreeVirtualMemory", delegate { return MemInfo("MemAvailable") + MemInfo("SwapFree"); });
            Set(os, "SizeStoredInPagingFiles", delegate { return MemInfo("SwapTotal"); });
            Set(os, "FreeSpaceInPagingFiles", delegate { return MemInfo("SwapFree"); });
            Set(os, "LastBootUpTime", delegate
            {
                long lBootSeconds = Convert.ToInt64(ProcValue("/proc/stat", "btime"));
                return ToDmtfDateTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(lBootSeconds).ToLocalTime());
            });
            os["LocalDateTime"] = ToDmtfDateTime(DateTime.Now);
            os["OSLanguage"] = CultureInfo.CurrentCulture.LCID;
        }

        private static void AddProcess(Hashtable instance, Process process)
        {
            instance["ProcessID"] = process.Id;
            instance["Handle"] = process.Id.ToString();
            Set(instance, "Name", delegate { return process.ProcessName; });
            Set(instance, "Description", delegate { return process.ProcessName; });
            Set(instance, "Priority", delegate { return process.BasePriority; });
            Set(instance, "CreationDate", delegate { return ToDmtfDateTime(process.StartTime); });
            Set(instance, "WorkingSetSize", delegate { return process.WorkingSet64; });
            Set(instance, "VirtualSize", delegate { return process.VirtualMemorySize64; });
            Set(instance, "ThreadCount", delegate { return process.Threads.Count; });
            // Open handles are the process's open files here.
            Set(instance, "HandleCount", delegate { return Directory.GetFileSystemEntries("/proc/" + process.Id + "/fd").Length; });
            Set(instance, "PageFaults", delegate
            {
                // /proc/PID/stat after "(name)": state ppid pgrp session tty tpgid flags minflt cminflt majflt
                string strStat = File.ReadAllText("/proc/" + process.Id + "/stat");
                string[] fields = strStat.Substring(strStat.LastIndexOf(')') + 2).Split(' ');
                return Convert.ToInt64(fields[7]) + Convert.ToInt64(fields[9]);
            });
            // WMI gives processor times in 100 ns units, as TimeSpan ticks are.
            Set(instance, "KernelModeTime", delegate { return process.PrivilegedProcessorTime.Ticks; });
            Set(instance, "UserModeTime", delegate { return process.UserProcessorTime.Ticks; });
            Set(instance, "CommandLine", delegate { return File.ReadAllText("/proc/" + process.Id + "/cmdline").TrimEnd('\0').Replace('\0', ' '); });
            Set(instance, "ExecutablePath", delegate { return process.MainModule.FileName; });
        }

        private static void AddUserAccount(Hashtable account, string[] passwd)
        {
            string strFullName = passwd[4].Split(',')[0];
            account["Name"] = passwd[0];
            account["Domain"] = Environment.MachineName;
            account["Caption"] = Environment.MachineName + "\\" + passwd[0];
            account["FullName"] = strFullName;
            account["Description"] = passwd[4];
            account["LocalAccount"] = true;
            // 512: a normal account; 1: the SID of a user.
            account["AccountType"] = 512;
            account["SIDType"] = 1;
            account["Disabled"] = passwd[6].EndsWith("nologin") || passwd[6].EndsWith("false");
            account["Status"] = "OK";
            // The class holds these too; this machine has no value for them, and WMI then gives null.
            account["InstallDate"] = null;
            account["Lockout"] = null;
            account["PasswordChangeable"] = null;
            account["PasswordExpires"] = null;
            account["PasswordRequired"] = null;
            account["SID"] = null;
        }

        private static string OsReleaseName()
        {
            foreach (string line in File.ReadAllLines("/etc/os-release"))
            {
                if (line.StartsWith("PRETTY_NAME="))
                {
                    return line.Substring(12).Trim('"');
                }
            }
            return null;
        }

        // "Key: value" or "Key value" lines, as in /proc/cpuinfo and /proc/stat.
        private static string ProcValue(string file, string key)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.StartsWith(key))
                {
                    return line.Substring(key.Length).TrimStart(' ', '\t', ':').Trim();
                }
            }
            return null;
        }

        // /proc/meminfo gives kB, as WMI's memory sizes are.
        private static long MemInfo(string key)
        {
            return Convert.ToInt64(ProcValue("/proc/meminfo", key + ":").Split(' ')[0]);
        }

        // WMI's DATETIME: yyyymmddHHMMSS.mmmmmm and the offset from UTC in minutes.
        private static string ToDmtfDateTime(DateTime time)
        {
            int iOffset = (int)TimeZone.CurrentTimeZone.GetUtcOffset(time).TotalMinutes;
            return time.ToString("yyyyMMddHHmmss.ffffff") + (iOffset < 0 ? "-" : "+") + Math.Abs(iOffset).ToString("000");
        }

        private static int DriveTypeCode(DriveType type)
        {
            switch (type)
            {
                case DriveType.NoRootDirectory: return 1;
                case DriveType.Removable: return 2;
                case DriveType.Fixed: return 3;
                case DriveType.Network: return 4;
                case DriveType.CDRom: return 5;
                case DriveType.Ram: return 6;
                default: return 0;
            }
        }
    }
}
