/*
 * Checks that a "stop" in command slot 22 turns recognition off, with status in slot 21, both with
 * AutoClear on and with it off.
 */
using System;
using System.IO;
using Xunit;

public class CommandTests
{
    static Form1 ShowListening(string clearWhenReceived)
    {
        Console.SetIn(new StringReader(""));
        // Slot 22 is emptied before the form starts, so a text left by another test cannot act on
        // the first tick.
        PribevelStrings.WriteString(22, "");
        var f = FormTests.ShowForm("Language=en-US", "RecognitionRunning=True", "SlotStatus=21", "SlotCommands=22",
            "ClearWhenReceived=" + clearWhenReceived);
        Assert.True(f.chkRunning.Checked);
        return f;
    }

    [Fact]
    public void StopCommandIsTakenAndEmptiedWithAutoClear()
    {
        var f = ShowListening("True");
        PribevelStrings.WriteString(22, "hello");
        // With AutoClear on, an unknown command is still emptied from the slot, but recognition
        // keeps running.
        FormTests.Pump(() => PribevelStrings.ReadString(22) == "");
        Assert.Equal("", PribevelStrings.ReadString(22));
        Assert.True(f.chkRunning.Checked);

        // Surrounding spaces are trimmed, so this acts as "stop".
        PribevelStrings.WriteString(22, " stop ");
        FormTests.Pump(() => !f.chkRunning.Checked);
        Assert.False(Module_SaveLoad.RecognitionRunning);
        Assert.Equal("Stopped", PribevelStrings.ReadString(21));
        Assert.Equal("", PribevelStrings.ReadString(22));
        f.Close();
    }

    [Fact]
    public void KeptCommandActsOnceUntilItChanges()
    {
        var f = ShowListening("False");
        PribevelStrings.WriteString(22, "Stop");
        FormTests.Pump(() => !f.chkRunning.Checked);
        Assert.False(f.chkRunning.Checked);
        Assert.Equal("Stop", PribevelStrings.ReadString(22));

        f.chkRunning.Checked = true;
        // Waits half a second for a stop that must not come: the kept "Stop" still equals
        // LastCommand.
        FormTests.Pump(() => !f.chkRunning.Checked, 0.5);
        Assert.True(f.chkRunning.Checked);
        Assert.Equal("Listening", PribevelStrings.ReadString(21));
        f.Close();
    }
}
