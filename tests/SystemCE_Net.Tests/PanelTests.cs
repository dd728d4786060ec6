/*
 * Tests the panel and input calls: backlight and keylight levels, touch lock, vibrator, keypad
 * modes and their LEDs, buttons and the G-sensor. There is no constructor, so state carries over
 * between tests, and each test sets what it later reads. Backlight levels range from 1 up to 10,
 * with Max giving 10, Min 1 and Default 5. Source index 1 is the AC level in BKLCTL, and index 2
 * is refused. The G-sensor reads its acceleration from the accel line of the world.
 */
using DataType;
using SystemAPI;
using Xunit;
using static SystemCE_Net.Tests.Device;

namespace SystemCE_Net.Tests
{
  public class PanelTests
  {
    [Fact]
    public void BacklightLevelsAreTheControlBlocksLevels()
    {
      var ctl = new DataStruct.BKLCTL { batttimeout = 15, lightlevel = 2, actimeout = 120, aclightlevel = 9, usebattery = 1 };
      Assert.Equal(0, Function.SetBacklightCTL(ref ctl));
      Assert.Equal(0, Function.SetBacklightLV(1, 7));
      var read = new DataStruct.BKLCTL();
      Assert.Equal(0, Function.GetBacklightCTL(ref read));
      // SetBacklightLV on source 1 replaced the aclightlevel of 9 set through the control block
      // with 7, so both calls change the same stored level.
      Assert.Equal((15u, 2u, 120u, 7u), (read.batttimeout, read.lightlevel, read.actimeout, read.aclightlevel));

      byte level = 0;
      Function.SetBacklightMax();
      Function.GetBacklightLV(0, ref level);
      // After Max the level is read from source 0, after Min from source 1 and after Default from
      // source 0: 10, 1 and 5.
      Assert.Equal(10, level);
      Function.SetBacklightMin();
      Function.GetBacklightLV(1, ref level);
      Assert.Equal(1, level);
      Function.SetBacklightDefault();
      Function.GetBacklightLV(0, ref level);
      Assert.Equal(5, level);

      Assert.Equal(0, Function.SetBacklightST(0));
      byte state = 1;
      Function.GetBacklightST(ref state);
      Assert.Equal(0, state);
    }

    [Fact]
    public void BacklightRefusesLevelsAndSourcesOutOfRange()
    {
      // Level 4 is set first, so the refusals below can be seen to leave it.
      Function.SetBacklightLV(0, 4);
      // Refused with ERROR_PARAMETER: level 11 is over the maximum of 10, source 2 is unknown, and
      // a control block with lightlevel 12 is refused as a whole.
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetBacklightLV(0, 11));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetBacklightLV(2, 4));
      var ctl = new DataStruct.BKLCTL { lightlevel = 12, aclightlevel = 5 };
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetBacklightCTL(ref ctl));
      byte level = 0;
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.GetBacklightLV(2, ref level));
      Function.GetBacklightLV(0, ref level);
      Assert.Equal(4, level);
    }

    [Fact]
    public void KeylightKeepsItsOwnLevelsPerSource()
    {
      // The backlight's AC level 6 is read at the end, showing that keylight levels are kept apart
      // from it.
      Function.SetBacklightLV(1, 6);
      Assert.Equal(0, Function.SetKeylightST(1));
      Assert.Equal(0, Function.SetKeylightLV(1, 8));
      Assert.Equal(0, Function.SetKeylightLV(0, 2));
      // Keylight levels share the backlight's upper bound: 11 is refused.
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetKeylightLV(0, 11));
      byte on = 0, ac = 0, battery = 0, backlight = 0;
      Function.GetKeylightST(ref on);
      Function.GetKeylightLV(1, ref ac);
      Function.GetKeylightLV(0, ref battery);
      Function.GetBacklightLV(1, ref backlight);
      Assert.Equal(new byte[] { 1, 8, 2, 6 }, new[] { on, ac, battery, backlight });
    }

    [Fact]
    public void TouchLockAndVibratorSwitch()
    {
      Assert.Equal(0, Function.SetTchLock(1));
      Assert.Equal(0, Function.SetVibratorPower(1));
      // The vibrator accepts 0 or 1; 2 is refused.
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetVibratorPower(2));
      byte locked = 0, vibrator = 0;
      Function.GetTchLock(ref locked);
      Function.GetVibratorPower(ref vibrator);
      Assert.Equal((1, 1), (locked, vibrator));
    }

    [Fact]
    public void KeypadModesShowOnTheirLeds()
    {
      byte layout = 0;
      Assert.Equal(0, Function.GetKeypadType(ref layout));
      Assert.NotEqual(0, layout);
      uint sensitivity = 0;
      Function.SetKeypadSensitivity(7);
      Function.GetKeypadSensitivity(ref sensitivity);
      Assert.Equal(7u, sensitivity);

      byte alpha = 0, shift = 0, function = 0;
      // Alpha, shift and function are all turned on and all three LEDs read 1. SetNumeric then
      // turns alpha off.
      Function.SetAlpha();
      Function.SetShift(1);
      Function.SetFunction(1);
      Function.GetAlphaLedState(ref alpha);
      Function.GetShiftLedState(ref shift);
      Function.GetFunctionLedState(ref function);
      Assert.Equal((1, 1, 1), (alpha, shift, function));
      Function.SetNumeric();
      Function.GetAlphaLedState(ref alpha);
      Assert.Equal(0, alpha);
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetShift(2));

      Function.SetAlpha();
      // Alpha is set again first, so the reset can be seen to clear all three.
      Assert.Equal(0, Function.ResetKeyState());
      Function.GetAlphaLedState(ref alpha);
      Function.GetShiftLedState(ref shift);
      Function.GetFunctionLedState(ref function);
      Assert.Equal((0, 0, 0), (alpha, shift, function));
    }

    [Fact]
    public void LedsZeroToTwoSwitch()
    {
      // LEDs 0 to 2 switch with states 0 or 1; LED 3 and state 2 are refused.
      Assert.Equal(0, Function.SetLEDLight(2, 1));
      Assert.Equal(0, Function.SetLEDLight(0, 0));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetLEDLight(3, 1));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetLEDLight(1, 2));
    }

    [Fact]
    public void ButtonsGiveBackKeyCodesProgramsAndSettings()
    {
      int code = -1, flag = 0, modifier = 0, keyLock = 0;
      var program = new char[260];
      // An unassigned button 30 gives code 0 and an empty program. Split('\0')[0] keeps the text
      // before the first NUL.
      Assert.Equal(0, Function.GetButtonAssignment(30, ref code, program));
      Assert.Equal((0, ""), (code, new string(program).Split('\0')[0]));

      Assert.Equal(0, Function.SetButtonAssignment(3, 0x70, "calc.exe\0".ToCharArray()));
      Assert.Equal(0, Function.GetButtonAssignment(3, ref code, program));
      Assert.Equal((0x70, "calc.exe"), (code, new string(program).Split('\0')[0]));

      // Arguments are button 4, setting index 2, flag 1, code 0x41, modifier 2, key lock 1 and the
      // extra text.
      Assert.Equal(0, Function.SetButtonSettings(4, 2, 1, 0x41, 2, 1, "scan\0".ToCharArray()));
      var ext = new char[32];
      Assert.Equal(0, Function.GetButtonSettings(4, 2, ref flag, ref code, ref modifier, ref keyLock, ext));
      Assert.Equal((1, 0x41, 2, 1, "scan"), (flag, code, modifier, keyLock, new string(ext).Split('\0')[0]));
      // Index 1 of the same button still reads empty, so settings are kept per index.
      Function.GetButtonSettings(4, 1, ref flag, ref code, ref modifier, ref keyLock, ext);
      Assert.Equal((0, ""), (code, new string(ext).Split('\0')[0]));

      // Button 32 and setting index 4 are refused. 32 characters plus the NUL, 33 in all, are
      // refused with ERROR_NOSPACE.
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetButtonAssignment(32, 1, "x\0".ToCharArray()));
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetButtonSettings(4, 4, 1, 1, 0, 0, "\0".ToCharArray()));
      Assert.Equal(DataStruct.ERROR_NOSPACE, Function.SetButtonSettings(4, 2, 1, 1, 0, 0, (new string('e', 32) + "\0").ToCharArray()));
    }

    [Fact]
    public void GSensorSettingsRoundTrip()
    {
      Function.SetGSensorPower(1);
      Function.SetGSensorRotate(1);
      Function.SetGSensorAutoSuspend(1);
      Function.SetGSensorFreeFall(0);
      // The first argument is the value and the second the index, as the getters below read index
      // 2 and 3. Value 4 is refused.
      Function.SetGSensorRotateMode(1, 2);
      Function.SetGSensorRotateMode(0, 3);
      Assert.Equal(DataStruct.ERROR_PARAMETER, Function.SetGSensorRotateMode(1, 4));
      // fall and mode3 start at 1, so reading 0 shows the calls wrote them.
      int power = 0, rotate = 0, suspend = 0, fall = 1, mode2 = 0, mode3 = 1;
      Function.GetGSensorPower(ref power);
      Function.GetGSensorRotate(ref rotate);
      Function.GetGSensorAutoSuspend(ref suspend);
      Function.GetGSensorFreeFall(ref fall);
      Function.GetGSensorRotateMode(ref mode2, 2);
      Function.GetGSensorRotateMode(ref mode3, 3);
      Assert.Equal(new[] { 1, 1, 1, 0, 1, 0 }, new[] { power, rotate, suspend, fall, mode2, mode3 });
    }

    [Fact]
    public void GSensorReadsTheWorldLessItsCalibration()
    {
      World("accel 0.25 -0.5 9.75\n");
      var xyz = new float[3];
      Function.SetGSensorPower(0);
      // With the sensor off, reading and calibrating both fail with ALLERROR.
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.GetGSensorData(xyz));
      Assert.Equal(DataStruct.ALLERROR, (uint)Function.CalibrateGSensor());
      Function.SetGSensorPower(1);
      Assert.Equal(0, Function.CalibrateGSensor());
      World("accel 1.25 0.5 9.5\n");
      Assert.Equal(0, Function.GetGSensorData(xyz));
      // The calibration was taken at 0.25, -0.5, 9.75 and is taken off x and y only. So 1.25 -
      // 0.25 = 1 and 0.5 + 0.5 = 1, while z reads 9.5 as given.
      Assert.Equal(new[] { 1f, 1f, 9.5f }, xyz);
    }
  }
}
