/*
 * The jobs of both programs that send commands: each row puts its input into the form's
 * controls, raises their events, and checks the frames the driver wrote.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using Code = SolreraMotor_USB.Code;
using LedState = SolreraMotor_USB.LedState;
using PIDParamType = SolreraMotor_USB.PIDParamType;
using PlaybackOption = SolreraMotor_USB.PlaybackOption;

public class JobTests : Programs
{

    /// <summary>
    /// Packs one test row in the order SendsItsCommand takes it: program, a label that also serves
    /// as the failure message, semicolon-separated steps for Bench.Do, and the flat list of values
    /// the written frames must carry. When a single object[] is passed, as Register's result is, C#
    /// hands that array over as frames itself. Several loose values are gathered into a new array
    /// instead. Either way, frames is one flat sequence rather than a list of frames.
    /// </summary>
    static object[] Job(string program, string job, string steps, params object[] frames)
    {
        return new object[] { program, job, steps, frames };
    }

    /// <summary>
    /// Builds the flat values of one register write: the WriteRegister code, the register byte,
    /// then the value boxed with the type the caller gave it, so 50u is expected as a uint and 1.5f
    /// as a float.
    /// </summary>
    static object[] Register(byte register, object value)
    {
        return new[] { Code.WriteRegister, register, value };
    }

    /// <summary>
    /// PID gains go through the register write, at 0x80 plus the numeric value of the gain type.
    /// </summary>
    static object[] Gain(PIDParamType type, float value)
    {
        return Register((byte)(0x80 + (byte)type), value);
    }

    /// <summary>
    /// Yields each job once per program, so every row runs against both RaldaVo and Inspection. The
    /// only per-program differences are the three values worked out at the top of each pass.
    /// </summary>
    public static IEnumerable<object[]> BothPrograms()
    {
        foreach (string p in new[] { RaldaVo, Inspection })
        {
            // FenlaRix1Inspection reads the status after enabling and disabling, lights the LED
            // only while touched, and prepares playback with the option of its up-down.
            object[] status = p == Inspection ? new object[] { Code.ReadStatus } : new object[0];
            LedState led = p == Inspection ? LedState.touchOn : LedState.OnSolid;
            PlaybackOption option = p == Inspection ? PlaybackOption.Ignore : PlaybackOption.startFromCurrent;

            yield return Job(p, "enable", "EnableButton", new object[] { Code.Enable }.Concat(status).ToArray());
            yield return Job(p, "disable", "DisableButton", new object[] { Code.Disable }.Concat(status).ToArray());
            // Steps run left to right, so the text box already holds 60 when the button's event is
            // raised.
            yield return Job(p, "speed", "SpeedTextBox=60;SpeedButton", Register(0x1E, 60 * Rpm));
            yield return Job(p, "run forward", "RunForwardButton", Code.RunForward);
            yield return Job(p, "run reverse", "RunReverseButton", Code.RunReverse);
            yield return Job(p, "move to position", "PositionTextBox=90;MoveToPositionButton", Code.MoveToPosition, 90 * Deg);
            // Both distance rows type the same 30; only the button chosen decides the sign, +30 *
            // Deg for P and -30 * Deg for N.
            yield return Job(p, "move by distance (+)", "DistanceTextBox=30;MoveByDistanceP", Code.MoveByDistance, 30 * Deg);
            yield return Job(p, "move by distance (-)", "DistanceTextBox=30;MoveByDistanceN", Code.MoveByDistance, -30 * Deg);
            yield return Job(p, "stop", "StopButton", Code.Stop);
            yield return Job(p, "free", "FreeButton", Code.Free);
            yield return Job(p, "reboot", "rebootButton", Code.Reboot);
            // Inspection is expected to send an off frame before the green one, so for it two Led
            // frames are chained. RaldaVo expects only the green frame, with OnSolid as its state.
            yield return Job(p, "LED colours", "GreenButton=on", (p == Inspection
                ? new object[] { Code.Led, LedState.off, (byte)0, (byte)0, (byte)0 } : new object[0])
                .Concat(new object[] { Code.Led, led, (byte)0, (byte)255, (byte)0 }).ToArray());
            // The slot chosen on the up-down, 3, is expected in the erase frame as a ushort.
            yield return Job(p, "motion slot and erase motion", "motionUpDown=3;eraseMotionButton", Code.EraseMotion, (ushort)3);
            yield return Job(p, "erase all motions", "eraseAllMotionButton", Code.EraseAllMotion);
            // No slot step precedes this row, so slot 0 and a zero uint are expected.
            yield return Job(p, "teaching prepare", "prepareTeachingButton", Code.PrepareTeaching, (ushort)0, 0u);
            yield return Job(p, "teaching start", "teachingStartButton", Code.StartTeaching);
            yield return Job(p, "teaching stop", "stopTeachingButton", Code.StopTeaching);
            yield return Job(p, "teaching interval", "TeachingIntervalTextBox=50;TeachingIntervalSetButton", Register(0x20, 50u));
            // With no earlier steps, prepare is expected to carry slot 0, a count of 1 and the
            // program's own option.
            yield return Job(p, "playback prepare", "preparePlaybackButton", Code.PreparePlayback, (ushort)0, 1u, option);
            yield return Job(p, "playback start", "startPlaybackButton", Code.StartPlayback);
            yield return Job(p, "playback stop", "stopPlaybackButton", Code.StopPlayback);
            yield return Job(p, "playback interval", "PlaybackIntervalTextBox=20;PlaybackIntervalSetButton", Register(0x21, 20u));
            // One click is expected to send three frames in this order: Enable, the 20 written to
            // the interval register, then the combined prepare-and-start with the same slot, count
            // and option as a plain prepare.
            yield return Job(p, "one-click playback", "PlaybackIntervalTextBox=20;playback1_startButton",
                new object[] { Code.Enable }.Concat(Register(0x21, 20u))
                .Concat(new object[] { Code.PrepareAndStartPlayback, (ushort)0, 1u, option }).ToArray());
            yield return Job(p, "erase all tasksets", "eraseAllTasksetsButton", Code.EraseAllTasksets);
            yield return Job(p, "speed D", "SpeedDTextBox=0.02;SpeedDButton", Gain(PIDParamType.speedD, 0.02f));
            // 12 is an int literal; Gain's float parameter turns it into 12f.
            yield return Job(p, "position P", "PositionPTextBox=12;PositionPButtton", Gain(PIDParamType.positionP, 12));
            yield return Job(p, "position I", "PositionITextBox=0.2;positionIButton", Gain(PIDParamType.positionI, 0.2f));
            yield return Job(p, "position D", "PositionDTextBox=0.03;PositionDButton", Gain(PIDParamType.positionD, 0.03f));
            yield return Job(p, "save all registers", "button1", Code.SaveAllRegisters);
            // The three expected writes differ only in the 0x80 bit: it is present after the
            // second step and gone again after the third, which repeats the second.
            yield return Job(p, "interface mask", "checkedListInterfaceBox=1,3,3",
                Register(0x23, 0x08u).Concat(Register(0x23, 0x88u)).Concat(Register(0x23, 0x08u)).ToArray());
        }
    }

    /// <summary>
    /// Jobs that exist only in Inspection, so these rows are never run against RaldaVo.
    /// </summary>
    public static IEnumerable<object[]> InspectionOnly()
    {
        string p = Inspection;
        yield return Job(p, "speed P", "SpeedPTextBox=0.6;SpeedPButton", Gain(PIDParamType.speedP, 0.6f));
        yield return Job(p, "speed I", "SpeedITextBox=0.05;SpeedIButton", Gain(PIDParamType.speedI, 0.05f));
        yield return Job(p, "save all registers (Settings)", "SaveAllRegistersButton2", Code.SaveAllRegisters);
        // The count and option set before prepare are expected in its frame: 3 and
        // startFromCurrent, in place of the 1 and Ignore that Inspection sends by default. Both
        // settings must therefore persist until prepare is pressed.
        yield return Job(p, "repeating count and playback option",
            "RepeatingTextBox=3;RepeatingButton;PlaybackOptionUpDown=1;preparePlaybackButton",
            Code.PreparePlayback, (ushort)0, 3u, PlaybackOption.startFromCurrent);
        yield return Job(p, "low-pass filter current", "LPFCurrentTextBox=0.5;LPFCurrentButton", Gain(PIDParamType.lowPassCurrent, 0.5f));
        yield return Job(p, "low-pass filter velocity", "LPFVelocityTextBox=0.4;LPFVelocityButton", Gain(PIDParamType.lowPassVelocity, 0.4f));
        yield return Job(p, "low-pass filter position", "LPFPositionTextBox=0.9;LPFPositionButton", Gain(PIDParamType.lowPassPosition, 0.9f));
        yield return Job(p, "read PID params", "ReadPIDParamsButton", Code.ReadPIDParams);
        yield return Job(p, "I threshold", "PosIThresholdTextBox=0.1;PositionIThresholdButton", Gain(PIDParamType.positionIThreshold, 0.1f));
        yield return Job(p, "PID table select", "tableIndexUpDown=2;PIDTableSelectButton", Register(0x28, 2u));
        // The table index is expected here as a byte, while table select writes it to a register
        // as a uint.
        yield return Job(p, "PID table read", "tableIndexUpDown=4;ReadPIDTableButton", Code.ReadPIDTable, (byte)4);
        yield return Job(p, "PID table save", "SaveButton", Code.SavePIDTable);
        yield return Job(p, "limit current", "LimitCurrentTextBox=1.5;LimitCurrentButton", Register(0x12, 1.5f));
        yield return Job(p, "max torque", "MaxTorqueTextBox=0.3;MaxTorqueButton", Register(0x10, 0.3f));
        yield return Job(p, "reset registers", "ResetAllRegistersButton", Code.ResetAllRegisters);
        yield return Job(p, "enter DFU", "EnterDFUButton", Code.EnterDFU);
        yield return Job(p, "preset position", "PresetPositionTextBox=45;PresetPositionButton", Code.PresetPosition, 45 * Deg);
        yield return Job(p, "UART baud rate", "UARTBaudRateUpDown=2;SetUARTBaudRateButton", Register(0x26, 2u));
        // The two steps on the list box are expected to write 1 and then 0 to the same register.
        yield return Job(p, "safety settings", "SafetySettingsListBox=0,0", Register(0x24, 1u).Concat(Register(0x24, 0u)).ToArray());
        yield return Job(p, "I2C address", "I2CAddressTextBox=32;SetI2CAddressButton", Register(0x25, 32u));
        // Each pair names the button to press and the model text its MotorModel frame is expected
        // to carry; the text also labels the row.
        foreach (string[] model in new[] {
            new[] { "SetKM1Button", "KM1" }, new[] { "SetM6829Button", "M6829" }, new[] { "SetM4625Button", "M4625" },
            new[] { "SetM4021Button", "M4021" }, new[] { "M6829_24V_Button", "M6829-24V" },
            new[] { "M4625_24V_Button", "M4625-24V" }, new[] { "M4021_24V_Button", "M4021-24V" },
            new[] { "SetBlankModelButton", "blank" }, new[] { "button2", "M2813" } })
            yield return Job(p, "motor model " + model[1], model[0], Code.MotorModel, model[1]);
        // The first two frames match what GreenButton alone sends in the shared LED row.
        // LedOffButton is then expected to send touchOn green again, followed by off.
        yield return Job(p, "LED off", "GreenButton=on;LedOffButton=on",
            Code.Led, LedState.off, (byte)0, (byte)0, (byte)0, Code.Led, LedState.touchOn, (byte)0, (byte)255, (byte)0,
            Code.Led, LedState.touchOn, (byte)0, (byte)255, (byte)0, Code.Led, LedState.off, (byte)0, (byte)0, (byte)0);
        // The unchecked cast keeps the bits of -12, so the register write is expected to carry
        // 0xFFFFFFF4 as a uint.
        yield return Job(p, "phase diff set", "PhaseDiffTextBox=-12;SetPhaseDiffButton", Register(0x27, unchecked((uint)-12)));
        yield return Job(p, "phase diff increment", "IncrementButton", Code.IncrementPhasediff);
        yield return Job(p, "phase diff decrement", "DecrementButton", Code.DecrementPhasediff);
        yield return Job(p, "phase diff auto adjust", "AutoPhasediffAdjustmentButton", Code.AutoPhasediff);
        yield return Job(p, "phase diff save", "SaveAllRegisters2Button", Code.SavePhasediff);
        yield return Job(p, "phase diff burn", "button3", Code.BurnPhasediff);
        yield return Job(p, "measurement interval", "MotorMeasIntvlNumericUpDown=4;MotorMeasIntvlButton", Register(0x22, 4u));
        yield return Job(p, "read register test", "ReadRegTestButton", Code.ReadRegister, (byte)0x1E);
    }

    /// <summary>
    /// Runs every row from both sources through a fresh bench for its program; the bench is
    /// disposed at the end of each row.
    /// </summary>
    [Theory]
    [MemberData(nameof(BothPrograms))]
    [MemberData(nameof(InspectionOnly))]
    public void SendsItsCommand(string program, string job, string steps, object[] frames)
    {
        using (var bench = new Bench(program))
        {
            // An empty expected list is rejected up front, with the job label as the failure
            // message.
            Assert.True(frames.Length > 0, job);
            // Each step is a control name, optionally followed by = and a value, and is handed to
            // Bench.Do in order.
            foreach (string step in steps.Split(';')) bench.Do(step);
            // Compares the flat expected values, in order, against the frames the program wrote.
            bench.Sent(frames);
        }
    }

    /// <summary>
    /// Rows of program, text box, button and the message expected when the text box holds
    /// non-numeric text. The first nine run on both programs, the rest on Inspection only.
    /// </summary>
    public static IEnumerable<object[]> TextBoxes()
    {
        foreach (string p in new[] { RaldaVo, Inspection })
        {
            yield return new object[] { p, "SpeedTextBox", "SpeedButton", "Invalid Speed." };
            yield return new object[] { p, "PositionTextBox", "MoveToPositionButton", "Invalid Position." };
            yield return new object[] { p, "DistanceTextBox", "MoveByDistanceP", "Invalid Position." };
            yield return new object[] { p, "TeachingIntervalTextBox", "TeachingIntervalSetButton", "Invalid Teaching Interval." };
            // The interval box is paired with the one-click start button rather than its set
            // button, so the check also covers the one-click path.
            yield return new object[] { p, "PlaybackIntervalTextBox", "playback1_startButton", "Invalid Playback Interval." };
            yield return new object[] { p, "SpeedDTextBox", "SpeedDButton", "Invalid PID Parameter." };
            yield return new object[] { p, "PositionPTextBox", "PositionPButtton", "Invalid PID Parameter." };
            yield return new object[] { p, "PositionITextBox", "positionIButton", "Invalid PID Parameter." };
            yield return new object[] { p, "PositionDTextBox", "PositionDButton", "Invalid PID Parameter." };
        }
        string i = Inspection;
        yield return new object[] { i, "SpeedPTextBox", "SpeedPButton", "Invalid PID Parameter." };
        yield return new object[] { i, "SpeedITextBox", "SpeedIButton", "Invalid PID Parameter." };
        yield return new object[] { i, "LPFCurrentTextBox", "LPFCurrentButton", "Invalid Low-pass filter." };
        yield return new object[] { i, "LPFVelocityTextBox", "LPFVelocityButton", "Invalid Low-pass filter." };
        yield return new object[] { i, "LPFPositionTextBox", "LPFPositionButton", "Invalid Low-pass filter." };
        yield return new object[] { i, "PosIThresholdTextBox", "PositionIThresholdButton", "Invalid PositionIThreshold." };
        yield return new object[] { i, "PIDValueTextBox", "SetPIDTableValueButton", "Invalid PIDParam." };
        yield return new object[] { i, "LimitCurrentTextBox", "LimitCurrentButton", "Invalid Limit Current." };
        yield return new object[] { i, "RepeatingTextBox", "RepeatingButton", "Invalid repeating times." };
        yield return new object[] { i, "AmpTextBox", "AmpButton", "Invalid Amp." };
        yield return new object[] { i, "PresetPositionTextBox", "PresetPositionButton", "Invalid Position." };
        yield return new object[] { i, "MaxTorqueTextBox", "MaxTorqueButton", "Invalid Torque." };
        yield return new object[] { i, "I2CAddressTextBox", "SetI2CAddressButton", "Invalid I2C Address." };
        yield return new object[] { i, "PhaseDiffTextBox", "SetPhaseDiffButton", "Invalid Phasediff." };
    }

    [Theory]
    [MemberData(nameof(TextBoxes))]
    public void InvalidInputShowsItsMessageAndSendsNothing(string program, string textBox, string button, string message)
    {
        using (var bench = new Bench(program))
        {
            // "x" cannot be read as a number, so the button must show the message instead of
            // sending; MessageShown returns the text of the message raised by pressing the button.
            Assert.Equal(message, bench.MessageShown(textBox + "=x", button));
            // Nothing may reach the port after the rejected input.
            bench.Silent();
        }
    }

    [Theory]
    [InlineData(RaldaVo)]
    [InlineData(Inspection)]
    public void PortListShowsTheMotorAndReloadDropsItWhenGone(string program)
    {
        // Picks a link name from /dev/ttyUSB50 to /dev/ttyUSB89 by the current millisecond, so
        // runs started at different moments are likely to use different names.
        string link = "/dev/ttyUSB" + (50 + System.DateTime.Now.Millisecond % 40);
        // The bench starts unconnected, so the port list is filled only by the reload below.
        using (var bench = new Bench(program, connect: false))
        {
            // ln -sf makes the link point at the bench's host port, replacing any link already at
            // that name. This needs a Unix host with ln on the path.
            System.Diagnostics.Process.Start("ln", "-sf " + bench.HostPort + " " + link).WaitForExit();
            var ports = bench.Get<System.Windows.Forms.ComboBox>("ComboBox1");
            try
            {
                bench.Do("reloadButton");
                Assert.Contains(link, ports.Items.Cast<string>());
                // Reload is expected to select the last entry in the list.
                Assert.Equal(ports.Items.Count - 1, ports.SelectedIndex);
                ports.SelectedItem = link;
                bench.Do("connectionButton");
                bench.Do("EnableButton");
                // As in the shared enable row, Inspection follows Enable with ReadStatus.
                bench.Sent(program == Inspection ? new object[] { Code.Enable, Code.ReadStatus } : new object[] { Code.Enable });
            }
            finally
            {
                // The link is removed even when an assertion fails, so no stale link is left for
                // later runs.
                File.Delete(link);
            }
            // With the link gone, a second reload must drop it from the list.
            bench.Do("reloadButton");
            Assert.DoesNotContain(link, ports.Items.Cast<string>());
        }
    }
}
