/*
 * when the config switch is on, speech bubble text that is nearly fully transparent gets made
 * visible again after every bubble update, and a capped number of these fixes and of see-through
 * speak requests are logged. Load binds the switch before patching, since the postfix reads it on
 * every frame.
 */
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using BepInEx.Unity.IL2CPP;
using HarmonyLib;

namespace SoDDialogueFix;

[BepInPlugin("alnotra.sod.dialoguefix", "Missing Dialogue Fix", VER)]
public sealed class Plugin : BasePlugin
{
    public const string VER = "1.0.0";
    internal static ManualLogSource Logger = null!;
    internal static ConfigEntry<bool> FixBlank = null!;

    public override void Load()
    {
        Logger = Log;
        FixBlank = Config.Bind("Dialogue", "ShowInvisibleText", true,
            "Shows the words in speech bubbles that would otherwise be an empty box.");

        new Harmony("alnotra.sod.dialoguefix").PatchAll(typeof(Patches));

        Logger.LogInfo($"Missing Dialogue Fix {VER} loaded");
    }
}

[HarmonyPatch]
internal static class Patches
{
    /// <summary>
    /// fixedCount counts every fix, told caps fix logs at 20, colours caps speak logs at 15
    /// </summary>
    private static int fixedCount, told, colours;

    [HarmonyPatch(typeof(SpeechBubbleController), nameof(SpeechBubbleController.Update))]
    [HarmonyPostfix]
    private static void Update(SpeechBubbleController __instance)
    {
        try
        {
            if (!Plugin.FixBlank.Value) return;
            var tmp = __instance.text;
            var bg = __instance.backgroundImg;
            if (tmp == null || bg == null) return;

            var c = tmp.color;
            // alpha under 0.05 counts as invisible, anything above is left alone
            if (c.a >= 0.05f) return;

            // text takes the bubble's alpha, or fully opaque if the bubble is see-through too
            var bgA = bg.color.a >= 0.05f ? bg.color.a : 1f;
            // near-black becomes white, so (0,0,0,0) on a 0.8 alpha bubble ends up as (1,1,1,0.8)
            if (c.r < 0.01f && c.g < 0.01f && c.b < 0.01f) c.r = c.g = c.b = 1f;
            c.a = bgA;
            tmp.color = c;
            fixedCount++;
            if (told < 20)
            {
                told++;
                string who = "-";
                // own try so a failing name lookup still logs with "-"
                try { who = __instance.speechController?.actor?.name ?? "-"; } catch { }
                Plugin.Logger.LogInfo($"[DIALOGUE] text made visible ({fixedCount} so far) for '{who}': '{__instance.actualString}'");
            }
        }
        catch { }
    }

    // just to hear which lines want to be see through at all
    [HarmonyPatch(typeof(SpeechController), nameof(SpeechController.Speak), new[]
    {
        typeof(string), typeof(string), typeof(bool), typeof(bool), typeof(bool), typeof(float), typeof(bool),
        typeof(UnityEngine.Color), typeof(Human), typeof(bool), typeof(bool), typeof(SideJob), typeof(DialogPreset),
        typeof(AIActionPreset.AISpeechPreset), typeof(Interactable), typeof(Human.InteractionDialogInstance)
    })]
    [HarmonyPrefix]
    private static void Speak(string dictionary, string speechEntryRef, UnityEngine.Color color)
    {
        try
        {
            // only colours under 0.05 alpha are logged, first 15 only
            if (color.a >= 0.05f || colours >= 15) return;
            colours++;
            Plugin.Logger.LogInfo($"[DIALOGUE] line asked for with see-through colour {color}: {dictionary}/{speechEntryRef}");
        }
        catch { }
    }
}
