// Stand-in for System.Speech's recognizer engine and microphone under Mono, which has none: only the
// members Form1 calls. Its installed recognizers are en-US and it-IT; its default audio device is
// standard input (Console.In as it is when recognition starts), each non-empty line one phrase heard.
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.Speech.Recognition
{
    public enum RecognizeMode { Multiple }

    public class Grammar { }

    public class DictationGrammar : Grammar { }

    public class RecognizerInfo
    {
        internal RecognizerInfo(string culture) { Culture = new CultureInfo(culture); }
        public CultureInfo Culture { get; }
    }

    public class RecognitionResult
    {
        internal RecognitionResult(string text) { Text = text; }
        public string Text { get; }
    }

    public class SpeechRecognizedEventArgs : EventArgs
    {
        internal SpeechRecognizedEventArgs(string text) { Result = new RecognitionResult(text); }
        public RecognitionResult Result { get; }
    }

    public class SpeechRecognitionEngine : IDisposable
    {
        static readonly string[] Cultures = { "en-US", "it-IT" };
        static readonly object Lock = new object();
        static SpeechRecognitionEngine Recognizing;
        static Thread Microphone;
        SynchronizationContext Context;

        public event EventHandler<SpeechRecognizedEventArgs> SpeechRecognized;

        public static ReadOnlyCollection<RecognizerInfo> InstalledRecognizers()
        {
            return Cultures.Select(c => new RecognizerInfo(c)).ToList().AsReadOnly();
        }

        public SpeechRecognitionEngine(CultureInfo culture)
        {
            if (!Cultures.Contains(culture.Name))
                throw new ArgumentException("No recognizer is installed for the culture '" + culture.Name + "'.", nameof(culture));
        }

        public void LoadGrammar(Grammar grammar) { }

        public void SetInputToDefaultAudioDevice() { }

        public void RecognizeAsync(RecognizeMode mode)
        {
            lock (Lock)
            {
                Context = SynchronizationContext.Current ?? new SynchronizationContext();
                Recognizing = this;
                // One reader for all engines, so a stop and start lose no line; it ends with its input.
                if (Microphone == null)
                {
                    Microphone = new Thread(Listen) { IsBackground = true };
                    Microphone.Start(Console.In);
                }
            }
        }

        public void RecognizeAsyncCancel()
        {
            lock (Lock) if (Recognizing == this) Recognizing = null;
        }

        public void Dispose() { RecognizeAsyncCancel(); }

        static void Listen(object input)
        {
            string line;
            while ((line = ((TextReader)input).ReadLine()) != null)
            {
                if (line.Trim() == "") continue;
                var text = line;
                lock (Lock)
                {
                    var r = Recognizing;
                    r?.Context.Post(_ => r.SpeechRecognized?.Invoke(r, new SpeechRecognizedEventArgs(text)), null);
                }
            }
            lock (Lock) Microphone = null;
        }
    }
}
