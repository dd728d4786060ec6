/*
 * Turns strings and structs into the byte arrays Function takes and back again. World writes the
 * lines describing what is around the device into the file named by SYSTEMCE_WORLD. The assembly
 * attribute makes xUnit run tests one at a time, since every test reads and changes the same
 * Function state.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using DataType;
using Xunit;

// The stand-in is one device per process: its tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SystemCE_Net.Tests
{
  /// <summary>What the tests hand to Function and read back: NUL-ended text, struct bytes and the world file</summary>
  static class Device
  {
    /// <summary>
    /// The NUL ends the text for readers that stop at the first zero byte.
    /// </summary>
    public static byte[] Text(string text) => Encoding.ASCII.GetBytes(text + "\0");

    public static string Text(byte[] bytes, int offset = 0)
    {
      // Reads from offset up to the first NUL, or to the end when there is none.
      int end = Array.IndexOf(bytes, (byte)0, offset);
      return Encoding.ASCII.GetString(bytes, offset, (end < 0 ? bytes.Length : end) - offset);
    }

    /// <summary>
    /// Pads with zeros to size. Text longer than size makes GetBytes throw, and text of exactly
    /// size bytes carries no NUL.
    /// </summary>
    public static byte[] Field(string text, int size)
    {
      var field = new byte[size];
      Encoding.ASCII.GetBytes(text, 0, text.Length, field, 0);
      return field;
    }

    public static byte[] Bytes<T>(T value)
    {
      var bytes = new byte[Marshal.SizeOf<T>()];
      // Pinned so StructureToPtr writes into the array itself. false, because the fresh memory
      // holds no old structure to free.
      var pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
      Marshal.StructureToPtr(value, pin.AddrOfPinnedObject(), false);
      pin.Free();
      return bytes;
    }

    public static T Struct<T>(byte[] bytes, int offset = 0)
    {
      var pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
      // The finally block frees the pin even when PtrToStructure throws.
      try { return Marshal.PtrToStructure<T>(pin.AddrOfPinnedObject() + offset); }
      finally { pin.Free(); }
    }

    public static byte[] Config(string name, string ssid = "") =>
      Bytes(new DataStruct.SDCConfig { configName = Field(name, DataStruct.CONFIG_NAME_SZ), SSID = Field(ssid, DataStruct.CONFIG_NAME_SZ) });

    /// <summary>
    /// With SYSTEMCE_WORLD unset the path is null, and WriteAllText throws.
    /// </summary>
    public static void World(string lines) => File.WriteAllText(Environment.GetEnvironmentVariable("SYSTEMCE_WORLD"), lines);
  }
}
