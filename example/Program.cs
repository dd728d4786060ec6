// An app on the device: prints the device's name, its system info and the access points a WiFi scan finds.
using System;
using System.Runtime.InteropServices;
using System.Text;
using DataType;
using SystemAPI;

var name = new StringBuilder(32);
Function.GetSysDevName(name, 32);
Console.WriteLine("Device name: " + name);

var info = new DataStruct.SYSINFO();
Function.GetSysInfo(ref info);
foreach (var field in typeof(DataStruct.SYSINFO).GetFields())
  Console.WriteLine($"{field.Name}: {Text((byte[])field.GetValue(info))}");

Function.SetWiFiPower(1);
var size = Marshal.SizeOf<DataStruct.BSSIDINFO>();
// Room for a 4-byte count followed by up to 32 BSSIDINFO records. The count at offset 0 says how
// many records are filled.
var list = new byte[4 + 32 * size];
if (Function.ScanWiFiBSSID() != 0 || Function.GetWiFiBSSIDList(list) != 0)
  return 1;
// Pinned so that addresses computed from AddrOfPinnedObject stay valid while the records are read.
var pin = GCHandle.Alloc(list, GCHandleType.Pinned);
Console.WriteLine("Access points in range:");
for (int i = 0; i < BitConverter.ToInt32(list, 0); i++)
{
  var ap = Marshal.PtrToStructure<DataStruct.BSSIDINFO>(pin.AddrOfPinnedObject() + 4 + i * size);
  Console.WriteLine($"  {Text(ap.ssid),-12} {Convert.ToHexString(ap.macAddress)} {ap.rssi} dBm {ap.configFreq / 1000} MHz");
}
pin.Free();
return 0;

// Keeps the text up to the first NUL, because fixed-size fields are padded with zeros.
static string Text(byte[] bytes) => Encoding.ASCII.GetString(bytes).Split('\0')[0];
