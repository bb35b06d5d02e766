// Stand-in for the game's options menu (Menu.Remix.MixedUI): an options page with its settings and
// tabs, and the elements the mod puts on it. Elements keep what they are given; the menu that shows
// the page clicks its buttons through Click().
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Menu.Remix.MixedUI;

public class OptionInterface {
    public readonly OptionConfig config = new();
    public OpTab[] Tabs;

    /// <summary>Called when the menu opens the page, to build its tabs.</summary>
    public virtual void Initialize() { }

    /// <summary>Called every frame while the page is open.</summary>
    public virtual void Update() { }
}

public class OptionConfig {
    public Configurable<T> Bind<T>(string key, T defaultValue, ConfigAcceptableRange<T> range = null) => new() { Value = defaultValue };
}

public class Configurable<T> {
    public T Value;
}

public class ConfigAcceptableRange<T> {
    public ConfigAcceptableRange(T min, T max) { }
}

public class OpTab {
    public readonly List<UIelement> items = new();

    public OpTab(OptionInterface owner, string name) { }

    public void AddItems(params UIelement[] elements) {
        foreach (var element in elements) {
            element.tab = this;
            items.Add(element);
        }
    }
}

public enum FLabelAlignment {
    Center,
    Left,
    Right
}

public class UIelement {
    public Vector2 pos;
    public bool Hidden;
    public OpTab tab;

    public UIelement(Vector2 pos) { this.pos = pos; }

    public void Show() => Hidden = false;
    public void Hide() => Hidden = true;
}

public class UIfocusable : UIelement {
    public UIfocusable(Vector2 pos) : base(pos) { }
}

public class OpLabel : UIelement {
    public string text;

    public OpLabel(Vector2 pos, Vector2 size, string text, FLabelAlignment alignment, bool bigText = false) : base(pos) { this.text = text; }
}

public class OpImage : UIelement {
    public Texture2D texture;

    public OpImage(Vector2 pos, Texture2D texture) : base(pos) { this.texture = texture; }
}

public class OpSimpleButton : UIfocusable {
    public event Action<UIfocusable> OnClick;

    public OpSimpleButton(Vector2 pos, Vector2 size, string text) : base(pos) { }

    public void Click() => OnClick?.Invoke(this);
}

public class OpRadioButtonGroup : UIfocusable {
    public readonly Configurable<int> config;

    public OpRadioButtonGroup(Configurable<int> config) : base(default) { this.config = config; }

    /// <summary>Gives each button its index in the order given and adds them to the group's tab.</summary>
    public void SetButtons(OpRadioButton[] buttons) {
        for (int i = 0; i < buttons.Length; i++) {
            buttons[i].group = this;
            buttons[i].index = i;
        }
        tab.AddItems(buttons);
    }
}

public class OpRadioButton : UIfocusable {
    public OpRadioButtonGroup group;
    public int index;

    public OpRadioButton(float x, float y) : base(new Vector2(x, y)) { }

    /// <summary>Choosing the button writes its index into the group's configurable.</summary>
    public void Click() => group.config.Value = index;
}
