// Stand-in for the Otter engine's audio and its sound device: not Otter itself, written from the
// games' calls. Playing prints a line instead of making a sound.
using System;

namespace Otter
{
    public class Sound
    {
        private readonly string path;

        public Sound(string path, bool loop = false)
        {
            this.path = Files.Check(path);
        }

        public void Play() => Console.WriteLine("sound " + this.path);
    }

    public class Music
    {
        public float Volume = 1;
        private readonly string path;

        public Music(string path, bool loop = true)
        {
            this.path = Files.Check(path);
        }

        public void Play() => Console.WriteLine("music play " + this.path);
        public void Pause() => Console.WriteLine("music pause " + this.path);
    }
}
