/*
 * Provides helpers that the other test classes share: ShowForm writes the INI lines at the startup
 * path (or deletes the file) before it constructs and shows Form1, and Pump drives the message
 * loop while waiting. Tests run one at a time because they share this single file, the static
 * Module_SaveLoad settings and the slot numbers. The tests here check how settings load and save,
 * the defaults when keys are missing, how the window position is limited, and how INI lines are
 * split.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FormTests
{
    static string IniPath => Path.Combine(Application.StartupPath, "Pribevel_SpeechRecognizer_INI.txt");

    // Shows Form1 over an INI file of these lines, or over none.
    internal static Form1 ShowForm(params string[] ini)
    {
        if (ini.Length > 0) File.WriteAllLines(IniPath, ini); else File.Delete(IniPath);
        var f = new Form1();
        f.Show();
        // Pending messages are processed once, so the form has finished showing before the test
        // reads it.
        Application.DoEvents();
        return f;
    }

    // Pumps the window's messages until the condition holds, or for the seconds given at most.
    internal static void Pump(Func<bool> until, double seconds = 5)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        // Timer ticks are handled inside DoEvents. On timeout the loop returns silently, and the
        // caller's asserts report the failure.
        while (!until() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
    }

    static Dictionary<string, string> ReadIni()
    {
        var d = new Dictionary<string, string>();
        // A later duplicate key overwrites an earlier one, and a line without "=" maps to "".
        foreach (var line in File.ReadAllLines(IniPath)) { var v = line; d[Module_SaveLoad.ExtractParamName(ref v)] = v; }
        return d;
    }

    [Fact]
    public void SettingsAreLoadedAndSavedOnClose()
    {
        // The space in " 30" checks that values are trimmed when loaded, because Top is saved back
        // as "30".
        var f = ShowForm("Form1_Top= 30", "Form1_Left=40", "Form1_Width=300", "Form1_Height=200", "Language=it-IT",
            "SlotTextOut=7", "SlotStatus=8", "SlotCommands=9", "ClearWhenReceived=False");
        Assert.EndsWith(" - V1.0", f.Text);
        Assert.Equal(new Rectangle(40, 30, 300, 200), f.Bounds);
        Assert.Equal(new[] { 7, 8, 9 }, new[] { Module_SaveLoad.SlotTextOut, Module_SaveLoad.SlotStatus, Module_SaveLoad.SlotCommands });
        Assert.Equal("7", f.txtSlotTextOut.Text);
        Assert.False(f.chkClearWhenReceived.Checked);

        // Only Left, the command slot and AutoClear change; Top and Language must be saved back as
        // loaded.
        f.Left = 60;
        f.txtSlotCommands.Text = "11";
        f.chkClearWhenReceived.Checked = true;
        f.Close();
        var saved = ReadIni();
        Assert.Equal("60", saved["Form1_Left"]);
        Assert.Equal("30", saved["Form1_Top"]);
        Assert.Equal("it-IT", saved["Language"]);
        Assert.Equal("11", saved["SlotCommands"]);
        Assert.Equal("True", saved["ClearWhenReceived"]);
    }

    [Fact]
    public void MissingFileOrKeysLeaveTheDefaults()
    {
        // Values set before loading show that a missing file restores the defaults 1, 2, 3 and
        // AutoClear on, instead of keeping the earlier values.
        Module_SaveLoad.SlotTextOut = 50;
        Module_SaveLoad.AutoClear = false;
        var f = ShowForm();
        Assert.Equal(new[] { 1, 2, 3 }, new[] { Module_SaveLoad.SlotTextOut, Module_SaveLoad.SlotStatus, Module_SaveLoad.SlotCommands });
        Assert.True(Module_SaveLoad.AutoClear);
        f.Close();

        Module_SaveLoad.SlotTextOut = 50;
        // The header line has no "=", so it sets nothing; only SlotStatus overrides its default.
        f = ShowForm(" Program Params", "SlotStatus=5");
        Assert.Equal(new[] { 1, 5, 3 }, new[] { Module_SaveLoad.SlotTextOut, Module_SaveLoad.SlotStatus, Module_SaveLoad.SlotCommands });
        Assert.True(Module_SaveLoad.AutoClear);
        f.Close();
    }

    [Fact]
    public void MovedFormIsKeptPartlyOnScreen()
    {
        var f = ShowForm();
        var screen = Screen.PrimaryScreen.WorkingArea;
        f.Left = screen.Right + 500;
        f.Top = screen.Top - 500;
        // Moved 500 px past the right edge, the form is pulled back to 50 px inside it; above the
        // top, it is pulled down to the top.
        Assert.Equal(screen.Right - 50, f.Left);
        Assert.Equal(screen.Top, f.Top);
        f.Close();
    }

    [Fact]
    public void ExtractParamNameSplitsAtTheFirstEquals()
    {
        // Both parts are trimmed, and only the first "=" splits, so the value keeps "a=b".
        var s = " Language = a=b ";
        Assert.Equal("Language", Module_SaveLoad.ExtractParamName(ref s));
        Assert.Equal("a=b", s);
        s = " Program Params";
        Assert.Equal("Program Params", Module_SaveLoad.ExtractParamName(ref s));
        Assert.Equal("", s);
    }
}
