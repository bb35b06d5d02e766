using Menu.Remix.MixedUI;
using RWCustom;
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The configurables are static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SquidBoom.Tests;

public class SquidBoomTests {
    /// <summary>Made once, as the mod loader makes it, then the game's mod init runs.</summary>
    static readonly SquidBoom Plugin = Start();

    static SquidBoom Start() {
        var plugin = new SquidBoom();
        new RainWorld().OnModsInit();
        return plugin;
    }

    static SquidMenu OpenPage() {
        var page = (SquidMenu)MachineConnector.GetRegisteredOI("squidboom");
        page.Initialize();
        page.Update();
        return page;
    }

    static Cicada Set(bool pick, bool charge, bool die, bool troll, int type, int rng = 20, Room room = null) {
        _ = Plugin;
        SquidMenu.boomRPick.Value = pick;
        SquidMenu.boomRCharge.Value = charge;
        SquidMenu.boomRDie.Value = die;
        SquidMenu.boomRTroll.Value = troll;
        SquidMenu.boomType.Value = type;
        SquidMenu.boomRNG.Value = rng;
        return new Cicada(room ?? new Room("#######", "#.....#", "#.....#", "#.....#", "#######"), new Vector2(70f, 50f));
    }

    static int Count<T>(Room room) => room.objects.OfType<T>().Count();

    static float Degrees(Vector2 v) => (float)((Math.Atan2(v.y, v.x) * 180.0 / Math.PI + 360.0) % 360.0);

    [Fact]
    public void ModInitRegistersTheOptionsPage() {
        Assert.Same(Plugin.Menu, MachineConnector.GetRegisteredOI("squidboom"));
    }

    [Fact]
    public void TogglesShowTheirOffImageUntilClicked() {
        Set(false, false, false, false, 0);
        var page = OpenPage();
        var images = page.Tabs[0].items.OfType<OpImage>().ToArray();
        Assert.Equal(new[] { true, false, true, false, true, false, true, false }, images.Select(i => i.Hidden));

        var buttons = page.Tabs[0].items.OfType<OpSimpleButton>().ToArray();
        buttons[0].Click();
        buttons[3].Click();
        page.Update();
        Assert.True(SquidMenu.boomRPick.Value);
        Assert.True(SquidMenu.boomRTroll.Value);
        Assert.Equal(new[] { false, true, true, false, true, false, false, true }, images.Select(i => i.Hidden));
    }

    [Fact]
    public void SecondCombustionButtonChoosesExplode() {
        Set(false, false, false, false, 0);
        OpenPage().Tabs[0].items.OfType<OpRadioButton>().ElementAt(1).Click();
        Assert.Equal(1, SquidMenu.boomType.Value);
    }

    [Fact]
    public void PickedUpCicadaImplodes() {
        var cicada = Set(true, false, false, false, 0);
        cicada.GrabbedByPlayer();
        var room = cicada.room;
        var wave = Assert.IsType<ShockWave>(Assert.Single(room.objects));
        Assert.Equal(70f, wave.pos.x, 3);
        Assert.Equal(new[] { SoundID.Seed_Cob_Pop }, room.sounds);
        Assert.Single(room.noises);
        Assert.True(cicada.slatedForDeletion);
    }

    [Fact]
    public void ChargingCicadaExplodesWithFragmentsAllAround() {
        var cicada = Set(false, true, false, false, 1);
        cicada.Charge(new Vector2(110f, 50f));
        var room = cicada.room;
        Assert.Equal(1, Count<SootMark>(room));
        Assert.Equal(1, Count<Explosion>(room));
        Assert.Equal(2, Count<Explosion.ExplosionLight>(room));
        Assert.Equal(1, Count<ExplosionSpikes>(room));
        Assert.Equal(1, Count<ShockWave>(room));
        Assert.Equal(75, Count<Spark>(room));
        Assert.Equal(25, Count<Explosion.FlashingSmoke>(room));
        Assert.Equal(new[] { SoundID.Bomb_Explode }, room.sounds);
        Assert.Single(room.screenShakes);
        Assert.True(cicada.slatedForDeletion);

        // One fragment falls in each sixth of the circle, in the order they are added.
        var sixths = room.objects.OfType<ScavengerBomb.BombFragment>().Select(f => (int)(Degrees(f.vel) / 60f));
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, sixths);
    }

    [Fact]
    public void DyingCicadaCombustsAndStillDies() {
        var cicada = Set(false, false, true, false, 0);
        cicada.Die();
        Assert.Single(cicada.room.objects.OfType<ShockWave>());
        Assert.True(cicada.slatedForDeletion);
        Assert.True(cicada.dead);
    }

    [Fact]
    public void RandomTriggerCombustsOnPreyAndTerrainOnlyWhenOn() {
        foreach (bool troll in new[] { true, false }) {
            var grabbing = Set(false, false, false, troll, 0, 0);
            Assert.True(grabbing.TryToGrabPrey(new PhysicalObject(grabbing.room, new Vector2(90f, 50f))));
            var landing = Set(false, false, false, troll, 0, 0);
            landing.TerrainImpact(0, new IntVector2(0, -1), 10f, true);
            Assert.Equal(troll, grabbing.slatedForDeletion);
            Assert.Equal(troll, landing.slatedForDeletion);
            Assert.Equal(troll ? 1 : 0, Count<ShockWave>(landing.room));
        }
    }

    [Fact]
    public void PageImagesAreEmbeddedAndAMissingOneIsBlank() {
        foreach (var name in new[] { "pickOn", "pickOff", "chargeOn", "chargeOff", "collideOn", "collideOff", "trollOn", "trollOff" }) {
            Assert.True(CustomImage.HasEmbedded(name), name);
        }
        Assert.False(CustomImage.HasEmbedded("dieOn"));
        var blank = CustomImage.GetEmbeddedTexture("dieOn");
        Assert.Equal((64, 64), (blank.width, blank.height));
    }

    [Fact]
    public void NothingHappensWithEveryTriggerOff() {
        var cicada = Set(false, false, false, false, 1);
        cicada.GrabbedByPlayer();
        cicada.Charge(new Vector2(110f, 50f));
        cicada.Die();
        Assert.Empty(cicada.room.objects);
        Assert.Empty(cicada.room.sounds);
        Assert.False(cicada.slatedForDeletion);
    }

    [Fact]
    public void SparksPointingIntoAWallAreTurnedRound() {
        // Walled on the left only: a spark direction with x below -0.5 meets it 20 units away.
        var room = new Room("#......", "#......", "#......", "#......", "#......");
        var cicada = Set(false, false, true, false, 1, room: room);
        cicada.firstChunk.pos = cicada.firstChunk.lastPos = new Vector2(30f, 50f);
        cicada.Die();
        foreach (var spark in room.objects.OfType<Spark>()) {
            float dx = spark.pos.x - 30f, dy = spark.pos.y - 50f;
            Assert.True(dx / Math.Sqrt(dx * dx + dy * dy) >= -0.501, $"spark at {spark.pos}");
        }
    }
}
