/*
 * Feeds machineCode WMI data by writing a repository file and pointing WMI_DATA at it. Then checks
 * which instance each getter picks and what it returns when values are missing.
 */
using System;
using System.IO;
using System.Management;
using CyroLix;
using Xunit;

namespace Tests
{
    public class MachineCodeTests
    {
        static void Repository(params string[] lines)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            Environment.SetEnvironmentVariable("WMI_DATA", file);
        }

        [Fact]
        public void ReadsIdentifiersFromWmi()
        {
            Repository(
                "Win32_NetworkAdapterConfiguration;IPEnabled=True;MacAddress=00:00:00:00:00:01",
                "Win32_NetworkAdapterConfiguration;IPEnabled=True;MacAddress=00:00:00:00:00:02",
                "Win32_NetworkAdapterConfiguration;IPEnabled=False;MacAddress=00:00:00:00:00:03",
                "Win32_Processor;ProcessorId=CPU1",
                "Win32_Processor;ProcessorId=CPU2",
                "Win32_DiskDrive;Model=Kingston USB Device",
                "Win32_DiskDrive;Model=Samsung SSD",
                "Win32_BaseBoard;SerialNumber=BOARD1",
                "Win32_LogicalDisk;DeviceID=D:;VolumeSerialNumber=DDDD",
                "Win32_LogicalDisk;DeviceID=C:;VolumeSerialNumber=CCCC");
            // The expected values show the choices: the last IP-enabled adapter (02, as 03 is
            // disabled), the first processor, a disk that is not a USB device, and C: although D:
            // comes first.
            Assert.Equal("00:00:00:00:00:02", machineCode.GetNetCardMacAddress());
            Assert.Equal("CPU1", machineCode.GetCpuID());
            Assert.Equal("Samsung SSD", machineCode.GetDiskID());
            Assert.Equal("BOARD1", machineCode.GetMotherBoardSerialNumber());
            Assert.Equal("CCCC", machineCode.GetDiskVolumeSerialNumber());

            Repository("Win32_DiskDrive;Model=Kingston USB Device", "Win32_BaseBoard;Product=X", "Win32_Processor;Name=Y", "Win32_LogicalDisk;DeviceID=D:");
            Assert.Equal("", machineCode.GetNetCardMacAddress());
            Assert.Equal("", machineCode.GetDiskID());
            Assert.Equal("", machineCode.GetMotherBoardSerialNumber());
            Assert.Equal("", machineCode.GetCpuID());
            // Missing properties give empty strings, but with no C: entry Get throws, and
            // GetDiskVolumeSerialNumber lets that through.
            Assert.Throws<ManagementException>(() => machineCode.GetDiskVolumeSerialNumber());

            Repository("Win32_DiskDrive;Size=1");
            Assert.Equal("USB3.0", machineCode.GetDiskID());
            // A disk without Model gives USB3.0, and with no processor lines GetCpuID returns null
            // rather than an empty string.
            Assert.Null(machineCode.GetCpuID());
        }
    }
}
