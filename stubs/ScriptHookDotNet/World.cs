// Stand-in for ScriptHookDotNet and the game GTA IV: the player, the world's peds, models, positions
// and on-screen text, which goes to standard output. Only what src/ calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GTA
{
    public static class Game
    {
        public static readonly Player LocalPlayer = new Player();

        public static void DisplayText(string text, int duration)
        {
            Console.WriteLine("[text, {0} ms] {1}", duration, text);
        }
    }

    public class Player
    {
        public readonly Ped Character = new Ped(new Model("player"), new Vector3(0f, 0f, 0f));
    }

    public static class World
    {
        // Every ped created and not yet deleted, for the host to find.
        public static readonly List<Ped> Peds = new List<Ped>();

        public static Ped CreatePed(Model model, Vector3 position)
        {
            Ped ped = new Ped(model, position);
            Peds.Add(ped);
            return ped;
        }
    }

    public class Model
    {
        public readonly string Name;

        public Model(string name)
        {
            Name = name;
        }
    }

    public struct Vector3
    {
        private static readonly Random random = new Random();
        public readonly float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        // A random point at that distance, on the same height.
        public Vector3 Around(float distance)
        {
            double angle = random.NextDouble() * 2 * Math.PI;
            return new Vector3(X + distance * (float)Math.Cos(angle), Y + distance * (float)Math.Sin(angle), Z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", X, Y, Z);
        }
    }
}
