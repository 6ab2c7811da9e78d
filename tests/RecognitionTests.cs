/*
 * Checks that recognized phrases reach the text slot, how the language list is built, and that a
 * culture without a recognizer leaves recognition off. It also checks that slots read back the
 * last text written.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Speech.Recognition;
using Xunit;

public class RecognitionTests
{
    static string Slot(int slot) => PribevelStrings.ReadString(slot);

    [Fact]
    public void EachPhraseHeardGoesToTheTextSlot()
    {
        Console.SetIn(new StringReader("first phrase\n\nlast phrase\n"));
        var f = FormTests.ShowForm("Language=en-US", "SlotTextOut=10", "SlotStatus=11");
        f.chkRunning.Checked = true;
        // Waits for the last phrase; each recognized phrase overwrites the one before it in slot
        // 10.
        FormTests.Pump(() => Slot(10) == "last phrase");
        Assert.Equal("last phrase", Slot(10));
        Assert.Equal("Listening", Slot(11));

        f.chkRunning.Checked = false;
        // Stopping runs inside the checkbox handler, so "Stopped" is there at once, without
        // pumping.
        Assert.Equal("Stopped", Slot(11));
        Assert.False(Module_SaveLoad.RecognitionRunning);
        f.Close();
    }

    [Fact]
    public void ChosenLanguageIsUsedAndOneWithNoRecognizerLeavesRecognitionOff()
    {
        Console.SetIn(new StringReader(""));
        // The expected error text is taken from building an engine directly, so no message text is
        // fixed in the test.
        var noRecognizer = Assert.Throws<ArgumentException>(() => new SpeechRecognitionEngine(new CultureInfo("de-DE"))).Message;
        var f = FormTests.ShowForm("Language=de-DE", "RecognitionRunning=True", "SlotStatus=12");
        // Installed cultures come first in order, and the saved, uninstalled de-DE is appended.
        Assert.Equal(new[] { "en-US", "it-IT", "de-DE" }, f.cboLanguage.Items.Cast<string>());
        Assert.Equal("de-DE", f.cboLanguage.SelectedItem);
        Assert.Equal(noRecognizer, Slot(12));
        Assert.False(f.chkRunning.Checked);
        Assert.False(Module_SaveLoad.RecognitionRunning);

        // Selecting it-IT while stopped starts nothing; checking the box does. Switching back to
        // de-DE while running restarts the engine, which fails and unchecks the box.
        f.cboLanguage.SelectedItem = "it-IT";
        f.chkRunning.Checked = true;
        Assert.Equal("Listening", Slot(12));
        f.cboLanguage.SelectedItem = "de-DE";
        Assert.Equal(noRecognizer, Slot(12));
        Assert.False(f.chkRunning.Checked);
        f.Close();
    }

    [Fact]
    public void SlotsReadBackTheLastText()
    {
        PribevelStrings.WriteString(500, "a longer, older text");
        // A shorter write after a longer one reads back alone, with no tail of the older text.
        PribevelStrings.WriteString(500, "short");
        Assert.Equal("short", Slot(500));
        // An unwritten slot, a negative slot and slot 1000 all read as "".
        Assert.Equal("", Slot(501));
        Assert.Equal("", Slot(-1));
        Assert.Equal("", Slot(1000));

        // Each write's view is released: the process's mappings do not grow with writes.
        int maps = File.ReadAllLines("/proc/self/maps").Length;
        for (int i = 0; i < 100; i++) PribevelStrings.WriteString(500, "short");
        // A slack of 10 lines allows for unrelated mappings; 100 unreleased writes would exceed
        // it.
        Assert.True(File.ReadAllLines("/proc/self/maps").Length < maps + 10);
    }
}
