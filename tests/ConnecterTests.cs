/*
 * Tests run Connecter against the driver program over a pseudo-terminal that socat links to a
 * temporary path. One fixture is shared by every test in ConnecterTests, so the driver's position,
 * homing and monitor state carry over from test to test. For that reason each test first puts the
 * driver into a known state with Init, Back_To_Origin or its own writes. The tests cover version
 * reading, parameter storage, motion, adjustment values, monitor logging and a driver that never
 * answers.
 */
using D6180;
using D6180.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Xunit;

/// <summary>
/// Joins the driver stand-in (stubs/DriverStub) to a pseudo-terminal with socat and opens it as
/// the program does. SerialPort needs stubs/ptyshim.so in LD_PRELOAD, as test.sh sets it.
/// </summary>
public class DriverFixture : IDisposable
{
    /// <summary>
    /// The process id makes the link path unique, so parallel test runs do not share one
    /// pseudo-terminal.
    /// </summary>
    readonly string name = Path.Combine(Path.GetTempPath(), "d6180-test-" + Process.GetCurrentProcess().Id);
    readonly Process socat;
    public readonly SerialPort Port;
    internal readonly Connecter Driver;

    public DriverFixture()
    {
        string stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DriverStub.exe");
        // socat opens a raw pty with echo off, links it at name, and joins it to the driver's
        // standard input and output; no address argument is passed, so the driver answers address
        // 1.
        socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={name} EXEC:\"mono {stub}\"")
        {
            UseShellExecute = false,
            RedirectStandardError = true
        });
        // Standard error is redirected, so it must be drained; the driver writes one line per
        // frame, and an unread pipe could fill and block it.
        socat.BeginErrorReadLine();
        // Waits at most 100 × 50 ms = 5 s for socat to create the link, then opens the port
        // whether or not it appeared.
        for (int i = 0; i < 100 && !File.Exists(name); i++) { Thread.Sleep(50); }
        Port = new SerialPort(name, 38400) { ReadTimeout = 500 };
        Port.Open();
        // Address 1 matches the address the driver answers to when it is started without an
        // argument.
        Driver = new Connecter(Port) { addr = 1 };
    }

    public void Dispose()
    {
        Port.Close();
        socat.Kill();
        File.Delete(name);
    }
}

/// <summary>
/// IClassFixture creates one DriverFixture for the whole class and disposes it after the last test.
/// </summary>
public class ConnecterTests : IClassFixture<DriverFixture>
{
    readonly DriverFixture fixture;
    readonly Connecter d;

    public ConnecterTests(DriverFixture fixture)
    {
        this.fixture = fixture;
        d = fixture.Driver;
    }

    /// <summary>
    /// Polls the state word until bit value 2 (set while the position differs from the target)
    /// clears, for up to 100 × 20 ms = 2 s, and fails the test if the motion has not stopped by
    /// then.
    /// </summary>
    int[] StateWhenStill()
    {
        var values = new int[7];
        for (int i = 0; i < 100 && (d.Driver_State(ref values) & 2) != 0; i++) { Thread.Sleep(20); }
        Assert.Equal(0, d.Driver_State(ref values) & 2);
        return values;
    }

    [Fact]
    public void VersionIsReadWithCarriageReturnAsSpace()
    {
        Assert.Equal("STAND-IN Ver 1.00", d.VerCheck());
    }

    [Fact]
    public void ParametersAreWrittenKeptThroughInitAndResetToDefaults()
    {
        double[] defaults = d.ReadData_From_Driver();
        Assert.Equal(Settings.Default.PrameterCount, defaults.Length);

        var sd = new SavedData(defaults);
        sd.data[0].ViewValue = -5;
        sd.data[26].ViewValue = 123456;
        d.WriteData_To_Driver(sd);
        d.Write_End();
        // Init runs after Write_End, so the written values must survive it; index 1 was not
        // written and must still hold its default.
        d.Init();
        double[] read = d.ReadData_From_Driver();
        Assert.Equal(-5, read[0]);
        Assert.Equal(123456, read[26]);
        Assert.Equal(defaults[1], read[1]);

        d.SettingValue_Init();
        Assert.Equal(defaults, d.ReadData_From_Driver());
    }

    [Fact]
    public void MotionFollowsCommandsOnceHomed()
    {
        // After Init the gripper is expected unhomed, so a move must be refused and raise alarm
        // bit 0x0001.
        d.Init();
        d.Move_Driver(50);
        Assert.Equal(0x0001, d.Alert_Value());
        d.Reset_Alert();
        Assert.Equal(0, d.Alert_Value());

        d.Back_To_Origin();
        int[] v = StateWhenStill();
        Assert.Equal(0, v[2]);

        d.Move_Driver(150);
        v = StateWhenStill();
        Assert.Equal(150, v[2]);
        Assert.Equal(150, v[3]);

        d.Grasp_Start();
        // Mask 5 picks bit 1 (homed) and bit 4 (grasping); the target is expected at the closed
        // end, 1000.
        Assert.Equal(4 | 1, d.Driver_State(ref v) & 5);
        Assert.Equal(1000, v[3]);
        d.ToBe_Free();
        Assert.Equal(1, d.Driver_State(ref v) & 5);
        Assert.Equal(0, v[3]);
        d.ReGrasp_Start(7);
        Assert.Equal(4 | 1, d.Driver_State(ref v) & 5);
        Assert.Equal(1000, v[3]);
        Assert.Equal(7, v[5]);
        Assert.Equal(0, v[6]);
    }

    [Fact]
    public void AdjustmentIsWrittenReadAndConfirmed()
    {
        d.Adjust_6f(3, 1234);
        d.Adjust_6f(6, -56);
        d.Adjust_Confirm();
        d.Init();
        var a = new int[2];
        d.AdjustValue_Read(ref a);
        Assert.Equal(new[] { 1234, -56 }, a);

        d.Adjust_51(-7);
        d.SetCmd23(0x1234);
        var v = new int[7];
        d.Driver_State(ref v);
        Assert.Equal(-7, v[0]);
        Assert.Equal(0x1234, v[1]);
    }

    [Fact]
    public void MonitorLogIsReadWithProgressAndParameters()
    {
        d.Back_To_Origin();
        StateWhenStill();
        d.MonStart(0, 5);
        d.Move_Driver(50);
        // Waits up to 2 s for monitor status 3, which marks a finished log.
        for (int i = 0; i < 100 && d.IsExitLog() != 3; i++) { Thread.Sleep(20); }
        Assert.Equal(3, d.IsExitLog());

        var data = new MonDatas();
        int progress = -1;
        var done = new ManualResetEventSlim();
        d.MonReading += p => progress = p;
        d.ExitMonRead += () => done.Set();
        d.MonRead(data);
        Assert.True(done.Wait(10000));
        Assert.Equal(100, progress);
        Assert.Equal(100, data.Count);
        Assert.Equal(50, data.Last().Position);
        // The last of 100 samples, index 99, lies 99 × 5 in time from the start.
        Assert.Equal(99 * 5, data.Last().Time);
        Assert.Equal(Settings.Default.PrameterCount, data.Parameter.data.Length);
    }

    [Fact]
    public void SilentDriverGivesNullOrThrows()
    {
        // No device answers address 9, so replies time out.
        var silent = new Connecter(fixture.Port) { addr = 9 };
        Assert.Null(silent.VerCheck());
        Assert.Null(silent.ReadData_From_Driver());
        // The frame is size 4, address 9, command 0x42 and checksum 0x4f, the low byte of 4 + 9 +
        // 0x42 = 79.
        Assert.Throws<Exception>(() => silent.LoLevelSend(new byte[] { 4, 9, 0x42, 0x4f }));

        var done = new ManualResetEventSlim();
        silent.ExitMonRead += () => done.Set();
        silent.MonRead(new MonDatas());
        // Even with no replies, MonRead must still raise ExitMonRead, within 20 s.
        Assert.True(done.Wait(20000));
    }
}
