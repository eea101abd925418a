/*
 * Stand-in for the motor: a plain simulation of the device behind the USB serial port, speaking
 * the protocol documented at the top of SolreraMotor/SolreraMotor_USB.cs over a pty that shows up
 * as /dev/ttyUSB0 (see Pty.cs). Every command it decodes and every reply it sends is printed.
 * Its state lasts as long as the process, across disconnects and reconnects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Code = SolreraMotor_USB.Code;
using ErrorCode = SolreraMotor_USB.ErrorCode;
using PIDParamType = SolreraMotor_USB.PIDParamType;
using Register = SolreraMotor_USB.Register;

class SimulatedMotor
{
    const string DeviceName = "USB motor (simulated)";
    const int Slots = 20, Tables = 5, MaxSamples = 60000, ChunkSize = 60;
    const double Inertia = 0.0005, Friction = 0.002;
    /// <summary>Measurement periods in ms, chosen by the measurement interval register.</summary>
    static readonly int[] MeasurementPeriods = { 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000 };
    static readonly Dictionary<Register, uint> Defaults = new Dictionary<Register, uint>
    {
        [Register.MaxTorque] = Bits(0.5f), [Register.HoldTorque] = Bits(0.2f),
        [Register.LimitCurrent] = Bits(2.0f), [Register.Speed] = Bits(10.472f),
        [Register.TeachingInterval] = 20, [Register.PlaybackInterval] = 20,
        [Register.MeasurementInterval] = 5, [Register.Interface] = 0x99, [Register.Safety] = 0,
        [Register.I2CAddress] = 0x20, [Register.UARTBaudRate] = 0, [Register.Phasediff] = 0,
        [Register.PIDTable] = 0
    };
    static readonly Dictionary<PIDParamType, float> DefaultGains = new Dictionary<PIDParamType, float>
    {
        [PIDParamType.speedP] = 0.5f, [PIDParamType.speedI] = 0.01f, [PIDParamType.speedD] = 0,
        [PIDParamType.currentP] = 0.3f, [PIDParamType.currentI] = 0.05f,
        [PIDParamType.positionP] = 10, [PIDParamType.positionI] = 0.1f, [PIDParamType.positionD] = 0.01f,
        [PIDParamType.positionIThreshold] = 0.02f, [PIDParamType.lowPassCurrent] = 0.5f,
        [PIDParamType.lowPassVelocity] = 0.3f, [PIDParamType.lowPassPosition] = 1,
        [PIDParamType.speedIntegralLimit] = 1, [PIDParamType.positionIntegralLimit] = 1
    };

    enum Mode { Free, Hold, Velocity, Move, Playback }

    readonly Pty port;
    readonly object state = new object();
    readonly Stopwatch clock = Stopwatch.StartNew();

    bool enabled, checkSum = true;
    string model = "blank";
    Mode mode = Mode.Free;
    double position, velocity, torque, target;
    ushort moveId;
    Dictionary<Register, uint> registers = new Dictionary<Register, uint>(Defaults), saved = new Dictionary<Register, uint>(Defaults);
    Dictionary<PIDParamType, float>[] tables = NewTables(), savedTables = NewTables();
    readonly List<float>[] slots = Enumerable.Range(0, Slots).Select(i => new List<float>()).ToArray();

    bool teaching;
    ushort teachSlot;
    uint teachTime;
    double teachStart, teachDue;

    bool playing, playPrepared;
    ushort playSlot;
    uint playRepeat, playDone;
    byte playOption;
    int playIndex;
    double playOffset, playDue, measurementDue;

    static void Main()
    {
        var port = new Pty("/dev/ttyUSB0");
        var motor = new SimulatedMotor(port);
        Console.WriteLine("Simulated motor \"{0}\" on {1}", DeviceName, port.Name);
        new Thread(motor.Run) { IsBackground = true }.Start();
        var received = new List<byte>();
        var buffer = new byte[1024];
        while (true)
        {
            received.AddRange(buffer.Take(port.Read(buffer)));
            byte[] frame;
            while ((frame = SolreraMotor_USB.TakeFrame(received)) != null)
                motor.Handle(frame);
        }
    }

    SimulatedMotor(Pty port)
    {
        this.port = port;
    }

    static uint Bits(float value) { return BitConverter.ToUInt32(BitConverter.GetBytes(value), 0); }
    static float Float(uint bits) { return BitConverter.ToSingle(BitConverter.GetBytes(bits), 0); }

    static Dictionary<PIDParamType, float>[] NewTables()
    {
        return Enumerable.Range(0, Tables).Select(i => new Dictionary<PIDParamType, float>(DefaultGains)).ToArray();
    }

    static Dictionary<PIDParamType, float>[] Copy(Dictionary<PIDParamType, float>[] from)
    {
        return from.Select(t => new Dictionary<PIDParamType, float>(t)).ToArray();
    }

    float Speed { get { return Float(registers[Register.Speed]); } }
    int SelectedTable { get { return (int)registers[Register.PIDTable]; } }

    void Handle(byte[] frame)
    {
        var code = (Code)frame[1];
        ushort id = BitConverter.ToUInt16(frame, 2);
        byte[] p = frame.Skip(SolreraMotor_USB.HeaderLength).Take(frame[4]).ToArray();
        lock (state)
        {
            if (checkSum && !SolreraMotor_USB.CrcMatches(frame))
            {
                Console.WriteLine("<- id {0} {1}: CRC mismatch", id, code);
                Error(id, code, ErrorCode.checkSumMismatch, SolreraMotor_USB.FrameCrc(frame));
                return;
            }
            try
            {
                Execute(code, id, p);
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("<- id {0} {1}: payload of {2} bytes is too short", id, code, p.Length);
                Error(id, code, ErrorCode.invalidLength, (uint)p.Length);
            }
        }
    }

    void Execute(Code code, ushort id, byte[] p)
    {
        string values = "";
        switch (code)
        {
            case Code.Enable:
                enabled = true;
                Hold();
                break;
            case Code.Disable:
                enabled = false;
                mode = Mode.Free;
                playing = false;
                break;
            case Code.RunForward:
            case Code.RunReverse:
                if (!Motion(id, code)) return;
                mode = Mode.Velocity;
                velocity = code == Code.RunForward ? Speed : -Speed;
                values = velocity + " rad/s";
                break;
            case Code.RunAtVelocity:
                float runVelocity = BitConverter.ToSingle(p, 0);
                values = runVelocity + " rad/s";
                if (!Motion(id, code, values)) return;
                mode = Mode.Velocity;
                velocity = runVelocity;
                break;
            case Code.MoveToPosition:
            case Code.MoveByDistance:
                float rad = BitConverter.ToSingle(p, 0);
                values = rad + " rad";
                if (!Motion(id, code, values)) return;
                target = code == Code.MoveToPosition ? rad : position + rad;
                moveId = id;
                mode = Mode.Move;
                values += ", to " + target + " rad at " + Speed + " rad/s";
                break;
            case Code.PresetPosition:
                position = BitConverter.ToSingle(p, 0);
                values = position + " rad";
                break;
            case Code.Stop:
                playing = false;
                if (enabled) Hold(); else mode = Mode.Free;
                break;
            case Code.Free:
                playing = false;
                mode = Mode.Free;
                break;
            case Code.Reboot:
                registers = new Dictionary<Register, uint>(saved);
                tables = Copy(savedTables);
                enabled = teaching = playing = playPrepared = false;
                mode = Mode.Free;
                values = "saved registers and PID tables restored";
                break;
            // DFU mode is not simulated: the command is only printed and the motor keeps answering
            // as before; the Led case below likewise only prints its colours.
            case Code.EnterDFU:
                values = "waiting for a firmware update";
                break;
            case Code.Led:
                values = string.Format("{0}, red {1}, green {2}, blue {3}", (SolreraMotor_USB.LedState)p[0], p[1], p[2], p[3]);
                break;
            case Code.EraseMotion:
                ushort erased = BitConverter.ToUInt16(p, 0);
                values = "slot " + erased;
                if (!Slot(id, code, erased)) return;
                slots[erased].Clear();
                break;
            case Code.EraseAllMotion:
                foreach (List<float> slot in slots) slot.Clear();
                break;
            case Code.PrepareTeaching:
                ushort teachIndex = BitConverter.ToUInt16(p, 0);
                uint time = BitConverter.ToUInt32(p, 2);
                values = string.Format("slot {0}, {1} ms", teachIndex, time);
                if (!Slot(id, code, teachIndex)) return;
                teachSlot = teachIndex;
                teachTime = time;
                break;
            case Code.StartTeaching:
                slots[teachSlot].Clear();
                teaching = true;
                teachStart = teachDue = clock.Elapsed.TotalMilliseconds;
                values = string.Format("slot {0} every {1} ms", teachSlot, registers[Register.TeachingInterval]);
                break;
            case Code.StopTeaching:
                teaching = false;
                values = string.Format("slot {0} holds {1} positions", teachSlot, slots[teachSlot].Count);
                break;
            case Code.WriteMotionPosition:
                float written = BitConverter.ToSingle(p, 0);
                slots[teachSlot].Add(written);
                values = string.Format("{0} rad, slot {1} holds {2} positions", written, teachSlot, slots[teachSlot].Count);
                break;
            case Code.ReadMotion:
                ushort readIndex = BitConverter.ToUInt16(p, 0);
                values = "slot " + readIndex;
                if (!Slot(id, code, readIndex) || !Recorded(id, code, readIndex, values)) return;
                Log(code, id, values);
                List<float> motion = slots[readIndex];
                for (int first = 0; first < motion.Count; first += ChunkSize)
                {
                    float[] chunk = motion.Skip(first).Take(ChunkSize).ToArray();
                    Reply(Code.MotionReply, id, SolreraMotor_USB.Join(BitConverter.GetBytes((uint)motion.Count),
                        BitConverter.GetBytes((uint)first), new[] { (byte)chunk.Length },
                        chunk.SelectMany(BitConverter.GetBytes).ToArray()),
                        string.Format("{0} positions from {1} of {2}", chunk.Length, first, motion.Count));
                }
                return;
            case Code.PreparePlayback:
            case Code.PrepareAndStartPlayback:
                ushort playIndexArg = BitConverter.ToUInt16(p, 0);
                uint repeat = BitConverter.ToUInt32(p, 2);
                byte option = p[6];
                values = string.Format("slot {0}, {1} times, option {2}", playIndexArg, repeat, option);
                if (!Slot(id, code, playIndexArg) || !Recorded(id, code, playIndexArg, values)) return;
                if (option > (byte)SolreraMotor_USB.PlaybackOption.startFromCurrent)
                {
                    Log(code, id, values);
                    Error(id, code, ErrorCode.outOfRange, option);
                    return;
                }
                playSlot = playIndexArg;
                playRepeat = repeat;
                playOption = option;
                playPrepared = true;
                if (code == Code.PrepareAndStartPlayback && !StartPlayback(id, code, values)) return;
                break;
            case Code.StartPlayback:
                if (!playPrepared)
                {
                    Log(code, id, "nothing prepared");
                    Error(id, code, ErrorCode.emptyMotion, playSlot);
                    return;
                }
                values = string.Format("slot {0}, {1} times, option {2}", playSlot, playRepeat, playOption);
                if (!Recorded(id, code, playSlot, values) || !StartPlayback(id, code, values)) return;
                break;
            case Code.StopPlayback:
                playing = false;
                if (enabled) Hold();
                break;
            // Tasksets are not simulated, so there is nothing to erase.
            case Code.EraseAllTasksets:
                values = "no tasksets left";
                break;
            case Code.CheckSum:
                checkSum = p[0] != 0;
                values = checkSum ? "on" : "off";
                break;
            case Code.WriteRegister:
                WriteRegister(id, code, p[0], BitConverter.ToUInt32(p, 1));
                return;
            case Code.ReadRegister:
                ReadRegister(id, code, p[0]);
                return;
            case Code.MotorModel:
                values = Encoding.ASCII.GetString(p);
                model = values;
                break;
            case Code.IncrementPhasediff:
            case Code.DecrementPhasediff:
                int phasediff = (int)registers[Register.Phasediff] + (code == Code.IncrementPhasediff ? 1 : -1);
                registers[Register.Phasediff] = (uint)phasediff;
                values = "phase diff " + phasediff;
                break;
            // Auto adjustment, saving and burning only print the phase diff here; none of them
            // changes the register or copies it into the saved set.
            case Code.AutoPhasediff:
            case Code.SavePhasediff:
            case Code.BurnPhasediff:
                values = "phase diff " + (int)registers[Register.Phasediff];
                break;
            // No ADC is modelled, so the calibration only prints.
            case Code.AdcCalibration:
                values = "ADC offsets measured";
                break;
            case Code.SetPIDTableValue:
                var type = (PIDParamType)p[1];
                float value = BitConverter.ToSingle(p, 2);
                values = string.Format("table {0}, {1} = {2}", p[0], type, value);
                if (p[0] >= Tables || !Enum.IsDefined(typeof(PIDParamType), type))
                {
                    Log(code, id, values);
                    Error(id, code, ErrorCode.outOfRange, p[0] >= Tables ? p[0] : p[1]);
                    return;
                }
                tables[p[0]][type] = value;
                break;
            case Code.SavePIDTable:
                savedTables = Copy(tables);
                break;
            case Code.SaveAllRegisters:
                saved = new Dictionary<Register, uint>(registers);
                break;
            case Code.ResetAllRegisters:
                registers = new Dictionary<Register, uint>(Defaults);
                break;
            case Code.ReadStatus:
                Log(code, id, values);
                SendStatus(id);
                return;
            case Code.ReadMeasurement:
                Log(code, id, values);
                SendMeasurement(id);
                return;
            case Code.ReadAllInfo:
                Log(code, id, values);
                SendStatus(id);
                Reply(Code.TextReply, id, Encoding.ASCII.GetBytes(DeviceName), DeviceName);
                Reply(Code.TextReply, id, Encoding.ASCII.GetBytes(model), model);
                return;
            case Code.ReadDeviceName:
                Log(code, id, values);
                Reply(Code.TextReply, id, Encoding.ASCII.GetBytes(DeviceName), DeviceName);
                return;
            case Code.ReadPIDParams:
            case Code.ReadPIDTable:
                int table = code == Code.ReadPIDTable ? p[0] : SelectedTable;
                values = "table " + table;
                Log(code, id, values);
                if (table >= Tables)
                {
                    Error(id, code, ErrorCode.outOfRange, (uint)table);
                    return;
                }
                foreach (KeyValuePair<PIDParamType, float> entry in tables[table].OrderBy(e => e.Key))
                    Reply(Code.PIDTableReply, id, SolreraMotor_USB.Join(new[] { (byte)table, (byte)entry.Key },
                        BitConverter.GetBytes(entry.Value)), string.Format("table {0}, {1} = {2}", table, entry.Key, entry.Value));
                return;
            default:
                Log(code, id, "unknown command");
                Error(id, code, ErrorCode.unknownCommand, 0);
                return;
        }
        Log(code, id, values);
    }

    void Hold()
    {
        mode = Mode.Hold;
        target = position;
    }

    /// <summary>Motion needs an enabled motor; any motion ends a playback.</summary>
    bool Motion(ushort id, Code code, string values = "")
    {
        if (!enabled)
        {
            Log(code, id, values + " while disabled");
            Error(id, code, ErrorCode.motorDisabled, 0);
            return false;
        }
        playing = false;
        return true;
    }

    bool Slot(ushort id, Code code, ushort slot)
    {
        if (slot < Slots) return true;
        Log(code, id, "slot " + slot);
        Error(id, code, ErrorCode.outOfRange, slot);
        return false;
    }

    bool Recorded(ushort id, Code code, ushort slot, string values)
    {
        if (slots[slot].Count > 0) return true;
        Log(code, id, values + ": the slot is empty");
        Error(id, code, ErrorCode.emptyMotion, slot);
        return false;
    }

    bool StartPlayback(ushort id, Code code, string values)
    {
        if (!Motion(id, code, values)) return false;
        playing = true;
        mode = Mode.Playback;
        playIndex = 0;
        playDone = 0;
        playOffset = playOption == 1 ? position - slots[playSlot][0] : 0;
        playDue = clock.Elapsed.TotalMilliseconds;
        return true;
    }

    void WriteRegister(ushort id, Code code, byte register, uint value)
    {
        Log(code, id, string.Format("register 0x{0:X2} = {1}", register, SolreraMotor_USB.RegisterValue(register, value)));
        PIDParamType type;
        if (PIDRegister(register, out type))
            tables[SelectedTable][type] = Float(value);
        else if (Valid((Register)register, value))
            registers[(Register)register] = value;
        else
            Error(id, code, ErrorCode.outOfRange, value);
    }

    /// <summary>Whether the register is the selected PID table's entry of a PIDParamType, and which.</summary>
    static bool PIDRegister(byte register, out PIDParamType type)
    {
        type = (PIDParamType)(register - (byte)Register.PIDParam);
        return register >= (byte)Register.PIDParam && Enum.IsDefined(typeof(PIDParamType), type);
    }

    static bool Valid(Register register, uint value)
    {
        switch (register)
        {
            case Register.TeachingInterval:
            case Register.PlaybackInterval: return value >= 2 && value <= 1000;
            case Register.MeasurementInterval: return value < MeasurementPeriods.Length;
            case Register.UARTBaudRate: return value <= 5;
            case Register.PIDTable: return value < Tables;
            default: return Defaults.ContainsKey(register);
        }
    }

    void ReadRegister(ushort id, Code code, byte register)
    {
        Log(code, id, string.Format("register 0x{0:X2}", register));
        PIDParamType type;
        uint value;
        if (PIDRegister(register, out type))
            value = Bits(tables[SelectedTable][type]);
        else if (!registers.TryGetValue((Register)register, out value))
        {
            Error(id, code, ErrorCode.outOfRange, register);
            return;
        }
        Reply(Code.RegisterReply, id, SolreraMotor_USB.Join(new[] { register }, BitConverter.GetBytes(value)),
            string.Format("register 0x{0:X2} = 0x{1:X8}", register, value));
    }

    /// <summary>
    /// Moves the motor on a short tick: runs integrate their velocity, moves go at the speed
    /// set and report their arrival, teaching records and playback replays the slot, and the
    /// measurement streams at its period.
    /// </summary>
    void Run()
    {
        double last = clock.Elapsed.TotalMilliseconds;
        while (true)
        {
            Thread.Sleep(1);
            lock (state)
            {
                double now = clock.Elapsed.TotalMilliseconds, dt = (now - last) / 1000;
                double lastVelocity = velocity;
                last = now;
                switch (mode)
                {
                    case Mode.Free:
                    case Mode.Hold:
                        velocity = 0;
                        break;
                    case Mode.Velocity:
                        position += velocity * dt;
                        break;
                    case Mode.Move:
                        // A move runs at the constant Speed register straight to the target; no
                        // PID gain, current limit or hold torque is read anywhere in this
                        // simulation, so those settings are stored and read back but never shape
                        // the motion.
                        double step = Math.Abs(Speed) * dt;
                        if (Math.Abs(target - position) <= step)
                        {
                            position = target;
                            velocity = 0;
                            mode = Mode.Hold;
                            Reply(Code.PosArrivalReply, moveId, BitConverter.GetBytes((float)position), position + " rad");
                        }
                        else
                        {
                            velocity = Math.Sign(target - position) * Math.Abs(Speed);
                            position += velocity * dt;
                        }
                        break;
                    case Mode.Playback:
                        Playback(now);
                        break;
                }
                if (dt > 0)
                {
                    double maxTorque = Float(registers[Register.MaxTorque]);
                    // Torque is derived from the simulated acceleration and friction and clamped
                    // to MaxTorque rather than measured, and it is zero while free.
                    torque = mode == Mode.Free ? 0 : Math.Max(-maxTorque, Math.Min(maxTorque,
                        Inertia * (velocity - lastVelocity) / dt + Friction * velocity));
                }
                if (teaching && now >= teachDue)
                {
                    slots[teachSlot].Add((float)position);
                    teachDue += registers[Register.TeachingInterval];
                    if ((teachTime > 0 && now - teachStart >= teachTime) || slots[teachSlot].Count >= MaxSamples)
                    {
                        teaching = false;
                        Console.WriteLine("   teaching ended: slot {0} holds {1} positions", teachSlot, slots[teachSlot].Count);
                    }
                }
                if (now >= measurementDue)
                {
                    // The measurement streams with id 0 on this timer whether or not the motor is
                    // enabled; no register or command here stops it.
                    SendMeasurement(0);
                    measurementDue = Math.Max(measurementDue, now - 1000) + MeasurementPeriods[registers[Register.MeasurementInterval]];
                }
            }
        }
    }

    void Playback(double now)
    {
        velocity = 0;
        if (!playing || now < playDue) return;
        List<float> motion = slots[playSlot];
        if (playIndex >= motion.Count)
        {
            EndPlayback(": the slot was emptied");
            return;
        }
        double interval = registers[Register.PlaybackInterval];
        double next = motion[playIndex] + playOffset;
        velocity = (next - position) / (interval / 1000);
        position = next;
        playDue += interval;
        if (++playIndex < motion.Count) return;
        playIndex = 0;
        playDone++;
        if (playRepeat != 0 && playDone >= playRepeat)
            EndPlayback(" after " + playDone + " times");
        else if (playOption == 1)
            playOffset = position - motion[0];
    }

    /// <summary>Ends the playback; the motor holds where it is.</summary>
    void EndPlayback(string how)
    {
        playing = false;
        Hold();
        Console.WriteLine("   playback of slot {0} ended{1}", playSlot, how);
    }

    void SendStatus(ushort id)
    {
        // The protocol also lists queue-paused and IMU flags; this stub never sets them, and it
        // reports measurement as on because nothing here can turn the stream off.
        byte flags = (byte)((enabled ? 0x01 : 0) | 0x04 | (checkSum ? 0x10 : 0));
        Reply(Code.StatusReply, id, new[] { flags }, string.Format("enabled {0}, measurement on, checksum {1}", enabled, checkSum));
    }

    void SendMeasurement(ushort id)
    {
        Reply(Code.MeasurementReply, id, SolreraMotor_USB.Join(BitConverter.GetBytes((float)position),
            BitConverter.GetBytes((float)velocity), BitConverter.GetBytes((float)torque)),
            string.Format("{0:F4} rad, {1:F4} rad/s, {2:F4} N·m", position, velocity, torque));
    }

    void Error(ushort id, Code code, ErrorCode error, uint info)
    {
        Reply(Code.ErrorReply, id, SolreraMotor_USB.Join(new[] { (byte)code, (byte)error }, BitConverter.GetBytes(info)),
            string.Format("{0} for 0x{1:X2}, info {2}", error, (byte)code, info));
    }

    void Log(Code code, ushort id, string values)
    {
        Console.WriteLine("<- id {0} {1} {2}", id, code, values);
    }

    void Reply(Code code, ushort id, byte[] payload, string values)
    {
        if (port.Write(SolreraMotor_USB.Frame(code, id, payload, true)))
            Console.WriteLine("-> id {0} {1} {2}", id, code, values);
    }
}
