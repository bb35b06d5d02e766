// Stand-in for BepInEx, the mod loader: the plugin attribute and the plugin base with its logger.
using System;

namespace BepInEx;

[AttributeUsage(AttributeTargets.Class)]
public class BepInPlugin : Attribute {
    public BepInPlugin(string guid, string name, string version) { }
}

public class BaseUnityPlugin {
    public PluginLogger Logger { get; } = new();
}

public class PluginLogger {
    public void LogError(object data) => Console.Error.WriteLine(data);
}
