/*
 * Tests the Bluetooth calls of Function against a world of two devices in range: a scanner with
 * PIN 1234 and a share folder, and a printer with PIN 0000. xUnit builds a new instance for each
 * test, so the constructor rewrites the world, powers the radio and starts the stack before every
 * test. Connect pairs with the scanner's service by address and returns the device and service
 * handles that later calls take. The tests cover stopping the stack, the order of discovery,
 * pairing before connecting, connecting by address, and putting, listing and getting files in the
 * share.
 */
using System.IO;
using DataType;
using SystemAPI;
using Xunit;
using static SystemCE_Net.Tests.Device;

namespace SystemCE_Net.Tests
{
  public class BluetoothTests
  {
    /// <summary>
    /// The same address as the first bt line of the world, with its six bytes written in order as
    /// one integer.
    /// </summary>
    const ulong Scanner = 0x0A0B0C0D0E01;
    /// <summary>
    /// The service type asked for on every connect; GetServiceType hands this same value back for
    /// the service found.
    /// </summary>
    const int Service = 3;
    /// <summary>
    /// Static, so one temporary directory serves every test in the class; the world names it as the
    /// scanner's share, and the file test creates inbox under it.
    /// </summary>
    static readonly string Share = Directory.CreateTempSubdirectory().FullName;

    public BluetoothTests()
    {
      World($"bt 0a:0b:0c:0d:0e:01 scanner 1234 {Share}\nbt 0a:0b:0c:0d:0e:02 printer 0000 -\n");
      Function.SetBTPower(1);
      Function.StartBluetooth();
    }

    static (int device, int service) Connect()
    {
      int device = 0, service = 0;
      // The scanner's PIN is given, so the connect succeeds; the handles are written through the
      // two ref arguments.
      Assert.Equal(0, Function.ConnectByMacAddr(Scanner, Service, Text("1234"), 0, ref device, ref service));
      return (device, service);
    }

    [Fact]
    public void StackStartsOnlyWithPowerAndStoppingDropsConnections()
    {
      // A live connection is needed first, so that StopBluetooth can be seen to drop it: the
      // status reads 0 afterwards.
      var (_, service) = Connect();
      int status = 0;
      Assert.Equal(0, Function.StopBluetooth());
      Function.GetBTConnStatus(service, ref status);
      Assert.Equal(0, status);
      // With the power off, both starting the stack and starting discovery fail with ALLERROR. The
      // int result is cast to uint to compare with that constant.
      Function.SetBTPower(0);
      byte power = 1;
      Function.GetBTPower(ref power);
      Assert.Equal(0, power);
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.StartBluetooth());
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.StartFindingDevice());
    }

    [Fact]
    public void DiscoveryFindsTheDevicesInRange()
    {
      Assert.Equal(0, Function.StartFindingDevice());
      int first = 0, second = 0, none = 0;
      ulong address = 0;
      var name = new byte[16];
      // Devices come back in the order of the world lines, scanner first and printer second, and a
      // third call finds no more.
      Assert.Equal(0, Function.FindNextBTDevice(ref first));
      Assert.Equal(0, Function.FindNextBTDevice(ref second));
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.FindNextBTDevice(ref none));
      Assert.Equal(0, Function.GetDeviceName(second, name, name.Length));
      Assert.Equal("printer", Text(name));
      Assert.Equal(0, Function.GetDeviceAddress(first, ref address));
      Assert.Equal(Scanner, address);
      // "scanner" has 7 characters, so a room of 7 leaves no byte for the NUL and the call returns
      // ERROR_NOSPACE.
      Assert.Equal(DataStruct.ERROR_NOSPACE, Function.GetDeviceName(first, name, 7));
    }

    [Fact]
    public void APairedDevicesServiceConnectsAndDisconnects()
    {
      Function.StartFindingDevice();
      int device = 0, service = 0, type = 0, status = 0;
      Function.FindNextBTDevice(ref device);
      // Its result is not asserted; it puts the scanner in the unpaired state before the checks
      // below.
      Function.StartUnpairing(device);
      Assert.Equal(0, Function.FindService(Service, device, ref service));
      Assert.Equal(0, Function.GetServiceType(service, ref type));
      Assert.Equal(Service, type);
      // Unpaired, the connect is refused. The printer's PIN 9999 is wrong here and refused, while
      // 1234 pairs and lets the same connect succeed.
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.SetBTConnStatus(Service, 1, device, service));
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.StartPairing(device, Text("9999"), 4));
      Assert.Equal(0, Function.StartPairing(device, Text("1234"), 4));
      Assert.Equal(0, Function.SetBTConnStatus(Service, 1, device, service));
      Function.GetBTConnStatus(service, ref status);
      Assert.Equal(1, status);
      Assert.Equal(0, Function.SetBTConnStatus(Service, 0, device, service));
      Function.GetBTConnStatus(service, ref status);
      Assert.Equal(0, status);
      // After unpairing, the same connect is refused again.
      Assert.Equal(0, Function.StartUnpairing(device));
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.SetBTConnStatus(Service, 1, device, service));
    }

    [Fact]
    public void ConnectByAddressNeedsTheDeviceInRangeAndItsPin()
    {
      int device = 0, service = 0, status = 0;
      // The printer's PIN 0000 fails for the scanner, and an address absent from the world fails
      // even with the right PIN.
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.ConnectByMacAddr(Scanner, Service, Text("0000"), 0, ref device, ref service));
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.ConnectByMacAddr(0x0A0B0C0D0E09, Service, Text("1234"), 0, ref device, ref service));
      (device, service) = Connect();
      ulong address = 0;
      Function.GetDeviceAddress(device, ref address);
      Function.GetBTConnStatus(service, ref status);
      Assert.Equal((Scanner, 1), (address, status));
    }

    [Fact]
    public void AFilePutToTheDeviceIsListedAndComesBackWhole()
    {
      var (_, service) = Connect();
      // The local file sits in its own temporary folder, so the only copy in the share is the one
      // PutFile makes.
      var local = Path.Combine(Directory.CreateTempSubdirectory().FullName, "scan.dat");
      var content = new byte[10000];
      new System.Random(7).NextBytes(content);
      File.WriteAllBytes(local, content);
      // inbox must exist in the share before it can be browsed.
      Directory.CreateDirectory(Path.Combine(Share, "inbox"));

      // Browsing inbox first makes it the folder PutFile writes into, as the listing below shows.
      Assert.Equal(0, Function.StartBrowse(service, Text("inbox")));
      Assert.Equal(0, Function.PutFile(service, Text(local), System.IntPtr.Zero));
      // Browsing again restarts the listing, which now holds the file just put.
      Assert.Equal(0, Function.StartBrowse(service, Text("inbox")));
      var entry = new DataStruct.FTP_FILE_INFO();
      Assert.Equal(0, Function.GetNextFile(service, ref entry));
      // fileType 0 marks a file, which is listed with its folder, its name and all 10000 bytes.
      Assert.Equal((0, "inbox", "scan.dat", 10000), (entry.fileType, entry.filePath, entry.fileName, entry.fileSize));
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.GetNextFile(service, ref entry));

      // An empty path browses the share's root, where inbox is listed with fileType 1.
      Function.StartBrowse(service, Text(""));
      Function.GetNextFile(service, ref entry);
      Assert.Equal((1, "inbox"), (entry.fileType, entry.fileName));
      Function.StartBrowse(service, Text("inbox"));
      // GetFile writes into the folder given in filePath, under the name given in fileName.
      entry = new DataStruct.FTP_FILE_INFO { filePath = Directory.CreateTempSubdirectory().FullName, fileName = "scan.dat" };
      Assert.Equal(0, Function.GetFile(service, ref entry, System.IntPtr.Zero));
      Assert.Equal(content, File.ReadAllBytes(Path.Combine(entry.filePath, "scan.dat")));
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.StartBrowse(service, Text("missing")));
    }
  }
}
