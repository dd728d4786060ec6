/*
 * Tests the per-profile credential calls and the export and import of whole settings. The
 * constructor empties the profile table and adds one profile named Corp, so each test starts from
 * that single profile. Corp is passed as its NUL-ended name bytes, and that name picks the profile
 * on every call. The tests cover WEP keys and the transmit key, PSK checks, LEAP, EAP-FAST and
 * certificate-based EAP credentials, export and import through pinned buffers named in
 * SDC_ALL_INTPTR, and the summit file format with an inline SDC_ALL.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DataType;
using SystemAPI;
using Xunit;
using static SystemCE_Net.Tests.Device;

namespace SystemCE_Net.Tests
{
  public class CredentialTests
  {
    /// <summary>
    /// Byte size of one profile record: the row width of the two-dimensional tables and the size of
    /// the flat ones.
    /// </summary>
    static readonly int ConfigSize = Marshal.SizeOf<DataStruct.SDCConfig>();
    static readonly byte[] Corp = Text("Corp");

    public CredentialTests()
    {
      // Zero rows replace the whole table, leaving it empty.
      Function.SetAllConfigs(0, new byte[0, ConfigSize]);
      Function.AddConfig(Config("Corp", "corp"));
    }

    [Fact]
    public void WepKeysAndTransmitKeyAreKept()
    {
      // Keys of 5 and 13 bytes are accepted; a 6-byte key is refused below.
      byte[] five = { 1, 2, 3, 4, 5 }, thirteen = new byte[13];
      thirteen[12] = 0xEE;
      // Arguments are profile, key slot 2, length 13, the key, and transmit key 2.
      Assert.Equal(0, Function.SetWEPKey(Corp, 2, 13, thirteen, 2));
      int length = 0, tx = 0;
      var key = new byte[13];
      Assert.Equal(0, Function.GetWEPKey(Corp, 2, ref length, key, ref tx));
      Assert.Equal((13, 2), (length, tx));
      Assert.Equal(thirteen, key);

      // The transmit key 4 comes first, then four length and key pairs. Slot 2 gets length 0 and
      // null, and reads back empty: l2 starts at 9 and comes back 0.
      Assert.Equal(0, Function.SetMultipleWEPKeys(Corp, 4, 5, five, 0, null, 13, thirteen, 5, five));
      int l1 = 0, l2 = 9, l3 = 0, l4 = 0;
      byte[] k1 = new byte[13], k2 = new byte[13], k3 = new byte[13], k4 = new byte[13];
      Assert.Equal(0, Function.GetMultipleWEPKeys(Corp, ref tx, ref l1, k1, ref l2, k2, ref l3, k3, ref l4, k4));
      Assert.Equal((4, 5, 0, 13, 5), (tx, l1, l2, l3, l4));
      // Only the first 5 bytes are compared, because the buffer is 13 bytes long.
      Assert.Equal(five, k1[..5]);
      Assert.Equal(thirteen, k3);

      // Refused with ERROR_PARAMETER: length 6, slot 5, transmit key 0, and length 7 in the
      // multiple call.
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetWEPKey(Corp, 1, 6, new byte[6], 1));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetWEPKey(Corp, 5, 5, five, 1));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetWEPKey(Corp, 1, 5, five, 0));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetMultipleWEPKeys(Corp, 1, 5, five, 7, five, 0, null, 0, null));
      // The refused calls changed nothing: slot 1 still holds 5 bytes and the transmit key is
      // still 4.
      Function.GetWEPKey(Corp, 1, ref length, key, ref tx);
      Assert.Equal((5, 4), (length, tx));
    }

    [Fact]
    public void PskIsKeptWhenItIsAPassphraseOrHexKey()
    {
      var psk = new byte[120];
      // An 8-character passphrase and a 64-digit hex key in mixed case are accepted; 7 characters
      // and 64 non-hex 'g' characters are refused.
      foreach (var good in new[] { "8chars!!", new string('a', 63) + "F" })
      {
        Assert.Equal(0, Function.SetPSK(Corp, Text(good)));
        Assert.Equal(0, Function.GetPSK(Corp, psk));
        Assert.Equal(good, Text(psk));
      }
      foreach (var bad in new[] { "7chars!", new string('g', 64) })
        Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetPSK(Corp, Text(bad)));
      // A profile name that is not in the table is refused with ERROR_PARAMETER.
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetPSK(Text("nope"), Text("8chars!!")));
    }

    [Fact]
    public void EapCredentialsBelongToTheirProfile()
    {
      byte[] user = new byte[120], password = new byte[120], file = new byte[120], extra = new byte[120];
      int location = 0;
      Assert.Equal(0, Function.SetLEAPCred(Corp, Text("ann"), Text("pw1")));
      Assert.Equal(0, Function.GetLEAPCred(Corp, user, password));
      Assert.Equal(("ann", "pw1"), (Text(user), Text(password)));

      Assert.Equal(0, Function.SetEAPFASTCred(Corp, Text("bob"), Text("pw2"), Text("/pac/bob.pac"), Text("pacpw")));
      Assert.Equal(0, Function.GetEAPFASTCred(Corp, user, password, file, extra));
      Assert.Equal(("bob", "pw2", "/pac/bob.pac", "pacpw"), (Text(user), Text(password), Text(file), Text(extra)));

      // The setters share one shape that Func can hold. The getters take a ref location, so they
      // need the GetCert delegate.
      var pairs = new (Func<byte[], byte[], byte[], int, byte[], int> set, GetCert get)[] {
        (Function.SetPEAPGTCCred, Function.GetPEAPGTCCred), (Function.SetPEAPMSCHAPCred, Function.GetPEAPMSCHAPCred),
        (Function.SetEAPTLSCred, Function.GetEAPTLSCred), (Function.SetEAPTTLSCred, Function.GetEAPTTLSCred) };
      foreach (var (set, get) in pairs)
      {
        // Set stores location + 1, and get writes it back into location, so the loop counts up. On
        // the first pass cy0 and ca0 are stored with 1, and the check uses location - 1 = 0.
        Assert.Equal(0, set(Corp, Text("cy" + location), Text("pw3"), location + 1, Text("ca" + location)));
        Assert.Equal(0, get(Corp, user, password, ref location, file));
        Assert.Equal(("cy" + (location - 1), "ca" + (location - 1)), (Text(user), Text(file)));
      }
      // Four pairs have each added one.
      Assert.Equal(4, location);

      // 120 characters plus the NUL need 121 bytes, one more than the 120-byte buffers used here,
      // and the set is refused with ERROR_NOSPACE.
      Assert.Equal(DataStruct.ERROR_NOSPACE, Function.SetLEAPCred(Corp, Text(new string('u', 120)), Text("pw")));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetLEAPCred(Text("Other"), Text("ann"), Text("pw")));
      // Deleting and adding Corp again drops its credentials: the getter still succeeds, but all
      // four come back empty.
      Function.DeleteConfig(Corp);
      Function.AddConfig(Config("Corp", "corp"));
      Assert.Equal(0, Function.GetEAPFASTCred(Corp, user, password, file, extra));
      Assert.Equal("", Text(user) + Text(password) + Text(file) + Text(extra));
    }

    /// <summary>
    /// A ref parameter cannot be a Func type argument, hence this delegate.
    /// </summary>
    delegate int GetCert(byte[] cfg, byte[] user, byte[] password, ref int location, byte[] caCert);

    [Fact]
    public void SettingsExportedClearedAndImportedBackAreWhatTheyWere()
    {
      Function.SetPSK(Corp, Text("secret-psk"));
      Function.AddConfig(Config("Lab", "lab"));
      var path = Path.GetTempFileName();
      // On input this is the room in rows; the call writes a count back through it.
      int count = 20;
      var configs = new byte[20, ConfigSize];
      var third = new byte[Marshal.SizeOf<DataStruct.SDC3rdPartyConfig>()];
      var global = new byte[Marshal.SizeOf<DataStruct.SDCGlobalConfig>()];
      Function.GetAllConfigs(configs, ref count);
      Function.Get3rdPartyConfig(third);
      Function.GetGlobalSettings(global);
      // ToArray takes copies, so the Array.Clear calls below do not change the saved values.
      var saved = new[] { configs.Cast<byte>().ToArray(), third.ToArray(), global.ToArray() };
      // Pinned so that the addresses placed in SDC_ALL_INTPTR stay valid across export and import.
      // The finally block frees them.
      var pins = new object[] { configs, third, global }.Select(b => GCHandle.Alloc(b, GCHandleType.Pinned)).ToArray();
      try
      {
        // Two profiles, Corp and Lab, are exported. numConifg is the field's own spelling.
        var all = new DataStruct.SDC_ALL_INTPTR { numConifg = 2, configs = pins[0].AddrOfPinnedObject(), configThirdParty = pins[1].AddrOfPinnedObject(), configGlobal = pins[2].AddrOfPinnedObject() };
        Assert.Equal(0, Function.ExportSettings(Text(path), ref all));
        var info = new byte[Marshal.SizeOf<DataStruct.CONFIG_FILE_INFO>()];
        Assert.Equal(0, Function.GetConfigFileInfo(Text(path), info));
        var header = Struct<DataStruct.CONFIG_FILE_INFO>(info);
        uint sdk = 0;
        Function.GetSDKVersion(ref sdk);
        // The header read back from the file gives 2 profiles, both the global and the third-party
        // parts, and the SDK version of the device.
        Assert.Equal((2u, 1, 1, sdk), (header.numConfigs, header.globalConfigPresent, header.thirdPartyConfigPresent, header.sdkVersion));

        // The device and the local buffers are both cleared, so the import must fill them again
        // from the file.
        Function.SetAllConfigs(0, new byte[0, ConfigSize]);
        Function.Set3rdPartyConfig(new byte[third.Length]);
        Function.SetGlobalSettings(new byte[global.Length]);
        Array.Clear(configs);
        Array.Clear(third);
        Array.Clear(global);
        all.numConifg = 1;
        // A room of 1 is too small for 2 profiles: the import returns ERROR_NOSPACE and writes the
        // needed count 2 into numConifg.
        Assert.Equal(DataStruct.ERROR_NOSPACE, Function.ImportSettings(Text(path), ref all));
        Assert.Equal(2u, all.numConifg);
        // With the global pointer zero, the global part is skipped and its buffer stays all zero.
        all.configGlobal = IntPtr.Zero;
        Assert.Equal(0, Function.ImportSettings(Text(path), ref all));
        Assert.Equal(new byte[global.Length], global);
        all.configGlobal = pins[2].AddrOfPinnedObject();
        Assert.Equal(0, Function.ImportSettings(Text(path), ref all));
        // The imported rows and parts are written back to the device, with the count the import
        // set.
        Assert.Equal(0, Function.SetAllConfigs((int)all.numConifg, configs));
        Function.Set3rdPartyConfig(third);
        Function.SetGlobalSettings(global);
      }
      finally { foreach (var pin in pins) pin.Free(); }

      count = 20;
      Array.Clear(configs);
      Function.GetAllConfigs(configs, ref count);
      Function.Get3rdPartyConfig(third);
      Function.GetGlobalSettings(global);
      Assert.Equal(saved, new[] { configs.Cast<byte>().ToArray(), third, global });
      var psk = new byte[120];
      Function.GetPSK(Corp, psk);
      // The PSK survives the round trip, so the export carries credentials too.
      Assert.Equal("secret-psk", Text(psk));
    }

    [Fact]
    public void SummitSettingsFilesHoldAnInlineSdcAllAndBadFilesAreRefused()
    {
      // The summit calls take the whole SDC_ALL as one byte image. The test writes 1 at offset 0,
      // a Corp record at offset 4 and 7 three bytes from the end, and expects the same bytes back.
      var all = new byte[Marshal.SizeOf<DataStruct.SDC_ALL>()];
      all[0] = 1;
      Config("Corp", "corp").CopyTo(all, 4);
      all[^3] = 7;
      var path = Path.GetTempFileName();
      Assert.Equal(0, Function.exportSettings_summit(Text(path), all));
      var read = new byte[all.Length];
      Assert.Equal(0, Function.importSettings_summit(Text(path), read));
      Assert.Equal(all, read);

      // A missing file gives ALLERROR. A file of other text gives ERROR_PARAMETER, both on import
      // and on GetConfigFileInfo.
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.importSettings_summit(Text(path + ".missing"), read));
      File.WriteAllText(path, "not a settings file");
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.importSettings_summit(Text(path), read));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.GetConfigFileInfo(Text(path), new byte[12]));
    }
  }
}
