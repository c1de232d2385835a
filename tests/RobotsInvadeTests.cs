/*
 * Tests the script by sending key presses and ticks through the stub's host side, then checking
 * the shared World.Peds list and the text lines printed to standard output. Each test gets a new
 * class instance, and its constructor resets the static world and player and captures the console
 * output. Shown then counts how often an exact message line appears in that output.
 */
using GTA;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RobotsInvade.Tests
{
    // Drives the real script through the stand-in's host side, as ScriptHookDotNet would.
    public class RobotsInvadeTests
    {
        private const string Invading = "[text, 9000 ms] Terminator Robots Are Invading! Destroy Them All!";
        private const string Defeated = "[text, 9000 ms] You Have Defeated The Terminator Robots!";
        private readonly net.RobotsInvade script = new net.RobotsInvade();
        private readonly StringWriter output = new StringWriter();

        /// <summary>
        /// World.Peds and Game.LocalPlayer are static, so robots and the player position from one
        /// test would otherwise leak into the next. xUnit builds a new instance, and so runs this,
        /// for each test.
        /// </summary>
        public RobotsInvadeTests()
        {
            World.Peds.Clear();
            Game.LocalPlayer.Character.Position = new Vector3(0f, 0f, 0f);
            Console.SetOut(output);
        }

        private int Shown(string text)
        {
            // A line counts only on an exact match, so the duration prefix must match too. A
            // message shown twice, as in a second wave, gives 2.
            return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None).Count(line => line == text);
        }

        [Fact]
        public void KeyNTeleportsThePlayerAndSpawnsFifteenArmedRobots()
        {
            script.RaiseKeyDown(Keys.N);

            Vector3 player = Game.LocalPlayer.Character.Position;
            Assert.Equal(new Vector3(2490.86f, -1665.77f, 13.35f), player);
            Assert.Equal(15, World.Peds.Count);
            foreach (Ped robot in World.Peds)
            {
                Assert.Equal("m_m_loonyblack", robot.Model.Name);
                // Measures the straight-line distance in all three axes, so a robot placed at a
                // different height would fail too.
                Assert.InRange(Math.Sqrt(Math.Pow(robot.Position.X - player.X, 2) + Math.Pow(robot.Position.Y - player.Y, 2) + Math.Pow(robot.Position.Z - player.Z, 2)), 0, 15.01);
                Assert.Equal(Weapon.Rifle_M4, robot.Weapons.Selected);
                Assert.Equal(9999, robot.Weapons.AssaultRifle_M4.Ammo);
                Assert.Equal(5000, robot.Health);
                Assert.Same(Game.LocalPlayer.Character, robot.Task.Target);
                Assert.Equal(70, robot.Accuracy);
                Assert.True(robot.HasBlip && robot.Enemy && robot.PreventRagdoll);
            }
            Assert.Equal(1, Shown(Invading));
        }

        [Fact]
        public void ATickAfterAllFifteenDieDeletesThemAndShowsVictoryOnceThenNStartsANewWave()
        {
            script.RaiseKeyDown(Keys.N);
            foreach (Ped robot in World.Peds)
            {
                robot.Health = 0;
            }

            // The second tick checks that the victory text is not shown again and that a tick with
            // no robots left does nothing more.
            script.RaiseTick();
            script.RaiseTick();

            Assert.Empty(World.Peds);
            Assert.Equal(1, Shown(Defeated));
            script.RaiseKeyDown(Keys.N);
            Assert.Equal(15, World.Peds.Count);
            Assert.Equal(2, Shown(Invading));
        }

        [Fact]
        public void OtherKeysNWhileRobotsExistAndTicksWhileOneLivesDoNothing()
        {
            // A tick before any wave and a key other than N must create no robots.
            script.RaiseTick();
            script.RaiseKeyDown(Keys.M);
            Assert.Empty(World.Peds);

            script.RaiseKeyDown(Keys.N);
            Ped[] robots = World.Peds.ToArray();
            // A second N while the wave is still there must leave the same robots, in the same
            // order, and must not add new ones.
            script.RaiseKeyDown(Keys.N);
            Assert.Equal(robots, World.Peds);

            // This kills 14 of the 15 robots, leaving one alive. The tick must then delete none
            // and show no victory text.
            for (int i = 0; i < 14; i++)
            {
                robots[i].Health = 0;
            }
            script.RaiseTick();
            Assert.Equal(robots, World.Peds);
            Assert.Equal(1, Shown(Invading));
            Assert.Equal(0, Shown(Defeated));
        }
    }
}
