// Stand-in for Unity's UnityEngine: audio clips, an audio source that plays nothing aloud but keeps
// time, and Resources.Load of the WAV files beside the build.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1;
        private bool played;
        private float start;

        public bool isPlaying { get { return played && clip != null && (loop || Time.time < start + clip.length); } }

        public void Play()
        {
            played = true;
            start = Time.time;
        }

        public void Stop()
        {
            played = false;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The clip Resources/path.wav, its length read from the WAV header; null when there is none.
        /// </summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
            if (!File.Exists(file)) return null;
            byte[] wav = File.ReadAllBytes(file);
            int chunk = 12;
            while (Encoding.ASCII.GetString(wav, chunk, 4) != "data")
                chunk += 8 + BitConverter.ToInt32(wav, chunk + 4);
            // Data size over the byte rate of the fmt chunk.
            return new AudioClip { name = Path.GetFileName(path), length = (float)BitConverter.ToInt32(wav, chunk + 4) / BitConverter.ToInt32(wav, 28) };
        }
    }
}
