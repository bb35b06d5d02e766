// Stand-in for the game: its start, the registry of options pages, a room with tiles, the cicada and
// the effects and sounds that the mod adds. Each keeps what it is given, so a run can read it back.
using Menu.Remix.MixedUI;
using RWCustom;
using System;
using System.Collections.Generic;
using UnityEngine;

public class RainWorld {
    /// <summary>Called once as the game starts, after the plugins are made.</summary>
    public void OnModsInit() => On.RainWorld.RunOnModsInit(self => { }, this);
}

public static class MachineConnector {
    static readonly Dictionary<string, OptionInterface> registered = new();

    public static void SetRegisteredOI(string modID, OptionInterface oi) => registered[modID] = oi;
    public static OptionInterface GetRegisteredOI(string modID) => registered.TryGetValue(modID, out var oi) ? oi : null;
}

public class Room {
    public readonly List<object> objects = new();
    public readonly List<SoundID> sounds = new();
    public readonly List<Noise.InGameNoise> noises = new();
    public readonly List<float> screenShakes = new();
    readonly string[] rows;

    /// <summary>One string a row of 20-unit tiles from the bottom up, '#' for a solid tile; all outside is solid.</summary>
    public Room(params string[] rows) { this.rows = rows; }

    public void AddObject(object obj) => objects.Add(obj);
    public void PlaySound(SoundID sound, Vector2 pos) => sounds.Add(sound);
    public void InGameNoise(Noise.InGameNoise noise) => noises.Add(noise);
    public void ScreenMovement(Vector2? pos, Vector2 bump, float shake) => screenShakes.Add(shake);

    public Tile GetTile(Vector2 pos) {
        int x = (int)Math.Floor(pos.x / 20f), y = (int)Math.Floor(pos.y / 20f);
        return new Tile { Solid = y < 0 || y >= rows.Length || x < 0 || x >= rows[y].Length || rows[y][x] == '#' };
    }

    public struct Tile {
        public bool Solid;
    }
}

public class BodyChunk {
    public Vector2 pos;
    public Vector2 lastPos;
}

public class PhysicalObject {
    public Room room;
    public BodyChunk firstChunk;
    public bool slatedForDeletion;

    public PhysicalObject(Room room, Vector2 pos) { this.room = room; firstChunk = new BodyChunk { pos = pos, lastPos = pos }; }

    /// <summary>Marks the object for deletion; it stays in its room until the game removes it.</summary>
    public void Destroy() => slatedForDeletion = true;
}

public class Creature : PhysicalObject {
    public bool dead;

    public Creature(Room room, Vector2 pos) : base(room, pos) { }
}

public class Cicada : Creature {
    public Cicada(Room room, Vector2 pos) : base(room, pos) { }

    public void Charge(Vector2 pos) => On.Cicada.RunCharge((self, p) => { }, this, pos);
    public void Die() => On.Cicada.RunDie(self => self.dead = true, this);
    public void GrabbedByPlayer() => On.Cicada.RunGrabbedByPlayer(self => { }, this);
    public bool TryToGrabPrey(PhysicalObject prey) => On.Cicada.RunTryToGrabPrey((self, p) => !self.dead, this, prey);
    public void TerrainImpact(int chunk, IntVector2 direction, float speed, bool firstContact) =>
        On.Cicada.RunTerrainImpact((self, c, d, s, f) => { }, this, chunk, direction, speed, firstContact);
}

public enum SoundID {
    Seed_Cob_Pop,
    Bomb_Explode
}

public static class Noise {
    public class InGameNoise {
        public Vector2 pos;

        public InGameNoise(Vector2 pos, float strength, PhysicalObject source, float interest) { this.pos = pos; }
    }
}

/// <summary>What the effects below share: where each starts and how fast it moves.</summary>
public class RoomEffect {
    public Vector2 pos;
    public Vector2 vel;

    public RoomEffect(Vector2 pos, Vector2 vel = default) { this.pos = pos; this.vel = vel; }
}

public class ShockWave : RoomEffect {
    public ShockWave(Vector2 pos, float size, float intensity, int frames, bool highLayer) : base(pos) { }
}

public class SootMark : RoomEffect {
    public SootMark(Room room, Vector2 pos, float size, bool bigSprite) : base(pos) { }
}

public class ExplosionSpikes : RoomEffect {
    public ExplosionSpikes(Room room, Vector2 pos, int spikes, float innerRad, float frames, float width, float length, Color color) : base(pos) { }
}

public class Spark : RoomEffect {
    public Spark(Vector2 pos, Vector2 vel, Color color, object graphics, int minFrames, int maxFrames) : base(pos, vel) { }
}

public class Explosion : RoomEffect {
    public Explosion(Room room, PhysicalObject source, Vector2 pos, int frames, float radius, float force, float damage,
        float stun, float deafen, Creature ignored, float ignoredDamageFactor, float minStun, float backgroundNoise) : base(pos) { }

    public class ExplosionLight : RoomEffect {
        public ExplosionLight(Vector2 pos, float radius, float alpha, int frames, Color color) : base(pos) { }
    }

    public class FlashingSmoke : RoomEffect {
        public FlashingSmoke(Vector2 pos, Vector2 vel, float size, Color fadeColor, Color flashColor, int frames) : base(pos, vel) { }
    }
}

public static class ScavengerBomb {
    public class BombFragment : RoomEffect {
        public BombFragment(Vector2 pos, Vector2 vel) : base(pos, vel) { }
    }
}

namespace RWCustom {
    public struct IntVector2 {
        public int x;
        public int y;

        public IntVector2(int x, int y) { this.x = x; this.y = y; }
    }

    public static class Custom {
        /// <summary>A random unit vector.</summary>
        public static Vector2 RNV() => DegToVec(UnityEngine.Random.value * 360f);

        /// <summary>The unit vector at that angle, counterclockwise from the x axis.</summary>
        public static Vector2 DegToVec(float degrees) {
            double rad = degrees * Math.PI / 180.0;
            return new Vector2((float)Math.Cos(rad), (float)Math.Sin(rad));
        }
    }
}
