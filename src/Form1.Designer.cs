partial class Form1
{
    internal System.Windows.Forms.TextBox txtSlotTextOut;
    internal System.Windows.Forms.TextBox txtSlotStatus;
    internal System.Windows.Forms.TextBox txtSlotCommands;
    private System.Windows.Forms.Label lblSlotTextOut;
    private System.Windows.Forms.Label lblSlotStatus;
    private System.Windows.Forms.Label lblSlotCommands;
    internal System.Windows.Forms.ComboBox cboLanguage;
    private System.Windows.Forms.Label lblLanguage;
    internal System.Windows.Forms.CheckBox chkRunning;
    internal System.Windows.Forms.CheckBox chkClearWhenReceived;
    private System.Windows.Forms.Timer timerCommands;

    private void InitializeComponent()
    {
        this.txtSlotTextOut = new System.Windows.Forms.TextBox();
        this.txtSlotStatus = new System.Windows.Forms.TextBox();
        this.txtSlotCommands = new System.Windows.Forms.TextBox();
        this.lblSlotTextOut = new System.Windows.Forms.Label();
        this.lblSlotStatus = new System.Windows.Forms.Label();
        this.lblSlotCommands = new System.Windows.Forms.Label();
        this.cboLanguage = new System.Windows.Forms.ComboBox();
        this.lblLanguage = new System.Windows.Forms.Label();
        this.chkRunning = new System.Windows.Forms.CheckBox();
        this.chkClearWhenReceived = new System.Windows.Forms.CheckBox();
        this.timerCommands = new System.Windows.Forms.Timer();
        this.SuspendLayout();
        // lblSlotTextOut, txtSlotTextOut
        this.lblSlotTextOut.Location = new System.Drawing.Point(12, 15);
        this.lblSlotTextOut.Size = new System.Drawing.Size(170, 20);
        this.lblSlotTextOut.Text = "Slot for text out";
        this.txtSlotTextOut.Location = new System.Drawing.Point(190, 12);
        this.txtSlotTextOut.Size = new System.Drawing.Size(60, 20);
        this.txtSlotTextOut.TextChanged += new System.EventHandler(this.txtSlot_TextChanged);
        // lblSlotStatus, txtSlotStatus
        this.lblSlotStatus.Location = new System.Drawing.Point(12, 41);
        this.lblSlotStatus.Size = new System.Drawing.Size(170, 20);
        this.lblSlotStatus.Text = "Slot for status";
        this.txtSlotStatus.Location = new System.Drawing.Point(190, 38);
        this.txtSlotStatus.Size = new System.Drawing.Size(60, 20);
        this.txtSlotStatus.TextChanged += new System.EventHandler(this.txtSlot_TextChanged);
        // lblSlotCommands, txtSlotCommands
        this.lblSlotCommands.Location = new System.Drawing.Point(12, 67);
        this.lblSlotCommands.Size = new System.Drawing.Size(170, 20);
        this.lblSlotCommands.Text = "Slot for commands";
        this.txtSlotCommands.Location = new System.Drawing.Point(190, 64);
        this.txtSlotCommands.Size = new System.Drawing.Size(60, 20);
        this.txtSlotCommands.TextChanged += new System.EventHandler(this.txtSlot_TextChanged);
        // lblLanguage, cboLanguage
        this.lblLanguage.Location = new System.Drawing.Point(12, 96);
        this.lblLanguage.Size = new System.Drawing.Size(100, 20);
        this.lblLanguage.Text = "Language";
        this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboLanguage.Location = new System.Drawing.Point(130, 93);
        this.cboLanguage.Size = new System.Drawing.Size(120, 21);
        this.cboLanguage.SelectedIndexChanged += new System.EventHandler(this.cboLanguage_SelectedIndexChanged);
        // chkRunning
        this.chkRunning.Appearance = System.Windows.Forms.Appearance.Button;
        this.chkRunning.Location = new System.Drawing.Point(12, 125);
        this.chkRunning.Size = new System.Drawing.Size(238, 30);
        this.chkRunning.Text = "Start / Stop";
        this.chkRunning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.chkRunning.CheckedChanged += new System.EventHandler(this.chkRunning_CheckedChanged);
        // chkClearWhenReceived
        this.chkClearWhenReceived.Location = new System.Drawing.Point(12, 165);
        this.chkClearWhenReceived.Size = new System.Drawing.Size(238, 24);
        this.chkClearWhenReceived.Text = "Clear when received";
        this.chkClearWhenReceived.CheckedChanged += new System.EventHandler(this.chkClearWhenReceived_CheckedChanged);
        // timerCommands
        this.timerCommands.Interval = 100;
        this.timerCommands.Tick += new System.EventHandler(this.timerCommands_Tick);
        // Form1
        this.ClientSize = new System.Drawing.Size(270, 200);
        this.Controls.Add(this.lblSlotTextOut);
        this.Controls.Add(this.txtSlotTextOut);
        this.Controls.Add(this.lblSlotStatus);
        this.Controls.Add(this.txtSlotStatus);
        this.Controls.Add(this.lblSlotCommands);
        this.Controls.Add(this.txtSlotCommands);
        this.Controls.Add(this.lblLanguage);
        this.Controls.Add(this.cboLanguage);
        this.Controls.Add(this.chkRunning);
        this.Controls.Add(this.chkClearWhenReceived);
        this.Name = "Form1";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Load += new System.EventHandler(this.Form1_Load);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
        this.Move += new System.EventHandler(this.Form1_MoveOrResize);
        this.Resize += new System.EventHandler(this.Form1_MoveOrResize);
        this.ResumeLayout(false);
    }
}
