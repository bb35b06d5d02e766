// Stand-in for the hook events that the mod loader generates for the game's methods (On.*). The game
// stand-in runs each method through its event, handing its own body on as orig, so a handler decides
// whether and when the original runs.
using RWCustom;
using UnityEngine;

namespace On;

public static class RainWorld {
    public delegate void orig_OnModsInit(global::RainWorld self);
    public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);

    public static event hook_OnModsInit OnModsInit;

    internal static void RunOnModsInit(orig_OnModsInit orig, global::RainWorld self) =>
        (OnModsInit ?? ((o, s) => o(s)))(orig, self);
}

public static class Cicada {
    public delegate void orig_Charge(global::Cicada self, Vector2 pos);
    public delegate void hook_Charge(orig_Charge orig, global::Cicada self, Vector2 pos);
    public delegate void orig_Die(global::Cicada self);
    public delegate void hook_Die(orig_Die orig, global::Cicada self);
    public delegate void orig_GrabbedByPlayer(global::Cicada self);
    public delegate void hook_GrabbedByPlayer(orig_GrabbedByPlayer orig, global::Cicada self);
    public delegate bool orig_TryToGrabPrey(global::Cicada self, PhysicalObject prey);
    public delegate bool hook_TryToGrabPrey(orig_TryToGrabPrey orig, global::Cicada self, PhysicalObject prey);
    public delegate void orig_TerrainImpact(global::Cicada self, int chunk, IntVector2 direction, float speed, bool firstContact);
    public delegate void hook_TerrainImpact(orig_TerrainImpact orig, global::Cicada self, int chunk, IntVector2 direction, float speed, bool firstContact);

    public static event hook_Charge Charge;
    public static event hook_Die Die;
    public static event hook_GrabbedByPlayer GrabbedByPlayer;
    public static event hook_TryToGrabPrey TryToGrabPrey;
    public static event hook_TerrainImpact TerrainImpact;

    internal static void RunCharge(orig_Charge orig, global::Cicada self, Vector2 pos) =>
        (Charge ?? ((o, s, p) => o(s, p)))(orig, self, pos);
    internal static void RunDie(orig_Die orig, global::Cicada self) =>
        (Die ?? ((o, s) => o(s)))(orig, self);
    internal static void RunGrabbedByPlayer(orig_GrabbedByPlayer orig, global::Cicada self) =>
        (GrabbedByPlayer ?? ((o, s) => o(s)))(orig, self);
    internal static bool RunTryToGrabPrey(orig_TryToGrabPrey orig, global::Cicada self, PhysicalObject prey) =>
        (TryToGrabPrey ?? ((o, s, p) => o(s, p)))(orig, self, prey);
    internal static void RunTerrainImpact(orig_TerrainImpact orig, global::Cicada self, int chunk, IntVector2 direction, float speed, bool firstContact) =>
        (TerrainImpact ?? ((o, s, c, d, v, f) => o(s, c, d, v, f)))(orig, self, chunk, direction, speed, firstContact);
}
