namespace seqqy
{
    /// <summary>
    /// The platform's audio player, registered by the head with DependencyService.
    /// </summary>
    public interface IAudio
    {
        bool PlayMp3File(string fileName);
        void Stop();
        bool PlayWavFile(string fileName);
    }
}
