/*
 * Runs a fifteen-enemy combat wave as a script that the game calls on every tick and on every key
 * press. Pressing N while none of the fifteen ped fields refers to an existing ped teleports the
 * player to a fixed point and spawns the wave there. The tick handler then waits until every one
 * of the fifteen exists and is dead. At that point it deletes them all and shows a victory
 * message. The two handlers communicate only through the fifteen ped fields: deleting the peds in
 * the tick handler is what makes N work again.
 */
using GTA;
using System;
using System.Windows.Forms;

namespace RobotsInvade.net
{
    public partial class RobotsInvade : Script
    {
        /// <summary>
        /// Fixed world position the player is moved to before each wave spawns; it is set once in
        /// the constructor and never changed.
        /// </summary>
        private Vector3 teleportToPos;
        /// <summary>
        /// Shared state between the two handlers: a wave counts as active while any of these refers
        /// to an existing ped. The fields are reassigned on each new wave.
        /// </summary>
        private Ped Enemy1, Enemy2, Enemy3, Enemy4, Enemy5, Enemy6, Enemy7, Enemy8, Enemy9, Enemy10, Enemy11, Enemy12, Enemy13, Enemy14, Enemy15;

        /// <summary>
        /// Sets the teleport target and subscribes both handlers; nothing is spawned until the
        /// player presses N.
        /// </summary>
        public RobotsInvade()
        {
            teleportToPos = new Vector3(
                2490.86f, -1665.77f, 13.35f
                );
            Tick += ModTick;
            KeyDown += ModKeyDown;
        }

        /// <summary>
        /// Checks once per tick for a fully defeated wave. It does nothing while any enemy is alive
        /// or missing.
        /// </summary>
        public void ModTick(object sender, EventArgs e)
        {
            // Each Exists test comes before its isDead test, so short-circuiting never reads
            // isDead from a ped that is not there. Because all fifteen must pass, one enemy still
            // alive keeps the whole wave in place. After the deletes below, the Exists tests fail,
            // so this block runs once per wave rather than on every later tick.
            if (Exists(Enemy1) && Enemy1.isDead && Exists(Enemy2) && Enemy2.isDead && Exists(Enemy3) && Enemy3.isDead && Exists(Enemy4) && Enemy4.isDead && Exists(Enemy5) && Enemy5.isDead && Exists(Enemy6) && Enemy6.isDead && Exists(Enemy7) && Enemy7.isDead && Exists(Enemy8) && Enemy8.isDead && Exists(Enemy9) && Enemy9.isDead && Exists(Enemy10) && Enemy10.isDead && Exists(Enemy11) && Enemy11.isDead && Exists(Enemy12) && Enemy12.isDead && Exists(Enemy13) && Enemy13.isDead && Exists(Enemy14) && Enemy14.isDead && Exists(Enemy15) && Enemy15.isDead)
            {
                // Deleting the bodies clears the wave, so the next N press passes its "none exist"
                // check and can start a new wave.
                Enemy1.Delete();
                Enemy2.Delete();
                Enemy3.Delete();
                Enemy4.Delete();
                Enemy5.Delete();
                Enemy6.Delete();
                Enemy7.Delete();
                Enemy8.Delete();
                Enemy9.Delete();
                Enemy10.Delete();
                Enemy11.Delete();
                Enemy12.Delete();
                Enemy13.Delete();
                Enemy14.Delete();
                Enemy15.Delete();
                // The message is shown for 9000 milliseconds.
                Game.DisplayText("You Have Defeated The Terminator Robots!", 9000);
            }
        }

        /// <summary>
        /// Spawns a wave on N, but only when none of the fifteen enemy fields refers to an existing
        /// ped. This stops a second press from overwriting the references of a wave that is still
        /// running.
        /// </summary>
        public void ModKeyDown(object sender, GTA.KeyEventArgs e)
        {
            // Every one of the fifteen must be absent, so even a single surviving enemy blocks a
            // new spawn.
            if (Keys.N == e.Key && !Exists(Enemy1) && !Exists(Enemy2) && !Exists(Enemy3) && !Exists(Enemy4) && !Exists(Enemy5) && !Exists(Enemy6) && !Exists(Enemy7) && !Exists(Enemy8) && !Exists(Enemy9) && !Exists(Enemy10) && !Exists(Enemy11) && !Exists(Enemy12) && !Exists(Enemy13) && !Exists(Enemy14) && !Exists(Enemy15))
            {
                // The teleport must happen before the spawns, because each spawn position below is
                // read from the player's position at the time of the call. Moving it after would
                // place the wave around wherever the player stood before.
                Game.LocalPlayer.Character.Position = teleportToPos;
                // One model instance is shared by all fifteen CreatePed calls.
                Model m_m_loonyblack = new Model("m_m_loonyblack");
                // Each enemy is placed around the player's new position using a radius argument of
                // 15. The position is recomputed for every ped, so they are not all stacked on one
                // point.
                Enemy1 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy1.Weapons.Select(Weapon.Rifle_M4);
                // With 9999 rounds of ammo and 5000 health, each enemy keeps firing and takes far
                // more damage than a default ped before reaching the isDead state that the tick
                // handler waits for.
                Enemy1.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy1.Health = 5000;
                // The combat task is issued at creation, so each enemy starts attacking the player
                // as soon as it exists.
                Enemy1.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy2 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy2.Weapons.Select(Weapon.Rifle_M4);
                Enemy2.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy2.Health = 5000;
                Enemy2.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy3 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy3.Weapons.Select(Weapon.Rifle_M4);
                Enemy3.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy3.Health = 5000;
                Enemy3.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy4 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy4.Weapons.Select(Weapon.Rifle_M4);
                Enemy4.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy4.Health = 5000;
                Enemy4.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy5 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy5.Weapons.Select(Weapon.Rifle_M4);
                Enemy5.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy5.Health = 5000;
                Enemy5.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy6 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy6.Weapons.Select(Weapon.Rifle_M4);
                Enemy6.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy6.Health = 5000;
                Enemy6.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy7 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy7.Weapons.Select(Weapon.Rifle_M4);
                Enemy7.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy7.Health = 5000;
                Enemy7.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy8 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy8.Weapons.Select(Weapon.Rifle_M4);
                Enemy8.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy8.Health = 5000;
                Enemy8.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy9 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy9.Weapons.Select(Weapon.Rifle_M4);
                Enemy9.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy9.Health = 5000;
                Enemy9.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy10 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy10.Weapons.Select(Weapon.Rifle_M4);
                Enemy10.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy10.Health = 5000;
                Enemy10.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy11 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy11.Weapons.Select(Weapon.Rifle_M4);
                Enemy11.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy11.Health = 5000;
                Enemy11.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy12 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy12.Weapons.Select(Weapon.Rifle_M4);
                Enemy12.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy12.Health = 5000;
                Enemy12.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy13 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy13.Weapons.Select(Weapon.Rifle_M4);
                Enemy13.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy13.Health = 5000;
                Enemy13.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy14 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy14.Weapons.Select(Weapon.Rifle_M4);
                Enemy14.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy14.Health = 5000;
                Enemy14.Task.FightAgainst(Game.LocalPlayer.Character);
                Enemy15 = World.CreatePed(m_m_loonyblack, Player.Character.Position.Around(15.0f));
                Enemy15.Weapons.Select(Weapon.Rifle_M4);
                Enemy15.Weapons.AssaultRifle_M4.Ammo = 9999;
                Enemy15.Health = 5000;
                Enemy15.Task.FightAgainst(Game.LocalPlayer.Character);
                // The remaining settings are applied in separate passes over all fifteen after the
                // last one is created. Every field is therefore already assigned to this wave's
                // ped here, not to a ped from an earlier wave.
                Enemy1.Accuracy = 70;
                Enemy2.Accuracy = 70;
                Enemy3.Accuracy = 70;
                Enemy4.Accuracy = 70;
                Enemy5.Accuracy = 70;
                Enemy6.Accuracy = 70;
                Enemy7.Accuracy = 70;
                Enemy8.Accuracy = 70;
                Enemy9.Accuracy = 70;
                Enemy10.Accuracy = 70;
                Enemy11.Accuracy = 70;
                Enemy12.Accuracy = 70;
                Enemy13.Accuracy = 70;
                Enemy14.Accuracy = 70;
                Enemy15.Accuracy = 70;
                // Gives each enemy a blip so the player can find the ones still alive.
                Enemy1.AttachBlip();
                Enemy2.AttachBlip();
                Enemy3.AttachBlip();
                Enemy4.AttachBlip();
                Enemy5.AttachBlip();
                Enemy6.AttachBlip();
                Enemy7.AttachBlip();
                Enemy8.AttachBlip();
                Enemy9.AttachBlip();
                Enemy10.AttachBlip();
                Enemy11.AttachBlip();
                Enemy12.AttachBlip();
                Enemy13.AttachBlip();
                Enemy14.AttachBlip();
                Enemy15.AttachBlip();
                // Marks each ped as an enemy of the player.
                Enemy1.Enemy = true;
                Enemy2.Enemy = true;
                Enemy3.Enemy = true;
                Enemy4.Enemy = true;
                Enemy5.Enemy = true;
                Enemy6.Enemy = true;
                Enemy7.Enemy = true;
                Enemy8.Enemy = true;
                Enemy9.Enemy = true;
                Enemy10.Enemy = true;
                Enemy11.Enemy = true;
                Enemy12.Enemy = true;
                Enemy13.Enemy = true;
                Enemy14.Enemy = true;
                Enemy15.Enemy = true;
                // Stops the enemies from ragdolling, so hits do not knock them over.
                Enemy1.PreventRagdoll = true;
                Enemy2.PreventRagdoll = true;
                Enemy3.PreventRagdoll = true;
                Enemy4.PreventRagdoll = true;
                Enemy5.PreventRagdoll = true;
                Enemy6.PreventRagdoll = true;
                Enemy7.PreventRagdoll = true;
                Enemy8.PreventRagdoll = true;
                Enemy9.PreventRagdoll = true;
                Enemy10.PreventRagdoll = true;
                Enemy11.PreventRagdoll = true;
                Enemy12.PreventRagdoll = true;
                Enemy13.PreventRagdoll = true;
                Enemy14.PreventRagdoll = true;
                Enemy15.PreventRagdoll = true;
                // Announces the wave for 9000 milliseconds, matching the duration of the victory
                // message in the tick handler.
                Game.DisplayText("Terminator Robots Are Invading! Destroy Them All!", 9000);
            }
        }
    }
}
