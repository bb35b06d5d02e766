// Plays the game's part for the mod: the mod loader makes the plugin, the game runs its mods' init,
// the mod menu opens the options page, then each argument is one step (see the README).
using Menu.Remix.MixedUI;
using RWCustom;
using SquidBoom;
using System;
using System.Linq;
using UnityEngine;

_ = new SquidBoom.SquidBoom();
new RainWorld().OnModsInit();
var page = MachineConnector.GetRegisteredOI("squidboom");
page.Initialize();
page.Update();

var items = page.Tabs[0].items;
foreach (var item in items) {
    var text = item is OpLabel label ? $" \"{label.text.Replace("\n", " ")}\"" : "";
    Console.WriteLine($"{item.GetType().Name} at {item.pos}{text}{(item.Hidden ? " hidden" : "")}");
}

string[] toggles = { "pick", "charge", "die", "troll" };
var buttons = items.OfType<OpSimpleButton>().ToArray();
var radios = items.OfType<OpRadioButton>().ToArray();
// The page adds its images as an on and an off image for each toggle, in the toggles' order.
var images = items.OfType<OpImage>().ToArray();

foreach (var step in args) {
    var parts = step.Split(':');
    if (parts[0] == "click" && parts.Length == 2 && toggles.Contains(parts[1])) {
        buttons[Array.IndexOf(toggles, parts[1])].Click();
        page.Update();
        var shown = Enumerable.Range(0, images.Length).Where(i => !images[i].Hidden)
            .Select(i => toggles[i / 2] + (i % 2 == 0 ? "On" : "Off"));
        Console.WriteLine($"{step}: images shown {string.Join(", ", shown)}");
    }
    else if (step is "type:implode" or "type:explode") {
        radios[step == "type:implode" ? 0 : 1].Click();
        Console.WriteLine($"{step}: boomType = {SquidMenu.boomType.Value}");
    }
    else if (parts[0] == "rng" && parts.Length == 2 && int.TryParse(parts[1], out int rng)) {
        // The page has no element for the odds: the game sets them from the mod's saved settings.
        SquidMenu.boomRNG.Value = rng;
        Console.WriteLine($"{step}: boomRNG = {rng}");
    }
    else if (step is "grab" or "charge" or "die" or "prey" or "impact") {
        var room = new Room("#######", "#.....#", "#.....#", "#.....#", "#######");
        var cicada = new Cicada(room, new Vector2(70f, 50f));
        switch (step) {
            case "grab": cicada.GrabbedByPlayer(); break;
            case "charge": cicada.Charge(new Vector2(110f, 50f)); break;
            case "die": cicada.Die(); break;
            case "prey": cicada.TryToGrabPrey(new PhysicalObject(room, new Vector2(110f, 50f))); break;
            case "impact": cicada.TerrainImpact(0, new IntVector2(0, -1), 10f, true); break;
        }
        var kinds = room.objects.GroupBy(o => o.GetType().Name).Select(g => $"{g.Key} x{g.Count()}");
        Console.WriteLine($"{step}: room got [{string.Join(", ", kinds)}], noises {room.noises.Count}, " +
            $"screen shakes {room.screenShakes.Count}; sounds [{string.Join(", ", room.sounds)}]; cicada destroyed: {cicada.slatedForDeletion}");
    }
    else {
        Console.WriteLine($"{step}: not a step");
    }
}
