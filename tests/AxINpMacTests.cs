/*
 * xUnit tests of AxINpMac over INpMacStub, attached by reflection rather than by AxHost
 * activation. xUnit builds a new class instance per test, so each test gets a fresh card and
 * wrapper. The named memory in StubControl, however, is static and shared by all tests. Covered
 * here are property pass-through, the I-to-Q loopback, the byte-array Ex calls, named memory
 * shared with AxINpMacWin, OnError delivery and the about box.
 */
using System;
using System.IO;
using AxINpMacLib;
using AxMinoNix;
using Stubs;
using Xunit;

public class AxINpMacTests
{
    readonly INpMacStub card = new INpMacStub();
    readonly AxINpMac mac = new AxINpMac();

    public AxINpMacTests()
    {
        // Setting ocx directly lets every method run without a window handle.
        AxHostPart.Attach(mac, card);
    }

    [Fact]
    public void PropertiesReadBackWhatIsSet()
    {
        mac.Value = "v";
        mac.Offset = 2;
        mac.Type = 3;
        mac.Mode = 4;
        mac.GroupNo = 5;
        mac.Status = 10;
        mac.MemoryName = "memory";
        mac.ProcessName = "process";
        mac.BitOffset = 13;
        // Type, Mode and GroupNo are byte properties, so the expected values are cast. A boxed int
        // 3 would not equal a boxed byte 3.
        Assert.Equal(new object[] { "v", 2, (byte)3, (byte)4, (byte)5, 10, "memory", "process", 13 },
            new object[] { mac.Value, mac.Offset, mac.Type, mac.Mode, mac.GroupNo, mac.Status, mac.MemoryName, mac.ProcessName, mac.BitOffset });
    }

    [Fact]
    public void IareaWrittenIsReadFromQareaAndMareaRoundTrips()
    {
        byte[] written = { 7, 8, 9 };
        byte[] read = new byte[3];
        // ref written[0] hands over the start of the array. Offset 4 plus 3 bytes fits group 1's
        // 64-byte area.
        Assert.Equal(0, mac.SetIarea(1, 4, ref written[0], 3));
        Assert.Equal(0, mac.GetQarea(1, 4, out read[0], 3));
        Assert.Equal(written, read);

        read = new byte[3];
        // Offset 100 plus 3 bytes lies within the 256-byte M area.
        Assert.Equal(0, mac.SetMarea(100, ref written[0], 3));
        Assert.Equal(0, mac.GetMarea(100, out read[0], 3));
        Assert.Equal(written, read);

        Assert.Equal(new[] { INpMacStub.AreaSize, INpMacStub.AreaSize, INpMacStub.MareaSize },
            new[] { mac.GetIareaSize(0), mac.GetQareaSize(0), mac.GetMareaSize() });
    }

    [Fact]
    public void ExVariantsCarryByteArrays()
    {
        object written = new byte[] { 1, 2, 3, 4 };
        object read;
        Assert.Equal(0, mac.SetIareaEx(2, 8, ref written, 4));
        Assert.Equal(0, mac.GetQareaEx(2, 8, out read, 4));
        Assert.Equal(written, read);

        Assert.Equal(0, mac.SetMareaEx(20, ref written, 4));
        Assert.Equal(0, mac.GetMareaEx(20, out read, 4));
        Assert.Equal(written, read);
    }

    [Fact]
    public void NamedMemoryMadeByAxINpMacWinIsWrittenAndRead()
    {
        var win = new AxINpMacWin();
        // A separate control, but the named memory is static, so card's Rt calls find the block
        // made here.
        AxHostPart.Attach(win, new INpMacWinStub());
        int hMem;
        Assert.Equal(0, win.WinCreateMemory(out hMem, "rt-memory", 16));

        object written = new byte[] { 5, 6 };
        object read;
        // Offset 14 plus 2 ends exactly at the block's size of 16, the last position in range.
        Assert.Equal(0, mac.RtWriteMemory("process", "rt-memory", 14, ref written, 2));
        Assert.Equal(0, mac.RtReadMemory("process", "rt-memory", 14, out read, 2));
        Assert.Equal(written, read);
        Assert.Equal(16, mac.RtGetSize("process", "rt-memory"));
    }

    [Fact]
    public void OnErrorGivesTheControlsCodeWithTheWrapperAsSender()
    {
        // The sink must be advised before the fail below, or OnError reaches no one.
        AxHostPart.Connect(card, new AxINpMacEventMulticaster(mac), typeof(INpMacLib._DINpMacEvents));
        object sender = null;
        int errCode = 0;
        mac.OnError += (s, e) => { sender = s; errCode = e.errCode; };

        byte b;
        // The range check computes 256 <= 256 - 1, which is false. The call returns the range
        // error and raises it to the sink.
        int result = mac.GetMarea(INpMacStub.MareaSize, out b, 1);
        Assert.NotEqual(0, result);
        Assert.Equal(result, errCode);
        Assert.Same(mac, sender);
    }

    [Fact]
    public void ShowAboutBoxReachesTheControl()
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            mac.ShowAboutBox();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.StartsWith("INpMacStub", output.ToString());
    }
}
