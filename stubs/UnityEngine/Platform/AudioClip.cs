// Part of the stand-in for the Unity engine: audio clips (no sample data; the length comes from a .wav header).
using System;
using System.IO;

namespace UnityEngine
{
    public enum AudioDataLoadState
    {
        Unloaded = 0,
        Loading = 1,
        Loaded = 2,
        Failed = 3,
    }

    public sealed partial class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);

        /// <summary>
        /// Unity derives length from samples and frequency; here it is set once from the .wav data
        /// chunk size and is 0 when reading failed.
        /// </summary>
        public float length { get; private set; }
        public AudioDataLoadState loadState { get; internal set; }

        internal AudioClip(string name, float length, AudioDataLoadState loadState)
        {
            this.name = name;
            this.length = length;
            this.loadState = loadState;
        }

        /// <summary>Reads a RIFF/WAVE file: the length is the data chunk's size over the format's byte rate.</summary>
        internal static AudioClip FromWav(string name, byte[] bytes)
        {
            try
            {
                using (var r = new BinaryReader(new MemoryStream(bytes)))
                {
                    if (new string(r.ReadChars(4)) != "RIFF") throw new InvalidDataException("no RIFF header");
                    r.ReadInt32();
                    if (new string(r.ReadChars(4)) != "WAVE") throw new InvalidDataException("no WAVE header");
                    int byteRate = 0;
                    while (r.BaseStream.Position + 8 <= bytes.Length)
                    {
                        string id = new string(r.ReadChars(4));
                        int size = r.ReadInt32();
                        if (id == "fmt ")
                        {
                            r.ReadBytes(8);
                            byteRate = r.ReadInt32();
                            r.ReadBytes(size - 12);
                        }
                        else if (id == "data")
                        {
                            if (byteRate <= 0) throw new InvalidDataException("data chunk before fmt chunk");
                            return new AudioClip(name, (float)size / byteRate, AudioDataLoadState.Loaded);
                        }
                        else
                            r.ReadBytes(size + (size & 1));
                    }
                    throw new InvalidDataException("no data chunk");
                }
            }
            catch (Exception e) when (e is InvalidDataException || e is EndOfStreamException)
            {
                Debug.LogError($"AudioClip {name}: {e.Message}");
                return new AudioClip(name, 0f, AudioDataLoadState.Failed);
            }
        }
    }
}
