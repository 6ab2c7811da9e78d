using System;
using System.Windows.Forms;

public partial class Form1 : Form
{
    public Form1()
    {
        InitializeComponent();
    }

    private void Form1_Load(object sender, EventArgs e)
    {
        Module_SaveLoad.Load_INI();
        Text = Module_SaveLoad.AppTitleAndVersion(true);
        Module_SaveLoad.EventsAreEnabled = true;
    }

    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
        Module_SaveLoad.Save_INI();
        Module_SaveLoad.EventsAreEnabled = false;
    }

    private void Form1_MoveOrResize(object sender, EventArgs e)
    {
        if (Module_SaveLoad.EventsAreEnabled) Module_SaveLoad.LimitFormPosition(this);
    }
}
