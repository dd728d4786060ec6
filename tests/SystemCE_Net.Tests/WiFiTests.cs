/*
 * Tests the WiFi calls: radio power and state, IP settings, the profile table, association status,
 * scanning, and the global and third-party settings. Before each test the constructor empties the
 * profile table, powers the radio and enables it. The world lists access points as ap lines of
 * MAC, SSID, RSSI and channel. Get reads one profile by name into the struct through the
 * byte-array call. The table holds up to 20 profiles, and names must be non-empty and unique.
 */
using System;
using System.Runtime.InteropServices;
using DataType;
using SystemAPI;
using Xunit;
using static SystemCE_Net.Tests.Device;

namespace SystemCE_Net.Tests
{
  public class WiFiTests
  {
    static readonly int ConfigSize = Marshal.SizeOf<DataStruct.SDCConfig>();

    public WiFiTests()
    {
      Function.SetAllConfigs(0, new byte[0, ConfigSize]);
      Function.SetWiFiPower(1);
      Function.RadioEnable();
    }

    static DataStruct.SDCConfig Get(string name)
    {
      var cfg = new byte[ConfigSize];
      // Asserting here makes a missing profile fail the test at once.
      Assert.Equal(0, Function.GetConfig(Text(name), cfg));
      return Struct<DataStruct.SDCConfig>(cfg);
    }

    [Fact]
    public void RadioStateAndAddressesShowThroughTheirCalls()
    {
      byte power = 0;
      Function.GetWiFiPower(ref power);
      Assert.Equal(1, power);
      var global = new DataStruct.SDCGlobalConfig();
      Function.RadioDisable();
      Function.GetGlobalSettings(ref global);
      // radioState in the global settings follows RadioDisable and RadioEnable.
      Assert.Equal(0u, global.radioState);
      Function.RadioEnable();
      Function.GetGlobalSettings(ref global);
      Assert.Equal(1u, global.radioState);

      global.regDomain = 3;
      Assert.Equal(0, Function.SetGlobalSettings(Bytes(global)));
      // The regulatory domain set through the global settings is what GetCurrentDomain returns.
      Assert.Equal(3, Function.GetCurrentDomain());

      ulong mac = 0;
      var info = new DataStruct.SYSINFO();
      Assert.Equal(0, Function.GetWiFiMac(ref mac));
      Function.GetSysInfo(ref info);
      // The MAC as twelve lowercase hex digits equals the SYSINFO address with its colons removed.
      Assert.Equal(Text(info.WiFiAddress).Replace(":", ""), mac.ToString("x12"));
      uint sdk = 0;
      Assert.Equal(0, Function.GetSDKVersion(ref sdk));
      Assert.NotEqual(0u, sdk);
    }

    [Fact]
    public void IpInfoRoundTripsAndRefusesABadDhcpFlag()
    {
      // A static address with DHCP off. A DHCP flag of 2 is refused, and the struct read back
      // equals the one set, field by field.
      var ip = new DataStruct.WLANADPTINFO { fUseDHCP = 0, IPAddr = 0x0A01A8C0, SubnetMask = 0x00FFFFFF, Gateway = 0x0101A8C0 };
      Assert.Equal(0, Function.SetWlanIpInfo(ref ip));
      var bad = new DataStruct.WLANADPTINFO { fUseDHCP = 2 };
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetWlanIpInfo(ref bad));
      var read = new DataStruct.WLANADPTINFO();
      Assert.Equal(0, Function.GetWlanIpInfo(ref read));
      Assert.Equal(ip, read);
    }

    [Fact]
    public void ProfilesAreCreatedChangedActivatedAndDeleted()
    {
      var created = Config("Office");
      Assert.Equal(0, Function.CreateConfig(created));
      var defaults = Config("Unsaved", "x");
      // The record keeps its first CONFIG_NAME_SZ bytes, the name "Unsaved", and all later bytes
      // are overwritten with defaults. Those defaults equal the created record, so the SSID "x" is
      // gone.
      Assert.Equal(0, Function.SetDefaultConfigValues(defaults));
      var office = Get("Office");
      Assert.Equal(created, Bytes(office));
      Assert.Equal("Unsaved", Text(defaults));
      Assert.Equal(created[DataStruct.CONFIG_NAME_SZ..], defaults[DataStruct.CONFIG_NAME_SZ..]);

      Assert.Equal(0, Function.AddConfig(Config("Lab", "lab-net")));
      Assert.Equal("lab-net", Text(Get("Lab").SSID));
      office.SSID = Field("corp", DataStruct.CONFIG_NAME_SZ);
      office.configName = Field("HQ", DataStruct.CONFIG_NAME_SZ);
      // ModifyConfig finds the profile by its old name and can rename it: Office becomes HQ with
      // SSID corp.
      Assert.Equal(0, Function.ModifyConfig(Text("Office"), Bytes(office)));
      Assert.Equal("corp", Text(Get("HQ").SSID));

      int number = -1, count = 0;
      var name = new byte[DataStruct.CONFIG_NAME_SZ];
      Assert.Equal(0, Function.ActivateConfig(Text("Lab")));
      Assert.Equal(0, Function.GetCurrentConfig(ref number, name));
      // Lab reads as number 1 because HQ is row 0 and Lab row 1, in the order they were added.
      Assert.Equal((1, "Lab"), (number, Text(name)));
      Assert.Equal(0, Function.DeleteConfig(Text("HQ")));
      Function.GetCurrentConfig(ref number, name);
      Function.GetNumConfigs(ref count);
      // Deleting HQ moves Lab to number 0 and leaves a count of 1.
      Assert.Equal((0, "Lab", 1), (number, Text(name), count));
      Assert.Equal(0, Function.FlushConfigKeys(0));
      Assert.Equal(0, Function.FlushAllConfigKeys());
    }

    [Fact]
    public void ProfileNamesAndTableRoomAreChecked()
    {
      // Refused in turn: an empty name, a 21st profile once 20 fill the table, deleting an unknown
      // name, renaming p1 to the existing p2, activating an empty name, and key index 20.
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.AddConfig(Config("")));
      for (int i = 0; i < 20; i++) Assert.Equal(0, Function.AddConfig(Config("p" + i)));
      Assert.Equal(DataStruct.ERROR_NOSPACE, Function.CreateConfig(Config("p20")));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.DeleteConfig(Text("nope")));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.ModifyConfig(Text("p1"), Config("p2")));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.ActivateConfig(Text("")));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.FlushConfigKeys(20));

      int number = 0;
      Function.ActivateConfig(Text("p5"));
      // Changing the active profile, even under its own name, leaves no profile active, and
      // GetCurrentConfig fails. Deleting the active profile does the same.
      Assert.Equal(0, Function.ModifyConfig(Text("p5"), Config("p5", "other")));
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.GetCurrentConfig(ref number, new byte[DataStruct.CONFIG_NAME_SZ]));
      Function.ActivateConfig(Text("p5"));
      Function.DeleteConfig(Text("p5"));
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.GetCurrentConfig(ref number, new byte[DataStruct.CONFIG_NAME_SZ]));
    }

    [Fact]
    public void AllProfilesAreReadThroughEachOverloadAndReplacedWhole()
    {
      var table = new byte[3, ConfigSize];
      foreach (var (row, name) in new[] { (0, "A"), (1, "B"), (2, "C") })
        Buffer.BlockCopy(Config(name, name.ToLower()), 0, table, row * ConfigSize, ConfigSize);
      Assert.Equal(0, Function.SetAllConfigs(3, table));

      int room = 2;
      // A room of 2 is too small for 3 rows: ERROR_NOSPACE, and the needed 3 is written back into
      // room.
      Assert.Equal(DataStruct.ERROR_NOSPACE, Function.GetAllConfigs(new byte[2 * ConfigSize], ref room));
      Assert.Equal(3, room);
      var rows = new byte[3, ConfigSize];
      Assert.Equal(0, Function.GetAllConfigs(rows, ref room));
      Assert.Equal(table, rows);
      var flat = new byte[4 * ConfigSize];
      room = 4;
      Assert.Equal(0, Function.GetAllConfigs(flat, ref room));
      // The SSID follows the name at offset CONFIG_NAME_SZ, so the third row's SSID "c" sits at 2
      // * ConfigSize + CONFIG_NAME_SZ. room is set to the 3 rows written.
      Assert.Equal(("c", 3), (Text(flat, 2 * ConfigSize + DataStruct.CONFIG_NAME_SZ), room));
      var typed = new DataStruct.SDCConfig[3];
      Assert.Equal(0, Function.GetAllConfigs(typed, ref room));
      Assert.Equal("b", Text(typed[1].SSID));

      Buffer.BlockCopy(Config("A"), 0, table, ConfigSize, ConfigSize);
      // A duplicate name A in row 1 refuses the whole table, as does a table of 21 rows. The count
      // stays 3, so refused replacements leave the old table.
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetAllConfigs(3, table));
      Assert.Equal(DataStruct.ERROR_NOSPACE, Function.SetAllConfigs(21, new byte[21, ConfigSize]));
      Function.GetNumConfigs(ref room);
      Assert.Equal(3, room);
    }

    [Fact]
    public void ActiveProfileAssociatesWithTheStrongestAccessPointOfItsSsid()
    {
      // corp is heard at -70 on channel 1 and at -48 on channel 11. guest is stronger at -30 but
      // has another SSID, so the -48 access point is chosen.
      World("ap 00:11:22:33:44:55 corp -70 1\nap 00:11:22:33:44:66 corp -48 11 # strongest\nap 00:11:22:33:44:77 guest -30 6\n");
      var office = Struct<DataStruct.SDCConfig>(Config("Office", "corp"));
      // 17 bytes, the size of the clientName array.
      office.clientName = Field("hh-12", 17);
      office.bitRate = DataStruct.BITRATE.BITRATE_54;
      office.txPower = DataStruct.TXPOWER_20;
      Function.AddConfig(Bytes(office));
      Function.AddConfig(Config("Away", "elsewhere"));
      // client_IP in the status equals IPAddr in BitConverter's byte order.
      var ip = new DataStruct.WLANADPTINFO { fUseDHCP = 1, IPAddr = 0x0501A8C0 };
      Function.SetWlanIpInfo(ref ip);
      Function.ActivateConfig(Text("Office"));

      var bytes = new byte[Marshal.SizeOf<DataStruct.CF10G_STATUS>()];
      Assert.Equal(0, Function.GetCurrentStatus(bytes));
      var status = Struct<DataStruct.CF10G_STATUS>(bytes);
      // The card state is the first int of the status bytes.
      Assert.Equal((int)DataStruct.CARDSTATE.CARDSTATE_ASSOCIATED, BitConverter.ToInt32(bytes, 0));
      Assert.Equal(("Office", "hh-12", "corp"), (Text(status.configName), Text(status.clientName), Text(status.APName)));
      Assert.Equal(new byte[] { 0, 0x11, 0x22, 0x33, 0x44, 0x66 }, status.AP_MAC);
      Assert.Equal((11u, -48, DataStruct.BITRATE.BITRATE_54, 20), (status.channel, status.rssi, status.bitRate, status.txPower));
      Assert.Equal(BitConverter.GetBytes(ip.IPAddr), status.client_IP);
      ulong mac = 0;
      Function.GetWiFiMac(ref mac);
      Assert.Equal(mac.ToString("x12"), Convert.ToHexStringLower(status.client_MAC));

      Function.ActivateConfig(Text("Away"));
      Function.GetCurrentStatus(bytes);
      // Away's SSID is not in the world, so it stays unassociated. A disabled radio also gives not
      // associated, and power off gives not inserted.
      Assert.Equal((int)DataStruct.CARDSTATE.CARDSTATE_NOT_ASSOCIATED, BitConverter.ToInt32(bytes, 0));
      Function.ActivateConfig(Text("Office"));
      Function.RadioDisable();
      Function.GetCurrentStatus(bytes);
      Assert.Equal((int)DataStruct.CARDSTATE.CARDSTATE_NOT_ASSOCIATED, BitConverter.ToInt32(bytes, 0));
      Function.SetWiFiPower(0);
      Function.GetCurrentStatus(bytes);
      Assert.Equal((int)DataStruct.CARDSTATE.CARDSTATE_NOT_INSERTED, BitConverter.ToInt32(bytes, 0));
    }

    [Fact]
    public void ScanListsTheAccessPointsInRange()
    {
      World("ap 00:11:22:33:44:55 corp -70 1\nap 0a:0b:0c:0d:0e:0f lab5g -60 36\n");
      Assert.Equal(0, Function.ScanWiFiBSSID());
      var size = Marshal.SizeOf<DataStruct.BSSIDINFO>();
      var list = new byte[4 + 32 * size];
      Assert.Equal(0, Function.GetWiFiBSSIDList(list));
      // The list starts with a 4-byte count, followed by records of size bytes each.
      Assert.Equal(2u, BitConverter.ToUInt32(list, 0));
      var first = Struct<DataStruct.BSSIDINFO>(list, 4);
      var second = Struct<DataStruct.BSSIDINFO>(list, 4 + size);
      Assert.Equal(("corp", -70, 2412000, 0, (int)DataStruct.NDIS_802_11_NETWORK_INFRASTRUCTURE.Ndis802_11Infrastructure),
        (Text(first.ssid), first.rssi, first.configFreq, first.privacy, first.infrastructureMode));
      // Channel 1 reports 2412000 and channel 36 reports 5180000 in configFreq, and the MAC text
      // is parsed into six bytes.
      Assert.Equal(("lab5g", 5180000), (Text(second.ssid), second.configFreq));
      Assert.Equal(new byte[] { 10, 11, 12, 13, 14, 15 }, second.macAddress);

      Function.RadioDisable();
      // Scanning fails with ALLERROR while the radio is disabled, and again with the power off.
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.ScanWiFiBSSID());
      Function.RadioEnable();
      Function.SetWiFiPower(0);
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.ScanWiFiBSSID());
    }

    [Fact]
    public void GlobalAndThirdPartySettingsRoundTripThroughEachOverload()
    {
      var global = new DataStruct.SDCGlobalConfig();
      Assert.Equal(0, Function.GetGlobalSettings(ref global));
      // Each value first read is a defined member of its enum.
      Assert.True(Enum.IsDefined(global.roamTrigger) && Enum.IsDefined(global.pingPayload) && Enum.IsDefined(global.RxDiversity));
      global.roamTrigger = DataStruct.ROAM_TRIG.RTRIG_80;
      global.certPath = Field("/certs", 65);
      Assert.Equal(0, Function.SetGlobalSettings(Bytes(global)));
      var bytes = new byte[Marshal.SizeOf<DataStruct.SDCGlobalConfig>()];
      Assert.Equal(0, Function.GetGlobalSettings(bytes));
      // Set as bytes and read back through the byte-array overload, the settings equal the
      // struct's own bytes.
      Assert.Equal(Bytes(global), bytes);

      var third = new DataStruct.SDC3rdPartyConfig();
      Assert.Equal(0, Function.Get3rdPartyConfig(ref third));
      Assert.True(Enum.IsDefined(third.powerSave) && Enum.IsDefined(third.radioMode));
      third.clientName = Field("scanner-3", 17);
      third.radioMode = DataStruct.RADIOMODE.RADIOMODE_A_ONLY;
      Assert.Equal(0, Function.Set3rdPartyConfig(Bytes(third)));
      var read = new byte[Marshal.SizeOf<DataStruct.SDC3rdPartyConfig>()];
      Assert.Equal(0, Function.Get3rdPartyConfig(read));
      // The third-party part round-trips the same way, with a 17-byte client name and A-only radio
      // mode.
      Assert.Equal(Bytes(third), read);
    }
  }
}
