/*
 * Stores the main form's bounds and a few recognition settings in a text file beside the
 * executable, then restores them at startup and keeps the window on the screens. Save_INI writes
 * one padded "name=value" line per setting through TabString. Load_INI first resets defaults, then
 * splits each line with ExtractParamName and assigns the matching field, so absent or unknown keys
 * leave the defaults in place. After loading, the form is clamped into the union of all screen
 * working areas. Title and version helpers read assembly metadata.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

public static class Module_SaveLoad
{
    /// <summary>
    /// Union of every screen's working area, kept between calls and grown by GetMaxScreenBounds.
    /// </summary>
    static private Rectangle SB = new Rectangle(int.MaxValue, int.MaxValue, int.MinValue, int.MinValue);
    internal static bool EventsAreEnabled = false;
    internal static CultureInfo GCI = CultureInfo.InvariantCulture;

    public static string RecognitionLanguage = "";
    public static bool RecognitionRunning = false;

    /// <summary>
    /// Default slot numbers, which Load_INI resets to before reading the file.
    /// </summary>
    public static int SlotTextOut = 1;
    public static int SlotStatus = 2;
    public static int SlotCommands = 3;

    public static bool AutoClear = false;

    static public string ApplicationName
    {
        get
        {
            Assembly asm = Assembly.GetEntryAssembly();
            // Takes the first AssemblyTitleAttribute of the entry assembly and falls back to the
            // assembly name when the title is empty.
            string AppName = ((AssemblyTitleAttribute)asm.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0]).Title;
            if (string.IsNullOrEmpty(AppName)) AppName = asm.GetName().Name;
            return AppName;
        }
    }

    static public string AppTitleAndVersion(bool RemovePribevelPrefix)
    {
        var appName = Path.GetFileNameWithoutExtension(Application.ExecutablePath).Replace("_", " ");
        if (RemovePribevelPrefix) { appName = appName.Replace("Pribevel ", ""); }
        return appName + " - V" + GetVersionString();
    }

    static public string GetVersionString()
    {
        var Parts = Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');
        var VersionString = Parts[0] + "." + Parts[1];
        if (Parts[2] != "0")
        {
            VersionString += "." + Parts[2];
            if (Parts[3] != "0")
            {
                VersionString += "." + Parts[3];
            }
        }
        return VersionString;
    }

    public static bool FileExists(string fileName)
    {
        return File.Exists(fileName);
    }
    
    internal static void LimitFormPositionCompletelyVisible(Form f)
    {
        // Only a normally sized window is moved or resized; maximized and minimized forms are left
        // as they are.
        if (f.WindowState != FormWindowState.Normal) return;
        GetMaxScreenBounds();
        EnsureFormCompletelyVisible(f);
    }
    internal static void LimitFormPosition(Form f)
    {
        if (f.WindowState != FormWindowState.Normal) return;
        GetMaxScreenBounds();
        EnsureFormVisible(f);
    }
    private static void GetMaxScreenBounds()
    {
        foreach (var s in Screen.AllScreens) SB = Rectangle.Union(SB, s.WorkingArea);
    }
    private static void EnsureFormCompletelyVisible(Form fr)
    {
        // The size is first capped to the screen union and floored at 32 by 24. The position is
        // then pulled in so the whole form lies inside the union.
        fr.Width = Math.Min(fr.Width, SB.Width);
        fr.Height = Math.Min(fr.Height, SB.Height);
        fr.Width = Math.Max(fr.Width, 32);
        fr.Height = Math.Max(fr.Height, 24);
        fr.Left = Math.Min(fr.Left, SB.Right - fr.Width);
        fr.Top = Math.Min(fr.Top, SB.Bottom - fr.Height);
        fr.Left = Math.Max(fr.Left, SB.Left);
        fr.Top = Math.Max(fr.Top, SB.Top);
    }
    private static void EnsureFormVisible(Form fr)
    {
        fr.Width = Math.Min(fr.Width, SB.Width);
        fr.Height = Math.Min(fr.Height, SB.Height);
        fr.Width = Math.Max(fr.Width, 32);
        fr.Height = Math.Max(fr.Height, 24);
        // Looser bounds: the form may hang off the edges as long as at least 50 pixels of its left
        // part and 150 pixels of its right part stay inside horizontally, its top is at least 100
        // pixels above the bottom, and its top edge is never above the union.
        fr.Left = Math.Min(fr.Left, SB.Right - 50);
        fr.Top = Math.Min(fr.Top, SB.Bottom - 100);
        fr.Left = Math.Max(fr.Left, SB.Left + 150 - fr.Width);
        fr.Top = Math.Max(fr.Top, SB.Top);
    }

    internal static Rectangle GetFormRectangle(Form frm)
    {
        Rectangle r;
        if (frm.WindowState == FormWindowState.Normal)
        {
            r = frm.Bounds;
        }
        else
        {
            // RestoreBounds gives the normal-state rectangle of a maximized or minimized form, so
            // the saved size is the one to return to.
            r = frm.RestoreBounds;
        }
        return r;
    }
    
    // Save
    // ==========================================================================================
    static string TabString(string Name, double Value, string fmt)
    {
        // Pads the name to a column of 22 characters, so "Form1_Top" (9 characters) gets 13 spaces
        // after the "=". The value uses the invariant culture. A NaN writes the bare name, which
        // Load_INI reads back as an empty value.
        var tlen = Math.Max(0, 22 - Name.Length);
        if (double.IsNaN(Value)) return Name;
        return Name + "=" + Microsoft.VisualBasic.Strings.StrDup(tlen, " ") + Value.ToString(fmt, GCI);
    }
    static string TabString(string Name, bool Value)
    {
        var tlen = Math.Max(0, 22 - Name.Length);
        // bool.ToString yields "True" or "False", and Load_INI compares exactly against "True".
        return Name + "=" + Microsoft.VisualBasic.Strings.StrDup(tlen, " ") + Value.ToString();
    }
    static string TabString(string Name, string Value)
    {
        var tlen = Math.Max(0, 22 - Name.Length);
        return Name + "=" + Microsoft.VisualBasic.Strings.StrDup(tlen, " ") + Value;
    }
    static private float Val_Single(string l)
    {
        return (float)(Microsoft.VisualBasic.Conversion.Val(l.Replace(",", ".")));
    }
    static private double Val_Double(string l)
    {
        return Microsoft.VisualBasic.Conversion.Val(l.Replace(",", "."));
    }
    static internal int Val_Int(string l)
    {
        return Convert.ToInt32(Microsoft.VisualBasic.Conversion.Val(l));
    }

    // Load
    // ==========================================================================================
    public static string ExtractParamName(ref string s)
    {
        string N;
        // Splits at the first "=" (InStr is 1-based), so "Form1_Top=   120" returns "Form1_Top"
        // and leaves "120" in s. A line without "=" becomes the name with an empty value.
        int P = Microsoft.VisualBasic.Strings.InStr(s, "=");
        if (P > 0)
        {
            N = Microsoft.VisualBasic.Strings.Trim(Microsoft.VisualBasic.Strings.Left(s, P - 1));
            s = Microsoft.VisualBasic.Strings.Trim(Microsoft.VisualBasic.Strings.Mid(s, P + 1));
        }
        else
        {
            N = Microsoft.VisualBasic.Strings.Trim(s);
            s = "";
        }
        return N;
    }

    static string AssemblyName() { return Assembly.GetExecutingAssembly().GetName().Name; }

    internal static void Save_INI()
    {
        // The file is in the startup folder and named after the executing assembly, the same path
        // Load_INI reads.
        var f_Name = Application.StartupPath + "\\" + AssemblyName() + "_INI.txt";
        StreamWriter f = null;
        try
        {
            f = File.CreateText(f_Name);
            f.WriteLine(" Program Params");
            f.WriteLine("===========================================");

            // The main form is looked up among the open forms by the name "Form1".
            var b = GetFormRectangle(Application.OpenForms["Form1"]);
            f.WriteLine(TabString("Form1_Top", b.Top, ""));
            f.WriteLine(TabString("Form1_Left", b.Left, ""));
            f.WriteLine(TabString("Form1_Width", b.Width, ""));
            f.WriteLine(TabString("Form1_Height", b.Height, ""));
            // The window state is written as its integer value and cast back to FormWindowState on
            // load.
            f.WriteLine(TabString("Form1_WindowState", (int)Application.OpenForms["Form1"].WindowState, ""));
            f.WriteLine("");

            f.WriteLine(" Recognition params");
            f.WriteLine("===========================================");
            f.WriteLine(TabString("Language", RecognitionLanguage));
            f.WriteLine(TabString("RecognitionRunning", RecognitionRunning));

            f.WriteLine(TabString("SlotTextOut", SlotTextOut, ""));
            f.WriteLine(TabString("SlotStatus", SlotStatus, ""));
            f.WriteLine(TabString("SlotCommands", SlotCommands, ""));
            f.WriteLine(TabString("ClearWhenReceived", AutoClear));
        }
        catch { }

        // Closing is kept apart from the writing so it still runs when writing throws, flushing
        // whatever lines were already written.
        try { f.Close(); } catch { }
    }

    internal static void Load_INI()
    {
        // Defaults are set before reading, so any key missing from the file keeps them; AutoClear
        // starts as true here.
        SlotTextOut = 1;
        SlotStatus = 2;
        SlotCommands = 3;
        AutoClear = true;
        RecognitionRunning = false;

        string line = null;
        string f_Name = Application.StartupPath + "\\" + AssemblyName() + "_INI.txt";

        if (FileExists(f_Name))
        {
            var fi = File.OpenText(f_Name);
            while (!fi.EndOfStream)
            {
                line = fi.ReadLine();
                // Header and separator lines yield names that match no case and are skipped.
                switch (ExtractParamName(ref line))
                {
                    case "Form1_Top": Application.OpenForms["Form1"].Top = Val_Int(line); break;
                    case "Form1_Left": Application.OpenForms["Form1"].Left = Val_Int(line); break;
                    case "Form1_Width": Application.OpenForms["Form1"].Width = Val_Int(line); break;
                    case "Form1_Height": Application.OpenForms["Form1"].Height = Val_Int(line); break;
                    // Val reads only the leading number, so a malformed or empty value becomes 0
                    // rather than throwing.
                    case "Form1_WindowState": Application.OpenForms["Form1"].WindowState = (FormWindowState)Microsoft.VisualBasic.Conversion.Val(line); break;

                    case "Language": RecognitionLanguage = line; break;
                    case "RecognitionRunning": RecognitionRunning = (line=="True"); break;

                    case "SlotTextOut": SlotTextOut = Val_Int(line); break;
                    case "SlotStatus": SlotStatus = Val_Int(line); break;
                    case "SlotCommands": SlotCommands = Val_Int(line); break;

                    case "ClearWhenReceived": AutoClear = (line == "True"); break;
                }
            }
            fi.Close();
        }
        // Position and size from the file are applied directly, so the form is clamped afterwards
        // to pull it back if the saved location lies outside the current screens.
        LimitFormPositionCompletelyVisible(Application.OpenForms["Form1"]);
    }
}
