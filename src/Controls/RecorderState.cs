namespace IXVAVAN.Client.Controls
{
    /// <summary>
    /// What SoundRecorder is doing, and so what a click on its button does next.
    /// </summary>
    public enum RecorderState
    {
        ReadyToRecord,
        Recording,
        Playing,
        Recorded
    }
}
