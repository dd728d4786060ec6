/*
 * SystemCE.c: a stand-in for SystemCE.dll, the system library of a Windows CE handheld.
 * It is not the device's library: it is a plain simulated device, one per process, its state in
 * memory, written from the calls in src/SystemAPI/Function.cs and the structs of DataStruct.cs.
 * The project's build compiles it into SystemCE.dll.so, which .NET loads for DllImport("SystemCE.dll").
 * What its radios and sensor meet is read from the file that SYSTEMCE_WORLD names (see README.md).
 * A call whose effect a person would only see on the device prints one line to standard error.
 */
#define _POSIX_C_SOURCE 200809L
#include <ctype.h>
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

enum { ALLNOERROR = 0, ERROR_NOSPACE = 2, ERROR_PARAMETER = 4, ALLERROR = -1 };
enum { CARDSTATE_NOT_INSERTED, CARDSTATE_NOT_ASSOCIATED, CARDSTATE_ASSOCIATED };
#define SDK_VERSION 0x03010200u
#define MAX_CONFIGS 20

/* DataStruct's structs as .NET lays them out */
typedef struct { unsigned char apinum[5]; } APIVER;
typedef struct {
  char DevDesc[16], DevCFG[16], SerialNum[16], SerialNumReadOnly[16], SerialNumPCBA[16], Manufactory[32],
       ManuDate[16], OsVer[32], BootloaderVer[32], MicroPVer[32], BTAddress[32], WiFiAddress[32], IMEI[32];
} SYSINFO;
typedef struct {
  unsigned batttimeout, lightlevel, actimeout, aclightlevel, backlightontap, acbacklightontap, usebattery, useext;
} BKLCTL;
typedef struct { unsigned fUseDHCP, IPAddr, SubnetMask, Gateway, DNSAddr, DNSAltAddr, WINSAddr, WINSAltAddr; } WLANADPTINFO;
typedef struct { unsigned size; unsigned char buffer[120]; unsigned offset; } CRYPT;
#pragma pack(push, 1) /* the WiFi settings are byte-packed */
typedef struct {
  char configName[33], SSID[33], clientName[17];
  int txPower; unsigned authType; int eapType; unsigned powerSave, wepType; int bitRate; unsigned radioMode;
  CRYPT userName, userPwd, PSK, WEPKeys;
} SDCConfig;
typedef struct { char clientName[17]; unsigned powerSave; int txPower, bitRate; unsigned radioMode; } SDC3rdPartyConfig;
typedef struct {
  unsigned fragThreshold, RTSThreshold;
  int RxDiversity, TxDiversity, roamTrigger, roamDelta, roamPeriod, preamble, g_shortslot, BTcoexist, pingPayload;
  unsigned pingTimeout, pingDelay, radioState, displayPasswords, adminOverride, txMax;
  int FCCtest; unsigned testChannel; int testRate, testPower;
  unsigned regDomain, ledUsed, txTestTimeout, WMEenabled, CCXfeatures;
  char certPath[65]; CRYPT adminPassword;
  unsigned bLRS, avgWindow, probeDelay, polledIRQ, keepAlive, trayIcon, aggScanTimer, authTimeout, autoProfile;
  unsigned Reserved0[6], txMaxA, adminFiles, DFSchannels, interferenceMode, authServerType, Reserved1[4];
} SDCGlobalConfig;
#pragma pack(pop)
typedef struct {
  unsigned numConfigs; SDCConfig configs[MAX_CONFIGS]; SDC3rdPartyConfig configThirdParty; SDCGlobalConfig configGlobal;
} SDC_ALL;
typedef struct {
  unsigned numConfig; SDCConfig *configs; SDC3rdPartyConfig *configThirdParty; SDCGlobalConfig *configGlobal;
} SDC_ALL_INTPTR;
typedef struct { unsigned numConfigs; unsigned char globalConfigPresent, thirdPartyConfigPresent; unsigned sdkVersion; } CONFIG_FILE_INFO;
typedef struct {
  int cardState; char configName[33]; unsigned char client_MAC[6], client_IP[4]; char clientName[33];
  unsigned char AP_MAC[6], AP_IP[4]; char APName[33]; int eapType; unsigned channel; int rssi, bitRate, txPower;
  unsigned driverVersion; int radioType; unsigned DTIM, beaconPeriod, beaconsReceived;
} CF10G_STATUS;
typedef struct {
  unsigned char macAddress[6]; char ssid[32];
  int privacy, rssi, networkTypeInUse, configFreq, infrastructureMode; unsigned char supportedRates[8];
} BSSIDINFO;
typedef struct { int fileType; char filePath[1024], fileName[200]; int fileSize; } FTP_FILE_INFO;

#define SIZE_IS(T, n) typedef char T##_size_is_##n[sizeof(T) == (n) ? 1 : -1]
SIZE_IS(SYSINFO, 320); SIZE_IS(BSSIDINFO, 68); SIZE_IS(CF10G_STATUS, 164); SIZE_IS(CONFIG_FILE_INFO, 12);
SIZE_IS(SDCConfig, 623); SIZE_IS(SDC3rdPartyConfig, 33); SIZE_IS(SDCGlobalConfig, 393); SIZE_IS(SDC_ALL, 12892);
SIZE_IS(SDC_ALL_INTPTR, 32); SIZE_IS(FTP_FILE_INFO, 1232);

/* The surroundings: access points, Bluetooth devices and the sensor's reading, from SYSTEMCE_WORLD */
typedef struct { unsigned char mac[6]; char ssid[33]; int rssi, channel; } ACCESS_POINT;
typedef struct { unsigned char mac[6]; char name[64], pin[32], folder[512]; } BT_DEVICE;
static ACCESS_POINT world_ap[32];
static BT_DEVICE world_bt[16];
static int world_aps, world_bts;
static float world_accel[3];

static int parse_mac(const char *text, unsigned char mac[6])
{
  unsigned v[6];
  if (sscanf(text, "%2x:%2x:%2x:%2x:%2x:%2x", &v[0], &v[1], &v[2], &v[3], &v[4], &v[5]) != 6) return 0;
  for (int i = 0; i < 6; i++) mac[i] = (unsigned char)v[i];
  return 1;
}

static uint64_t mac_number(const unsigned char mac[6])
{
  uint64_t n = 0;
  for (int i = 0; i < 6; i++) n = n << 8 | mac[i];
  return n;
}

static void read_world(void)
{
  const char *path = getenv("SYSTEMCE_WORLD");
  FILE *f = path ? fopen(path, "r") : NULL;
  char line[1024], mac[64];
  world_aps = world_bts = 0;
  memset(world_accel, 0, sizeof world_accel);
  while (f && fgets(line, sizeof line, f)) {
    char *comment = strchr(line, '#');
    ACCESS_POINT *ap = &world_ap[world_aps];
    BT_DEVICE *bt = &world_bt[world_bts];
    if (comment) *comment = 0;
    if (world_aps < 32 && sscanf(line, " ap %63s %32s %d %d", mac, ap->ssid, &ap->rssi, &ap->channel) == 4 &&
        parse_mac(mac, ap->mac))
      world_aps++;
    else if (world_bts < 16 && sscanf(line, " bt %63s %63s %31s %511s", mac, bt->name, bt->pin, bt->folder) == 4 &&
             parse_mac(mac, bt->mac)) {
      if (!strcmp(bt->folder, "-")) bt->folder[0] = 0;
      world_bts++;
    } else
      sscanf(line, " accel %f %f %f", &world_accel[0], &world_accel[1], &world_accel[2]);
  }
  if (f) fclose(f);
}

/* The device's settings, which a soft reset keeps */
typedef struct { SDCConfig c; char more[3][120]; int cert_location; } PROFILE; /* more: PAC file, PAC password, CA cert */
typedef struct { int flag, code, modifier, lock; char ext[32]; } KEY_SETTING;
static struct {
  uint16_t name[32];
  SYSINFO info;
  BKLCTL backlight;
  int backlight_on, keylight_on, keylight_level[2], touch_lock, vibrator;
  unsigned keypad_sensitivity;
  int wifi_power;
  WLANADPTINFO ip;
  PROFILE profile[MAX_CONFIGS];
  int profiles, active;
  SDCGlobalConfig global;
  SDC3rdPartyConfig third;
  int bt_power, paired_count;
  uint64_t paired[16];
  int gs_power, gs_rotate, gs_mode[4], gs_suspend, gs_freefall;
  float gs_offset[2];
  int button_code[32];
  char button_program[32][260];
  KEY_SETTING key[32][4];
} dev = {
  .name = { 'S', 'y', 's', 't', 'e', 'm', 'C', 'E' },
  .info = { "HT-CE6", "CFG-STD", "SN0000000001", "", "PCBA00000001", "SystemCE simulated device", "2026-01-01",
            "Windows CE 6.0", "1.0.0", "1.0.0", "00:1c:ce:20:00:01", "00:1c:ce:10:00:01", "351234567890123" },
  .backlight = { 30, 5, 60, 5, 1, 1, 1, 1 },
  .backlight_on = 1, .keylight_level = { 5, 5 }, .keypad_sensitivity = 3,
  .ip = { .fUseDHCP = 1 },
  .active = -1,
  .global = { .fragThreshold = 2346, .RTSThreshold = 2347, .RxDiversity = 2, .TxDiversity = 3, .roamTrigger = 70,
              .roamDelta = 15, .roamPeriod = 10, .BTcoexist = 1, .pingPayload = 32, .pingTimeout = 5000,
              .pingDelay = 1000, .radioState = 1, .txMax = 100, .regDomain = 1, .WMEenabled = 1, .authTimeout = 8 },
  .third = { "", 2, 100, 0, 1 },
};

/* What only lives while the device runs: a soft reset returns it to zero */
typedef struct { BT_DEVICE d; int type, connected; } SERVICE;
typedef struct { int type; char name[200]; int size; } ENTRY;
static struct {
  int alpha, shift, function;
  BSSIDINFO scan[32];
  int scanned;
  int bt_started, found, next_found, services, browse_service, entries, next_entry;
  BT_DEVICE found_device[16];
  SERVICE service[32];
  char browse_dir[1600], browse_path[1024];
  ENTRY entry[64];
} live;

static int onoff(int v) { return v == 0 || v == 1; }

static int get_int(int *out, int v)
{
  if (!out) return ERROR_PARAMETER;
  *out = v;
  return ALLNOERROR;
}

static int get_byte(unsigned char *out, int v)
{
  if (!out) return ERROR_PARAMETER;
  *out = (unsigned char)v;
  return ALLNOERROR;
}

static int set_flag(int *field, int v)
{
  if (!onoff(v)) return ERROR_PARAMETER;
  *field = v;
  return ALLNOERROR;
}

/* Copies a struct in or out of the device */
static int copy(void *to, const void *from, size_t size)
{
  if (!to || !from) return ERROR_PARAMETER;
  memcpy(to, from, size);
  return ALLNOERROR;
}

/* Copies NUL-ended text into a field of room bytes */
static int put_text(char *field, size_t room, const char *text, int may_be_empty)
{
  size_t n;
  if (!text || (!may_be_empty && !*text)) return ERROR_PARAMETER;
  if ((n = strnlen(text, room)) == room) return ERROR_NOSPACE;
  memset(field, 0, room);
  memcpy(field, text, n);
  return ALLNOERROR;
}

/* Interface Info Function */
int GetAPIVersion(APIVER *version)
{
  static const APIVER number = { { 2, 1, 0, 3, 0 } };
  return copy(version, &number, sizeof number);
}

int GetHALUUID(unsigned char *guid)
{
  static const unsigned char uuid[16] = { 0x5c, 0xe6, 0x0d, 0x3a, 0x71, 0x2b, 0x4e, 0x19,
                                          0x8f, 0x42, 0x00, 0x1c, 0xce, 0x10, 0x00, 0x01 };
  return copy(guid, uuid, sizeof uuid);
}

int GetSysDevName(uint16_t *name, unsigned char room)
{
  size_t n = 0;
  if (!name) return ERROR_PARAMETER;
  while (dev.name[n]) n++;
  if (n + 1 > room) return ERROR_NOSPACE;
  memcpy(name, dev.name, (n + 1) * sizeof *name);
  return ALLNOERROR;
}

int SetSysDevName(const uint16_t *name, unsigned char length)
{
  if (!name || !length || !name[0]) return ERROR_PARAMETER;
  if (length > 31) return ERROR_NOSPACE;
  memset(dev.name, 0, sizeof dev.name);
  for (int i = 0; i < length && name[i]; i++) dev.name[i] = name[i];
  return ALLNOERROR;
}

int GetSysInfo(SYSINFO *info) { return copy(info, &dev.info, sizeof dev.info); }

int SetDeviceID(const char *id) { return put_text(dev.info.DevDesc, 16, id, 0); }
int SetSerialNumber(const char *serial) { return put_text(dev.info.SerialNum, 16, serial, 0); }

int SetSerialNumberRO(const char *serial)
{
  char field[16];
  int r = put_text(field, 16, serial, 0);
  if (r) return r;
  if (dev.info.SerialNumReadOnly[0]) return ALLERROR; /* written once */
  memcpy(dev.info.SerialNumReadOnly, field, 16);
  return ALLNOERROR;
}

int SetManufactureDate(const char *date) { return put_text(dev.info.ManuDate, 16, date, 0); }

int SystemSoftReset(void)
{
  memset(&live, 0, sizeof live);
  fprintf(stderr, "SystemCE: soft reset, the device restarts\n");
  return ALLNOERROR;
}

int SetTaskBarAlwaysHide(unsigned char hide)
{
  if (!onoff(hide)) return ERROR_PARAMETER;
  fprintf(stderr, "SystemCE: task bar always hidden %s\n", hide ? "on" : "off");
  return ALLNOERROR;
}

int SetTaskBarAutoHide(unsigned char hide)
{
  if (!onoff(hide)) return ERROR_PARAMETER;
  fprintf(stderr, "SystemCE: task bar auto-hide %s\n", hide ? "on" : "off");
  return ALLNOERROR;
}

/* LCD Backlight Info Function */
static int level_ok(unsigned level) { return level >= 1 && level <= 10; }

int GetBacklightCTL(BKLCTL *ctl) { return copy(ctl, &dev.backlight, sizeof dev.backlight); }

int SetBacklightCTL(const BKLCTL *ctl)
{
  if (!ctl || !level_ok(ctl->lightlevel) || !level_ok(ctl->aclightlevel)) return ERROR_PARAMETER;
  dev.backlight = *ctl;
  return ALLNOERROR;
}

int GetBacklightLV(unsigned char fromAC, unsigned char *level)
{
  if (!onoff(fromAC)) return ERROR_PARAMETER;
  return get_byte(level, fromAC ? dev.backlight.aclightlevel : dev.backlight.lightlevel);
}

int SetBacklightLV(unsigned char fromAC, unsigned char level)
{
  if (!onoff(fromAC) || !level_ok(level)) return ERROR_PARAMETER;
  *(fromAC ? &dev.backlight.aclightlevel : &dev.backlight.lightlevel) = level;
  return ALLNOERROR;
}

int GetBacklightST(unsigned char *state) { return get_byte(state, dev.backlight_on); }
int SetBacklightST(unsigned char state) { return set_flag(&dev.backlight_on, state); }

static int both_backlight_levels(unsigned level)
{
  dev.backlight.lightlevel = dev.backlight.aclightlevel = level;
  return ALLNOERROR;
}

int SetBacklightDefault(void) { return both_backlight_levels(5); }
int SetBacklightMax(void) { return both_backlight_levels(10); }
int SetBacklightMin(void) { return both_backlight_levels(1); }

/* Key Light Function */
int GetKeylightST(unsigned char *state) { return get_byte(state, dev.keylight_on); }
int SetKeylightST(unsigned char state) { return set_flag(&dev.keylight_on, state); }

int GetKeylightLV(unsigned char fromAC, unsigned char *level)
{
  if (!onoff(fromAC)) return ERROR_PARAMETER;
  return get_byte(level, dev.keylight_level[fromAC]);
}

int SetKeylightLV(unsigned char fromAC, unsigned char level)
{
  if (!onoff(fromAC) || !level_ok(level)) return ERROR_PARAMETER;
  dev.keylight_level[fromAC] = level;
  return ALLNOERROR;
}

/* Touch Lock Control */
int GetTchLock(unsigned char *state) { return get_byte(state, dev.touch_lock); }
int SetTchLock(unsigned char state) { return set_flag(&dev.touch_lock, state); }

/* Keypad Function */
int GetKeypadType(unsigned char *layout) { return get_byte(layout, 2); }

int GetKeypadSensitivity(unsigned *value) { return copy(value, &dev.keypad_sensitivity, sizeof *value); }

int SetKeypadSensitivity(unsigned value)
{
  dev.keypad_sensitivity = value;
  return ALLNOERROR;
}

int SetNumeric(void) { live.alpha = 0; return ALLNOERROR; }
int SetAlpha(void) { live.alpha = 1; return ALLNOERROR; }
int SetShift(unsigned char state) { return set_flag(&live.shift, state); }
int SetFunction(unsigned char state) { return set_flag(&live.function, state); }

int ResetKeyState(void)
{
  live.alpha = live.shift = live.function = 0;
  return ALLNOERROR;
}

int GetAlphaLedState(unsigned char *state) { return get_byte(state, live.alpha); }
int GetFunctionLedState(unsigned char *state) { return get_byte(state, live.function); }
int GetShiftLedState(unsigned char *state) { return get_byte(state, live.shift); }

/* Vibrator Function */
int GetVibratorPower(unsigned char *state) { return get_byte(state, dev.vibrator); }
int SetVibratorPower(unsigned char state) { return set_flag(&dev.vibrator, state); }

/* WiFi Function */
int GetWiFiPower(unsigned char *state) { return get_byte(state, dev.wifi_power); }
int SetWiFiPower(unsigned char state) { return set_flag(&dev.wifi_power, state); }

int GetWlanIpInfo(WLANADPTINFO *info) { return copy(info, &dev.ip, sizeof dev.ip); }

int SetWlanIpInfo(const WLANADPTINFO *info)
{
  if (!info || !onoff(info->fUseDHCP)) return ERROR_PARAMETER;
  dev.ip = *info;
  return ALLNOERROR;
}

int GetCurrentDomain(void) { return (int)dev.global.regDomain; }

int GetSDKVersion(unsigned *version)
{
  static const unsigned sdk = SDK_VERSION;
  return copy(version, &sdk, sizeof sdk);
}

int GetWiFiMac(uint64_t *mac)
{
  unsigned char bytes[6];
  if (!mac) return ERROR_PARAMETER;
  parse_mac(dev.info.WiFiAddress, bytes);
  *mac = mac_number(bytes);
  return ALLNOERROR;
}

int GetCurrentStatus(CF10G_STATUS *status)
{
  const PROFILE *p = dev.active >= 0 ? &dev.profile[dev.active] : NULL;
  const ACCESS_POINT *ap = NULL;
  if (!status) return ERROR_PARAMETER;
  memset(status, 0, sizeof *status);
  read_world();
  parse_mac(dev.info.WiFiAddress, status->client_MAC);
  memcpy(status->client_IP, &dev.ip.IPAddr, 4);
  status->driverVersion = SDK_VERSION;
  status->cardState = dev.wifi_power ? CARDSTATE_NOT_ASSOCIATED : CARDSTATE_NOT_INSERTED;
  if (!p) return ALLNOERROR;
  memcpy(status->configName, p->c.configName, sizeof p->c.configName);
  memcpy(status->clientName, p->c.clientName, sizeof p->c.clientName);
  status->eapType = p->c.eapType;
  status->bitRate = p->c.bitRate;
  status->txPower = p->c.txPower;
  for (int i = 0; i < world_aps; i++)
    if (!strcmp(world_ap[i].ssid, p->c.SSID) && (!ap || world_ap[i].rssi > ap->rssi)) ap = &world_ap[i];
  if (dev.wifi_power && dev.global.radioState && ap) {
    status->cardState = CARDSTATE_ASSOCIATED;
    memcpy(status->AP_MAC, ap->mac, 6);
    strcpy(status->APName, ap->ssid);
    status->channel = (unsigned)ap->channel;
    status->rssi = ap->rssi;
  }
  return ALLNOERROR;
}

int RadioDisable(void) { dev.global.radioState = 0; return ALLNOERROR; }
int RadioEnable(void) { dev.global.radioState = 1; return ALLNOERROR; }

int ScanWiFiBSSID(void)
{
  static const unsigned char rates[8] = { 2, 4, 11, 22, 12, 18, 24, 36 };
  if (!dev.wifi_power || !dev.global.radioState) return ALLERROR;
  read_world();
  memset(live.scan, 0, sizeof live.scan);
  for (int i = 0; i < world_aps; i++) {
    BSSIDINFO *b = &live.scan[i];
    int ch = world_ap[i].channel;
    memcpy(b->macAddress, world_ap[i].mac, 6);
    strncpy(b->ssid, world_ap[i].ssid, sizeof b->ssid);
    b->rssi = world_ap[i].rssi;
    b->networkTypeInUse = 1;
    b->infrastructureMode = 1;
    b->configFreq = 1000 * (ch == 14 ? 2484 : ch < 14 ? 2407 + 5 * ch : 5000 + 5 * ch);
    memcpy(b->supportedRates, rates, 8);
  }
  live.scanned = world_aps;
  return ALLNOERROR;
}

int GetWiFiBSSIDList(unsigned char *buffer)
{
  unsigned count = (unsigned)live.scanned;
  if (!buffer) return ERROR_PARAMETER;
  memcpy(buffer, &count, sizeof count);
  memcpy(buffer + sizeof count, live.scan, count * sizeof(BSSIDINFO));
  return ALLNOERROR;
}

static int find_config(const char *name)
{
  for (int i = 0; name && *name && i < dev.profiles; i++)
    if (!strncmp(dev.profile[i].c.configName, name, sizeof dev.profile[i].c.configName)) return i;
  return -1;
}

static PROFILE *profile_of(const char *name)
{
  int i = find_config(name);
  return i < 0 ? NULL : &dev.profile[i];
}

/* A profile's name must be there, end within its field and be no other profile's */
static int name_ok(const SDCConfig *c, int self)
{
  int other = find_config(c->configName);
  return c->configName[0] && strnlen(c->configName, sizeof c->configName) < sizeof c->configName &&
         (other < 0 || other == self);
}

int ActivateConfig(const char *name)
{
  int i = find_config(name);
  if (i < 0) return ERROR_PARAMETER;
  dev.active = i;
  return ALLNOERROR;
}

int GetCurrentConfig(int *number, char *name)
{
  if (!number || !name) return ERROR_PARAMETER;
  if (dev.active < 0) return ALLERROR;
  *number = dev.active;
  strcpy(name, dev.profile[dev.active].c.configName);
  return ALLNOERROR;
}

int GetNumConfigs(int *number) { return get_int(number, dev.profiles); }

int AddConfig(const SDCConfig *cfg)
{
  if (!cfg || !name_ok(cfg, -1)) return ERROR_PARAMETER;
  if (dev.profiles == MAX_CONFIGS) return ERROR_NOSPACE;
  memset(&dev.profile[dev.profiles], 0, sizeof(PROFILE));
  dev.profile[dev.profiles++].c = *cfg;
  return ALLNOERROR;
}

int DeleteConfig(const char *name)
{
  int i = find_config(name);
  if (i < 0) return ERROR_PARAMETER;
  memmove(&dev.profile[i], &dev.profile[i + 1], (size_t)(--dev.profiles - i) * sizeof(PROFILE));
  if (dev.active == i) dev.active = -1;
  else if (dev.active > i) dev.active--;
  return ALLNOERROR;
}

int SetDefaultConfigValues(SDCConfig *cfg)
{
  char name[sizeof cfg->configName];
  if (!cfg) return ERROR_PARAMETER;
  memcpy(name, cfg->configName, sizeof name);
  memset(cfg, 0, sizeof *cfg);
  memcpy(cfg->configName, name, sizeof name);
  cfg->txPower = 50;   /* TXPOWER_50 */
  cfg->powerSave = 2;  /* POWERSAVE_FAST */
  cfg->radioMode = 1;  /* RADIOMODE_BG */
  return ALLNOERROR;
}

int CreateConfig(SDCConfig *cfg)
{
  SDCConfig made;
  int r;
  if (!cfg) return ERROR_PARAMETER;
  made = *cfg;
  SetDefaultConfigValues(&made);
  if ((r = AddConfig(&made)) == ALLNOERROR) *cfg = made;
  return r;
}

int GetConfig(const char *name, SDCConfig *cfg)
{
  int i = find_config(name);
  if (i < 0 || !cfg) return ERROR_PARAMETER;
  *cfg = dev.profile[i].c;
  return ALLNOERROR;
}

int ModifyConfig(const char *name, const SDCConfig *cfg)
{
  int i = find_config(name);
  if (i < 0 || !cfg || !name_ok(cfg, i)) return ERROR_PARAMETER;
  dev.profile[i].c = *cfg;
  if (dev.active == i) dev.active = -1;
  return ALLNOERROR;
}

int GetAllConfigs(SDCConfig *cfg, int *number)
{
  if (!number) return ERROR_PARAMETER;
  if (*number < dev.profiles) {
    *number = dev.profiles;
    return ERROR_NOSPACE;
  }
  if (!cfg && dev.profiles) return ERROR_PARAMETER;
  for (int i = 0; i < dev.profiles; i++) cfg[i] = dev.profile[i].c;
  *number = dev.profiles;
  return ALLNOERROR;
}

int SetAllConfigs(int number, const SDCConfig *cfg)
{
  if (number < 0 || (number && !cfg)) return ERROR_PARAMETER;
  if (number > MAX_CONFIGS) return ERROR_NOSPACE;
  for (int i = 0; i < number; i++) {
    if (!cfg[i].configName[0] || strnlen(cfg[i].configName, sizeof cfg[i].configName) == sizeof cfg[i].configName)
      return ERROR_PARAMETER;
    for (int j = 0; j < i; j++)
      if (!strcmp(cfg[i].configName, cfg[j].configName)) return ERROR_PARAMETER;
  }
  memset(dev.profile, 0, sizeof dev.profile);
  for (int i = 0; i < number; i++) dev.profile[i].c = cfg[i];
  dev.profiles = number;
  dev.active = -1;
  return ALLNOERROR;
}

int Get3rdPartyConfig(SDC3rdPartyConfig *cfg) { return copy(cfg, &dev.third, sizeof dev.third); }
int Set3rdPartyConfig(const SDC3rdPartyConfig *cfg) { return copy(&dev.third, cfg, sizeof dev.third); }
int GetGlobalSettings(SDCGlobalConfig *cfg) { return copy(cfg, &dev.global, sizeof dev.global); }
int SetGlobalSettings(const SDCGlobalConfig *cfg) { return copy(&dev.global, cfg, sizeof dev.global); }

/* The stand-in keeps every profile in memory: its permanent store is that memory */
int FlushConfigKeys(int number) { return number >= 0 && number < dev.profiles ? ALLNOERROR : ERROR_PARAMETER; }
int FlushAllConfigKeys(void) { return ALLNOERROR; }

/* A settings file: a CONFIG_FILE_INFO, its configs, then the 3rd-party and global settings that are present */
typedef struct { CONFIG_FILE_INFO head; SDC_ALL all; } SETTINGS;

static int write_settings(const char *name, unsigned count, const SDCConfig *cfg, const SDC3rdPartyConfig *third,
                          const SDCGlobalConfig *global)
{
  CONFIG_FILE_INFO head;
  FILE *f;
  if (!name || !*name || count > MAX_CONFIGS || (count && !cfg)) return ERROR_PARAMETER;
  if (!(f = fopen(name, "wb"))) return ALLERROR;
  memset(&head, 0, sizeof head);
  head.numConfigs = count;
  head.globalConfigPresent = global != NULL;
  head.thirdPartyConfigPresent = third != NULL;
  head.sdkVersion = SDK_VERSION;
  fwrite(&head, sizeof head, 1, f);
  fwrite(cfg, sizeof *cfg, count, f);
  if (third) fwrite(third, sizeof *third, 1, f);
  if (global) fwrite(global, sizeof *global, 1, f);
  return fclose(f) ? ALLERROR : ALLNOERROR;
}

static int read_settings(const char *name, SETTINGS *s)
{
  CONFIG_FILE_INFO *h = &s->head;
  FILE *f;
  int ok;
  if (!name || !*name) return ERROR_PARAMETER;
  if (!(f = fopen(name, "rb"))) return ALLERROR;
  memset(s, 0, sizeof *s);
  ok = fread(h, sizeof *h, 1, f) == 1 && h->numConfigs <= MAX_CONFIGS && h->globalConfigPresent <= 1 &&
       h->thirdPartyConfigPresent <= 1 &&
       fread(s->all.configs, sizeof(SDCConfig), h->numConfigs, f) == h->numConfigs &&
       (!h->thirdPartyConfigPresent || fread(&s->all.configThirdParty, sizeof(SDC3rdPartyConfig), 1, f) == 1) &&
       (!h->globalConfigPresent || fread(&s->all.configGlobal, sizeof(SDCGlobalConfig), 1, f) == 1) &&
       fgetc(f) == EOF;
  fclose(f);
  s->all.numConfigs = h->numConfigs;
  return ok ? ALLNOERROR : ERROR_PARAMETER;
}

int GetConfigFileInfo(const char *name, CONFIG_FILE_INFO *info)
{
  SETTINGS s;
  int r = info ? read_settings(name, &s) : ERROR_PARAMETER;
  if (r == ALLNOERROR) *info = s.head;
  return r;
}

int exportSettings_summit(const char *name, const SDC_ALL *all)
{
  if (!all) return ERROR_PARAMETER;
  return write_settings(name, all->numConfigs, all->configs, &all->configThirdParty, &all->configGlobal);
}

int importSettings_summit(const char *name, SDC_ALL *all)
{
  SETTINGS s;
  int r = all ? read_settings(name, &s) : ERROR_PARAMETER;
  if (r == ALLNOERROR) *all = s.all;
  return r;
}

int ExportSettings(const char *name, const SDC_ALL_INTPTR *all)
{
  if (!all) return ERROR_PARAMETER;
  return write_settings(name, all->numConfig, all->configs, all->configThirdParty, all->configGlobal);
}

int ImportSettings(const char *name, SDC_ALL_INTPTR *all)
{
  SETTINGS s;
  int r = all ? read_settings(name, &s) : ERROR_PARAMETER;
  if (r) return r;
  if (all->configs && all->numConfig < s.head.numConfigs) {
    all->numConfig = s.head.numConfigs;
    return ERROR_NOSPACE;
  }
  if (all->configs) memcpy(all->configs, s.all.configs, s.head.numConfigs * sizeof(SDCConfig));
  if (all->configThirdParty && s.head.thirdPartyConfigPresent) *all->configThirdParty = s.all.configThirdParty;
  if (all->configGlobal && s.head.globalConfigPresent) *all->configGlobal = s.all.configGlobal;
  all->numConfig = s.head.numConfigs;
  return ALLNOERROR;
}

/* WEP keys live in the profile's WEPKeys: the transmit key, then four slots of a length and 13 bytes */
static int wep_ok(int index, int length) { return index >= 1 && index <= 4 && (length == 0 || length == 5 || length == 13); }

static void wep_put(CRYPT *keys, int index, int length, const unsigned char *key)
{
  unsigned char *slot = keys->buffer + 1 + (index - 1) * 14;
  memset(slot, 0, 14);
  slot[0] = (unsigned char)length;
  if (length) memcpy(slot + 1, key, (size_t)length);
  keys->size = 57;
}

static void wep_get(const CRYPT *keys, int index, int *length, unsigned char *key)
{
  const unsigned char *slot = keys->buffer + 1 + (index - 1) * 14;
  *length = slot[0] > 13 ? 13 : slot[0];
  memcpy(key, slot + 1, (size_t)*length);
}

int GetWEPKey(const char *cfg, int index, int *length, unsigned char *key, int *txKey)
{
  PROFILE *p = profile_of(cfg);
  if (!p || !wep_ok(index, 0) || !length || !key || !txKey) return ERROR_PARAMETER;
  wep_get(&p->c.WEPKeys, index, length, key);
  *txKey = p->c.WEPKeys.buffer[0];
  return ALLNOERROR;
}

int SetWEPKey(const char *cfg, int index, int length, const unsigned char *key, int txKey)
{
  PROFILE *p = profile_of(cfg);
  if (!p || !wep_ok(index, length) || !wep_ok(txKey, 0) || (length && !key)) return ERROR_PARAMETER;
  wep_put(&p->c.WEPKeys, index, length, key);
  p->c.WEPKeys.buffer[0] = (unsigned char)txKey;
  return ALLNOERROR;
}

int GetMultipleWEPKeys(const char *cfg, int *txKey, int *length1, unsigned char *key1, int *length2,
                       unsigned char *key2, int *length3, unsigned char *key3, int *length4, unsigned char *key4)
{
  PROFILE *p = profile_of(cfg);
  int *length[4] = { length1, length2, length3, length4 };
  unsigned char *key[4] = { key1, key2, key3, key4 };
  if (!p || !txKey) return ERROR_PARAMETER;
  for (int i = 0; i < 4; i++)
    if (!length[i] || !key[i]) return ERROR_PARAMETER;
  for (int i = 0; i < 4; i++) wep_get(&p->c.WEPKeys, i + 1, length[i], key[i]);
  *txKey = p->c.WEPKeys.buffer[0];
  return ALLNOERROR;
}

int SetMultipleWEPKeys(const char *cfg, int txKey, int length1, const unsigned char *key1, int length2,
                       const unsigned char *key2, int length3, const unsigned char *key3, int length4,
                       const unsigned char *key4)
{
  PROFILE *p = profile_of(cfg);
  int length[4] = { length1, length2, length3, length4 };
  const unsigned char *key[4] = { key1, key2, key3, key4 };
  if (!p || !wep_ok(txKey, 0)) return ERROR_PARAMETER;
  for (int i = 0; i < 4; i++)
    if (!wep_ok(i + 1, length[i]) || (length[i] && !key[i])) return ERROR_PARAMETER;
  for (int i = 0; i < 4; i++) wep_put(&p->c.WEPKeys, i + 1, length[i], key[i]);
  p->c.WEPKeys.buffer[0] = (unsigned char)txKey;
  return ALLNOERROR;
}

static void crypt_put(CRYPT *c, const char *text)
{
  memset(c, 0, sizeof *c);
  c->size = (unsigned)strlen(text) + 1;
  memcpy(c->buffer, text, c->size);
}

static void crypt_get(const CRYPT *c, char *text)
{
  size_t n = strnlen((const char *)c->buffer, sizeof c->buffer - 1);
  memcpy(text, c->buffer, n);
  text[n] = 0;
}

static int psk_ok(const char *psk)
{
  size_t n = strnlen(psk, 65);
  if (n >= 8 && n <= 63) return 1;
  for (size_t i = 0; n == 64 && i < n; i++)
    if (!isxdigit((unsigned char)psk[i])) return 0;
  return n == 64;
}

int GetPSK(const char *cfg, char *psk)
{
  PROFILE *p = profile_of(cfg);
  if (!p || !psk) return ERROR_PARAMETER;
  crypt_get(&p->c.PSK, psk);
  return ALLNOERROR;
}

int SetPSK(const char *cfg, const char *psk)
{
  PROFILE *p = profile_of(cfg);
  if (!p || !psk || !psk_ok(psk)) return ERROR_PARAMETER;
  crypt_put(&p->c.PSK, psk);
  return ALLNOERROR;
}

/* EAP credentials: user and password in the profile's userName and userPwd, the PAC file, PAC password
   and CA cert beside it. kind says which texts a call carries: bit k of need is text k. */
enum { LEAP = 003, EAPFAST = 017, CERT = 023 };

static int set_cred(const char *cfg, int need, const char *user, const char *password, const char *pacFile,
                    const char *pacPassword, const char *caCert, int certLocation)
{
  PROFILE *p = profile_of(cfg);
  const char *text[5] = { user, password, pacFile, pacPassword, caCert };
  if (!p) return ERROR_PARAMETER;
  for (int k = 0; k < 5; k++)
    if (need >> k & 1 && !text[k]) return ERROR_PARAMETER;
  for (int k = 0; k < 5; k++)
    if (need >> k & 1 && strnlen(text[k], 120) == 120) return ERROR_NOSPACE;
  crypt_put(&p->c.userName, user);
  crypt_put(&p->c.userPwd, password);
  for (int k = 2; k < 5; k++)
    if (need >> k & 1) strcpy(p->more[k - 2], text[k]);
  if (need == CERT) p->cert_location = certLocation;
  return ALLNOERROR;
}

static int get_cred(const char *cfg, int need, char *user, char *password, char *pacFile, char *pacPassword,
                    char *caCert, int *certLocation)
{
  PROFILE *p = profile_of(cfg);
  char *text[5] = { user, password, pacFile, pacPassword, caCert };
  if (!p || (need == CERT && !certLocation)) return ERROR_PARAMETER;
  for (int k = 0; k < 5; k++)
    if (need >> k & 1 && !text[k]) return ERROR_PARAMETER;
  crypt_get(&p->c.userName, user);
  crypt_get(&p->c.userPwd, password);
  for (int k = 2; k < 5; k++)
    if (need >> k & 1) strcpy(text[k], p->more[k - 2]);
  if (need == CERT) *certLocation = p->cert_location;
  return ALLNOERROR;
}

int GetLEAPCred(const char *cfg, char *user, char *password)
{
  return get_cred(cfg, LEAP, user, password, NULL, NULL, NULL, NULL);
}

int SetLEAPCred(const char *cfg, const char *user, const char *password)
{
  return set_cred(cfg, LEAP, user, password, NULL, NULL, NULL, 0);
}

int GetEAPFASTCred(const char *cfg, char *user, char *password, char *pacFile, char *pacPassword)
{
  return get_cred(cfg, EAPFAST, user, password, pacFile, pacPassword, NULL, NULL);
}

int SetEAPFASTCred(const char *cfg, const char *user, const char *password, const char *pacFile,
                   const char *pacPassword)
{
  return set_cred(cfg, EAPFAST, user, password, pacFile, pacPassword, NULL, 0);
}

/* PEAP-GTC, PEAP-MSCHAP, EAP-TLS and EAP-TTLS carry the same texts */
#define CERT_CREDENTIALS(Eap) \
  int Get##Eap##Cred(const char *cfg, char *user, char *password, int *certLocation, char *caCert) \
  { \
    return get_cred(cfg, CERT, user, password, NULL, NULL, caCert, certLocation); \
  } \
  int Set##Eap##Cred(const char *cfg, const char *user, const char *password, int certLocation, const char *caCert) \
  { \
    return set_cred(cfg, CERT, user, password, NULL, NULL, caCert, certLocation); \
  }
CERT_CREDENTIALS(PEAPGTC)
CERT_CREDENTIALS(PEAPMSCHAP)
CERT_CREDENTIALS(EAPTLS)
CERT_CREDENTIALS(EAPTTLS)

/* Bluetooth Control Function: device handles are places in the inquiry's list, service handles in the
   services found, both from 1 */
static BT_DEVICE *found_device(int handle)
{
  return handle >= 1 && handle <= live.found ? &live.found_device[handle - 1] : NULL;
}

static SERVICE *service_of(int handle)
{
  return handle >= 1 && handle <= live.services ? &live.service[handle - 1] : NULL;
}

static const BT_DEVICE *in_range(uint64_t mac)
{
  read_world();
  for (int i = 0; i < world_bts; i++)
    if (mac_number(world_bt[i].mac) == mac) return &world_bt[i];
  return NULL;
}

static int paired_index(const unsigned char mac[6])
{
  for (int i = 0; i < dev.paired_count; i++)
    if (dev.paired[i] == mac_number(mac)) return i;
  return -1;
}

static int pair(const unsigned char mac[6])
{
  if (paired_index(mac) >= 0) return ALLNOERROR;
  if (dev.paired_count == 16) return ERROR_NOSPACE;
  dev.paired[dev.paired_count++] = mac_number(mac);
  return ALLNOERROR;
}

int StopBluetooth(void)
{
  live.bt_started = 0;
  for (int i = 0; i < live.services; i++) live.service[i].connected = 0;
  live.browse_service = 0;
  return ALLNOERROR;
}

int SetBTPower(unsigned char state)
{
  int r = set_flag(&dev.bt_power, state);
  if (r == ALLNOERROR && !state) StopBluetooth();
  return r;
}

int GetBTPower(unsigned char *state) { return get_byte(state, dev.bt_power); }

int StartBluetooth(void)
{
  if (!dev.bt_power) return ALLERROR;
  live.bt_started = 1;
  return ALLNOERROR;
}

int StartFindingDevice(void)
{
  if (!live.bt_started) return ALLERROR;
  read_world();
  memcpy(live.found_device, world_bt, sizeof world_bt);
  live.found = world_bts;
  live.next_found = 0;
  return ALLNOERROR;
}

int FindNextBTDevice(int *device)
{
  if (!device) return ERROR_PARAMETER;
  if (live.next_found >= live.found) return ALLERROR;
  *device = ++live.next_found;
  return ALLNOERROR;
}

int FindService(int targetService, int device, int *service)
{
  BT_DEVICE *d = found_device(device);
  if (!d || !service) return ERROR_PARAMETER;
  for (int i = 0; i < live.services; i++)
    if (live.service[i].type == targetService && !memcmp(live.service[i].d.mac, d->mac, 6)) return get_int(service, i + 1);
  if (live.services == 32) return ERROR_NOSPACE;
  live.service[live.services].d = *d;
  live.service[live.services].type = targetService;
  live.service[live.services].connected = 0;
  *service = ++live.services;
  return ALLNOERROR;
}

int GetBTConnStatus(int service, int *status)
{
  SERVICE *s = service_of(service);
  return s ? get_int(status, s->connected) : ERROR_PARAMETER;
}

int SetBTConnStatus(int serviceType, int state, int device, int service)
{
  BT_DEVICE *d = found_device(device);
  SERVICE *s = service_of(service);
  const BT_DEVICE *seen;
  if (!d || !s || s->type != serviceType || memcmp(d->mac, s->d.mac, 6) || !onoff(state)) return ERROR_PARAMETER;
  if (state) {
    if (!live.bt_started || paired_index(d->mac) < 0 || !(seen = in_range(mac_number(d->mac)))) return ALLERROR;
    s->d = *seen;
  } else if (live.browse_service == service)
    live.browse_service = 0;
  s->connected = state;
  return ALLNOERROR;
}

static int join_path(char *path, size_t room, const char *dir, const char *name)
{
  return snprintf(path, room, "%s/%s", dir, name) < (int)room;
}

int StartBrowse(int service, const char *path)
{
  SERVICE *s = service_of(service);
  char dir[sizeof live.browse_dir], entry[sizeof live.browse_dir + 256];
  struct dirent *e;
  struct stat st;
  DIR *d;
  if (!s || !path) return ERROR_PARAMETER;
  if (!s->connected || !s->d.folder[0] || strlen(path) >= sizeof live.browse_path) return ALLERROR;
  if (!join_path(dir, sizeof dir, s->d.folder, path) || !(d = opendir(dir))) return ALLERROR;
  live.entries = live.next_entry = 0;
  while ((e = readdir(d)) && live.entries < 64) {
    ENTRY *x = &live.entry[live.entries];
    if (!strcmp(e->d_name, ".") || !strcmp(e->d_name, "..") || strlen(e->d_name) >= sizeof x->name ||
        !join_path(entry, sizeof entry, dir, e->d_name) || stat(entry, &st))
      continue;
    x->type = S_ISDIR(st.st_mode);
    x->size = x->type ? 0 : (int)st.st_size;
    strcpy(x->name, e->d_name);
    live.entries++;
  }
  closedir(d);
  strcpy(live.browse_dir, dir);
  strcpy(live.browse_path, path);
  live.browse_service = service;
  return ALLNOERROR;
}

int GetNextFile(int service, FTP_FILE_INFO *info)
{
  ENTRY *x = &live.entry[live.next_entry];
  if (!service_of(service) || !info) return ERROR_PARAMETER;
  if (service != live.browse_service || live.next_entry >= live.entries) return ALLERROR;
  memset(info, 0, sizeof *info);
  info->fileType = x->type;
  strcpy(info->filePath, live.browse_path);
  strcpy(info->fileName, x->name);
  info->fileSize = x->size;
  live.next_entry++;
  return ALLNOERROR;
}

static int copy_file(const char *from, const char *to)
{
  FILE *in = fopen(from, "rb"), *out = in ? fopen(to, "wb") : NULL;
  char buffer[4096];
  size_t n;
  int ok = out != NULL;
  while (ok && (n = fread(buffer, 1, sizeof buffer, in)) > 0) ok = fwrite(buffer, 1, n, out) == n;
  if (in) fclose(in);
  if (out && fclose(out)) ok = 0;
  return ok ? ALLNOERROR : ALLERROR;
}

int PutFile(int service, const char *filePath, void *progressBar)
{
  char to[sizeof live.browse_dir + 256];
  const char *slash;
  (void)progressBar;
  if (!service_of(service) || !filePath) return ERROR_PARAMETER;
  if (service != live.browse_service) return ALLERROR;
  slash = strrchr(filePath, '/');
  if (!join_path(to, sizeof to, live.browse_dir, slash ? slash + 1 : filePath)) return ALLERROR;
  return copy_file(filePath, to);
}

int GetFile(int service, const FTP_FILE_INFO *info, void *progressBar)
{
  char from[sizeof live.browse_dir + 256], to[sizeof info->filePath + sizeof info->fileName + 1];
  (void)progressBar;
  if (!service_of(service) || !info) return ERROR_PARAMETER;
  if (service != live.browse_service) return ALLERROR;
  if (!join_path(from, sizeof from, live.browse_dir, info->fileName) ||
      !join_path(to, sizeof to, info->filePath, info->fileName))
    return ALLERROR;
  return copy_file(from, to);
}

int GetDeviceName(int device, char *buffer, int room)
{
  BT_DEVICE *d = found_device(device);
  if (!d || !buffer) return ERROR_PARAMETER;
  if ((int)strlen(d->name) + 1 > room) return ERROR_NOSPACE;
  strcpy(buffer, d->name);
  return ALLNOERROR;
}

int GetServiceType(int service, int *type)
{
  SERVICE *s = service_of(service);
  return s ? get_int(type, s->type) : ERROR_PARAMETER;
}

int GetDeviceAddress(int device, uint64_t *address)
{
  BT_DEVICE *d = found_device(device);
  if (!d || !address) return ERROR_PARAMETER;
  *address = mac_number(d->mac);
  return ALLNOERROR;
}

int StartPairing(int device, const char *pin, int pinLength)
{
  BT_DEVICE *d = found_device(device);
  if (!d || !pin || pinLength <= 0) return ERROR_PARAMETER;
  if ((size_t)pinLength != strlen(d->pin) || memcmp(pin, d->pin, (size_t)pinLength)) return ALLERROR;
  return pair(d->mac);
}

int StartUnpairing(int device)
{
  BT_DEVICE *d = found_device(device);
  int i = d ? paired_index(d->mac) : -1;
  if (!d) return ERROR_PARAMETER;
  if (i >= 0) dev.paired[i] = dev.paired[--dev.paired_count];
  return ALLNOERROR;
}

int ConnectByMacAddr(uint64_t mac, int targetService, const char *pin, int sppComPort, int *device, int *service)
{
  const BT_DEVICE *seen;
  int r, i = 0;
  (void)sppComPort;
  if (!pin || !device || !service) return ERROR_PARAMETER;
  if (!live.bt_started || !(seen = in_range(mac)) || strcmp(seen->pin, pin)) return ALLERROR;
  while (i < live.found && mac_number(live.found_device[i].mac) != mac) i++;
  if (i == 16) return ERROR_NOSPACE;
  if (i == live.found) live.found_device[live.found++] = *seen;
  if ((r = pair(seen->mac)) || (r = FindService(targetService, i + 1, service))) return r;
  *device = i + 1;
  return SetBTConnStatus(targetService, 1, *device, *service);
}

/* G-Sensor Function */
int GetGSensorPower(int *state) { return get_int(state, dev.gs_power); }
int SetGSensorPower(int state) { return set_flag(&dev.gs_power, state); }
int GetGSensorRotate(int *state) { return get_int(state, dev.gs_rotate); }
int SetGSensorRotate(int state) { return set_flag(&dev.gs_rotate, state); }

int GetGSensorRotateMode(int *state, unsigned char mode)
{
  return mode > 3 ? ERROR_PARAMETER : get_int(state, dev.gs_mode[mode]);
}

int SetGSensorRotateMode(int state, unsigned char mode)
{
  return mode > 3 ? ERROR_PARAMETER : set_flag(&dev.gs_mode[mode], state);
}

int GetGSensorAutoSuspend(int *state) { return get_int(state, dev.gs_suspend); }
int SetGSensorAutoSuspend(int state) { return set_flag(&dev.gs_suspend, state); }
int GetGSensorFreeFall(int *state) { return get_int(state, dev.gs_freefall); }
int SetGSensorFreeFall(int state) { return set_flag(&dev.gs_freefall, state); }

int GetGSensorData(float *xyz)
{
  if (!xyz) return ERROR_PARAMETER;
  if (!dev.gs_power) return ALLERROR;
  read_world();
  xyz[0] = world_accel[0] - dev.gs_offset[0];
  xyz[1] = world_accel[1] - dev.gs_offset[1];
  xyz[2] = world_accel[2];
  return ALLNOERROR;
}

int CalibrateGSensor(void)
{
  if (!dev.gs_power) return ALLERROR;
  read_world();
  dev.gs_offset[0] = world_accel[0];
  dev.gs_offset[1] = world_accel[1];
  return ALLNOERROR;
}

/* LED Light Function */
int SetLEDLight(int color, int state)
{
  if (color < 0 || color > 2 || !onoff(state)) return ERROR_PARAMETER;
  fprintf(stderr, "SystemCE: LED %d %s\n", color, state ? "on" : "off");
  return ALLNOERROR;
}

/* ABK settings Function */
int GetButtonAssignment(int button, int *keyCode, char *program)
{
  if (button < 0 || button > 31 || !keyCode || !program) return ERROR_PARAMETER;
  *keyCode = dev.button_code[button];
  strcpy(program, dev.button_program[button]);
  return ALLNOERROR;
}

int SetButtonAssignment(int button, int keyCode, const char *program)
{
  int r = button < 0 || button > 31 ? ERROR_PARAMETER : put_text(dev.button_program[button], 260, program, 1);
  if (r == ALLNOERROR) dev.button_code[button] = keyCode;
  return r;
}

int GetButtonSettings(int keyCID, int keyMode, int *keyFlag, int *keyCode, int *keyModifier, int *keyLock, char *keyExt)
{
  KEY_SETTING *k;
  if (keyCID < 0 || keyCID > 31 || keyMode < 0 || keyMode > 3 || !keyFlag || !keyCode || !keyModifier || !keyLock ||
      !keyExt)
    return ERROR_PARAMETER;
  k = &dev.key[keyCID][keyMode];
  *keyFlag = k->flag;
  *keyCode = k->code;
  *keyModifier = k->modifier;
  *keyLock = k->lock;
  strcpy(keyExt, k->ext);
  return ALLNOERROR;
}

int SetButtonSettings(int keyCID, int keyMode, int keyFlag, int keyCode, int keyModifier, int keyLock, const char *keyExt)
{
  KEY_SETTING k = { keyFlag, keyCode, keyModifier, keyLock, "" };
  int r = keyCID < 0 || keyCID > 31 || keyMode < 0 || keyMode > 3 ? ERROR_PARAMETER : put_text(k.ext, 32, keyExt, 1);
  if (r == ALLNOERROR) dev.key[keyCID][keyMode] = k;
  return r;
}
