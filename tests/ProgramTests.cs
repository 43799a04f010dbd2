/*
 * Checks three pieces of shared code: ConvertDevice keeps the handle,
 * GetApplicationSettingInstance returns one object held in _instance, and WriteLogs appends
 * timestamped lines to the real log file without changing earlier text.
 */
namespace Tests
{
    using System;
    using System.IO;
    using Xunit;

    using Ixtelin.Synapse3.Common;
    using Ixtelin.Synapse3.Logging;
    using Ixtelin.Synapse3.Model;

    public class ProgramTests
    {
        [Fact]
        public void ConvertDeviceGivesTheServiceTheDevicesHandle()
        {
            Assert.Equal(3u, UtilityFunctions.ConvertDevice(new DeviceInfo { Handle = 3, Name = "a" }).Handle);
            Assert.Equal(7u, UtilityFunctions.ConvertDevice(new DeviceInfo { Handle = 7, Name = "b" }).Handle);
        }

        [Fact]
        public void GetApplicationSettingInstanceKeepsOneInstanceInInstanceField()
        {
            ApplicationSetting objSetting = ApplicationSetting.GetApplicationSettingInstance();
            Assert.Same(objSetting, ApplicationSetting.GetApplicationSettingInstance());
            Assert.Same(objSetting, ApplicationSetting._instance);
        }

        [Fact]
        public void WriteLogsAppendsEachMessageOnItsOwnLine()
        {
            // The log file may already hold lines from earlier runs, so only the text appended
            // after this snapshot is checked.
            string objBefore = File.Exists(RzLogger.LogFile) ? File.ReadAllText(RzLogger.LogFile) : "";
            string objFirst = "first " + Guid.NewGuid();
            string objSecond = "second " + Guid.NewGuid();
            RzLogger.WriteLogs(objFirst);
            RzLogger.WriteLogs(objSecond);
            string objAfter = File.ReadAllText(RzLogger.LogFile);
            Assert.StartsWith(objBefore, objAfter);
            // Each message ends with a newline, so two writes split into three parts, the last one
            // empty.
            string[] objLines = objAfter.Substring(objBefore.Length).Split(Environment.NewLine);
            Assert.Equal(3, objLines.Length);
            // A timestamp and a space come before each message, so only the line's end is
            // compared.
            Assert.EndsWith(" " + objFirst, objLines[0]);
            Assert.EndsWith(" " + objSecond, objLines[1]);
            Assert.Equal("", objLines[2]);
        }
    }
}
