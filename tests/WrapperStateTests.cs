/*
 * Checks that both ActiveX wrappers, made without a created control, throw
 * InvalidActiveXStateException for a property get, a property set and a method call.
 */
using System.Windows.Forms;
using AxINpMacLib;
using AxMinoNix;
using Xunit;

public class WrapperStateTests
{
    /// <summary>
    /// The whole ToString text is compared, so any change to its format fails every check.
    /// </summary>
    static void AssertInvalidState(string expected, System.Action access)
    {
        // Mono's InvalidActiveXStateException reports the kind of access and the member as
        // "PropertyGet:Name", "PropertySet:Name" or "Invoke:Name".
        Assert.Equal(expected, Assert.Throws<AxHost.InvalidActiveXStateException>(access).ToString());
    }

    [Fact]
    public void WrappersWithoutAControlRefuseEveryAccess()
    {
        var mac = new AxINpMac();
        var win = new AxINpMacWin();
        AssertInvalidState("PropertyGet:Value", () => { var v = mac.Value; });
        AssertInvalidState("PropertySet:Offset", () => mac.Offset = 1);
        AssertInvalidState("Invoke:GetMareaSize", () => mac.GetMareaSize());
        int hMem;
        AssertInvalidState("Invoke:WinCreateMemory", () => win.WinCreateMemory(out hMem, "m", 8));
    }
}
