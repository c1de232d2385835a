// Plays the host's part, as ScriptHookDotNet does in the game: loads the script, sends it each typed key,
// raises a tick after every line and prints the world.
using GTA;
using System;
using System.Windows.Forms;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            RobotsInvade.net.RobotsInvade script = new RobotsInvade.net.RobotsInvade();
            string line;
            // ReadLine gives null at the end of input, which ends the loop.
            while ((line = Console.ReadLine()) != null)
            {
                Keys key;
                if (line == "shoot")
                {
                    // Only peds made by World.CreatePed are in this list, so the player is never
                    // picked; Find gives null when every robot is dead.
                    Ped robot = World.Peds.Find(ped => !ped.isDead);
                    if (robot == null)
                    {
                        Console.WriteLine("No living robot to shoot.");
                    }
                    else
                    {
                        robot.Health = 0;
                    }
                }
                else if (Enum.TryParse(line, out key))
                {
                    script.RaiseKeyDown(key);
                }
                else
                {
                    Console.WriteLine("Unknown command. Type a key name (N, M, ...) or shoot.");
                }
                // A tick follows every line, even an unknown one, so a kill is seen at once.
                script.RaiseTick();
                Console.WriteLine("Player at " + Game.LocalPlayer.Character.Position);
                foreach (Ped ped in World.Peds)
                {
                    Console.WriteLine("  " + ped);
                }
            }
        }
    }
}
