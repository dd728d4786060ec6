/*
 * Tests the identity and system calls. It checks that the API version and the HAL UUID come back
 * nonzero, and enforces the rules for the device name. The factory fields set here appear in
 * SYSINFO, and the taskbar flags accept only 0 or 1. A soft reset clears key modes and keeps the
 * backlight level. Names go through a StringBuilder with its capacity passed alongside; other text
 * goes as NUL-ended bytes.
 */
using System;
using System.Text;
using DataType;
using SystemAPI;
using Xunit;
using static SystemCE_Net.Tests.Device;

namespace SystemCE_Net.Tests
{
  public class DeviceTests
  {
    [Fact]
    public void DeviceNameAndSystemInfoComeBack()
    {
      var version = new DataStruct.APIVER();
      Assert.Equal(0, Function.GetAPIVersion(ref version));
      Assert.Equal(5, version.apinum.Length);
      // All five version bytes being zero would fail.
      Assert.NotEqual(new byte[5], version.apinum);
      var uuid = Guid.Empty;
      Assert.Equal(0, Function.GetHALUUID(ref uuid));
      Assert.NotEqual(Guid.Empty, uuid);

      // The name is given with its length, 8.
      Assert.Equal(0, Function.SetSysDevName("Picker-7", 8));
      var name = new StringBuilder(32);
      Assert.Equal(0, Function.GetSysDevName(name, 32));
      Assert.Equal("Picker-7", name.ToString());

      var info = new DataStruct.SYSINFO();
      Assert.Equal(0, Function.GetSysInfo(ref info));
      // Both addresses are lowercase hex pairs joined by colons, and the WiFi and Bluetooth
      // addresses differ.
      Assert.Matches("^([0-9a-f]{2}:){5}[0-9a-f]{2}$", Text(info.WiFiAddress));
      Assert.Matches("^([0-9a-f]{2}:){5}[0-9a-f]{2}$", Text(info.BTAddress));
      Assert.NotEqual(Text(info.WiFiAddress), Text(info.BTAddress));
      Assert.NotEmpty(Text(info.OsVer));
    }

    [Fact]
    public void DeviceNameRefusesEmptyOrOversizedNamesAndShortRoom()
    {
      Assert.Equal(0, Function.SetSysDevName("Dock", 4));
      // An empty name is ERROR_PARAMETER and 32 characters is ERROR_NOSPACE. Reading "Dock" into a
      // room of 4 is ERROR_NOSPACE, since "Dock" and its NUL need 5; a room of 31 suffices.
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetSysDevName("", 0));
      Assert.Equal(DataStruct.ERROR_NOSPACE, Function.SetSysDevName(new string('n', 32), 32));
      Assert.Equal(DataStruct.ERROR_NOSPACE, Function.GetSysDevName(new StringBuilder(4), 4));
      var name = new StringBuilder(31);
      Assert.Equal(0, Function.GetSysDevName(name, 31));
      Assert.Equal("Dock", name.ToString());
    }

    [Fact]
    public void FactoryIdentityShowsInSystemInfo()
    {
      Assert.Equal(0, Function.SetDeviceID(Text("HT-900")));
      Assert.Equal(0, Function.SetSerialNumber(Text("SN42")));
      Assert.Equal(0, Function.SetManufactureDate(Text("2026-11-30")));
      // The read-only serial number takes one value; a second set fails with ALLERROR.
      Assert.Equal(0, Function.SetSerialNumberRO(Text("RO-1")));
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.SetSerialNumberRO(Text("RO-2")));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetSerialNumber(Text("")));
      // A device ID of 16 characters is refused as too long.
      Assert.Equal(DataStruct.ERROR_NOSPACE, Function.SetDeviceID(Text(new string('d', 16))));

      var info = new DataStruct.SYSINFO();
      Function.GetSysInfo(ref info);
      Assert.Equal(new[] { "HT-900", "SN42", "RO-1", "2026-11-30" },
        new[] { Text(info.DevDesc), Text(info.SerialNum), Text(info.SerialNumReadOnly), Text(info.ManuDate) });
    }

    [Fact]
    public void SoftResetClearsWhatLivesWhileRunningAndKeepsSettings()
    {
      Assert.Equal(0, Function.SetTaskBarAlwaysHide(1));
      Assert.Equal(0, Function.SetTaskBarAutoHide(0));
      // Only 0 and 1 are accepted here; 2 is refused.
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetTaskBarAutoHide(2));

      Function.SetAlpha();
      Function.SetShift(1);
      Function.SetBacklightLV(0, 3);
      // Alpha, shift and backlight level 3 are set before the reset. Afterwards both key modes
      // read 0 while the level is still 3.
      Assert.Equal(0, Function.SystemSoftReset());
      byte alpha = 9, shift = 9, level = 0;
      Function.GetAlphaLedState(ref alpha);
      Function.GetShiftLedState(ref shift);
      Function.GetBacklightLV(0, ref level);
      Assert.Equal(new byte[] { 0, 0, 3 }, new[] { alpha, shift, level });
    }
  }
}
