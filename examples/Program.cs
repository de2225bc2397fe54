// Example: both wrappers over the stand-in controls in stubs/. The bytes given on the command line
// go through named memory and through group 0's I and Q areas, and one harmless mistake shows OnError.
using System;
using System.Linq;
using AxINpMacLib;
using AxMinoNix;
using Stubs;

static class Program
{
    static void Main(string[] args)
    {
        // byte.Parse throws on text that is not a number from 0 to 255. With no arguments the
        // bytes are 1 2 3.
        byte[] bytes = args.Length > 0 ? args.Select(byte.Parse).ToArray() : new byte[] { 1, 2, 3 };

        var mac = new AxINpMac();
        var card = new INpMacStub();
        AxHostPart.Attach(mac, card);
        AxHostPart.Connect(card, new AxINpMacEventMulticaster(mac), typeof(INpMacLib._DINpMacEvents));
        mac.OnError += (sender, e) => Console.WriteLine("AxINpMac OnError: " + e.errCode);

        var win = new AxINpMacWin();
        var memory = new INpMacWinStub();
        AxHostPart.Attach(win, memory);
        AxHostPart.Connect(memory, new AxINpMacWinEventMulticaster(win), typeof(MinoNix._DINpMacWinEvents));
        win.OnError += (sender, e) => Console.WriteLine("AxINpMacWin OnError: " + e.errCode);

        int hMem;
        Console.WriteLine("WinCreateMemory: " + win.WinCreateMemory(out hMem, "example", bytes.Length));
        object data = bytes;
        // Reaches by name the block made at 329 through the other control, so the read at 333
        // returns these bytes.
        Console.WriteLine("RtWriteMemory: " + mac.RtWriteMemory("example", "example", 0, ref data, bytes.Length));
        object read;
        int result = win.WinReadMemory(hMem, 0, out read, bytes.Length);
        Console.WriteLine("WinReadMemory: " + result + " read " + Show(read as byte[]));

        // Passes the first byte as the start of the buffer. An empty byte list would throw here.
        Console.WriteLine("SetIarea: " + mac.SetIarea(0, 0, ref bytes[0], bytes.Length));
        byte[] qarea = new byte[bytes.Length];
        result = mac.GetQarea(0, 0, out qarea[0], qarea.Length);
        Console.WriteLine("GetQarea: " + result + " read " + Show(qarea));

        byte past;
        // Offset MareaSize is one past the end, so the call fails. The handler from 320 prints the
        // code before this line prints the result.
        Console.WriteLine("GetMarea past the end: " + mac.GetMarea(mac.GetMareaSize(), out past, 1));
    }

    static string Show(byte[] bytes)
    {
        return bytes == null ? "nothing" : string.Join(" ", bytes);
    }
}
