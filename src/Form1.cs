/*
 * Loads the saved settings into the controls, lists the cultures of the installed recognizers,
 * then starts recognition if it was saved as running. The handlers only act while
 * Module_SaveLoad.EventsAreEnabled is true, so filling the controls during Load writes nothing
 * back and starts nothing early. A 100 ms timer polls the command slot, and a "start" or "stop"
 * text toggles chkRunning, whose handler starts or stops the engine. Each recognized phrase
 * overwrites the text-out slot. The status slot gets "Listening", "Stopped" or the engine's error
 * message.
 */
using System;
using System.Globalization;
using System.Speech.Recognition;
using System.Windows.Forms;

public partial class Form1 : Form
{
    /// <summary>
    /// Null whenever recognition is off; it is set only after the engine has been fully started.
    /// </summary>
    private SpeechRecognitionEngine Recognizer;
    /// <summary>
    /// The starting value "" means an empty command slot never acts.
    /// </summary>
    private string LastCommand = "";

    public Form1()
    {
        InitializeComponent();
    }

    private void Form1_Load(object sender, EventArgs e)
    {
        Module_SaveLoad.Load_INI();
        Text = Module_SaveLoad.AppTitleAndVersion(true);
        txtSlotTextOut.Text = Module_SaveLoad.SlotTextOut.ToString();
        txtSlotStatus.Text = Module_SaveLoad.SlotStatus.ToString();
        txtSlotCommands.Text = Module_SaveLoad.SlotCommands.ToString();
        Extensions.ExtendTextbox(txtSlotTextOut);
        Extensions.ExtendTextbox(txtSlotStatus);
        Extensions.ExtendTextbox(txtSlotCommands);

        foreach (var ri in SpeechRecognitionEngine.InstalledRecognizers()) cboLanguage.Items.Add(ri.Culture.Name);
        // With no saved language, the first installed culture is chosen, if any exists.
        if (Module_SaveLoad.RecognitionLanguage == "" && cboLanguage.Items.Count > 0) Module_SaveLoad.RecognitionLanguage = (string)cboLanguage.Items[0];
        // A saved culture with no installed recognizer is still listed, so it shows as selected;
        // starting recognition then fails and the status slot gets the error.
        if (!cboLanguage.Items.Contains(Module_SaveLoad.RecognitionLanguage)) cboLanguage.Items.Add(Module_SaveLoad.RecognitionLanguage);
        cboLanguage.SelectedItem = Module_SaveLoad.RecognitionLanguage;
        // Events are still disabled here, so these assignments neither save nor start anything;
        // recognition is started explicitly below.
        chkRunning.Checked = Module_SaveLoad.RecognitionRunning;
        chkClearWhenReceived.Checked = Module_SaveLoad.AutoClear;

        // This must come before StartRecognition: on failure it unchecks chkRunning, and only an
        // enabled handler then saves RecognitionRunning as false.
        Module_SaveLoad.EventsAreEnabled = true;
        if (Module_SaveLoad.RecognitionRunning) StartRecognition();
        timerCommands.Start();
    }

    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Saving comes first; the later steps change no saved setting.
        Module_SaveLoad.Save_INI();
        Module_SaveLoad.EventsAreEnabled = false;
        timerCommands.Stop();
        StopRecognition();
    }

    private void txtSlot_TextChanged(object sender, EventArgs e)
    {
        if (!Module_SaveLoad.EventsAreEnabled) return;
        // All three boxes are read, whichever one changed.
        Module_SaveLoad.SlotTextOut = Module_SaveLoad.Val_Int(txtSlotTextOut.Text);
        Module_SaveLoad.SlotStatus = Module_SaveLoad.Val_Int(txtSlotStatus.Text);
        Module_SaveLoad.SlotCommands = Module_SaveLoad.Val_Int(txtSlotCommands.Text);
    }

    private void cboLanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!Module_SaveLoad.EventsAreEnabled) return;
        Module_SaveLoad.RecognitionLanguage = (string)cboLanguage.SelectedItem;
        // Restarts only a running engine; a stopped one stays stopped until chkRunning is checked.
        if (Recognizer != null) StartRecognition();
    }

    private void chkRunning_CheckedChanged(object sender, EventArgs e)
    {
        if (!Module_SaveLoad.EventsAreEnabled) return;
        // Stored before starting; if the start fails, unchecking the box re-enters this handler
        // and stores false.
        Module_SaveLoad.RecognitionRunning = chkRunning.Checked;
        if (chkRunning.Checked) StartRecognition(); else StopRecognition();
    }

    private void chkClearWhenReceived_CheckedChanged(object sender, EventArgs e)
    {
        if (Module_SaveLoad.EventsAreEnabled) Module_SaveLoad.AutoClear = chkClearWhenReceived.Checked;
    }

    private void timerCommands_Tick(object sender, EventArgs e)
    {
        // A text acts once: emptied from the slot when AutoClear is on, else kept until it changes.
        var text = PribevelStrings.ReadString(Module_SaveLoad.SlotCommands);
        // With AutoClear on, LastCommand becomes "", so the emptied slot is ignored on the next
        // tick. With it off, the same text is ignored until it changes: a kept "Stop" does not act
        // again after the user rechecks Running.
        if (text == LastCommand) return;
        if (Module_SaveLoad.AutoClear) PribevelStrings.WriteString(Module_SaveLoad.SlotCommands, "");
        LastCommand = Module_SaveLoad.AutoClear ? "" : text;
        // Any text is consumed, but only "start" or "stop" acts, after trimming and lowering; "
        // Stop " counts as "stop".
        switch (text.Trim().ToLowerInvariant())
        {
            // Setting Checked raises CheckedChanged only when the value changes, so "start" while
            // running does nothing.
            case "start": chkRunning.Checked = true; break;
            case "stop": chkRunning.Checked = false; break;
        }
    }

    private void StartRecognition()
    {
        // Only one engine ever exists; this also makes the call a restart when the language
        // changes.
        StopRecognition();
        try
        {
            // Throws if no recognizer is installed for the culture, which leads to the catch
            // below.
            var r = new SpeechRecognitionEngine(new CultureInfo(Module_SaveLoad.RecognitionLanguage));
            r.LoadGrammar(new DictationGrammar());
            r.SpeechRecognized += Recognizer_SpeechRecognized;
            r.SetInputToDefaultAudioDevice();
            // Multiple keeps recognizing after each phrase instead of stopping at the first.
            r.RecognizeAsync(RecognizeMode.Multiple);
            Recognizer = r;
            PribevelStrings.WriteString(Module_SaveLoad.SlotStatus, "Listening");
        }
        catch (Exception ex)
        {
            // The engine cannot start: its message goes to the status slot and recognition stays off.
            PribevelStrings.WriteString(Module_SaveLoad.SlotStatus, ex.Message);
            chkRunning.Checked = false;
        }
    }

    private void StopRecognition()
    {
        if (Recognizer == null) return;
        // Recognition is cancelled before the engine is disposed.
        Recognizer.RecognizeAsyncCancel();
        Recognizer.Dispose();
        Recognizer = null;
        PribevelStrings.WriteString(Module_SaveLoad.SlotStatus, "Stopped");
    }

    private void Recognizer_SpeechRecognized(object sender, SpeechRecognizedEventArgs e)
    {
        PribevelStrings.WriteString(Module_SaveLoad.SlotTextOut, e.Result.Text);
    }

    private void Form1_MoveOrResize(object sender, EventArgs e)
    {
        // Keeps the window at least partly inside the screen's working area.
        if (Module_SaveLoad.EventsAreEnabled) Module_SaveLoad.LimitFormPosition(this);
    }
}
