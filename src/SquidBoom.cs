/*
 * Adds hooks to several cicada methods. Each hook reads static options from SquidMenu and may
 * destroy the cicada with an implosion or an explosion before running the game's own method. The
 * options interface is created in the constructor, which also binds the options that every hook
 * reads. It is registered with the mod menu only after the game's mod init has run.
 */
using BepInEx;
using RWCustom;
using System;
using UnityEngine;

namespace SquidBoom;

[BepInPlugin("Kestrel.SquidBoom", "SquidBoom", "1.0.0")]

public class SquidBoom : BaseUnityPlugin {
    /// <summary>
    /// Created before the hooks are attached, so the static configurables are already bound when
    /// any hook fires.
    /// </summary>
    public SquidMenu Menu;
    public SquidBoom() {
        try {
            Menu = new();
            On.RainWorld.OnModsInit += ModInit;
            On.Cicada.Charge += Cicada_Charge;
            On.Cicada.Die += Cicada_Die;
            On.Cicada.GrabbedByPlayer += Cicada_GrabbedByPlayer;
            On.Cicada.TryToGrabPrey += Cicada_TryToGrabPrey;
            On.Cicada.TerrainImpact += Cicada_TerrainImpact;
        }
        catch (Exception e) {
            Logger.LogError($"Something has gone terribly wrong!\n\t{e}");
        }
    }

    #region Init
    private void ModInit(On.RainWorld.orig_OnModsInit orig, RainWorld self) {
        // The original init runs first, and only then is the options interface registered under
        // the "squidboom" id.
        orig.Invoke(self);
        try {
            MachineConnector.SetRegisteredOI("squidboom", Menu);
        }
        catch (Exception e) {
            Logger.LogError($"Something has gone terribly wrong!\n\t{e}");
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// The harmless variant adds a shockwave, a pop sound and a loud in-game noise, then destroys
    /// the object. It adds no damaging explosion.
    /// </summary>
    private void Implode(PhysicalObject self) {
        var room = self.room;
        // Picks a point 35% of the way from the chunk's current position towards its last-frame
        // position.
        var pos = Vector2.Lerp(self.firstChunk.pos, self.firstChunk.lastPos, 0.35f);
        room.AddObject(new ShockWave(pos, 450f, 0.06f, 10, false));
        room.PlaySound(SoundID.Seed_Cob_Pop, pos);
        room.InGameNoise(new Noise.InGameNoise(pos, 9000f, self, 1f));
        self.Destroy();
    }
    /// <summary>
    /// The damaging variant adds a real Explosion, soot, lights, spikes and a shockwave. It then
    /// scatters sparks, smoke and bomb fragments, shakes the screen, plays the bomb sound and
    /// destroys the creature.
    /// </summary>
    private void Explode(Creature self) {
        var room = self.room;
        var color = new Color(1f, 0.4f, 0.3f);
        var pos = Vector2.Lerp(self.firstChunk.pos, self.firstChunk.lastPos, 0.35f);
        room.AddObject(new SootMark(room, pos, 80f, true));
        room.AddObject(new Explosion(room, self, pos, 7, 250f, 6.2f, 2f, 280f, 0.25f, self, 0.7f, 160f, 1f));
        room.AddObject(new Explosion.ExplosionLight(pos, 280f, 1f, 7, color));
        room.AddObject(new Explosion.ExplosionLight(pos, 230f, 1f, 3, new Color(1f, 1f, 1f)));
        room.AddObject(new ExplosionSpikes(room, pos, 14, 30f, 9f, 7f, 170f, color));
        room.AddObject(new ShockWave(pos, 330f, 0.045f, 5, false));
        // Each of the 25 passes picks a random direction. If the tile 20 units that way is solid,
        // it flips the direction when the opposite tile is open, or otherwise re-rolls once, so
        // the result may still point into a wall. Each pass adds 3 sparks and 1 smoke, 75 sparks
        // and 25 smokes in all.
        for (int i = 0; i < 25; i++) {
            var vector = Custom.RNV();
            if (room.GetTile(pos + vector * 20f).Solid) {
                if (!room.GetTile(pos - vector * 20f).Solid) { vector *= -1f; }
                else { vector = Custom.RNV(); }
            }
            for (int j = 0; j < 3; j++) {
                room.AddObject(new Spark(pos + vector * Mathf.Lerp(30f, 60f, UnityEngine.Random.value),
                    vector * Mathf.Lerp(7f, 38f, UnityEngine.Random.value) + Custom.RNV() * 20f * UnityEngine.Random.value,
                    Color.Lerp(color, new Color(1f, 1f, 1f), UnityEngine.Random.value),
                    null, 11, 28));
            }
            room.AddObject(new Explosion.FlashingSmoke(pos + vector * 40f * UnityEngine.Random.value,
                vector * Mathf.Lerp(4f, 20f, Mathf.Pow(UnityEngine.Random.value, 2f)),
                1f + 0.05f * UnityEngine.Random.value,
                new Color(1f, 1f, 1f), color,
                UnityEngine.Random.Range(3, 11)));
        }
        // Each fragment's angle falls in its own 60-degree sector. For example, k = 2 with a
        // random value of 0.5 gives 2.5 / 6 * 360 = 150 degrees.
        for (int k = 0; k < 6; k++) {
            room.AddObject(new ScavengerBomb.BombFragment(pos,
                Custom.DegToVec((k + UnityEngine.Random.value) / 6f * 360f) *
                Mathf.Lerp(18f, 38f, UnityEngine.Random.value)));
        }
        room.ScreenMovement(pos, default, 1.3f);
        room.PlaySound(SoundID.Bomb_Explode, pos);
        room.InGameNoise(new Noise.InGameNoise(pos, 9000f, self, 1f));
        self.Destroy();
    }
    private void Combust(Creature self) {
        // The config range limits boomType to 0 (implode) or 1 (explode). Any other value would
        // match no case and do nothing.
        switch (SquidMenu.boomType.Value) {
            case 0:
                Implode(self);
                break;
            case 1:
                Explode(self);
                break;
        }
    }
    private void Trolling(Creature self) {
        if (!SquidMenu.boomRTroll.Value) { return; }
        // The integer Random.Range excludes its upper bound, so roll runs from 0 to boomRNG
        // inclusive. The chance of combusting is therefore 1 in (boomRNG + 1): the default of 20
        // gives 1 in 21, and 0 gives a certain combustion.
        int roll = UnityEngine.Random.Range(0, SquidMenu.boomRNG.Value + 1);
        if (roll == SquidMenu.boomRNG.Value) {
            Combust(self);
        }
    }
    #endregion

    #region Creature Checks
    /// <summary>
    /// Combusts before the original pick-up logic runs when the pick-up option is on.
    /// </summary>
    private void Cicada_GrabbedByPlayer(On.Cicada.orig_GrabbedByPlayer orig, Cicada self) {
        if (SquidMenu.boomRPick.Value) {
            Combust(self);
        }
        orig.Invoke(self);
    }
    /// <summary>
    /// The charge option and the random roll are checked separately, so both can trigger on the
    /// same charge.
    /// </summary>
    private void Cicada_Charge(On.Cicada.orig_Charge orig, Cicada self, Vector2 pos) {
        if (SquidMenu.boomRCharge.Value) {
            Combust(self);
        }
        Trolling(self);
        orig.Invoke(self, pos);
    }
    private void Cicada_Die(On.Cicada.orig_Die orig, Cicada self) {
        if (SquidMenu.boomRDie.Value) {
            Combust(self);
        }
        Trolling(self);
        orig.Invoke(self);
    }
    /// <summary>
    /// Grab attempts and terrain impacts only use the random roll; they have no dedicated option.
    /// </summary>
    private bool Cicada_TryToGrabPrey(On.Cicada.orig_TryToGrabPrey orig, Cicada self, PhysicalObject prey) {
        Trolling(self);
        return orig.Invoke(self, prey);
    }
    private void Cicada_TerrainImpact(On.Cicada.orig_TerrainImpact orig, Cicada self, int chunk, IntVector2 direction, float speed, bool firstContact) {
        Trolling(self);
        orig.Invoke(self, chunk, direction, speed, firstContact);
    }
    #endregion
}
