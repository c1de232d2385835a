// Stand-in for ScriptHookDotNet and the game GTA IV: a ped holds what it is told, for the host to read back.
// Only what src/ calls.
namespace GTA
{
    public enum Weapon
    {
        Rifle_M4
    }

    public class Ped
    {
        public readonly Model Model;
        public readonly PedWeapons Weapons = new PedWeapons();
        public readonly PedTasks Task = new PedTasks();
        public Vector3 Position;
        public int Health = 100;
        public int Accuracy;
        public bool Enemy;
        public bool PreventRagdoll;
        public bool HasBlip { get; private set; }
        public bool Deleted { get; private set; }

        internal Ped(Model model, Vector3 position)
        {
            Model = model;
            Position = position;
        }

        public bool isDead
        {
            get { return Health <= 0; }
        }

        public void Delete()
        {
            Deleted = true;
            World.Peds.Remove(this);
        }

        /// <summary>
        /// In this stub it only sets HasBlip and returns nothing, unlike ScriptHookDotNet, where
        /// AttachBlip puts a blip on the map and returns it.
        /// </summary>
        public void AttachBlip()
        {
            HasBlip = true;
        }

        public override string ToString()
        {
            return string.Format("{0} at {1}, health {2}, {3}, weapon {4}, ammo {5}, accuracy {6}, blip {7}, enemy {8}, fights {9}, ragdoll prevented {10}",
                Model.Name, Position, Health, isDead ? "dead" : "alive", Weapons.Selected?.ToString() ?? "none", Weapons.AssaultRifle_M4.Ammo,
                Accuracy, HasBlip, Enemy, Task.Target == null ? "nobody" : Task.Target.Model.Name, PreventRagdoll);
        }
    }

    public class PedWeapons
    {
        public readonly WeaponAmmo AssaultRifle_M4 = new WeaponAmmo();
        public Weapon? Selected { get; private set; }

        public void Select(Weapon weapon)
        {
            Selected = weapon;
        }
    }

    public class WeaponAmmo
    {
        public int Ammo;
    }

    public class PedTasks
    {
        public Ped Target { get; private set; }

        public void FightAgainst(Ped target)
        {
            Target = target;
        }
    }
}
