/*
 * Turns a TextBox into a numeric field from 0 to 999 that changes with the mouse wheel or with a
 * vertical drag while the left button is held. ExtendTextbox wires the handlers. MouseDown records
 * the cursor. MouseMove switches into trimming once the motion is mostly vertical, then rewrites
 * the text on each move. MouseUp ends trimming and restores the cursor. All state is in static
 * fields, so every extended box shares one drag and one wheel accumulator, and each path ends by
 * clamping the text into range.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

public static class Extensions
{

#region  ----------  ExtendTextbox (Double value, which can be modified using the mouse wheel)  ----------

    // USAGE:
    // ExtendTextbox(TextBox1)


    static Point _EditingPos;
    /// <summary>
    /// _EditingPos is the anchor the cursor is warped back to after every trimming step;
    /// _StartEditPos is where the cursor is put back on MouseUp.
    /// </summary>
    static Point _StartEditPos;

    static int _DeltaY;
    static double _StartValue;
    static bool _TrimmingValue = false;
    /// <summary>
    /// Value change per unit of accumulated _DeltaY; zero or below disables drag trimming.
    /// </summary>
    static double _Increment = 0.2;


    public static void ExtendTextbox(TextBox tb)
    {
        tb.KeyDown += TBox_KeyDown;
        tb.KeyUp += TBox_KeyUp;
        tb.MouseWheel += TBox_MouseWheel;
        tb.MouseDown += TBox_MouseDown;
        tb.MouseUp += TBox_MouseUp;
        tb.MouseMove += TBox_MouseMove;
    }

    private static void TBox_KeyDown(object sender, KeyEventArgs e)
    {
        TBox_LimitToMinMax((TextBox)sender, 0, 999);
    }
    private static void TBox_KeyUp(object sender, KeyEventArgs e)
    {
        TBox_LimitToMinMax((TextBox)sender, 0, 999);
    }
    private static void TBox_MouseWheel(object sender, MouseEventArgs e)
    {
        var tb = (TextBox)sender;
        var v = Val_Int(tb.Text);
        // Each full wheel notch adds or subtracts 1; setting SelectionStart past the end then puts
        // the caret after the last digit.
        v += CorrectMicrometricMouse(e.Delta);

        tb.Text = v.ToString();
        TBox_LimitToMinMax(tb, 0, 999);
        tb.SelectionStart = 999;
    }

    
    private static void TBox_MouseDown(object sender, MouseEventArgs e)
    {
        _EditingPos = Cursor.Position;
        _StartEditPos = Cursor.Position;
    }


    private static void TBox_MouseMove(object sender, MouseEventArgs e)
    {
        var tb = (TextBox)sender;

        // Check mouse movement
        if (!_TrimmingValue)
        {
            if (_Increment > 0)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Trimming starts only when the vertical offset exceeds the horizontal one by
                    // more than a pixel, so a horizontal drag still selects text.
                    if (Math.Abs(Cursor.Position.Y - _EditingPos.Y) > Math.Abs(Cursor.Position.X - _EditingPos.X) + 1)
                    {
                        _DeltaY = 0;
                        _StartValue = Val_Double(tb.Text);
                        TBox_LimitToMinMax(tb, 0, 999);
                        _TrimmingValue = true;
                        Cursor.Hide();
                        CursorPositionOld = Cursor.Position;
                    }
                }
            }
        }

        // Modify the text
        if (_TrimmingValue && Cursor.Position != CursorPositionOld)
        {
            CursorPositionOld = Cursor.Position;

            var DeltaYnow = Cursor.Position.Y - _EditingPos.Y;
            var Abs = Math.Abs(DeltaYnow);
            var Sign = Math.Sign(DeltaYnow);

            // Acceleration
            if (Abs > 150) { Abs = 150; }
            // Offsets are capped at 150 pixels and raised to the power 1.4, so faster moves change
            // more. A 10 pixel step down adds 25 to _DeltaY, which at the 0.2 increment lowers the
            // value by 5.
            _DeltaY += Convert.ToInt32(Sign * Math.Pow(Abs, 1.4));
            var Mult = 1.0f;

            // Later checks override earlier ones, so Alt (0.1) wins over Ctrl (10), which wins
            // over Shift (100).
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift)) { Mult = 100; }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift)) { Mult = 100; }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl)) { Mult = 10; }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) { Mult = 10; }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt)) { Mult = 0.1f; }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightAlt)) { Mult = 0.1f; }

            var V = _StartValue - _DeltaY * (_Increment * Mult);
            V = Convert.ToInt32(V);
            tb.Text = V.ToString();

            TBox_LimitToMinMax(tb, 0, 999);
            tb.SelectionStart = 99;

            // Warping back to the anchor makes each move report a fresh offset, which is summed
            // into _DeltaY.
            Cursor.Position = _EditingPos;

            System.Threading.Thread.Sleep(10);
        }
    }

    private static void TBox_MouseUp(object sender, MouseEventArgs e)
    {
        if (_TrimmingValue)
        {
            var tb = (TextBox)sender;
            _TrimmingValue = false;
            Cursor.Position = _StartEditPos;
            Cursor.Show();
            tb.SelectionStart = 999;
        }
    }

    private static void TBox_LimitToMinMax(TextBox tb, int min, int max)
    {
        // Text box accept only numbers withinn Min and Max
        double v = Val_Double(tb.Text);
        if (v > max) { tb.Text = max.ToString(); }
        if (v < min) { tb.Text = min.ToString(); }
    }

    private static int MouseWheelValue = 0;
    /// <summary>
    /// Deltas are summed until their magnitude reaches 120, then whole notches are returned and any
    /// remainder is dropped: deltas of 40, 40, 40 yield 0, 0, 1.
    /// </summary>
    private static int CorrectMicrometricMouse(int zDelta)
    {
        MouseWheelValue += zDelta;
        if (Math.Abs(MouseWheelValue) < 120) return 0;

        var Result = MouseWheelValue / 120;
        MouseWheelValue = 0;
        return Result;
    }
    private static int Val_Int(string s)
    {
        return Convert.ToInt32(Microsoft.VisualBasic.Conversion.Val(s));
    }

    private static float Val_Single(string s)
    {
        return (float)(Microsoft.VisualBasic.Conversion.Val(s.Replace(",", ".")));
    }

    /// <summary>
    /// Commas become dots because Val reads only a dot as decimal separator, stops at the first
    /// character it cannot parse and gives 0 for no number.
    /// </summary>
    private static double Val_Double(string s)
    {
        return Microsoft.VisualBasic.Conversion.Val(s.Replace(",", "."));
    }

    private static Point CursorPositionOld;
    #endregion
}
