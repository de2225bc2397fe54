/*
 * Tests that the generated event providers for both controls pass OnError to their handlers, using
 * stub calls that fail on purpose. The tests also check the order handlers run in, how removal
 * works and what Dispose does.
 */
using System.Collections.Generic;
using Stubs;
using Xunit;

public class EventProviderTests
{
    /// <summary>
    /// Reads one byte starting at offset MareaSize, which the tests count on the stub to reject
    /// with OnError, and returns the code the call reports.
    /// </summary>
    static int FailOn(INpMacStub card)
    {
        byte b = 0;
        return card.GetMarea(INpMacStub.MareaSize, ref b, 1);
    }

    [Fact]
    public void INpMacProviderCallsEachHandlerStillAdded()
    {
        var card = new INpMacStub();
        var provider = new INpMacLib._DINpMacEvents_EventProvider(card);
        var heard = new List<string>();
        INpMacLib._DINpMacEvents_OnErrorEventHandler first = code => heard.Add("first " + code);
        INpMacLib._DINpMacEvents_OnErrorEventHandler second = code => heard.Add("second " + code);
        provider.add_OnError(first);
        provider.add_OnError(second);
        int errCode = FailOn(card);
        // Handlers run in the order they were added, and each gets the code the failed call
        // returned.
        Assert.Equal(new[] { "first " + errCode, "second " + errCode }, heard);

        heard.Clear();
        // A fresh lambda is a different delegate, so removing it matches nothing and leaves both
        // handlers in place.
        provider.remove_OnError(code => heard.Add("never added"));
        provider.remove_OnError(first);
        FailOn(card);
        Assert.Equal(new[] { "second " + errCode }, heard);
    }

    [Fact]
    public void MinoNixProviderRemovesOneHelperACallAndDisconnectsOnDispose()
    {
        var control = new INpMacWinStub();
        var provider = new MinoNix._DINpMacWinEvents_EventProvider(control);
        int heard = 0;
        MinoNix._DINpMacWinEvents_OnErrorEventHandler handler = code => heard++;
        provider.add_OnError(handler);
        provider.add_OnError(handler);
        // Adding one delegate twice makes two subscriptions, and this removes only one of them.
        provider.remove_OnError(handler);
        control.WinGetSize(-1);
        Assert.Equal(1, heard);

        // After Dispose no handler hears the error, and the add after it reconnects.
        provider.Dispose();
        control.WinGetSize(-1);
        Assert.Equal(1, heard);

        provider.add_OnError(handler);
        control.WinGetSize(-1);
        Assert.Equal(2, heard);
    }
}
