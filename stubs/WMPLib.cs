// Stand-in for Windows Media Player's COM library (WMPLib), which Context.PlaySound uses for the
// new-file sound. Only the members the program calls. There is no sound device here: play()
// writes one line naming the file it would play.
using System;

namespace WMPLib
{
    public class WindowsMediaPlayer
    {
        public string URL;
        public Controls controls;

        public WindowsMediaPlayer()
        {
            controls = new Controls(this);
        }

        public class Controls
        {
            private readonly WindowsMediaPlayer player;

            public Controls(WindowsMediaPlayer player)
            {
                this.player = player;
            }

            public void play()
            {
                Console.WriteLine("WMPLib: spiele " + player.URL);
            }
        }
    }
}
