using AxMinoNix;
using Stubs;
using Xunit;

public class AxINpMacWinTests
{
    readonly AxINpMacWin win = new AxINpMacWin();
    readonly INpMacWinStub control = new INpMacWinStub();

    public AxINpMacWinTests()
    {
        AxHostPart.Attach(win, control);
    }

    [Fact]
    public void MemoryIsMadeMappedWrittenReadAndDeleted()
    {
        int hMem, lpMap;
        Assert.Equal(0, win.WinCreateMemory(out hMem, "win-memory", 32));
        Assert.Equal(0, win.WinMapMemroy(hMem, out lpMap));
        Assert.Equal(32, win.WinGetSize(lpMap));

        object written = new byte[] { 11, 12, 13 };
        object read;
        // Offset 29 plus 3 bytes ends at 32, so this writes the last bytes of the block.
        Assert.Equal(0, win.WinWriteMemory(hMem, 29, ref written, 3));
        Assert.Equal(0, win.WinReadMemory(hMem, 29, out read, 3));
        Assert.Equal(written, read);

        Assert.Equal(0, win.WinUnMapMemory(lpMap));
        Assert.Equal(0, win.WinDeleteMemory(hMem));
        // After deletion the handle is unknown, so the read fails.
        Assert.NotEqual(0, win.WinReadMemory(hMem, 0, out read, 1));
    }

    [Fact]
    public void OnErrorReachesHandlersOnlyOnceThereAreAny()
    {
        AxHostPart.Connect(control, new AxINpMacWinEventMulticaster(win), typeof(MinoNix._DINpMacWinEvents));
        // Handle numbers start at 1, so -1 fails. The sink is advised, but with no handler
        // RaiseOnOnError does nothing.
        int unheard = win.WinGetSize(-1);
        Assert.NotEqual(0, unheard);

        object sender = null;
        int errCode = 0;
        win.OnError += (s, e) => { sender = s; errCode = e.errCode; };
        // The same failure now reaches the handler, carrying the same code.
        Assert.Equal(unheard, win.WinGetSize(-1));
        Assert.Equal(unheard, errCode);
        Assert.Same(win, sender);
    }
}
