/*
 * Checks what Extensions.ExtendTextbox adds to the slot boxes: wheel steps, clamping to 0 to 999
 * on key release, and dragging to change the value. Events are raised through the protected On...
 * methods, so no real input device is needed.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class SlotBoxTests
{
    // Raises a control's event as Windows Forms does, through its protected On... method.
    static void Raise(Control c, string on, EventArgs e)
    {
        // The method is looked up on Control and invoked on the box, so overrides and attached
        // handlers run as they would for real input.
        typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
    }

    /// <summary>
    /// No clicks, a point inside the box, and the given wheel delta.
    /// </summary>
    static MouseEventArgs Mouse(MouseButtons button, int delta = 0) => new MouseEventArgs(button, 0, 5, 5, delta);

    [Fact]
    public void WheelStepsTheSlotByNotchesUpTo999()
    {
        var f = FormTests.ShowForm();
        // 240 is two notches of 120, so the default 2 for the status slot steps to 4.
        Raise(f.txtSlotStatus, "OnMouseWheel", Mouse(MouseButtons.None, 240));
        Assert.Equal("4", f.txtSlotStatus.Text);
        Assert.Equal(4, Module_SaveLoad.SlotStatus);

        f.txtSlotStatus.Text = "998";
        // 998 plus three notches would be 1001 and is held at 999.
        Raise(f.txtSlotStatus, "OnMouseWheel", Mouse(MouseButtons.None, 360));
        Assert.Equal(999, Module_SaveLoad.SlotStatus);
        f.Close();
    }

    [Fact]
    public void TypedValueIsClampedWhenTheKeyIsReleased()
    {
        var f = FormTests.ShowForm();
        // 1500 is clamped down to 999, and -5 below up to 0.
        f.txtSlotCommands.Text = "1500";
        Raise(f.txtSlotCommands, "OnKeyUp", new KeyEventArgs(Keys.D0));
        Assert.Equal("999", f.txtSlotCommands.Text);
        Assert.Equal(999, Module_SaveLoad.SlotCommands);

        f.txtSlotCommands.Text = "-5";
        Raise(f.txtSlotCommands, "OnKeyUp", new KeyEventArgs(Keys.D5));
        Assert.Equal(0, Module_SaveLoad.SlotCommands);
        f.Close();
    }

    [Fact]
    public void DragUpwardRaisesTheSlotAndPutsTheCursorBack()
    {
        var f = FormTests.ShowForm();
        var tb = f.txtSlotTextOut;
        // The cursor moves 20 px upward in two steps; only a rise above 1 is asserted, not a step
        // size, and the cursor must return to where the drag began.
        Cursor.Position = new Point(100, 300);
        Raise(tb, "OnMouseDown", Mouse(MouseButtons.Left));
        Cursor.Position = new Point(100, 290);
        Raise(tb, "OnMouseMove", Mouse(MouseButtons.Left));
        Cursor.Position = new Point(100, 280);
        Raise(tb, "OnMouseMove", Mouse(MouseButtons.Left));
        Raise(tb, "OnMouseUp", Mouse(MouseButtons.Left));

        Assert.True(Module_SaveLoad.SlotTextOut > 1);
        Assert.Equal(tb.Text, Module_SaveLoad.SlotTextOut.ToString());
        Assert.Equal(new Point(100, 300), Cursor.Position);
        f.Close();
    }
}
