using System.Diagnostics.Contracts;
using NAudio.Wave;
using UpdateService;

namespace UpdateService
{
    /// <summary>
    /// A plugin opens audio files whose names end in its Extension.
    /// </summary>
    interface IInputFileFormatPlugin
    {
        /// <summary>
        /// Name of the input file format
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Extensions that can be handled by the plugin (eg ".wav")
        /// </summary>
        string Extension { get; }

        /// <summary>
        /// Creates a Wavestream that can read the specified input file
        /// </summary>
        /// <param name="fileName">name of the file to open</param>
        /// <returns>An implementation of Wavestream, or null if it could not be opened</returns>
        WaveStream CreateWaveStream(string fileName);
    }
}
