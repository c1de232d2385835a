// Stand-in for ScriptHookDotNet and the game GTA IV: the script base class and its key events,
// with the host side that sends ticks and key presses. Only what src/ calls.
using System;
using System.Windows.Forms;

namespace GTA
{
    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public class KeyEventArgs : EventArgs
    {
        public KeyEventArgs(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }
    }

    public class Script
    {
        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;

        public Player Player
        {
            get { return Game.LocalPlayer; }
        }

        protected static bool Exists(Ped ped)
        {
            return ped != null && !ped.Deleted;
        }

        // Host side: what the game does on each frame and on each key press.
        public void RaiseTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseKeyDown(Keys key)
        {
            KeyDown?.Invoke(this, new KeyEventArgs(key));
        }
    }
}
