/*
 * Reads hardware identifiers through WMI queries: a network adapter's MAC address, the C: volume
 * serial, the processor ID, a non-USB disk model and the motherboard serial. Each method runs its
 * own query, and most turn errors into fixed return values instead of exceptions.
 */
using Microsoft.Win32;
using System;
using System.Management;
using System.Windows.Forms;

namespace CyroLix
{
    public class machineCode
    {

		public static string GetNetCardMacAddress()
		{
			ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
			ManagementObjectCollection instances = managementClass.GetInstances();
			string result = "";
			foreach (ManagementObject managementObject in instances)
			{
				// Each IP-enabled adapter overwrites the result, so the last one enumerated wins;
				// the result is "" if none is enabled.
				if ((bool)managementObject["IPEnabled"])
				{
					result = managementObject["MacAddress"].ToString();
				}
			}
			return result;
		}
		public static string GetDiskVolumeSerialNumber()
		{
			// Nothing catches errors here, so a missing C: drive or a WMI failure throws to the
			// caller.
			ManagementObject managementObject = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
			managementObject.Get();
			string result = managementObject.GetPropertyValue("VolumeSerialNumber").ToString();
			return result;
		}
        public static string GetCpuID()
        {
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_Processor");
                ManagementObjectCollection instances = managementClass.GetInstances();
                string text = null;
                foreach (ManagementObject managementObject in instances)
                {
                    // Only the first processor is read; with no processors the result stays null,
                    // and an error returns "".
                    text = managementObject.Properties["ProcessorId"].Value.ToString();
                    break;
                }
                return text;
            }
            catch
            {
                return "";
            }
        }
		public static string GetDiskID()
		{
			try
			{
				string text = "";
				ManagementClass managementClass = new ManagementClass("Win32_DiskDrive");
				foreach (ManagementObject managementObject in managementClass.GetInstances())
				{
					string text2 = (string)managementObject.Properties["Model"].Value;
					// Skips models that contain "USB" (case-sensitive) and keeps the first other
					// one. The result is "" if every model contains "USB", and any exception
					// returns the fixed "USB3.0".
					if (text2.IndexOf("USB") < 0)
					{
						text = text2;
						break;
					}
				}
				managementClass = null;
				return text;
			}
			catch
			{
				return "USB3.0";
			}
		}
		public static string GetMotherBoardSerialNumber()
		{
			string result;
			try
			{
				ManagementClass managementClass = new ManagementClass("Win32_BaseBoard");
				ManagementObjectCollection instances = managementClass.GetInstances();
				string text = "";
				foreach (ManagementObject managementObject in instances)
				{
					// Only the first board's serial is used, and an error returns "".
					text = managementObject["SerialNumber"].ToString();
					break;
				}
				result = text;
			}
			catch (Exception)
			{
				result = "";
			}
			return result;
		}
    }
}
