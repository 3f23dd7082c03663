// Plain stand-in for BepInEx 6 (IL2CPP), the plugin's host, with HarmonyX's PatchAll(Type) handed on to Lib.Harmony.
using System;
using System.Reflection;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version) => Name = name;
        public string Name { get; }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource(string name)
    {
        public void LogInfo(object data) => Console.WriteLine($"[{name}] {data}");
    }
}

namespace BepInEx.Configuration
{
    public class ConfigEntry<T>(T value)
    {
        public T Value = value;
    }

    public class ConfigFile
    {
        /// <summary>
        /// Ignores section, key and description and just wraps the default, unlike BepInEx, which
        /// reads the value from a config file and saves it there.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description) => new(defaultValue);
    }
}

namespace BepInEx.Unity.IL2CPP
{
    public abstract class BasePlugin
    {
        protected BasePlugin() => Log = new(GetType().GetCustomAttribute<BepInPlugin>()!.Name);
        public Logging.ManualLogSource Log { get; }
        public Configuration.ConfigFile Config { get; } = new();
        public abstract void Load();
    }
}

namespace HarmonyLib
{
    public static class HarmonyXExtensions
    {
        public static void PatchAll(this Harmony harmony, Type type) => harmony.CreateClassProcessor(type).Patch();
    }
}
