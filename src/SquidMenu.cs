/*
 * Builds the mod's options panel and holds the settings the plugin reads. The constructor binds
 * six configurables as statics. Initialize loads the button textures and builds a single tab: four
 * toggle buttons, each covered by an on/off image pair, plus a radio group choosing the combustion
 * type. A button click flips its setting and raises a dirty flag. Update then shows or hides the
 * matching images only while that flag is set, and clears it afterwards.
 */
using Menu.Remix.MixedUI;
using System;
using System.Linq;
using UnityEngine;

namespace SquidBoom;

public class SquidMenu : OptionInterface {

    /// <summary>
    /// Dirty flag. It is set by Initialize and by every toggle click, and cleared at the end of
    /// Update, so image visibility is recomputed only after a change.
    /// </summary>
    bool confChange;

    /// <summary>
    /// Textures are reloaded from embedded resources on every Initialize call.
    /// </summary>
    Texture2D pickOnImg;
    Texture2D pickOffImg;
    Texture2D chargeOnImg;
    Texture2D chargeOffImg;
    Texture2D dieOnImg;
    Texture2D dieOffImg;
    Texture2D trollOnImg;
    Texture2D trollOffImg;

    /// <summary>
    /// Each on/off pair shares a position, so Update keeps exactly one of the pair visible over its
    /// button.
    /// </summary>
    OpImage pickOn;
    OpImage pickOff;
    OpImage chargeOn;
    OpImage chargeOff;
    OpImage dieOn;
    OpImage dieOff;
    OpImage trollOn;
    OpImage trollOff;

    OpSimpleButton pickedUp;
    OpSimpleButton charging;
    OpSimpleButton die;
    OpSimpleButton trolling;

    /// <summary>
    /// Static so the plugin can read settings without holding the menu instance. Each construction
    /// of SquidMenu rebinds them.
    /// </summary>
    public static Configurable<bool> boomRPick;
    public static Configurable<bool> boomRCharge;
    public static Configurable<bool> boomRDie;
    public static Configurable<bool> boomRTroll;
    public static Configurable<int> boomType;
    public static Configurable<int> boomRNG;

    public SquidMenu() {
        boomRPick = config.Bind("PickedUp", false);
        boomRCharge = config.Bind("Charge", false);
        boomRDie = config.Bind("Die", false);
        boomRTroll = config.Bind("Troll", false);
        // The allowed range 0 to 1 matches the two cases handled by the plugin's combustion
        // switch.
        boomType = config.Bind("Type", 0, new ConfigAcceptableRange<int>(0, 1));
        // The default of 20 gives a 1 in 21 chance per triggering event. No range is attached, so
        // any integer is accepted.
        boomRNG = config.Bind("RNG", 20);
    }
    
    public override void Initialize() {
        base.Initialize();

        pickOnImg = CustomImage.GetEmbeddedTexture("pickOn");
        pickOffImg = CustomImage.GetEmbeddedTexture("pickOff");
        chargeOnImg = CustomImage.GetEmbeddedTexture("chargeOn");
        chargeOffImg = CustomImage.GetEmbeddedTexture("chargeOff");
        // The die toggle uses the images stored under the "collide" resource names.
        dieOnImg = CustomImage.GetEmbeddedTexture("collideOn");
        dieOffImg = CustomImage.GetEmbeddedTexture("collideOff");
        trollOnImg = CustomImage.GetEmbeddedTexture("trollOn");
        trollOffImg = CustomImage.GetEmbeddedTexture("trollOff");

        Tabs = new OpTab[]{
            new OpTab(this, "")
        };

        // Title
        var label = new OpLabel(new Vector2(300f, 560f), new Vector2(1f, 1f), "Squit go boom", FLabelAlignment.Center, true);
        
        // Buttons
        pickedUp = new OpSimpleButton(new Vector2(20f, 400f), new Vector2(270f, 70f), "");
        // Buttons carry no text; the image pair drawn over each one shows its state.
        pickedUp.OnClick += PickBtnHook;

        charging = new OpSimpleButton(new Vector2(310f, 400f), new Vector2(270f, 70f), "");
        charging.OnClick += ChargeBtnHook;

        die = new OpSimpleButton(new Vector2(20f, 260f), new Vector2(270f, 70f), "");
        die.OnClick += DieBtnHook;

        trolling = new OpSimpleButton(new Vector2(310f, 260f), new Vector2(270f, 70f), "");
        trolling.OnClick += TrollBtnHook;

        // Labels
        var pickLabel = new OpLabel(new Vector2(155f, 370f), new Vector2(1f, 1f), "Explode when\npicked up by the player.", FLabelAlignment.Center);
        // Label x positions sit at button centres: 20 + 270 / 2 = 155 and 310 + 270 / 2 = 445.
        var chargeLabel = new OpLabel(new Vector2(445f, 370f), new Vector2(1f, 1f), "Explode when thinking of\ncharging towards the player.", FLabelAlignment.Center);
        var dieLabel = new OpLabel(new Vector2(155f, 230f), new Vector2(1f, 1f), "Explode when\nthe cicada dies.", FLabelAlignment.Center);
        var trollLabel = new OpLabel(new Vector2(445f, 230f), new Vector2(1f, 1f), "May the RNG gods have mercy.", FLabelAlignment.Center);

        // Images
        pickOn = new OpImage(new Vector2(123f, 403f), pickOnImg);
        // Images sit 3 units above each button's bottom edge and within its horizontal span, for
        // example x 123 inside the 20 to 290 range.
        pickOff = new OpImage(new Vector2(123f, 403f), pickOffImg);

        chargeOn = new OpImage(new Vector2(413f, 403f), chargeOnImg);
        chargeOff = new OpImage(new Vector2(413f, 403f), chargeOffImg);

        dieOn = new OpImage(new Vector2(123f, 263f), dieOnImg);
        dieOff = new OpImage(new Vector2(123f, 263f), dieOffImg);

        trollOn = new OpImage(new Vector2(413f, 263f), trollOnImg);
        trollOff = new OpImage(new Vector2(413f, 263f), trollOffImg);

        // Combustion type buttons
        var radioGroup = new OpRadioButtonGroup(boomType);

        // These radio buttons are not passed to AddItems themselves; they are attached to the
        // bound group through SetButtons after the group has been added to the tab.
        var radioMethod0 = new OpRadioButton(188f, 100f);
        var radioMethod1 = new OpRadioButton(388f, 100f);

        var implodeLabel = new OpLabel(new Vector2(188f, 130f), new Vector2(1f, 1f), "Implode", FLabelAlignment.Center);
        var explodeLabel = new OpLabel(new Vector2(388f, 130f), new Vector2(1f, 1f), "Explode", FLabelAlignment.Center);

        // Credits
        var credit1 = new OpLabel(new Vector2(560f, 40f), new Vector2(1f, 1f), "Made by:\nKestrel\n\nPlease save when changing\nthe combustion type", FLabelAlignment.Right);
        var credit2 = new OpLabel(new Vector2(10f, 25f), new Vector2(1f, 1f), "Thanks to:\nHeron (for letting me steal their mod)\nPlover (for legendary mythical art)", FLabelAlignment.Left);

        Tabs[0].AddItems(new UIelement[] {
            label, pickedUp, charging, die, trolling,
            pickLabel, chargeLabel, dieLabel, trollLabel,
            pickOn, pickOff, chargeOn, chargeOff, dieOn, dieOff, trollOn, trollOff,
            radioGroup, implodeLabel, explodeLabel, credit1, credit2
        });

        radioGroup.SetButtons(new OpRadioButton[] {
            radioMethod0, radioMethod1
        });

        // Marks the panel dirty so the first Update after building syncs the images with the
        // stored settings.
        confChange = true;
    }

    public override void Update() {
        base.Update();

        // Nothing has changed since the last sync, so visibility is left as it is.
        if (!confChange) { return; }

        // Update images
        {
            if (boomRPick.Value) {
                // The lookup compares by reference, so it finds the very instance stored in the
                // field among the tab's items.
                Tabs[0].items.First(e => e == pickOn).Show();
                Tabs[0].items.First(e => e == pickOff).Hide();
            }
            else {
                Tabs[0].items.First(e => e == pickOn).Hide();
                Tabs[0].items.First(e => e == pickOff).Show();
            }

            if (boomRCharge.Value) {
                Tabs[0].items.First(e => e == chargeOn).Show();
                Tabs[0].items.First(e => e == chargeOff).Hide();
            }
            else {
                Tabs[0].items.First(e => e == chargeOn).Hide();
                Tabs[0].items.First(e => e == chargeOff).Show();
            }

            if (boomRDie.Value) {
                Tabs[0].items.First(e => e == dieOn).Show();
                Tabs[0].items.First(e => e == dieOff).Hide();
            }
            else {
                Tabs[0].items.First(e => e == dieOn).Hide();
                Tabs[0].items.First(e => e == dieOff).Show();
            }

            if (boomRTroll.Value) {
                Tabs[0].items.First(e => e == trollOn).Show();
                Tabs[0].items.First(e => e == trollOff).Hide();
            }
            else {
                Tabs[0].items.First(e => e == trollOn).Hide();
                Tabs[0].items.First(e => e == trollOff).Show();
            }
        }

        // Clears the flag only after all four pairs are synced, so later frames skip the work
        // until the next click.
        confChange = false;
    }

    /// <summary>
    /// Each handler inverts its setting and marks the panel dirty. The radio group does not set the
    /// flag because no image depends on the combustion type.
    /// </summary>
    private void PickBtnHook(UIfocusable focusable) { boomRPick.Value = !boomRPick.Value; confChange = true; }
    private void ChargeBtnHook(UIfocusable focusable) { boomRCharge.Value = !boomRCharge.Value; confChange = true; }
    private void DieBtnHook(UIfocusable focusable) { boomRDie.Value = !boomRDie.Value; confChange = true; }
    private void TrollBtnHook(UIfocusable focusable) { boomRTroll.Value = !boomRTroll.Value; confChange = true; }
}
