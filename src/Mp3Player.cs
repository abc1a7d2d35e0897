/*
 * Wraps MCI string commands. Each public method builds a command for one of two fixed aliases,
 * MediaFile for playback or RecSound for recording, and passes it through send. send reports a
 * nonzero MCI code via Error and returns whether the call succeeded. Open must come first for the
 * playback commands; it also switches the alias to milliseconds, so AudioLength, CurrentPosition
 * and Seek agree. The playing flag, set by Play and cleared by Pause, Stop and Close, decides how
 * Seek moves. StartRecording remembers the file name that StopRecording later saves to.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace IXVAVAN.Client
{
    /// <summary>
    /// Plays and records sound through the Windows multimedia command interface (MCI), with one
    /// alias for playback and one for recording. Times are in milliseconds. An MCI error raises
    /// Error and throws nothing.
    /// </summary>
    public class Mp3Player
    {
        [DllImport("winmm.dll")]
        private static extern int mciSendString(string command, StringBuilder returnValue, int returnLength, IntPtr hwndCallback);

        private bool playing;
        private string recordFileName;

        public event EventHandler<OpenFileEventArgs> OpenFile;
        public event EventHandler<PlayFileEventArgs> PlayFile;
        public event EventHandler<PauseFileEventArgs> PauseFile;
        public event EventHandler<StopFileEventArgs> StopFile;
        public event EventHandler<CloseFileEventArgs> CloseFile;
        public event EventHandler<ErrorEventArgs> Error;

        private bool send(string command, StringBuilder returnValue = null)
        {
            // The reply buffer's length is the StringBuilder's capacity, or 0 when no reply is
            // wanted.
            int err = mciSendString(command, returnValue, returnValue == null ? 0 : returnValue.Capacity, IntPtr.Zero);
            // With no Error subscriber a failure is silent, and the caller sees only the false
            // result.
            if (err != 0 && Error != null)
                Error(this, new ErrorEventArgs(err));
            return err == 0;
        }

        private ulong status(string item)
        {
            var ret = new StringBuilder(128);
            ulong value;
            // A failed command and a reply that doesn't parse as an unsigned number both give 0,
            // so 0 can't be told apart from an empty file or position zero.
            return send("status MediaFile " + item, ret) && ulong.TryParse(ret.ToString(), out value) ? value : 0;
        }

        public ulong AudioLength
        {
            get { return status("length"); }
        }

        public ulong CurrentPosition
        {
            get { return status("position"); }
        }

        public void Open(string fileName)
        {
            // The quotes keep a path with spaces as one argument. OpenFile fires only when both
            // the open and the millisecond setting succeed.
            if (send("open \"" + fileName + "\" type mpegvideo alias MediaFile") && send("set MediaFile time format milliseconds") && OpenFile != null)
                OpenFile(this, new OpenFileEventArgs(fileName));
        }

        public void Play()
        {
            playing = send("play MediaFile");
            if (playing && PlayFile != null)
                PlayFile(this, new PlayFileEventArgs());
        }

        public void Pause()
        {
            // Cleared before sending, so even a failed pause makes Seek use a plain seek
            // afterwards.
            playing = false;
            if (send("pause MediaFile") && PauseFile != null)
                PauseFile(this, new PauseFileEventArgs());
        }

        public void Stop()
        {
            playing = false;
            if (send("stop MediaFile") && StopFile != null)
                StopFile(this, new StopFileEventArgs());
        }

        public void Close()
        {
            playing = false;
            if (send("close MediaFile") && CloseFile != null)
                CloseFile(this, new CloseFileEventArgs());
        }

        /// <summary>
        /// MCI's seek stops playback, so while playing the sound goes on from the new place.
        /// </summary>
        public void Seek(ulong milliseconds)
        {
            if (playing)
                send("play MediaFile from " + milliseconds);
            else
                send("seek MediaFile to " + milliseconds);
        }

        public void StartRecording(string fileName)
        {
            recordFileName = fileName;
            // If the device can't be opened, record isn't sent; StopRecording still sends its
            // three commands, each raising Error if it fails.
            if (send("open new type waveaudio alias RecSound"))
                send("record RecSound");
        }

        public void StopRecording()
        {
            send("stop RecSound");
            // Saved before close, since the recording belongs to the RecSound alias that close
            // releases.
            send("save RecSound \"" + recordFileName + "\"");
            send("close RecSound");
        }
    }
}
