/*
 * Declares constants, enums and fixed-layout structs that mirror blocks of native memory exchanged
 * with unmanaged code through platform invoke. Nothing here executes. The marshaler reads the
 * StructLayout and MarshalAs attributes and copies each struct field by field, so field order,
 * element types and SizeConst values decide the byte offsets that native code sees. The SDC
 * records are built to fit together: SDCConfig, SDC3rdPartyConfig and SDCGlobalConfig are packed
 * to one byte, and their sizes match the byte blobs in SDC_ALL_Byte. SDC_ALL and SDC_ALL_INTPTR
 * hold the same parts, either inline or through pointers, and the enums supply the integer codes
 * stored in these structs.
 */
using System;
using System.Collections.Generic;

namespace DataType
{
    /// <summary>
    /// Acts only as a container for constants and nested types and has no instance state, so
    /// callers write DataStruct.Name and never create an instance.
    /// </summary>
    public class DataStruct
    {
        #region CFUtility -------------------
        /// <summary>
        /// 系统错误代码
        /// </summary>
        public const long ALLERROR = 0xFFFFFFFF;
        /// <summary>
        /// Zero means no error bits are set. ALLERROR above is a long holding 4294967295, the
        /// all-ones 32-bit pattern. A result held in a uint with every bit set widens to that value
        /// and compares equal, but an int holding -1 widens to -1L and does not.
        /// </summary>
        public const long ALLNOERROR = 0x00000000;
        /// <summary>
        /// ERROR_NOSPACE and ERROR_PARAMETER are single distinct bits, bit 1 and bit 2. A combined
        /// code such as 6 therefore carries both, and each can be tested with a bitwise AND.
        /// </summary>
        public const long ERROR_NOSPACE = 0x00000002L;
        public const long ERROR_PARAMETER = 0x00000004L;
        #endregion

        #region SDCAPI -------------------
        /// <summary>
        /// 配置名称长度
        /// </summary>
        public const int CONFIG_NAME_SZ = 33;
        /// <summary>
        /// 客户端名称 长度
        /// </summary>
        public const int CLIENT_NAME_SZ = 33;
        /// <summary>
        /// Transmit-power settings stored as plain int constants, which matches the int txPower
        /// fields of SDCConfig, SDC3rdPartyConfig and CF10G_STATUS. TXPOWER_MAX is 0 while every
        /// other value equals the number in its name, so the maximum setting cannot be found by
        /// comparing values numerically.
        /// </summary>
        public const int TXPOWER_MAX = 0;
        public const int TXPOWER_1 = 1;
        public const int TXPOWER_5 = 5;
        public const int TXPOWER_10 = 10;
        public const int TXPOWER_20 = 20;
        public const int TXPOWER_30 = 30;
        public const int TXPOWER_50 = 50;

        /// <summary>
        /// API version info
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct APIVER
        {
            /// <summary>
            /// 版本号码
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] apinum;
        }

        /// <summary>
        /// Backed by uint, so the SDCConfig.authType field marshals it as a four-byte unsigned
        /// value.
        /// </summary>
        public enum AUTH : uint
        {
            AUTH_OPEN = 0,
            AUTH_SHARED = 1,
            AUTH_NETWORK_EAP = 2
        }

        /// <summary>
        /// Each nonzero value is twice the rate in the member name, which keeps 5.5 an integer:
        /// BITRATE_5_5 is 11 and BITRATE_54 is 108, and BITRATE_AUTO is 0. The enum is int-backed,
        /// so every struct field of this type takes four bytes.
        /// </summary>
        public enum BITRATE
        {
            BITRATE_AUTO = 0,
            BITRATE_1 = 2,
            BITRATE_2 = 4,
            BITRATE_5_5 = 11,
            BITRATE_6 = 12,
            BITRATE_9 = 18,
            BITRATE_11 = 22,
            BITRATE_12 = 24,
            BITRATE_18 = 36,
            BITRATE_24 = 48,
            BITRATE_36 = 72,
            BITRATE_48 = 96,
            BITRATE_54 = 108
        }

        /// <summary>
        /// Has no StructLayout attribute, but C# structs default to sequential layout, so the eight
        /// uint fields marshal in order as a 32-byte block.
        /// </summary>
        public struct BKLCTL
        {
            public uint batttimeout;
            public uint lightlevel;
            public uint actimeout;
            public uint aclightlevel;
            public uint backlightontap;
            public uint acbacklightontap;
            public uint usebattery;
            public uint useext;
        }

        /// <summary>
        /// List information
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct BSSIDINFO
        {
            /// <summary>
            /// Each ByValArray field is copied inline with exactly SizeConst elements, so this
            /// struct carries 6 address bytes and 32 SSID bytes. Unlike NDIS_802_11_SSID, no length
            /// field accompanies the SSID here.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] macAddress;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] ssid;
            /// <summary>
            /// The arrays above take 38 bytes, so with default packing two padding bytes come
            /// before privacy to put it at offset 40, a four-byte boundary.
            /// </summary>
            public int privacy;
            public int rssi;
            public int networkTypeInUse;
            public int configFreq;
            public int infrastructureMode;
            /// <summary>
            /// supportedRates is a fixed eight-byte list, and the struct has no count of how many
            /// entries are in use.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] supportedRates;
        }

        /// <summary>
        /// BT_OFF is 0 and BT_ON is 1. SDCGlobalConfig.BTcoexist stores this value.
        /// </summary>
        public enum BT_COEXIST
        {
            BT_OFF,
            BT_ON
        }

        /// <summary>
        /// Members take implicit values 0 through 5 in declaration order, so inserting or
        /// reordering a member changes the codes read back from CF10G_STATUS.
        /// </summary>
        public enum CARDSTATE
        {
            CARDSTATE_NOT_INSERTED,
            CARDSTATE_NOT_ASSOCIATED,
            CARDSTATE_ASSOCIATED,
            CARDSTATE_AUTHENTICATED,
            CARDSTATE_FCCTEST,
            CARDSTATE_NOT_SDC
        }

        /// <summary>
        /// The field order of this status record sets every offset. Each of the three name arrays
        /// uses CONFIG_NAME_SZ, which is 33 bytes, and the MAC and IP arrays use 6 and 4 bytes.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct CF10G_STATUS
        {
            /// <summary>
            /// cardState has no access modifier, so it is private, but the marshaler still fills it
            /// and its four bytes open the layout. Removing it would shift every later field.
            /// </summary>
            CARDSTATE cardState;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = DataStruct.CONFIG_NAME_SZ)]
            public byte[] configName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] client_MAC;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] client_IP;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = DataStruct.CONFIG_NAME_SZ)]
            public byte[] clientName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] AP_MAC;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] AP_IP;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = DataStruct.CONFIG_NAME_SZ)]
            public byte[] APName;
            /// <summary>
            /// eapType is also private, yet it still holds its four-byte slot between APName and
            /// channel.
            /// </summary>
            EAPTYPE eapType;
            public uint channel;
            public int rssi;
            /// <summary>
            /// bitRate and radioType are int-backed enums, so each reads as a four-byte code. A
            /// value outside the declared members is kept as it is, because casting to an enum does
            /// not check membership.
            /// </summary>
            public DataStruct.BITRATE bitRate;
            public int txPower;
            public uint driverVersion;
            public RADIOTYPE radioType;
            public uint DTIM;
            public uint beaconPeriod;
            public uint beaconsReceived;
        }

        /// <summary>
        /// With default packing the fields sit at offsets 0, 4, 5 and 8. Two padding bytes follow
        /// the two byte flags so that sdkVersion is four-byte aligned, which makes 12 bytes in all.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct CONFIG_FILE_INFO
        {
            public uint numConfigs;
            /// <summary>
            /// These flags are single bytes rather than bool, so each takes one byte of the layout
            /// instead of the four bytes a default-marshaled bool field would take.
            /// </summary>
            public byte globalConfigPresent;
            public byte thirdPartyConfigPresent;
            public uint sdkVersion;
        }

        /// <summary>
        /// A fixed 128-byte block made of a four-byte size, a 120-byte buffer and a four-byte
        /// offset. SDCConfig embeds four of these and SDCGlobalConfig embeds one, and the sizes of
        /// those records rely on this one staying at 128 bytes.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct CRYPT
        {
            public uint size;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 120)]
            public byte[] buffer;
            public uint offset;
        }


        /// <summary>
        /// Int-backed values from EAP_NONE as 0 to EAP_EAPTLS as 5. SDCConfig.eapType uses this
        /// enum, and so does the private eapType field of CF10G_STATUS.
        /// </summary>
        public enum EAPTYPE
        {
            EAP_NONE,
            EAP_LEAP,
            EAP_EAPFAST,
            EAP_PEAPMSCHAP,
            EAP_PEAPGTC,
            EAP_EAPTLS
        }

        /// <summary>
        /// Values 0 to 3, stored in SDCGlobalConfig.FCCtest. This enum is separate from the
        /// CARDSTATE_FCCTEST member of CARDSTATE.
        /// </summary>
        public enum FCCTEST
        {
            FCCTEST_OFF,
            FCCTEST_TX,
            FCCTEST_FREQ,
            FCCTEST_RX
        }

        /// <summary>
        /// Has no StructLayout attribute, so it takes the default sequential layout of two ints,
        /// eight bytes.
        /// </summary>
        public struct FLASH
        {
            public int PreviewFlash;
            public int CaptureFlash;
        }

        /// <summary>
        /// Both strings are ByValTStr, so they are stored inline as fixed character buffers, with
        /// the character width set by CharSet.Auto. The buffer must also hold the terminator, so at
        /// most 1023 path characters and 199 name characters survive marshaling, and longer strings
        /// are cut short.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct FTP_FILE_INFO
        {
            /// <summary>
            /// 文件类型
            /// </summary>
            public int fileType;
            /// <summary>
            /// 文件路径
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string filePath;
            /// <summary>
            /// 文件名称
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 200)]
            public string fileName;
            /// <summary>
            /// 文件大小
            /// </summary>
            public int fileSize;
        }

        /// <summary>
        /// AUTO is 0, OFF is 1 and ON is 2. In BT_COEXIST, by contrast, OFF is 0.
        /// </summary>
        public enum GSHORTSLOT
        {
            GSHORT_AUTO,
            GSHORT_OFF,
            GSHORT_ON
        }

        /// <summary>
        /// szClass has no MarshalAs attribute, so the string is marshaled as a pointer to a
        /// separately allocated character buffer, not as inline text. The struct is one pointer
        /// wide.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct KeyPadBind
        {
            public String szClass;
        }

        /// <summary>
        /// Holds a single inline text field of 100 characters including the terminator, so at most
        /// 99 characters are kept.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct MANUINFO
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 100)]
            public String MANUIDENNUM;
        }

        /// <summary>
        /// Implicit values 0 to 3. Ndis802_11AuthModeMax is 3, one past the last real mode, so a
        /// range check can test value &lt; Ndis802_11AuthModeMax.
        /// </summary>
        public enum NDIS_802_11_AUTHENTICATION_MODE : uint
        {
            Ndis802_11AuthModeOpen = 0,
            Ndis802_11AuthModeShared,
            Ndis802_11AuthModeAutoSwitch,
            Ndis802_11AuthModeMax 
        }
        
        /// <summary>
        /// Has no StructLayout attribute, so it is sequential: four uints, then the four-uint FH
        /// record stored inline, 32 bytes in total.
        /// </summary>
        public struct NDIS_802_11_CONFIGURATION
        {
            public uint Length;             
            public uint BeaconPeriod;       
            public uint ATIMWindow;         
            public uint DSConfig;           
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            public NDIS_802_11_CONFIGURATION_FH FHConfig;     
        }

         /// <summary>
         /// Four uints, 16 bytes, embedded as the last field of NDIS_802_11_CONFIGURATION.
         /// </summary>
         public struct NDIS_802_11_CONFIGURATION_FH
        {
            public uint Length;             
            public uint HopPattern;         
            public uint HopSet;             
            public uint DwellTime;          
        }

        /// <summary>
        /// Implicit values 0 to 3, with Ndis802_11InfrastructureMax as the upper bound.
        /// WZC_WLAN_CONFIG.InfrastructureMode stores this as a four-byte uint.
        /// </summary>
        public enum NDIS_802_11_NETWORK_INFRASTRUCTURE : uint
        {
            Ndis802_11IBSS =0,
            Ndis802_11Infrastructure ,
            Ndis802_11AutoUnknown ,
            Ndis802_11InfrastructureMax 
        }

         /// <summary>
         /// Values 0 and 1, plus the bound 2. Like the other NDIS enums it is uint-backed, so it
         /// marshals as four unsigned bytes.
         /// </summary>
         public enum NDIS_802_11_NETWORK_TYPE: uint
        {
            Ndis802_11FH =0,
            Ndis802_11DS ,
            Ndis802_11NetworkTypeMax 
        }

        /// <summary>
        /// SsidLength gives how many of the 32 Ssid bytes are valid. A four-character name, for
        /// example, has SsidLength 4, and bytes 4 to 31 are ignored. The struct is 36 bytes.
        /// </summary>
        public struct NDIS_802_11_SSID
        {
            public uint SsidLength;         
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] Ssid;
        }

        /// <summary>
        /// Despite their names, lpPathName and lpFileName are inline 500-character buffers, not
        /// pointers, so each holds at most 499 characters. PathSize and FileSize are separate ints
        /// that the marshaler does not tie to the strings.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct PICSTATE
        {
            public int AutoExposure;
            public int AutoWhiteBalance;
            public int ImageFormat;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 500)]
            public string lpPathName;
            public int PathSize;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 500)]
            public string lpFileName;
            public int FileSize;
        }

        /// <summary>
        /// Each value equals the byte count in its name, doubling at each step from 32 to 1024.
        /// SDCGlobalConfig.pingPayload stores this value.
        /// </summary>
        public enum PING_PAYLOAD
        {
            PP_32 = 32,
            PP_64 = 64,
            PP_128 = 128,
            PP_256 = 256,
            PP_512 = 512,
            PP_1024 = 1024
        }

        /// <summary>
        /// PIN is inline text of 12 characters including the terminator, so at most 11 characters
        /// reach native code.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct PINNUM
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 12)]
            public string PIN;
        }

        /// <summary>
        /// Uint-backed values 0 to 2, used by both SDCConfig and SDC3rdPartyConfig.
        /// </summary>
        public enum POWERSAVE : uint
        {
            POWERSAVE_OFF,
            POWERSAVE_MAX,
            POWERSAVE_FAST
        }

        /// <summary>
        /// AUTO is 0, SHORT is 1 and LONG is 2. SDCGlobalConfig.preamble stores this value.
        /// </summary>
        public enum PREAMBLE
        {
            PRE_AUTO,
            PRE_SHORT,
            PRE_LONG
        }

        /// <summary>
        /// Uint-backed values 0 to 7 in declaration order. Reordering the members would change what
        /// stored configurations mean.
        /// </summary>
        public enum RADIOMODE : uint
        {
            RADIOMODE_B_ONLY,
            RADIOMODE_BG,
            RADIOMODE_G_ONLY,
            RADIOMODE_BG_LRS,
            RADIOMODE_A_ONLY,
            RADIOMODE_ABG,
            RADIOMODE_BGA,
            RADIOMODE_ADHOC
        }

         /// <summary>
         /// The two ordinary types are 0 and 1, and the NOT_SDC members jump to 100 and 101. Code
         /// that tests for a known radio therefore cannot assume a contiguous range.
         /// </summary>
         public enum RADIOTYPE
        {
            RADIOTYPE_BG,
            RADIOTYPE_ABG,
            RADIOTYPE_NOT_SDC = 100,
            RADIOTYPE_NOT_SDC_1 =101
        }

        /// <summary>
        /// A length and a pointer. The bytes live elsewhere in native memory, so copying this
        /// struct copies only the pointer. Its size depends on pointer width and is 8 bytes in a
        /// 32-bit process.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct RAW_DATA
        {
            public uint dwDataLen;
            public IntPtr pData;
        }

        /// <summary>
        /// Values equal the numbers in their names, 5 to 35 in steps of 5. Casting any other int to
        /// this enum still succeeds, because C# enum casts do not validate, so range checks belong
        /// to the caller.
        /// </summary>
        public enum ROAM_DELTA
        {
            RDELTA_5 = 5,
            RDELTA_10 = 10,
            RDELTA_15 = 15,
            RDELTA_20 = 20,
            RDELTA_25 = 25,
            RDELTA_30 = 30,
            RDELTA_35 = 35
        }

        /// <summary>
        /// Values 5 to 60 in steps of 5, twelve members. Like ROAM_DELTA, a cast accepts values
        /// outside this set.
        /// </summary>
        public enum ROAM_PERIOD
        {
            RPERIOD_5 = 5,
            RPERIOD_10 = 10,
            RPERIOD_15 = 15,
            RPERIOD_20 = 20,
            RPERIOD_25 = 25,
            RPERIOD_30 = 30,
            RPERIOD_35 = 35,
            RPERIOD_40 = 40,
            RPERIOD_45 = 45,
            RPERIOD_50 = 50,
            RPERIOD_55 = 55,
            RPERIOD_60 = 60
        }

        /// <summary>
        /// Values 50 to 90 in steps of 5, nine members. SDCGlobalConfig.roamTrigger stores this
        /// value.
        /// </summary>
        public enum ROAM_TRIG
        {
            RTRIG_50 = 50,
            RTRIG_55 = 55,
            RTRIG_60 = 60,
            RTRIG_65 = 65,
            RTRIG_70 = 70,
            RTRIG_75 = 75,
            RTRIG_80 = 80,
            RTRIG_85 = 85,
            RTRIG_90 = 90
        }

        /// <summary>
        /// Values 0 to 3 in declaration order, stored in SDCGlobalConfig.RxDiversity.
        /// </summary>
        public enum RX_DIV
        {
            RXDIV_MAIN,
            RXDIV_AUX,
            RXDIV_START_AUX,
            RXDIV_START_MAIN
        }

        /// <summary>
        /// Pack = 1 removes all padding. clientName takes 17 bytes (CLIENT_NAME_SZ - 16 = 33 - 16),
        /// and four four-byte fields bring the total to 33 bytes, which matches the 33-byte
        /// conifgThirdParty blob in SDC_ALL_Byte.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        public struct SDC3rdPartyConfig
        {
            /// <summary>
            /// clientName is 17 bytes here while CLIENT_NAME_SZ is 33. Changing either this
            /// expression or the constant changes the record's size and breaks the match with
            /// SDC_ALL_Byte.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = CLIENT_NAME_SZ-16)]
            public byte[] clientName;
            public POWERSAVE powerSave;
            public int txPower;
            public BITRATE bitRate;
            public  RADIOMODE radioMode;
        }


        /// <summary>
        /// Packed to one byte. configName 33 plus SSID 33 plus clientName 17 makes 83 bytes, seven
        /// four-byte fields raise that to 111, and four 128-byte CRYPT blocks bring it to 623.
        /// Twenty of these records make the 12460-byte configs blob in SDC_ALL_Byte.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        public struct SDCConfig
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = CONFIG_NAME_SZ)]
            public byte[] configName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = CONFIG_NAME_SZ)]
            public byte[] SSID;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = CLIENT_NAME_SZ-16)]
            public byte[] clientName;
            public int txPower;
             /// <summary>
             /// authType, powerSave and wepType use uint-backed enums, while eapType, bitRate and
             /// radioMode use int-backed ones. All take four bytes, so the size is the same either
             /// way, but the sign of the value read back differs.
             /// </summary>
             public AUTH authType;
            public  EAPTYPE eapType;
            public POWERSAVE powerSave;
            public WEPTYPE wepType;
            public BITRATE bitRate;
            public RADIOMODE radioMode;
            /// <summary>
            /// The four CRYPT fields are embedded inline, 128 bytes each, at offsets 111, 239, 367
            /// and 495 of the packed record.
            /// </summary>
            public CRYPT userName;
            public CRYPT userPwd;
            public CRYPT PSK;
            public CRYPT WEPKeys;
        }
        
        /// <summary>
        /// Packed to one byte, 393 bytes in all, which matches configGlobal in SDC_ALL_Byte. The
        /// running total is 26 four-byte fields (104), certPath 65 (169), adminPassword 128 (297),
        /// nine uints (333), Reserved0 24 (357), five uints (377) and Reserved1 16 (393).
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        public struct SDCGlobalConfig
        {
            public uint fragThreshold;
            public  uint RTSThreshold;
            public  RX_DIV RxDiversity;
            public  TX_DIV TxDiversity;
            public  ROAM_TRIG roamTrigger;
            public  ROAM_DELTA roamDelta;
            public  ROAM_PERIOD roamPeriod;
            public  PREAMBLE preamble;
            public  GSHORTSLOT g_shortslot;
            public  BT_COEXIST BTcoexist;
            public  PING_PAYLOAD pingPayload;
            public  uint pingTimeout;
            public  uint pingDelay;
            public  uint radioState;
            public  uint displayPasswords;
            public  uint adminOverride;
            public  uint txMax;
            public  FCCTEST FCCtest;
            public  uint testChannel;
            public  BITRATE testRate;
            public  int testPower;
            public  uint regDomain;
            public  uint ledUsed;
            public  uint txTestTimeout;
            public  uint WMEenabled;
            public  uint CCXfeatures;
            /// <summary>
            /// certPath is 65 bytes, so every field after it starts at an odd offset, adminPassword
            /// at 169 for example. Pack = 1 is what stops the marshaler from inserting padding
            /// here.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 65)]
            public byte[] certPath;
            public  CRYPT adminPassword;
            public  uint bLRS;
            public  uint avgWindow;
            public  uint probeDelay;
            public  uint polledIRQ;
            public  uint keepAlive;
            public  uint trayIcon;
            public  uint aggScanTimer;
            public  uint authTimeout;
            public  uint autoProfile;
            /// <summary>
            /// Reserved0 and Reserved1 hold no named settings, but they must keep their lengths of
            /// 6 and 4 uints, because removing or resizing them would move the fields that follow.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]
            public  uint[] Reserved0;
            public  uint txMaxA;
            public  uint adminFiles;
            public  uint DFSchannels;
            public  uint interferenceMode;
            public  uint authServerType;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            public  uint[] Reserved1;
        }

        /// <summary>
        /// Holds 20 SDCConfig records inline, followed by the third-party and global records. The
        /// field sizes add up to 4 + 12460 + 33 + 393 = 12890 bytes, the same total as
        /// SDC_ALL_Byte.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct SDC_ALL
        {
            public uint numConfigs;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 20)]
            public SDCConfig[] configs;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            public SDC3rdPartyConfig configThirdParty;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            public SDCGlobalConfig configGlobal;
        }

        /// <summary>
        /// Gives the same layout as SDC_ALL as raw byte blocks. The sizes 12460, 33 and 393 must
        /// stay equal to twenty packed SDCConfig records, one SDC3rdPartyConfig and one
        /// SDCGlobalConfig, or the two views stop lining up.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct SDC_ALL_Byte
        {
            public uint numConifg;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 12460)]
            public byte[] configs;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 33)]
            public byte[] conifgThirdParty;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 393)]
            public byte[] configGlobal;
        }

        /// <summary>
        /// Holds the same parts as pointers. The configuration records live in separately allocated
        /// native memory, and this struct neither sizes nor releases them. It is 16 bytes in a
        /// 32-bit process.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct SDC_ALL_INTPTR
        {
            public uint numConifg;
           public IntPtr  configs;
            public IntPtr   configThirdParty;
            public IntPtr   configGlobal;
        }

        /// <summary>
        /// System information
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct SYSINFO
        {
            /// <summary>
            /// Every field is a raw byte array, not a string, so the caller decodes the text.
            /// Thirteen arrays of 16 or 32 bytes make 320 bytes with no padding.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] DevDesc;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] DevCFG;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] SerialNum;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] SerialNumReadOnly;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] SerialNumPCBA;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] Manufactory;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] ManuDate;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] OsVer;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] BootloaderVer;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] MicroPVer;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] BTAddress;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] WiFiAddress;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] IMEI;
        }

        /// <summary>
        /// The values skip 2, because TXDIV_ON is 3, so a stored 2 matches no member.
        /// </summary>
        public enum TX_DIV
        {
            TXDIV_MAIN,
            TXDIV_AUX,
            TXDIV_ON = 3
        }

        /// <summary>
        /// Uint-backed values 0 to 10 in declaration order, stored in SDCConfig.wepType.
        /// </summary>
        public enum WEPTYPE : uint
        {
            WEP_OFF,
            WEP_ON,
            WEP_AUTO,
            WPA_PSK,
            WPA_TKIP,
            WPA2_PSK,
            WPA2_AES,
            CCKM_TKIP,
            WEP_CKIP,
            WEP_AUTO_CKIP,
            CCKM_AES
        }

        /// <summary>
        /// Eight uints, 32 bytes. fUseDHCP is a uint flag rather than a bool, and each address is a
        /// single 32-bit value whose byte order this type does not fix.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct WLANADPTINFO
        {
            public uint fUseDHCP;
            public uint IPAddr;
            public uint SubnetMask;
            public uint Gateway;
            public uint DNSAddr;
            public uint DNSAltAddr;
            public uint WINSAddr;
            public uint WINSAltAddr;
        }

        /// <summary>
        /// Here the SSID comes before its length, unlike in NDIS_802_11_SSID. With default packing,
        /// 32 + 4 + 6 = 42 bytes are padded to 44 so that the size is a multiple of four.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct WLANCONNECTEDST
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] SSID;

            /// <summary>
            /// Only the first SSIDLength bytes of SSID carry the name.
            /// </summary>
            public uint SSIDLength;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] BSSID;
        }


        /// <summary>
        /// The SSID is a raw 32-byte array with no length field. key is inline text of 80
        /// characters including the terminator, so at most 79 key characters are passed.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct WLANCTL
        {

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] SSID;

            /// <summary>
            /// authentication, encryption, adhoc and eap are plain uints rather than the enums
            /// above, so any value passes through unchecked.
            /// </summary>
            public uint authentication;

            public uint encryption;

            public uint adhoc;

            public uint eap;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 80)]
            public string key;
        }

        /// <summary>
        /// The record ends in a one-element ByValArray, so the marshaler copies only config[0].
        /// When NumberOfItems is larger, the other WZC_WLAN_CONFIG records have to be read from the
        /// native buffer at their own offsets.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct WZC_802_11_CONFIG_LIST
        {
            public uint NumberOfItems;
            public uint Index;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1)]
            public WZC_WLAN_CONFIG[] config;
        }

        /// <summary>
        /// Has no StructLayout attribute, so it is sequential by default. bEnable8021x is an int
        /// flag, and pbAuthData points to dwAuthDataLen bytes of native memory that this struct
        /// does not own.
        /// </summary>
        public struct WZC_EAPOL_PARAMS
         {
            public int bEnable8021x;
            public uint dwEapFlags;
            public uint dwEapType;
            public uint dwAuthDataLen;
            public IntPtr pbAuthData;
        }

        /// <summary>
        /// A sequential record that embeds NDIS_802_11_SSID, NDIS_802_11_CONFIGURATION, two
        /// RAW_DATA records and one WZC_EAPOL_PARAMS inline, so its total size depends on pointer
        /// width.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
         public struct WZC_WLAN_CONFIG
        {
            public uint Length;
            public uint dwCtlFlags;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] MacAddress;
            /// <summary>
            /// Reserved pads the 6-byte MacAddress out to 8 bytes, so Ssid starts at offset 16,
            /// after Length at 0, dwCtlFlags at 4 and MacAddress at 8.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] Reserved;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            public NDIS_802_11_SSID Ssid;
            public uint Privacy;
            public int Rssi;               
            public NDIS_802_11_NETWORK_TYPE NetworkTypeInUse;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            public NDIS_802_11_CONFIGURATION Configuration;
            public  NDIS_802_11_NETWORK_INFRASTRUCTURE InfrastructureMode;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] SupportedRates;
            public uint KeyIndex;
            /// <summary>
            /// KeyLength gives how many of the 32 KeyMaterial bytes are in use.
            /// </summary>
            public uint KeyLength;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] KeyMaterial;
            public  NDIS_802_11_AUTHENTICATION_MODE AuthenticationMode;
            /// <summary>
            /// rdUserData and rdNetworkData carry only lengths and pointers, so a copy of this
            /// struct points at the same native buffers as the original.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            public RAW_DATA rdUserData;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            public WZC_EAPOL_PARAMS EapolParams;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            public RAW_DATA rdNetworkData;
            public uint WPAMCastCipher;
            public uint ulMediaType;

        }
        #endregion
    }
}
