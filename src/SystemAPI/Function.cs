/*
 * Declares the managed signatures for the native SystemCE.dll, covering device identity, backlight
 * and key light, touch lock, keypad modes, vibrator, WiFi power and profile management, Bluetooth
 * discovery and file transfer, the G-sensor, an LED and button mapping. No managed state or logic
 * is kept: each static extern forwards straight to the DLL and hands back its int result. Data
 * moves either by value, by ref into caller variables or structs from DataType, or through byte
 * and char arrays that the caller allocates. The Bluetooth calls chain through integer handles: a
 * value written to a ref parameter by one call is passed by value to later ones.
 */
using System;
using System.Runtime.InteropServices;
using DataType;

namespace SystemAPI
{
  /// <summary>
  /// Every member is a static extern with no managed body, so any device state lives behind the
  /// DLL. Nothing here turns the int result into an exception, so callers have to test it
  /// themselves. Where a Byte[] goes to native code, only a pointer to its first element is passed.
  /// With no length beside it, the array must already be at least as large as the native side reads
  /// or writes.
  /// </summary>
  public class Function
  {
    /* Interface Info Function */
    [DllImport("SystemCE.dll")]
    public static extern int GetAPIVersion(ref DataStruct.APIVER apiNum);
    /// <summary>
    /// Guid is a 16-byte value type passed by ref, so the native call writes straight into the
    /// caller's variable.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int GetHALUUID(ref Guid lpGuid);
    /// <summary>
    /// The StringBuilder is marshalled as a writable UTF-16 buffer, so its capacity should cover
    /// namesize characters. Because namesize is a byte, the size stated to the native side can be
    /// at most 255.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int GetSysDevName([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder pdevname, byte namesize);
    /// <summary>
    /// The explicit LPWStr on the string sends a null-terminated wide string whatever CharSet says.
    /// namesize is again a byte, so it is capped at 255.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetSysDevName([MarshalAs(UnmanagedType.LPWStr)] string pdevname, byte namesize);
    /// <summary>
    /// SYSINFO is filled in place through ref, so its layout in DataStruct must match what the
    /// native side writes.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetSysInfo(ref DataStruct.SYSINFO psysinfo);
    /// <summary>
    /// The device ID, both serial number setters and the date setter pass raw byte arrays. The
    /// encoding and length these expect come from the native side, not from these signatures.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetDeviceID(Byte[] deviceID);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetSerialNumber(Byte[] serialNum);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetSerialNumberRO(Byte[] serialNum);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetManufactureDate(Byte[] date);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SystemSoftReset();
    /// <summary>
    /// Both taskbar setters take a single Byte flag by value, so any value from 0 to 255 reaches
    /// the DLL unchecked.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetTaskBarAlwaysHide(Byte hide);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetTaskBarAutoHide(Byte hide);

    /* LCD Backlight Info Function */
    [DllImport("SystemCE.dll")]
    public static extern int GetBacklightCTL(ref DataStruct.BKLCTL bklCtl);
    /// <summary>
    /// Both backlight control calls take the same BKLCTL by ref. A struct filled by GetBacklightCTL
    /// can therefore be changed and handed back here with the same layout.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int SetBacklightCTL(ref DataStruct.BKLCTL bklCtl);
    /// <summary>
    /// byFromAC goes in by value and the level comes back through byLevel. SetBacklightLV takes the
    /// same pair by value, so a level read under one byFromAC value can be written back under the
    /// same one.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int GetBacklightLV(byte byFromAC, ref byte byLevel);
    [DllImport("SystemCE.dll")]
    public static extern int SetBacklightLV(byte byFromAC, byte byLevel);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetBacklightST(ref byte state);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetBacklightST(byte state);
    /// <summary>
    /// The default, maximum and minimum backlight setters take no arguments, so they need no prior
    /// read.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int SetBacklightDefault();
    [DllImport("SystemCE.dll")]
    public static extern int SetBacklightMax();
    [DllImport("SystemCE.dll")]
    public static extern int SetBacklightMin();

    /* Key Light Function */
    [DllImport("SystemCE.dll")]
    public static extern int GetKeylightST(ref byte onoff);
    [DllImport("SystemCE.dll")]
    public static extern int SetKeylightST(byte onoff);
    /// <summary>
    /// The key light level calls use the same byFromAC and byLevel pattern as the backlight level
    /// calls above.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int GetKeylightLV(byte byFromAC, ref byte byLevel);
    [DllImport("SystemCE.dll")]
    public static extern int SetKeylightLV(byte byFromAC, byte byLevel);

    /* Touch Lock Control */
    [DllImport("SystemCE.dll")]
    public static extern int GetTchLock(ref byte onOff);
    [DllImport("SystemCE.dll")]
    public static extern int SetTchLock(byte onOff);

    /* Keypad Function */
    [DllImport("SystemCE.dll")]
    public static extern int GetKeypadType(ref byte keypadLayout);
    /// <summary>
    /// Sensitivity is an unsigned 32-bit value, read through ref and written by value.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int GetKeypadSensitivity(ref UInt32 value);
    [DllImport("SystemCE.dll")]
    public static extern int SetKeypadSensitivity(UInt32 value);
    [DllImport("SystemCE.dll")]
    public static extern int SetNumeric();
    [DllImport("SystemCE.dll")]
    public static extern int SetAlpha();
    [DllImport("SystemCE.dll")]
    public static extern int SetShift(byte state);
    [DllImport("SystemCE.dll")]
    public static extern int SetFunction(byte state);
    [DllImport("SystemCE.dll")]
    public static extern int ResetKeyState();
    /// <summary>
    /// The three LED-state getters each report one byte through ref. Their values can be read after
    /// the keypad mode setters above.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int GetAlphaLedState(ref byte state);
    [DllImport("SystemCE.dll")]
    public static extern int GetFunctionLedState(ref byte state);
    [DllImport("SystemCE.dll")]
    public static extern int GetShiftLedState(ref byte state);

    /* Vibrator Function */
    [DllImport("SystemCE.dll")]
    public static extern int GetVibratorPower(ref byte onOff);
    [DllImport("SystemCE.dll")]
    public static extern int SetVibratorPower(byte onOff);

    /* WiFi Function */
    [DllImport("SystemCE.dll")]
    public static extern int GetWiFiPower(ref byte onOff);
    [DllImport("SystemCE.dll")]
    public static extern int SetWiFiPower(byte onOff);
    /// <summary>
    /// Both WLAN address calls share WLANADPTINFO by ref, so the getter's output can be passed back
    /// to the setter.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int GetWlanIpInfo(ref DataStruct.WLANADPTINFO pWlanAdptInfo);
    [DllImport("SystemCE.dll")]
    public static extern int SetWlanIpInfo(ref DataStruct.WLANADPTINFO pWlanAdptInfo);
    [DllImport("SystemCE.dll")]
    public static extern int GetCurrentDomain();
    [DllImport("SystemCE.dll")]
    public static extern int GetSDKVersion(ref UInt32 version);
    /// <summary>
    /// CharSet has no effect here, because the only parameter is a 64-bit integer written through
    /// ref.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Unicode)]
    public static extern int GetWiFiMac(ref UInt64 WiFimac);
    [DllImport("SystemCE.dll")]
    public static extern int GetCurrentStatus(Byte[] pStatus);
    [DllImport("SystemCE.dll")]
    public static extern int RadioDisable();
    [DllImport("SystemCE.dll")]
    public static extern int RadioEnable();
    /// <summary>
    /// This call has no output parameter, so any scan result has to be read by another call such as
    /// GetWiFiBSSIDList.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int ScanWiFiBSSID();
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetWiFiBSSIDList(Byte[] buffer);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int ActivateConfig(Byte[] name);
    /// <summary>
    /// The profile index comes back through num, while the name goes into the caller's byte buffer.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetCurrentConfig(ref int num, Byte[] name);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetNumConfigs(ref int num);
    /// <summary>
    /// AddConfig, DeleteConfig, SetDefaultConfigValues and CreateConfig all hand over a raw record
    /// or name as bytes. Its size must match the native record.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int AddConfig(Byte[] cfg);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int DeleteConfig(Byte[] pName);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetDefaultConfigValues(Byte[] cfg);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int CreateConfig(Byte[] cfg);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetConfig(Byte[] Name, Byte[] cfg);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int ModifyConfig(Byte[] Name, Byte[] cfg);
    /// <summary>
    /// These three overloads bind the same export with different views of the output. This one
    /// marshals a 2D byte array as one contiguous row-major block, so each row lines up with one
    /// record. [In, Out] copies it in both directions.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetAllConfigs([In, Out] Byte[,] cfg, ref int pNum);
    /// <summary>
    /// In this view, [Out] copies the native writes back into an SDCConfig array. The array should
    /// hold at least as many elements as the native side may report through pNum.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetAllConfigs([Out] DataStruct.SDCConfig[] cfg, ref int pNum);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetAllConfigs([Out] Byte[] cfg, ref int pNum);
    /// <summary>
    /// The count comes first and by value here, unlike GetAllConfigs, which takes it last and by
    /// ref.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetAllConfigs(int pNum, Byte[,] cfg);
    /// <summary>
    /// The byte-array and struct overloads read the same third-party settings. CharSet.Unicode
    /// governs how any string fields of the struct are marshalled.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Unicode)]
    public static extern int Get3rdPartyConfig([Out] Byte[] cfg3rd);
    [DllImport("SystemCE.dll", CharSet = CharSet.Unicode)]
    public static extern int Get3rdPartyConfig(ref DataStruct.SDC3rdPartyConfig cfg3rd);
    [DllImport("SystemCE.dll", CharSet = CharSet.Unicode)]
    public static extern int Set3rdPartyConfig(Byte[] cfg3rd);
    /// <summary>
    /// The global settings calls follow the same pattern: a raw [Out] buffer or a struct by ref for
    /// reading, and a byte array for writing.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetGlobalSettings([Out] Byte[] gcfg);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetGlobalSettings(ref DataStruct.SDCGlobalConfig gcfg);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetGlobalSettings(Byte[] gcfg);
    /// <summary>
    /// One call flushes a single profile, picked by an int number, and the other flushes all of
    /// them with no argument.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int FlushConfigKeys(int configNumber);
    [DllImport("SystemCE.dll")]
    public static extern int FlushAllConfigKeys();
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetConfigFileInfo(Byte[] name, Byte[] info);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int exportSettings_summit(Byte[] name, Byte[] all);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int importSettings_summit(Byte[] name, Byte[] all);
    /// <summary>
    /// The string overload marshals name using CharSet.Auto, while the byte-array overloads pass
    /// the name bytes unchanged. The overloads on SDC_ALL_INTPTR exchange that struct by ref
    /// instead of a flat buffer.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int ExportSettings(string name, Byte[] all);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int ExportSettings(Byte[] name, ref DataStruct.SDC_ALL_INTPTR sdc_all);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int ImportSettings(Byte[] name, Byte[] all);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int ImportSettings(Byte[] name, ref DataStruct.SDC_ALL_INTPTR sdc_all);
    /// <summary>
    /// WepKey goes in by value, while the key length and tx key index come back through ref. The
    /// key buffer has to be large enough for whatever length is returned.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetWEPKey(Byte[] cfg, int WepKey, ref int keyLength, Byte[] key, ref int txKey);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetWEPKey(Byte[] cfg, int WepKey, int keyLength, Byte[] key, int txKey);
    /// <summary>
    /// The four key buffers each pair with their own ref length. The setter below takes the same
    /// layout, with the lengths and tx key by value.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetMultipleWEPKeys(Byte[] cfg, ref int txKey, ref int key1Length, Byte[] key1, ref int key2Length, Byte[] key2, ref int key3Length, Byte[] key3, ref int key4Length, Byte[] key4);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetMultipleWEPKeys(Byte[] cfg, int txKey, int key1Length, Byte[] key1, int key2Length, Byte[] key2, int key3Length, Byte[] key3, int key4Length, Byte[] key4);
    /// <summary>
    /// Neither PSK buffer comes with a length, so the caller's array must cover the native key
    /// size.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetPSK(Byte[] cfg, Byte[] psk);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetPSK(Byte[] cfg, Byte[] psk);
    /// <summary>
    /// The Get variants of each credential pair write into caller-allocated username and password
    /// arrays, while the Set variants read from them.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetLEAPCred(Byte[] cfg, Byte[] username, Byte[] password);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetLEAPCred(Byte[] cfg, Byte[] username, Byte[] password);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetEAPFASTCred(Byte[] cfg, Byte[] username, Byte[] password, Byte[] pacfilename, Byte[] pacpassword);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetEAPFASTCred(Byte[] cfg, Byte[] username, Byte[] password, Byte[] pacfilename, Byte[] pacpassword);
    /// <summary>
    /// For the PEAP, EAP-TLS and EAP-TTLS calls, certLocation travels by value on set and by ref on
    /// get. caCert is a byte buffer in both directions.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetPEAPGTCCred(Byte[] cfg, Byte[] username, Byte[] password, int certLocation, Byte[] caCert);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetPEAPGTCCred(Byte[] cfg, Byte[] username, Byte[] password, ref int certLocation, Byte[] caCert);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetPEAPMSCHAPCred(Byte[] cfg, Byte[] username, Byte[] password, ref int certLocation, Byte[] caCert);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetPEAPMSCHAPCred(Byte[] cfg, Byte[] username, Byte[] password, int certLocation, Byte[] caCert);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetEAPTLSCred(Byte[] cfg, Byte[] username, Byte[] password, ref int certLocation, Byte[] caCert);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetEAPTLSCred(Byte[] cfg, Byte[] username, Byte[] password, int certLocation, Byte[] caCert);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetEAPTTLSCred(Byte[] cfg, Byte[] username, Byte[] password, ref int certLocation, Byte[] caCert);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int SetEAPTTLSCred(Byte[] cfg, Byte[] username, Byte[] password, int certLocation, Byte[] caCert);

    /* Bluetooth Control Function */
    [DllImport("SystemCE.dll")]
    public static extern int SetBTPower(byte onOff);
    [DllImport("SystemCE.dll")]
    public static extern int GetBTPower(ref byte onOff);
    [DllImport("SystemCE.dll")]
    public static extern int StartBluetooth();
    [DllImport("SystemCE.dll")]
    public static extern int StopBluetooth();
    /// <summary>
    /// Discovery runs in sequence. Each FindNextBTDevice call writes an integer handle through ref,
    /// and that handle is later passed by value to FindService, GetDeviceName, GetDeviceAddress,
    /// StartPairing and StartUnpairing.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int StartFindingDevice();
    [DllImport("SystemCE.dll")]
    public static extern int FindNextBTDevice(ref int devInfo);
    /// <summary>
    /// FindService turns a device handle into a service handle written through ref. That handle is
    /// the input for the connection status, browse and file transfer calls and for GetServiceType.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int FindService(int targetService, int devInfo, ref int serviceInfo);
    [DllImport("SystemCE.dll")]
    public static extern int GetBTConnStatus(int serviceInfo, ref int status);
    [DllImport("SystemCE.dll")]
    public static extern int SetBTConnStatus(int serviceType, int onOff, int devInfo, int serviceInfo);
    [DllImport("SystemCE.dll")]
    public static extern int StartBrowse(int serviceInfo, Byte[] targetPath);
    /// <summary>
    /// Each GetNextFile call fills one FTP_FILE_INFO through ref. A struct filled this way has the
    /// same type that GetFile takes by ref.
    /// </summary>
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetNextFile(int serviceInfo, ref DataStruct.FTP_FILE_INFO fileInfo);
    /// <summary>
    /// progressBar is an IntPtr passed through unchanged, and the marshaller does not check it.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int PutFile(int serviceInfo, Byte[] filePath, IntPtr progressBar);
    [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
    public static extern int GetFile(int serviceInfo, ref DataStruct.FTP_FILE_INFO fileInfo, IntPtr progressBar);
    /// <summary>
    /// bufSize tells the native side how large outBuf is, because the array pointer carries no
    /// length.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int GetDeviceName(int devInfo, Byte[] outBuf, int bufSize);
    [DllImport("SystemCE.dll")]
    public static extern int GetServiceType(int serviceInfo, ref int servType);
    [DllImport("SystemCE.dll")]
    public static extern int GetDeviceAddress(int deviceInfo, ref UInt64 btAddr);
    /// <summary>
    /// The PIN bytes travel as a bare pointer, so pinCodeLen is the only thing that bounds how many
    /// are read.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int StartPairing(int deviceInfo, Byte[] pinCode, int pinCodeLen);
    [DllImport("SystemCE.dll")]
    public static extern int StartUnpairing(int deviceInfo);
    /// <summary>
    /// The address goes in by value, using the same UInt64 type that GetDeviceAddress returns. Both
    /// the device handle and the service handle come back through ref, so the discovery sequence is
    /// not needed beforehand.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int ConnectByMacAddr(UInt64 deviceMacAddr, int targetService, Byte[] pinCode, int sppComPort, ref int deviceInfo, ref int serviceInfo);

    /* G-Sensor Function */
    [DllImport("SystemCE.dll")]
    public static extern int GetGSensorPower(ref int state);
    [DllImport("SystemCE.dll")]
    public static extern int SetGSensorPower(int state);
    [DllImport("SystemCE.dll")]
    public static extern int GetGSensorRotate(ref int state);
    [DllImport("SystemCE.dll")]
    public static extern int SetGSensorRotate(int state);
    /// <summary>
    /// The Byte mode goes in by value beside the ref state, and the setter mirrors this with state
    /// by value.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int GetGSensorRotateMode(ref int state, Byte mode);
    [DllImport("SystemCE.dll")]
    public static extern int SetGSensorRotateMode(int state, Byte mode);
    [DllImport("SystemCE.dll")]
    public static extern int GetGSensorAutoSuspend(ref int state);
    [DllImport("SystemCE.dll")]
    public static extern int SetGSensorAutoSuspend(int state);
    [DllImport("SystemCE.dll")]
    public static extern int GetGSensorFreeFall(ref int state);
    [DllImport("SystemCE.dll")]
    public static extern int SetGSensorFreeFall(int state);
    /// <summary>
    /// The float array is allocated by the caller, and the native side writes into it. Its required
    /// length comes from the native side, not from this signature.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int GetGSensorData(float[] state);
    [DllImport("SystemCE.dll")]
    public static extern int CalibrateGSensor();

    /* LED Light Function */
    [DllImport("SystemCE.dll")]
    public static extern int SetLEDLight(int color, int onOff);

    /* ABK settings Function */
    [DllImport("SystemCE.dll")]
    public static extern int GetButtonAssignment(int ButtonID, ref int pKeyCode, [Out] char[] pProgram);
    /// <summary>
    /// SetButtonAssignment sends pProgram as input only. GetButtonAssignment's [Out] char array
    /// copies the native writes back after the call.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int SetButtonAssignment(int ButtonID, int KeyCode, char[] pProgram);
    [DllImport("SystemCE.dll")]
    public static extern int GetButtonSettings(int keyCID, int keyMode, ref int keyFlag, ref int keyCode, ref int keyModifier, ref int keyLock, [Out] char[] keyExt);
    /// <summary>
    /// Every value that GetButtonSettings returns through ref goes back here by value in the same
    /// order, keyed by the same keyCID and keyMode.
    /// </summary>
    [DllImport("SystemCE.dll")]
    public static extern int SetButtonSettings(int keyCID, int keyMode, int keyFlag, int keyCode, int keyModifier, int keyLock, char[] keyExt);
  }
}
