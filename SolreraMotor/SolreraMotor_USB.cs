/*
 * Driver for one motor on a USB serial port, shared by RaldaVo and FenlaRix1Inspection.
 *
 * Wire protocol (the same frame in both directions, little-endian throughout):
 *
 *   0xAA | code (1) | id (2) | length (1) | payload (length bytes) | CRC-16 (2)
 *
 *   The id counts up with every command and the motor answers with the id of the command it
 *   answers; replies that answer no command (the streamed measurement) carry id 0. The CRC is
 *   CRC-16/CCITT-FALSE (polynomial 0x1021, start 0xFFFF) over code, id, length and payload.
 *   While the checksum is switched off (EnableCheckSum(false)) commands go out with a zero CRC
 *   field and the motor skips the check; replies always carry their CRC. Values are SI units:
 *   radians, rad/s, N·m, A; floats are IEEE 754 single precision, "u32" an unsigned 32-bit.
 *
 * Commands (code: payload):
 *   0x01 enable             0x02 disable            0x03 run forward        0x04 run reverse
 *   0x05 run at velocity: f32 rad/s                 0x06 move to position: f32 rad
 *   0x07 move by distance: f32 rad                  0x08 preset position: f32 rad
 *   0x09 stop (hold)        0x0A free               0x0B reboot             0x0C enter DFU
 *   0x0D LED: state (0 off, 1 on solid, 2 on touch), red, green, blue
 *   0x20 erase motion: u16 slot                     0x21 erase all motions
 *   0x22 prepare teaching: u16 slot, u32 time in ms (0 = until stopped)
 *   0x23 start teaching     0x24 stop teaching      0x25 write motion position: f32 rad
 *   0x26 read motion: u16 slot
 *   0x27 prepare playback: u16 slot, u32 repeat, option (0 as recorded, 1 from current position)
 *   0x28 start playback     0x29 prepare and start playback: as 0x27
 *   0x2A stop playback      0x2B erase all tasksets
 *   0x40 checksum: 0 off, 1 on                      0x41 write register: register, 4-byte value
 *   0x42 read register: register                    0x43 motor model: ASCII name
 *   0x44 phase diff +1      0x45 phase diff -1      0x46 auto phase diff    0x47 save phase diff
 *   0x48 burn phase diff    0x49 ADC calibration
 *   0x4A set PID table value: table, PIDParamType, f32
 *   0x4B save PID tables    0x4C save all registers 0x4D reset all registers
 *   0x60 read status        0x61 read measurement   0x62 read all info      0x63 read device name
 *   0x64 read PID params (the selected table)       0x65 read PID table: table
 *
 * Registers (0x41 and 0x42; f32 below 0x20 and from 0x80, u32 otherwise):
 *   0x10 max torque N·m     0x11 hold torque N·m    0x12 current limit A    0x1E speed rad/s
 *   0x20 teaching interval ms (2-1000)              0x21 playback interval ms (2-1000)
 *   0x22 measurement interval (0-11)                0x23 interface mask (BLE 0x01, USB 0x08,
 *   I2C 0x10, buttons 0x80)  0x24 safety flags      0x25 I2C address        0x26 UART baud rate (0-5)
 *   0x27 phase diff (signed) 0x28 selected PID table (0-4)
 *   0x80 + PIDParamType: that entry of the selected PID table
 *
 * Replies (code: payload):
 *   0x80 status: flags (0x01 enabled, 0x02 queue paused, 0x04 measurement on, 0x08 IMU on,
 *        0x10 checksum on)
 *   0x81 measurement: f32 position, f32 velocity, f32 torque
 *   0x82 text: ASCII (device name, motor model)
 *   0x83 error: command, ErrorCode, u32 info
 *   0x84 position arrival: f32 position (id of the move that arrived)
 *   0x85 motion data: u32 total, u32 first index, count, count × f32 position
 *   0x86 PID table entry: table, PIDParamType, f32 value
 *   0x87 register value: register, 4-byte value
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Threading;

public class SolreraMotor_USB
{
    public enum LedState : byte { off, OnSolid, touchOn }

    public enum PlaybackOption : byte { Ignore = 0, startFromCurrent = 1 }

    public enum LowpassFilterType : byte { current, velocity, position }

    /// <summary>
    /// The entries of a PID table; the numbers are those listed in FenlaRix1Inspection's
    /// PIDParamsListBox.
    /// </summary>
    public enum PIDParamType : byte
    {
        speedP = 0, speedI = 1, speedD = 2,
        currentP = 10, currentI = 11,
        positionP = 20, positionI = 21, positionD = 22,
        positionIThreshold = 30,
        lowPassCurrent = 40, lowPassVelocity = 41, lowPassPosition = 42,
        speedIntegralLimit = 50, positionIntegralLimit = 55
    }

    public enum ErrorCode : byte
    {
        checkSumMismatch = 1, unknownCommand = 2, invalidLength = 3, outOfRange = 4,
        motorDisabled = 5, emptyMotion = 6
    }

    public struct Status
    {
        public bool isEnabled, isQueuePaused, isMotorMeasurementEnabled, isIMUMeasurementEnabled,
            isCheckSumEnabled;
    }

    internal enum Code : byte
    {
        Enable = 0x01, Disable, RunForward, RunReverse, RunAtVelocity, MoveToPosition,
        MoveByDistance, PresetPosition, Stop, Free, Reboot, EnterDFU, Led,
        EraseMotion = 0x20, EraseAllMotion, PrepareTeaching, StartTeaching, StopTeaching,
        WriteMotionPosition, ReadMotion, PreparePlayback, StartPlayback, PrepareAndStartPlayback,
        StopPlayback, EraseAllTasksets,
        CheckSum = 0x40, WriteRegister, ReadRegister, MotorModel, IncrementPhasediff,
        DecrementPhasediff, AutoPhasediff, SavePhasediff, BurnPhasediff, AdcCalibration,
        SetPIDTableValue, SavePIDTable, SaveAllRegisters, ResetAllRegisters,
        ReadStatus = 0x60, ReadMeasurement, ReadAllInfo, ReadDeviceName, ReadPIDParams,
        ReadPIDTable,
        StatusReply = 0x80, MeasurementReply, TextReply, ErrorReply, PosArrivalReply, MotionReply,
        PIDTableReply, RegisterReply
    }

    internal enum Register : byte
    {
        MaxTorque = 0x10, HoldTorque = 0x11, LimitCurrent = 0x12, Speed = 0x1E,
        TeachingInterval = 0x20, PlaybackInterval, MeasurementInterval, Interface, Safety,
        I2CAddress, UARTBaudRate, Phasediff, PIDTable,
        PIDParam = 0x80
    }

    public SerialPort serialPort;

    /// <summary>The last measurement, in degrees, rpm and N·m.</summary>
    public float degree, rpm, torque;

    public event Action<SolreraMotor_USB, ushort, byte, PIDParamType, float> ReadPIDTableEvent;
    public event Action<SolreraMotor_USB, float, float, float> MotorMeasurementEvent;
    public event Action<SolreraMotor_USB, Status> ReadStatusEvent;
    public event Action<SolreraMotor_USB, string> ReadTextEvent;
    public event Action<SolreraMotor_USB, ushort, byte, ErrorCode, uint> ReceivedErrorEvent;
    public event Action<SolreraMotor_USB, ushort, float> ReceivedPosArrivalEvent;
    public event Action<SolreraMotor_USB, ushort, uint, uint, uint, float[]> ReadMotionEvent;

    private ushort lastId = 0;
    private bool checkSum = true;
    private readonly object sendLock = new object();

    public SolreraMotor_USB(string portName, int baudRate = 115200)
    {
        serialPort = new SerialPort(portName, baudRate);
    }

    /// <summary>
    /// Opens the port and starts the thread that reads the replies; the thread ends when the
    /// port is closed.
    /// </summary>
    public void Open()
    {
        serialPort.Open();
        new Thread(ReadReplies) { IsBackground = true, Name = "SolreraMotor_USB reader" }.Start();
    }

    public void Enable() { Send(Code.Enable); }
    public void Disable() { Send(Code.Disable); }
    public void SpeedRpm(float rpm) { WriteRegister(Register.Speed, rpm * RadPerSecPerRpm); }
    public void RunForward() { Send(Code.RunForward); }
    public void RunReverse() { Send(Code.RunReverse); }
    public void RunAtVelocity(float radPerSec) { Send(Code.RunAtVelocity, Float(radPerSec)); }
    public void MoveToPositionDegree(float degree) { Send(Code.MoveToPosition, Float(degree * RadPerDegree)); }
    public void MoveByDistanceDegree(float degree) { Send(Code.MoveByDistance, Float(degree * RadPerDegree)); }
    public void PresetPositionDegree(float degree) { Send(Code.PresetPosition, Float(degree * RadPerDegree)); }
    public void Stop() { Send(Code.Stop); }
    public void Free() { Send(Code.Free); }
    public void Reboot() { Send(Code.Reboot); }
    public void EnterDFU() { Send(Code.EnterDFU); }
    public void Led(LedState state, byte r, byte g, byte b) { Send(Code.Led, (byte)state, r, g, b); }

    public void EraseMotion(ushort index) { Send(Code.EraseMotion, BitConverter.GetBytes(index)); }
    public void EraseAllMotion() { Send(Code.EraseAllMotion); }
    public void PrepareTeachingMotion(ushort index, uint time)
    {
        Send(Code.PrepareTeaching, Join(BitConverter.GetBytes(index), BitConverter.GetBytes(time)));
    }
    public void StartTeachingMotionFromPrep() { Send(Code.StartTeaching); }
    public void StopTeachingMotion() { Send(Code.StopTeaching); }
    public void TeachingInterval(uint ms) { WriteRegister(Register.TeachingInterval, ms); }
    public void WriteMotionPosition(float radian) { Send(Code.WriteMotionPosition, Float(radian)); }
    public void ReadMotion(ushort index) { Send(Code.ReadMotion, BitConverter.GetBytes(index)); }
    public void PreparePlaybackMotion(ushort index, uint repeating, PlaybackOption option)
    {
        Send(Code.PreparePlayback, Playback(index, repeating, option));
    }
    public void StartPlaybackMotionFromPrep() { Send(Code.StartPlayback); }
    public void StartPlaybackMotion(ushort index, uint repeating, PlaybackOption option)
    {
        Send(Code.PrepareAndStartPlayback, Playback(index, repeating, option));
    }
    public void StopPlaybackMotion() { Send(Code.StopPlayback); }
    public void PlaybackInterval(uint ms) { WriteRegister(Register.PlaybackInterval, ms); }
    public void EraseAllTasksets() { Send(Code.EraseAllTasksets); }

    /// <summary>
    /// This command still goes out under the old setting; the ones after it under the new.
    /// </summary>
    public void EnableCheckSum(bool enable)
    {
        lock (sendLock)
        {
            Send(Code.CheckSum, (byte)(enable ? 1 : 0));
            checkSum = enable;
        }
    }
    public void SpeedPIDP(float value) { SetPIDParam(PIDParamType.speedP, value); }
    public void SpeedPIDI(float value) { SetPIDParam(PIDParamType.speedI, value); }
    public void SpeedPIDD(float value) { SetPIDParam(PIDParamType.speedD, value); }
    public void PositionPIDP(float value) { SetPIDParam(PIDParamType.positionP, value); }
    public void PositionPIDI(float value) { SetPIDParam(PIDParamType.positionI, value); }
    public void PositionPIDD(float value) { SetPIDParam(PIDParamType.positionD, value); }
    public void LowPassFilter(LowpassFilterType type, float value)
    {
        SetPIDParam(PIDParamType.lowPassCurrent + (byte)type, value);
    }
    public void PosControlThreshold(float value) { SetPIDParam(PIDParamType.positionIThreshold, value); }
    public void LimitCurrent(float ampere) { WriteRegister(Register.LimitCurrent, ampere); }
    public void MaxTorque(float newtonMeter) { WriteRegister(Register.MaxTorque, newtonMeter); }
    public void HoldTorque(float newtonMeter) { WriteRegister(Register.HoldTorque, newtonMeter); }
    public void Interface(byte flags) { WriteRegister(Register.Interface, flags); }
    public void SafetySettings(byte flags) { WriteRegister(Register.Safety, flags); }
    public void I2CAddress(byte address) { WriteRegister(Register.I2CAddress, address); }
    public void UARTBaudRate(byte rate) { WriteRegister(Register.UARTBaudRate, rate); }
    public void MotorMeasurementInterval(byte interval) { WriteRegister(Register.MeasurementInterval, interval); }
    public void SetMotorModel(string model) { Send(Code.MotorModel, Encoding.ASCII.GetBytes(model)); }
    public void SetPhasediff(short value) { WriteRegister(Register.Phasediff, (uint)value); }
    public void IncrementPhasediff() { Send(Code.IncrementPhasediff); }
    public void DecrementPhasediff() { Send(Code.DecrementPhasediff); }
    public void AutoPhasediffAdjustment() { Send(Code.AutoPhasediff); }
    public void SavePhasediff() { Send(Code.SavePhasediff); }
    public void BurnPhasediff() { Send(Code.BurnPhasediff); }
    public void adcCalibration() { Send(Code.AdcCalibration); }
    public void SelectPIDTable(byte table) { WriteRegister(Register.PIDTable, table); }
    public void SetPIDTableValue(byte table, PIDParamType type, float value)
    {
        Send(Code.SetPIDTableValue, Join(new byte[] { table, (byte)type }, Float(value)));
    }
    public void SavePIDTable() { Send(Code.SavePIDTable); }
    public void SaveAllRegisters() { Send(Code.SaveAllRegisters); }
    public void ResetAllRegisters() { Send(Code.ResetAllRegisters); }

    public void ReadStatus() { Send(Code.ReadStatus); }
    public void ReadMotorMeasurement() { Send(Code.ReadMeasurement); }
    public void ReadAllInfo() { Send(Code.ReadAllInfo); }
    public void ReadDeviceName() { Send(Code.ReadDeviceName); }
    public void ReadPIDParams() { Send(Code.ReadPIDParams); }
    public void ReadPIDTable(byte table) { Send(Code.ReadPIDTable, table); }
    public void ReadRegister(byte register) { Send(Code.ReadRegister, register); }

    internal const float RadPerDegree = (float)(Math.PI / 180.0);
    internal const float RadPerSecPerRpm = (float)(2.0 * Math.PI / 60.0);

    private void SetPIDParam(PIDParamType type, float value)
    {
        WriteRegister(Register.PIDParam + (byte)type, value);
    }

    private void WriteRegister(Register register, float value) { WriteRegister(register, Float(value)); }
    private void WriteRegister(Register register, uint value) { WriteRegister(register, BitConverter.GetBytes(value)); }
    private void WriteRegister(Register register, byte[] value)
    {
        Send(Code.WriteRegister, Join(new byte[] { (byte)register }, value));
    }

    private static byte[] Playback(ushort index, uint repeating, PlaybackOption option)
    {
        return Join(BitConverter.GetBytes(index), BitConverter.GetBytes(repeating), new byte[] { (byte)option });
    }

    private void Send(Code code, params byte[] payload)
    {
        lock (sendLock)
        {
            byte[] frame = Frame(code, ++lastId, payload, checkSum);
            serialPort.Write(frame, 0, frame.Length);
        }
    }

    internal static byte[] Float(float value) { return BitConverter.GetBytes(value); }

    /// <summary>A register's value as its type: a float below 0x20 and from 0x80, else a whole number.</summary>
    internal static object RegisterValue(byte register, uint bits)
    {
        bool isFloat = register < (byte)Register.TeachingInterval || register >= (byte)Register.PIDParam;
        return isFloat ? (object)BitConverter.ToSingle(BitConverter.GetBytes(bits), 0) : (int)bits;
    }

    internal static byte[] Join(params byte[][] parts)
    {
        var all = new List<byte>();
        foreach (byte[] part in parts) all.AddRange(part);
        return all.ToArray();
    }

    internal const byte Start = 0xAA;
    internal const int HeaderLength = 5;

    /// <summary>Builds one frame; without the checksum its CRC field is zero.</summary>
    internal static byte[] Frame(Code code, ushort id, byte[] payload, bool withCrc)
    {
        var frame = new byte[HeaderLength + payload.Length + 2];
        frame[0] = Start;
        frame[1] = (byte)code;
        frame[2] = (byte)id;
        frame[3] = (byte)(id >> 8);
        frame[4] = (byte)payload.Length;
        payload.CopyTo(frame, HeaderLength);
        ushort crc = withCrc ? Crc16(frame, 1, HeaderLength - 1 + payload.Length) : (ushort)0;
        frame[frame.Length - 2] = (byte)crc;
        frame[frame.Length - 1] = (byte)(crc >> 8);
        return frame;
    }

    internal static ushort Crc16(byte[] data, int offset, int count)
    {
        ushort crc = 0xFFFF;
        for (int i = offset; i < offset + count; i++)
        {
            crc ^= (ushort)(data[i] << 8);
            for (int bit = 0; bit < 8; bit++)
                crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
        }
        return crc;
    }

    internal static ushort FrameCrc(byte[] frame) { return BitConverter.ToUInt16(frame, frame.Length - 2); }

    internal static bool CrcMatches(byte[] frame)
    {
        return FrameCrc(frame) == Crc16(frame, 1, frame.Length - 3);
    }

    /// <summary>
    /// Takes the first whole frame out of the received bytes, after dropping anything before
    /// its start byte; null while no whole frame has arrived.
    /// </summary>
    internal static byte[] TakeFrame(List<byte> received)
    {
        int start = received.IndexOf(Start);
        received.RemoveRange(0, start < 0 ? received.Count : start);
        if (received.Count < HeaderLength || received.Count < HeaderLength + received[4] + 2)
            return null;
        byte[] frame = received.GetRange(0, HeaderLength + received[4] + 2).ToArray();
        received.RemoveRange(0, frame.Length);
        return frame;
    }

    /// <summary>
    /// Reads on a thread of its own, since Mono never raises DataReceived. Closing the port
    /// from a form ends the loop quietly.
    /// </summary>
    private void ReadReplies()
    {
        var received = new List<byte>();
        var buffer = new byte[1024];
        try
        {
            while (serialPort.IsOpen)
            {
                int available = serialPort.BytesToRead;
                if (available == 0)
                {
                    Thread.Sleep(2);
                    continue;
                }
                int count = serialPort.Read(buffer, 0, Math.Min(buffer.Length, available));
                for (int i = 0; i < count; i++) received.Add(buffer[i]);
                byte[] frame;
                while ((frame = TakeFrame(received)) != null)
                {
                    if (CrcMatches(frame))
                        Received(frame);
                    else
                        Debug.WriteLine("Reply dropped: CRC mismatch");
                }
            }
        }
        catch (Exception) when (!serialPort.IsOpen)
        {
        }
    }

    private void Received(byte[] frame)
    {
        var code = (Code)frame[1];
        ushort id = BitConverter.ToUInt16(frame, 2);
        int p = HeaderLength;
        switch (code)
        {
            case Code.StatusReply:
                byte flags = frame[p];
                var status = new Status
                {
                    isEnabled = (flags & 0x01) != 0,
                    isQueuePaused = (flags & 0x02) != 0,
                    isMotorMeasurementEnabled = (flags & 0x04) != 0,
                    isIMUMeasurementEnabled = (flags & 0x08) != 0,
                    isCheckSumEnabled = (flags & 0x10) != 0
                };
                Debug.WriteLine("Status: enabled {0}, queue paused {1}, measurement {2}, IMU {3}, checksum {4}",
                    status.isEnabled, status.isQueuePaused, status.isMotorMeasurementEnabled,
                    status.isIMUMeasurementEnabled, status.isCheckSumEnabled);
                ReadStatusEvent?.Invoke(this, status);
                break;
            case Code.MeasurementReply:
                float position = BitConverter.ToSingle(frame, p);
                float velocity = BitConverter.ToSingle(frame, p + 4);
                float newtonMeter = BitConverter.ToSingle(frame, p + 8);
                degree = position / RadPerDegree;
                rpm = velocity / RadPerSecPerRpm;
                torque = newtonMeter;
                Debug.WriteLine("Measurement: {0} rad, {1} rad/s, {2} N·m", position, velocity, newtonMeter);
                MotorMeasurementEvent?.Invoke(this, position, velocity, newtonMeter);
                break;
            case Code.TextReply:
                string text = Encoding.ASCII.GetString(frame, p, frame[4]);
                Debug.WriteLine("Text: " + text);
                ReadTextEvent?.Invoke(this, text);
                break;
            case Code.ErrorReply:
                var error = (ErrorCode)frame[p + 1];
                uint info = BitConverter.ToUInt32(frame, p + 2);
                Debug.WriteLine("Error: id {0}, command 0x{1:X2}, {2}, info {3}", id, frame[p], error, info);
                ReceivedErrorEvent?.Invoke(this, id, frame[p], error, info);
                break;
            case Code.PosArrivalReply:
                float arrival = BitConverter.ToSingle(frame, p);
                Debug.WriteLine("Position arrival: id {0}, {1} rad", id, arrival);
                ReceivedPosArrivalEvent?.Invoke(this, id, arrival);
                break;
            case Code.MotionReply:
                uint total = BitConverter.ToUInt32(frame, p);
                uint first = BitConverter.ToUInt32(frame, p + 4);
                var positions = new float[frame[p + 8]];
                for (int i = 0; i < positions.Length; i++)
                    positions[i] = BitConverter.ToSingle(frame, p + 9 + 4 * i);
                Debug.WriteLine("Motion: id {0}, {1} of {2} from {3}", id, positions.Length, total, first);
                ReadMotionEvent?.Invoke(this, id, total, first, (uint)positions.Length, positions);
                break;
            case Code.PIDTableReply:
                var type = (PIDParamType)frame[p + 1];
                float value = BitConverter.ToSingle(frame, p + 2);
                Debug.WriteLine("PID table {0}: {1} = {2}", frame[p], type, value);
                ReadPIDTableEvent?.Invoke(this, id, frame[p], type, value);
                break;
            case Code.RegisterReply:
                Debug.WriteLine("Register 0x{0:X2} = {1}", frame[p], RegisterValue(frame[p], BitConverter.ToUInt32(frame, p + 1)));
                break;
            default:
                Debug.WriteLine("Unknown reply 0x{0:X2}", (byte)code);
                break;
        }
    }
}
