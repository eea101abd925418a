/*
 * The test bench: one program's Form1, shown and connected through its own port list and
 * Connect button to one end of a socat pty pair. The test plays the motor on the other end: it
 * reads the frames the driver writes and sends replies back. Controls are driven by raising
 * the events the Designer wires (Click, CheckedChanged, ValueChanged, SelectedIndexChanged, ItemCheck).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Code = SolreraMotor_USB.Code;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

sealed class Bench : IDisposable
{
    const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

    readonly string folder = Path.Combine(Path.GetTempPath(), "bench-" + Guid.NewGuid().ToString("N"));
    readonly Process socat;
    readonly SerialPort motor;
    readonly List<byte> received = new List<byte>();
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    readonly int listeners = Debug.Listeners.Count;
    public readonly Form Form;

    /// <param name="program">Programs.RaldaVo or Programs.Inspection</param>
    public Bench(string program, bool connect = true)
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Directory.CreateDirectory(folder);
        socat = Process.Start(new ProcessStartInfo("socat",
            $"pty,raw,echo=0,link={HostPort} pty,raw,echo=0,link={folder}/motor") { UseShellExecute = false });
        Until(() => File.Exists(HostPort) && File.Exists(folder + "/motor"), "socat's ptys");
        motor = new SerialPort(folder + "/motor", 115200);
        motor.Open();
        Console.SetOut(output);
        Form = program == Programs.RaldaVo ? (Form)new RaldaVo.Form1() : new FenlaRix_1_Inspection.Form1();
        Form.Show();
        if (connect) Connect(HostPort);
    }

    public string HostPort { get { return Path.Combine(folder, "host"); } }

    /// <summary>The form's motor, or null while it is disconnected.</summary>
    public SolreraMotor_USB Motor { get { return (SolreraMotor_USB)Form.GetType().GetField("targetMotor").GetValue(Form); } }

    /// <summary>What the form and the driver wrote on the console.</summary>
    public string ConsoleText { get { return output.ToString(); } }

    public void Connect(string port)
    {
        var box = Get<ComboBox>("ComboBox1");
        box.Items.Add(port);
        box.SelectedItem = port;
        Do("connectionButton");
    }

    public T Get<T>(string name) where T : Control { return (T)Form.Controls.Find(name, true).Single(); }

    /// <summary>
    /// Runs one step, written as "button", "text box=text", "radio button=on",
    /// "up-down=number", "list box=item" or "checked list box=item,item" (each item ticked or unticked in turn, as a click does).
    /// </summary>
    public void Do(string step)
    {
        string[] parts = step.Split(new[] { '=' }, 2);
        Control control = Get<Control>(parts[0]);
        if (parts.Length == 1)
            typeof(Control).GetMethod("OnClick", Hidden).Invoke(control, new object[] { EventArgs.Empty });
        else if (control is RadioButton radio)
            radio.Checked = true;
        else if (control is NumericUpDown upDown)
            upDown.Value = decimal.Parse(parts[1]);
        else if (control is CheckedListBox checkedList)
            foreach (int item in parts[1].Split(',').Select(int.Parse))
            {
                checkedList.SetItemChecked(item, !checkedList.GetItemChecked(item));
                checkedList.SelectedIndex = item;
                Pump();
            }
        else if (control is ListBox list)
            list.SelectedItem = parts[1];
        else
            control.Text = parts[1];
        Pump();
    }

    /// <summary>Runs the steps and gives the text of the message box they showed.</summary>
    public string MessageShown(params string[] steps)
    {
        string text = null;
        var timer = new System.Windows.Forms.Timer { Interval = 20 };
        timer.Tick += (sender, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null) return;
            text = (string)box.GetType().GetField("msgbox_text", Hidden).GetValue(box);
            timer.Stop();
            box.Close();
        };
        timer.Start();
        foreach (string step in steps) Do(step);
        timer.Dispose();
        return text;
    }

    /// <summary>Lets the form run until the condition holds; fails after five seconds.</summary>
    public void Until(Func<bool> condition, string what)
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(clock.ElapsedMilliseconds < 5000, "waited in vain for " + what);
            Pump();
            Thread.Sleep(5);
        }
    }

    public void Pump() { Application.DoEvents(); }

    /// <summary>The next frame the driver wrote.</summary>
    public Frame Next()
    {
        byte[] frame = null;
        Until(() => (frame = Take()) != null, "a frame from the driver");
        return new Frame(frame, CheckSum);
    }

    /// <summary>Whether the frames that follow should carry their CRC, or a zero-filled field.</summary>
    public bool CheckSum = true;

    /// <summary>Checks the frames the driver wrote next, each as its code and then its values.</summary>
    public void Sent(params object[] frames)
    {
        int start = 0;
        while (start < frames.Length)
        {
            int end = Array.FindIndex(frames, start + 1, f => f is Code);
            if (end < 0) end = frames.Length;
            Next().Is((Code)frames[start], frames.Skip(start + 1).Take(end - start - 1).ToArray());
            start = end;
        }
    }

    /// <summary>Checks that the driver writes nothing more for a while.</summary>
    public void Silent()
    {
        var clock = Stopwatch.StartNew();
        while (clock.ElapsedMilliseconds < 200) Pump();
        Assert.Null(Take());
    }

    byte[] Take()
    {
        int count = motor.BytesToRead;
        if (count > 0)
        {
            var bytes = new byte[count];
            received.AddRange(bytes.Take(motor.Read(bytes, 0, count)));
        }
        return SolreraMotor_USB.TakeFrame(received);
    }

    /// <summary>Sends the motor's reply: its code, id and values, framed with the CRC.</summary>
    public void Reply(Code code, ushort id, params object[] values)
    {
        Write(SolreraMotor_USB.Frame(code, id, Bytes(values), true));
    }

    public void Write(byte[] bytes) { motor.Write(bytes, 0, bytes.Length); }

    public static byte[] Bytes(object[] values)
    {
        return values.SelectMany(value =>
            value is float f ? BitConverter.GetBytes(f) :
            value is uint u ? BitConverter.GetBytes(u) :
            value is ushort s ? BitConverter.GetBytes(s) :
            value is byte b ? new[] { b } :
            value is Enum e ? new[] { Convert.ToByte(e) } :
            value is string text ? Encoding.ASCII.GetBytes(text) :
            (byte[])value).ToArray();
    }

    public void Dispose()
    {
        SolreraMotor_USB connected = Motor;
        if (connected != null) connected.serialPort.Close();
        Form.Dispose();
        Console.SetOut(console);
        while (Debug.Listeners.Count > listeners) Debug.Listeners.RemoveAt(listeners);
        motor.Close();
        socat.Kill();
        socat.WaitForExit();
        Directory.Delete(folder, true);
    }
}

/// <summary>The two programs' names as the bench takes them, and the driver's unit factors.</summary>
public class Programs
{
    public const string RaldaVo = "RaldaVo", Inspection = "FenlaRix1Inspection";
    public const float Deg = SolreraMotor_USB.RadPerDegree, Rpm = SolreraMotor_USB.RadPerSecPerRpm;
}

/// <summary>One frame as the driver wrote it.</summary>
sealed class Frame
{
    public readonly byte[] Bytes;
    public readonly Code Code;
    public readonly ushort Id;
    public readonly byte[] Payload;
    readonly bool checkSum;

    public Frame(byte[] bytes, bool checkSum)
    {
        Bytes = bytes;
        this.checkSum = checkSum;
        Code = (Code)bytes[1];
        Id = BitConverter.ToUInt16(bytes, 2);
        Payload = bytes.Skip(SolreraMotor_USB.HeaderLength).Take(bytes[4]).ToArray();
    }

    /// <summary>
    /// Checks the code, the CRC (or its zero-filled field), and the payload against the values, each read as its own type;
    /// floats agree to within 1e-5.
    /// </summary>
    public void Is(Code code, params object[] values)
    {
        Assert.Equal(code, Code);
        if (checkSum)
            Assert.True(SolreraMotor_USB.CrcMatches(Bytes), "CRC of " + code);
        else
            Assert.Equal(0, SolreraMotor_USB.FrameCrc(Bytes));
        int at = 0;
        foreach (object value in values)
        {
            if (value is float f)
                Assert.Equal(f, BitConverter.ToSingle(Payload, at), 1e-5);
            else
            {
                byte[] expected = Bench.Bytes(new[] { value });
                Assert.Equal(expected, Payload.Skip(at).Take(expected.Length));
            }
            at += Bench.Bytes(new[] { value }).Length;
        }
        Assert.Equal(at, Payload.Length);
    }
}
