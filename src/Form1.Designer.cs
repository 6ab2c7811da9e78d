partial class Form1
{
    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.ClientSize = new System.Drawing.Size(300, 200);
        this.Name = "Form1";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Load += new System.EventHandler(this.Form1_Load);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
        this.Move += new System.EventHandler(this.Form1_MoveOrResize);
        this.Resize += new System.EventHandler(this.Form1_MoveOrResize);
        this.ResumeLayout(false);
    }
}
