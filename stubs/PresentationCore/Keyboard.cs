// Stand-in for WPF's PresentationCore under Mono, which has none: only the keys and the
// Keyboard.IsKeyDown that Extensions calls, answered from Windows Forms' Control.ModifierKeys
// (which does not tell left from right).
using System.Windows.Forms;

namespace System.Windows.Input
{
    public enum Key { LeftShift, RightShift, LeftCtrl, RightCtrl, LeftAlt, RightAlt }

    public static class Keyboard
    {
        public static bool IsKeyDown(Key key)
        {
            var modifier = key <= Key.RightShift ? Keys.Shift : key <= Key.RightCtrl ? Keys.Control : Keys.Alt;
            return (Control.ModifierKeys & modifier) != 0;
        }
    }
}
