// Stand-in for the gripper's motor driver, which is not rebuilt here. It speaks the driver's serial
// protocol on standard input and output (socat joins it to a pseudo-terminal), keeps the driver's
// state and computes every reply from it. It writes one line per frame it handles to standard error.
// Argument: the driver address it answers to (default 1).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DriverStub
{
    class Program
    {
        const string Version = "STAND-IN\rVer 1.00";
        const int ParameterCount = 27;
        const int ClosedEnd = 1000;     // pulses from the open end (0) to the closed end of the stroke
        const int Speed = 2;            // pulses per ms
        const int MonTotal = 100, MonBlock = 10, MonInterval = 1;

        static byte addr = 1;
        static readonly Stopwatch clock = Stopwatch.StartNew();

        // Parameters by category * 256 + number; missing entries hold the factory default.
        static Dictionary<int, int> current = new Dictionary<int, int>();
        static readonly Dictionary<int, int> saved = new Dictionary<int, int>();

        static int alarm, value51, value23, regrasp;
        static bool homed, grasping;
        static int startPos = 300, target = 300;
        static long startTime;

        static int monStatus, monCount, monLastPos, monLastSpeed;
        static long monStart;
        static readonly int[] monParam = new int[256];
        static readonly short[] monLog = new short[MonTotal];

        static void Main(string[] args)
        {
            if (args.Length > 0) { addr = byte.Parse(args[0]); }
            Stream input = Console.OpenStandardInput();
            Stream output = Console.OpenStandardOutput();
            byte[] frame;
            while ((frame = ReadFrame(input)) != null)
            {
                byte[] reply = null;
                int sum = 0;
                for (int i = 0; i < frame.Length - 1; i++) { sum += frame[i]; }
                if (frame.Length >= 4 && frame[1] == addr && (byte)sum == frame[frame.Length - 1])
                {
                    long now = clock.ElapsedMilliseconds;
                    Sample(now);
                    reply = Handle(frame, now);
                    output.Write(reply, 0, reply.Length);
                    output.Flush();
                }
                Console.Error.WriteLine("rx {0} -> {1}", BitConverter.ToString(frame),
                    reply == null ? "no reply" : BitConverter.ToString(reply));
            }
        }

        static byte[] ReadFrame(Stream input)
        {
            int size = input.ReadByte();
            if (size < 1) { return null; }
            byte[] frame = new byte[size];
            frame[0] = (byte)size;
            for (int got = 1; got < size; )
            {
                int n = input.Read(frame, got, size - got);
                if (n <= 0) { return null; }
                got += n;
            }
            return frame;
        }

        static byte[] Handle(byte[] f, long now)
        {
            switch (f[2])
            {
                case 0x04:
                    return Reply(f[2], Version.Select(c => (byte)c));
                case 0x4f:
                    return Reply(f[2], Bytes(f[3], 1).Concat(Bytes(f[4], 1)).Concat(Bytes(Get(current, f[3] * 256 + f[4]), 4)));
                case 0x6f:
                    current[f[3] * 256 + f[4]] = BitConverter.ToInt32(f, 5);
                    break;
                case 0x0a:
                    if (f[3] == 0x41) { Keep(8); }
                    if (f[3] == 0xaa) { Keep(1); }
                    if (f[3] == 0xff)
                    {
                        foreach (int key in current.Keys.Concat(saved.Keys).Where(k => k >> 8 == 8).ToList())
                        {
                            current.Remove(key);
                            saved.Remove(key);
                        }
                    }
                    break;
                case 0x01:
                    current = new Dictionary<int, int>(saved);
                    MoveTo(now, Position(now));
                    homed = false;
                    break;
                case 0x00:
                    alarm = 0;
                    break;
                case 0x10:
                    Trigger(1, now);
                    homed = true;
                    grasping = false;
                    MoveTo(now, 0);
                    break;
                case 0x11:
                    Trigger(f[3] == 0 ? 2 : 3, now);
                    if (f[3] == 1)
                    {
                        grasping = false;
                        MoveTo(now, 0);
                    }
                    else if (HomedOrAlarm())
                    {
                        grasping = true;
                        MoveTo(now, ClosedEnd);
                    }
                    break;
                case 0x14:
                    Trigger(2, now);
                    regrasp = BitConverter.ToInt16(f, 3);
                    if (HomedOrAlarm())
                    {
                        grasping = true;
                        MoveTo(now, ClosedEnd);
                    }
                    break;
                case 0x12:
                    Trigger(4, now);
                    if (HomedOrAlarm()) { MoveTo(now, target + BitConverter.ToInt32(f, 3)); }
                    break;
                case 0x42:
                    return Reply(f[2], Bytes(alarm, 2));
                case 0x4e:
                    int pos = Position(now);
                    int status = (homed ? 1 : 0) | (pos != target ? 2 : 0) | (grasping ? 4 : 0);
                    return Reply(f[2], new byte[] { 0 }.Concat(Bytes(alarm, 2)).Concat(Bytes(status, 1))
                        .Concat(Bytes(value51, 2)).Concat(Bytes(value23, 2)).Concat(Bytes(pos, 4)).Concat(Bytes(target, 4))
                        .Concat(Bytes(pos == target ? 0 : Math.Sign(target - pos) * Speed, 2)).Concat(Bytes(regrasp, 2)));
                case 0x51:
                    value51 = BitConverter.ToInt16(f, 3);
                    break;
                case 0x23:
                    value23 = BitConverter.ToUInt16(f, 3);
                    break;
                case 0x4c:
                    return Monitor(f, now);
            }
            return Reply(f[2], new byte[0]);
        }

        static byte[] Monitor(byte[] f, long now)
        {
            switch (f[3])
            {
                case 0x10:
                    monParam[f[4]] = BitConverter.ToInt32(f, 5);
                    break;
                case 0x04:
                    StartSampling(now);
                    break;
                case 0x03:
                    monStatus = 1;
                    break;
                case 0x05:
                    if (monStatus == 1) { monStatus = 0; }
                    if (monStatus == 2) { monStatus = 3; }
                    break;
                case 0x02:
                    return Reply(f[2], Bytes(monStatus, 1));
                case 0x00:
                    return Reply(f[2], Bytes(MonTotal, 4).Concat(new byte[] { MonBlock, 2, MonInterval }));
                case 0x20:
                    int block = BitConverter.ToInt16(f, 4);
                    return Reply(f[2], monLog.Skip(block * MonBlock).Take(MonBlock).SelectMany(s => Bytes(s, 2)));
            }
            return Reply(f[2], new byte[0]);
        }

        static int Get(Dictionary<int, int> set, int key)
        {
            int value;
            if (set.TryGetValue(key, out value)) { return value; }
            // Factory defaults: category 8 number n holds (n + 1) * 100, all else 0.
            return key >> 8 == 8 && (key & 0xff) < ParameterCount ? ((key & 0xff) + 1) * 100 : 0;
        }

        static void Keep(int category)
        {
            foreach (var kv in current.Where(kv => kv.Key >> 8 == category)) { saved[kv.Key] = kv.Value; }
        }

        static bool HomedOrAlarm()
        {
            if (!homed) { alarm |= 0x0001; }
            return homed;
        }

        // The position runs from startPos toward target at Speed from startTime on.
        static int Position(long now)
        {
            long run = Math.Min(Math.Abs((long)target - startPos), Speed * (now - startTime));
            return startPos + Math.Sign(target - startPos) * (int)run;
        }

        static void MoveTo(long now, int to)
        {
            startPos = Position(now);
            startTime = now;
            target = to;
        }

        static void Trigger(int mode, long now)
        {
            if (monStatus == 1 && monParam[0] == mode) { StartSampling(now); }
        }

        static void StartSampling(long now)
        {
            monStatus = 2;
            monCount = 0;
            monStart = now;
            monLastPos = Position(now);
            monLastSpeed = 0;
            Array.Clear(monLog, 0, MonTotal);
        }

        // Takes the position once a sampling period up to now; each sample is the change of speed,
        // speed being the change of position over one period.
        static void Sample(long now)
        {
            long period = Math.Max(1, monParam[1]);
            while (monStatus == 2 && monStart + (monCount + 1) * period <= now)
            {
                int pos = Position(monStart + (monCount + 1) * period);
                monLog[monCount] = (short)(pos - monLastPos - monLastSpeed);
                monLastSpeed = pos - monLastPos;
                monLastPos = pos;
                if (++monCount == MonTotal) { monStatus = 3; }
            }
        }

        static IEnumerable<byte> Bytes(int value, int count)
        {
            return BitConverter.GetBytes(value).Take(count);
        }

        static byte[] Reply(byte command, IEnumerable<byte> bytes)
        {
            byte[] data = bytes.ToArray();
            byte[] r = new byte[data.Length + 4];
            r[0] = (byte)r.Length;
            r[1] = addr;
            r[2] = command;
            data.CopyTo(r, 3);
            for (int i = 0; i < r.Length - 1; i++) { r[r.Length - 1] += r[i]; }
            return r;
        }
    }
}
