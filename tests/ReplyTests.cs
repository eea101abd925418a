/*
 * The jobs that hang on the motor's replies, the connection itself, and the framing that every
 * job rests on: the test answers as the motor and checks what the form shows.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;
using Code = SolreraMotor_USB.Code;
using ErrorCode = SolreraMotor_USB.ErrorCode;
using PIDParamType = SolreraMotor_USB.PIDParamType;

public class ReplyTests : Programs
{
    /// <summary>
    /// The exact log text the tests expect after a StatusReply whose payload is the single byte
    /// 0x15. Its lines are joined with CR LF and spelled as the program prints them.
    /// </summary>
    const string EnabledStatus = "Motor: isEnabled\r\nQueue: isResumed\r\nMotor Mesurement: isEnabled\r\nIMU Mesurement: isDisabled\r\nCheckSum isEnabled";

    /// <summary>
    /// Presses one control, takes the next frame the program wrote and checks its code and values.
    /// The frame is returned so the caller can reply with its Id.
    /// </summary>
    static Frame Sent(Bench bench, string step, Code code, params object[] values)
    {
        bench.Do(step);
        Frame frame = bench.Next();
        frame.Is(code, values);
        return frame;
    }

    /// <summary>
    /// Writes a measurement reply as the motor would; the tests pass the request's Id for a read
    /// and 0 for a streamed one.
    /// </summary>
    static void Measurement(Bench bench, ushort id, float position, float velocity, float torque)
    {
        bench.Reply(Code.MeasurementReply, id, position, velocity, torque);
    }

    [Theory]
    [InlineData(RaldaVo)]
    [InlineData(Inspection)]
    public void ConnectAndDisconnect(string program)
    {
        using (var bench = new Bench(program))
        {
            Button connection = bench.Get<Button>("connectionButton");
            Assert.Equal("Disconnect", connection.Text);
            Assert.True(bench.Motor.serialPort.IsOpen);
            // The first frame after connecting carries Id 1.
            Assert.Equal(1, Sent(bench, "RunForwardButton", Code.RunForward).Id);

            bench.Do("connectionButton");
            Assert.Equal("Connect", connection.Text);
            // Disconnecting clears Motor, so pressing the run button afterwards must write
            // nothing.
            Assert.Null(bench.Motor);
            bench.Do("RunForwardButton");
            bench.Silent();

            // With no port in the list, Connect does nothing.
            bench.Get<ComboBox>("ComboBox1").Items.Clear();
            bench.Do("connectionButton");
            Assert.Equal("Connect", connection.Text);

            // Connects straight to the host port, bypassing the now empty list.
            bench.Connect(bench.HostPort);
            Assert.Equal("Disconnect", connection.Text);
            // Ids start again at 1 on the new connection and count up per frame, 1 then 2.
            Assert.Equal(1, Sent(bench, "RunReverseButton", Code.RunReverse).Id);
            Assert.Equal(2, Sent(bench, "StopButton", Code.Stop).Id);
        }
    }

    [Theory]
    [InlineData(RaldaVo)]
    [InlineData(Inspection)]
    public void ChecksumOffSendsZeroFilledCrcUntilSwitchedOnAgain(string program)
    {
        using (var bench = new Bench(program))
        {
            // Switching radio buttons raises CheckedChanged on both; the one switched on comes last.
            bench.Do("radioButton2=on");
            // Inspection also reacts to radioButton1 losing its check, sending CheckSum 1 before
            // the 0 from radioButton2.
            if (program == Inspection) bench.Next().Is(Code.CheckSum, (byte)1);
            bench.Next().Is(Code.CheckSum, (byte)0);
            // Tells the bench to expect a zero-filled CRC. It is switched only after the CheckSum
            // 0 frame, which is still checked with a real CRC.
            bench.CheckSum = false;
            Sent(bench, "StopButton", Code.Stop);
            bench.Do("radioButton1=on");
            // Both frames are expected with zero-filled CRCs, because CheckSum is still off in the
            // bench here. This includes the CheckSum 1 frame that turns it back on.
            bench.Sent(Code.CheckSum, (byte)0, Code.CheckSum, (byte)1);
            // From here on, real CRCs are expected again.
            bench.CheckSum = true;
            Sent(bench, "StopButton", Code.Stop);
        }
    }

    [Fact]
    public void FrameLayoutOnTheWire()
    {
        using (var bench = new Bench(RaldaVo))
        {
            bench.Do("PositionTextBox=180");
            bench.Do("MoveToPositionButton");
            // 0xAA, code 0x06, id 1, 4 bytes of payload: π as a float, then CRC-16/CCITT-FALSE.
            Assert.Equal(new byte[] { 0xAA, 0x06, 0x01, 0x00, 0x04, 0xDB, 0x0F, 0x49, 0x40, 0x2F, 0xE5 }, bench.Next().Bytes);
        }
    }

    [Fact]
    public void RaldaVoPrintsTheDeviceName()
    {
        using (var bench = new Bench(RaldaVo))
        {
            Frame frame = Sent(bench, "ReadDeviceName", Code.ReadDeviceName);
            bench.Reply(Code.TextReply, frame.Id, "Bench motor");
            // Until keeps checking the console until the text appears; the label names what was
            // awaited.
            bench.Until(() => bench.ConsoleText.Contains("Text: Bench motor"), "the device name on the console");
        }
    }

    [Fact]
    public void StatusShowsInTheLogBox()
    {
        using (var bench = new Bench(Inspection))
        {
            Frame frame = Sent(bench, "ReadStatusButton", Code.ReadStatus);
            bench.Reply(Code.StatusReply, frame.Id, (byte)0x15);
            TextBox log = bench.Get<TextBox>("LogTextBox");
            bench.Until(() => log.Text == EnabledStatus, "the status in the log box");
        }
    }

    [Fact]
    public void ReadAllInfoReplacesTheLog()
    {
        using (var bench = new Bench(Inspection))
        {
            TextBox log = bench.Get<TextBox>("LogTextBox");
            log.Text = "earlier";
            Frame frame = Sent(bench, "ReadAllInfoButton", Code.ReadAllInfo);
            // The log is cleared as soon as the request is sent, before any reply arrives.
            Assert.Equal("", log.Text);
            bench.Reply(Code.StatusReply, frame.Id, (byte)0x15);
            bench.Reply(Code.TextReply, frame.Id, "Bench motor");
            // The TextReply that follows the status leaves the log as the status alone.
            bench.Until(() => log.Text == EnabledStatus, "the status in the log box");
        }
    }

    [Fact]
    public void MeasurementShowsInTheBoxAndTheCharts()
    {
        using (var bench = new Bench(Inspection))
        {
            Frame frame = Sent(bench, "ReadMotorMeasurementButton", Code.ReadMeasurement);
            Measurement(bench, frame.Id, 90 * Deg, 60 * Rpm, 0.25f);
            TextBox box = bench.Get<TextBox>("MeasTextBox");
            // The reply is built in the same units as the sent frames and printed as degrees and
            // rpm with three decimals, so 0.25 shows as 0.250.
            bench.Until(() => box.Text == "degree, rpm, torque = 90.000, 60.000, 0.250", "the measurement");
            // The streamed measurement, with id 0, takes the same way.
            Measurement(bench, 0, -45 * Deg, -30 * Rpm, -0.5f);
            bench.Until(() => box.Text == "degree, rpm, torque = -45.000, -30.000, -0.500", "the streamed measurement");
            double[] last = new[] { "chart1", "chart2", "chart3" }
                .Select(name => bench.Get<Chart>(name).Series[0].Points.Last().YValues[0]).ToArray();
            // Rounding to three places absorbs the float error from converting the values back for
            // the charts.
            Assert.Equal(new[] { -45.0, -30.0, -0.5 }, last.Select(v => Math.Round(v, 3)));
        }
    }

    [Fact]
    public void ChartsRollAt201PointsWidenPastTheAxisAndTakeTheAxisBoxes()
    {
        using (var bench = new Bench(Inspection))
        {
            Chart position = bench.Get<Chart>("chart1");
            for (int i = 0; i < 210; i++) Measurement(bench, 0, i * Deg, 0, 0);
            // The wait ends once the point for 209, the last of the 210 values 0 to 209, is in.
            bench.Until(() => position.Series[0].Points.Count > 0 && position.Series[0].Points.Last().YValues[0] > 208.5, "210 measurements");
            Assert.Equal(201, position.Series[0].Points.Count);
            // Only 201 points are kept, so the oldest one left is 210 − 201 = 9.
            Assert.Equal(9.0, position.Series[0].Points[0].YValues[0], 3);

            // Shown only now, so that it is first drawn with all 210 measurements in.
            bench.Get<TabControl>("tabControl1").SelectedTab = bench.Get<TabPage>("Measurement");
            position.Refresh();
            Axis axis = position.ChartAreas[0].AxisY;
            // Drawn with all points in, the axis spans the data exactly, 9 to 209.
            Assert.Equal(209.0, axis.Maximum, 3);
            Assert.Equal(9.0, axis.Minimum, 3);
            Measurement(bench, 0, 300 * Deg, 0, 0);
            bench.Until(() => position.Series[0].Points.Last().YValues[0] > 299, "a measurement past the axis");
            // A point at 300, past the axis maximum of 209, raises the maximum by 20 to 229 rather
            // than to the point itself.
            Assert.Equal(209.0 + 20.0, axis.Maximum, 3);

            bench.Do("PosMaxTextBox=500");
            bench.Do("PosMinTextBox=-500");
            Assert.Equal(500.0, axis.Maximum);
            Assert.Equal(-500.0, axis.Minimum);
            // A minimum of 600, above the maximum of 500, is refused, leaving -500.
            bench.Do("PosMinTextBox=600");
            Assert.Equal(-500.0, axis.Minimum);
        }
    }

    [Fact]
    public void SavesMeasurementsToCsv()
    {
        // A unique name in the temp folder without an extension, since the program adds .csv.
        string file = Path.Combine(Path.GetTempPath(), "measurement-" + Guid.NewGuid().ToString("N"));
        using (var bench = new Bench(Inspection))
        {
            // A file that cannot be made leaves saving off, and measurements go on.
            bench.Do("SaveMotorMeasTextBox=" + Path.Combine(file, "missing folder"));
            bench.Do("MotorMeasurementSaveButton");
            Measurement(bench, 0, 45 * Deg, 0, 0);
            TextBox box = bench.Get<TextBox>("MeasTextBox");
            bench.Until(() => box.Text == "degree, rpm, torque = 45.000, 0.000, 0.000", "the measurement");

            bench.Do("SaveMotorMeasTextBox=" + file);
            bench.Do("MotorMeasurementSaveButton");
            // Saving writes the header line at once, before any measurement arrives.
            Assert.Equal(new[] { "time, degree, rpm, torque" }, File.ReadAllLines(file + ".csv"));
            Measurement(bench, 0, 90 * Deg, 60 * Rpm, 0.25f);
            bench.Until(() => File.ReadAllLines(file + ".csv").Length == 2, "a measurement row");
            // Each row starts with a time column, so only the tail with the three values is
            // checked. The comma after the time has no space, while the others do.
            Assert.EndsWith(",90.000, 60.000, 0.250", File.ReadAllLines(file + ".csv")[1]);
        }
        // Deleted only after the bench has been disposed.
        File.Delete(file + ".csv");
    }

    [Fact]
    public void MotorErrorShowsInTheErrorBox()
    {
        using (var bench = new Bench(Inspection))
        {
            bench.Do("PlaybackIntervalTextBox=5000");
            Frame frame = Sent(bench, "PlaybackIntervalSetButton", Code.WriteRegister, (byte)0x21, 5000u);
            bench.Reply(Code.ErrorReply, frame.Id, (byte)0x41, ErrorCode.outOfRange, 5000u);
            TextBox box = bench.Get<TextBox>("ErrorTextBox");
            // ID is the request's Id, 1 as the first frame. The command byte prints in hex and the
            // info as a whole number.
            bench.Until(() => box.Text == "ID: 1\r\nCommand: 0x41\r\nErrorCode: outOfRange\r\nInfo: 5000", "the error");
        }
    }

    [Fact]
    public void ReadMotionPrintsThePositionsOnTheConsole()
    {
        using (var bench = new Bench(Inspection))
        {
            bench.Do("motionUpDown=2");
            Frame frame = Sent(bench, "ReasMotionButton", Code.ReadMotion, (ushort)2);
            // The reply values are total 62, index 60 and count 2, then that many float positions.
            // The console prints index, count and total, then the positions on the next line,
            // separated by comma and space.
            bench.Reply(Code.MotionReply, frame.Id, 62u, 60u, (byte)2, 0.5f, -0.25f);
            bench.Until(() => bench.ConsoleText.Contains("ReadMotion Index: 60, Counts: 2 / total 62" + Environment.NewLine + "0.5, -0.25"),
                "the motion on the console");
        }
    }

    [Fact]
    public void SetPIDTableValueReadsTheTableBack()
    {
        using (var bench = new Bench(Inspection))
        {
            bench.Get<TabControl>("tabControl1").SelectedTab = bench.Get<TabPage>("PID");
            TextBox box = bench.Get<TextBox>("ReadPIDTableTextBox");
            box.Text = "earlier";
            bench.Do("tableIndexUpDown=2");
            // Index 21 of the list selects positionI, as the expected frame below shows.
            bench.Do("PIDParamsListBox=21");
            bench.Do("PIDValueTextBox=1.5");
            bench.Do("SetPIDTableValueButton");
            bench.Next().Is(Code.SetPIDTableValue, (byte)2, PIDParamType.positionI, 1.5f);
            // Setting a value is followed by a read of the same table without another press.
            Frame read = bench.Next();
            read.Is(Code.ReadPIDTable, (byte)2);
            bench.Reply(Code.PIDTableReply, read.Id, (byte)2, PIDParamType.positionP, 10f);
            bench.Reply(Code.PIDTableReply, read.Id, (byte)2, PIDParamType.positionI, 1.5f);
            // Nothing of "earlier" remains: the read clears the box and each reply adds one line
            // ending in CR LF.
            bench.Until(() => box.Text == "Table: 2, positionP, value = 10\r\nTable: 2, positionI, value = 1.5\r\n", "the table");

            // A reply still waiting for the busy form when Read clears the box lands in the cleared box.
            bench.Reply(Code.PIDTableReply, read.Id, (byte)2, PIDParamType.positionD, 0.5f);
            // The pause lets the third reply reach the program before Read is pressed.
            Thread.Sleep(200);
            Sent(bench, "ReadPIDTableButton", Code.ReadPIDTable, (byte)2);
            bench.Until(() => box.Text == "Table: 2, positionD, value = 0.5\r\n", "the reply in the cleared box");
        }
    }

    [Fact]
    public void PositionArrivalTestSwingsBackAndForth()
    {
        using (var bench = new Bench(Inspection))
        {
            bench.Do("PosArrivalTestButton");
            // The test first enables the motor and writes 300 * Rpm to register 0x1E, then starts
            // with a +360 * Deg move.
            bench.Sent(Code.Enable, Code.WriteRegister, (byte)0x1E, 300 * Rpm);
            Frame move = bench.Next();
            move.Is(Code.MoveByDistance, 360 * Deg);
            // Each arrival reply triggers a move in the other direction: arriving at 360 gives
            // -360, and arriving at 0 gives +360.
            bench.Reply(Code.PosArrivalReply, move.Id, 360 * Deg);
            move = bench.Next();
            move.Is(Code.MoveByDistance, -360 * Deg);
            bench.Reply(Code.PosArrivalReply, move.Id, 0f);
            move = bench.Next();
            move.Is(Code.MoveByDistance, 360 * Deg);
            bench.Reply(Code.PosArrivalReply, move.Id, 360 * Deg);
            // The third swing is checked without a reply, so the test is still running when Stop
            // is pressed.
            bench.Sent(Code.MoveByDistance, -360 * Deg);

            // Stop ends the test: a later move's arrival sends nothing.
            Sent(bench, "StopButton", Code.Stop);
            move = Sent(bench, "MoveToPositionButton", Code.MoveToPosition, 0f);
            bench.Reply(Code.PosArrivalReply, move.Id, 0f);
            bench.Silent();

            // Started again, it swings back after its first turn.
            bench.Do("PosArrivalTestButton");
            bench.Sent(Code.Enable, Code.WriteRegister, (byte)0x1E, 300 * Rpm, Code.MoveByDistance, 360 * Deg);
            // An arrival with Id 0 still drives the swing.
            bench.Reply(Code.PosArrivalReply, (ushort)0, 360 * Deg);
            bench.Sent(Code.MoveByDistance, -360 * Deg);
            Sent(bench, "StopButton", Code.Stop);
        }
    }

    [Fact]
    public void WritePositionTestSendsOneCosinePeriodOfTheAmplitude()
    {
        using (var bench = new Bench(Inspection))
        {
            bench.Do("AmpTextBox=10");
            bench.Do("AmpButton");
            bench.Do("WritePosTestButton");
            // Reads exactly 100 frames, each a WriteMotionPosition whose payload starts with the
            // position as a float.
            float[] sent = Enumerable.Range(0, 100).Select(i =>
            {
                Frame frame = bench.Next();
                Assert.Equal(Code.WriteMotionPosition, frame.Code);
                return BitConverter.ToSingle(frame.Payload, 0);
            }).ToArray();
            // Samples 0, 25 and 50 match 10 * Deg * cos(2π i / 100): the full amplitude, zero at a
            // quarter period and the negative amplitude at half.
            Assert.Equal(10 * Deg, sent[0], 5);
            Assert.Equal(0, sent[25], 5);
            Assert.Equal(-10 * Deg, sent[50], 5);
            // No frame follows the hundredth.
            bench.Silent();
        }
    }

    [Fact]
    public void RegisterValuesPrintAsFloatsOrWholeNumbers()
    {
        using (var bench = new Bench(Inspection))
        {
            Frame frame = Sent(bench, "ReadRegTestButton", Code.ReadRegister, (byte)0x1E);
            bench.Reply(Code.RegisterReply, frame.Id, (byte)0x1E, 31.5f);
            // Register 0x1E prints its payload as a float, 31.5, while 0x27 prints its four bytes
            // as a signed whole number, so the bits of -12 show as -12.
            bench.Reply(Code.RegisterReply, frame.Id, (byte)0x27, unchecked((uint)-12));
            bench.Until(() => bench.ConsoleText.Contains("Register 0x1E = 31.5") && bench.ConsoleText.Contains("Register 0x27 = -12"),
                "the registers on the console");
        }
    }

    [Fact]
    public void AccTestAlternatesTheVelocityFiftyTimesThenFrees()
    {
        using (var bench = new Bench(Inspection))
        {
            bench.Do("ACCButton");
            // Each of the 50 rounds is expected as -20 followed by -10.
            for (int i = 0; i < 50; i++)
                bench.Sent(Code.RunAtVelocity, -20f, Code.RunAtVelocity, -10f);
            bench.Sent(Code.Free);
        }
    }

    [Fact]
    public void ReplySplitAcrossReadsAfterNoise()
    {
        using (var bench = new Bench(Inspection))
        {
            // Builds a correct StatusReply with Id 1 and the checksum on, using the program's own
            // framing.
            byte[] frame = SolreraMotor_USB.Frame(Code.StatusReply, 1, new byte[] { 0x15 }, true);
            // Two stray bytes come before the frame, and only its first three bytes are sent.
            bench.Write(new byte[] { 0x00, 0x13 }.Concat(frame.Take(3)).ToArray());
            // Half a frame must not make the program send anything.
            bench.Silent();
            bench.Write(frame.Skip(3).ToArray());
            TextBox log = bench.Get<TextBox>("LogTextBox");
            bench.Until(() => log.Text == EnabledStatus, "the status in the log box");
        }
    }

    [Fact]
    public void TwoRepliesInOneRead()
    {
        using (var bench = new Bench(Inspection))
        {
            // Both frames arrive in one write, and each must be handled: the error first, then the
            // status.
            bench.Write(SolreraMotor_USB.Frame(Code.ErrorReply, 9, Bench.Bytes(new object[] { (byte)0x26, ErrorCode.emptyMotion, 4u }), true)
                .Concat(SolreraMotor_USB.Frame(Code.StatusReply, 10, new byte[] { 0x15 }, true)).ToArray());
            TextBox log = bench.Get<TextBox>("LogTextBox"), error = bench.Get<TextBox>("ErrorTextBox");
            bench.Until(() => log.Text == EnabledStatus, "the status in the log box");
            Assert.Equal("ID: 9\r\nCommand: 0x26\r\nErrorCode: emptyMotion\r\nInfo: 4", error.Text);
        }
    }

    [Fact]
    public void ReplyWithABadCrcIsDroppedAndTheNextIsRead()
    {
        using (var bench = new Bench(Inspection))
        {
            byte[] bad = SolreraMotor_USB.Frame(Code.ErrorReply, 9, Bench.Bytes(new object[] { (byte)0x26, ErrorCode.emptyMotion, 4u }), true);
            // Flipping every bit of the last byte breaks the CRC.
            bad[bad.Length - 1] ^= 0xFF;
            bench.Write(bad.Concat(SolreraMotor_USB.Frame(Code.StatusReply, 10, new byte[] { 0x15 }, true)).ToArray());
            TextBox log = bench.Get<TextBox>("LogTextBox");
            bench.Until(() => log.Text == EnabledStatus, "the status in the log box");
            // The broken error frame never reaches the error box.
            Assert.Equal("", bench.Get<TextBox>("ErrorTextBox").Text);
            // The dropped frame is reported on the console.
            Assert.Contains("Reply dropped: CRC mismatch", bench.ConsoleText);
        }
    }
}
