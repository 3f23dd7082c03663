// Plain stand-in for the game Shadows of Doubt (Unity, IL2CPP): only what Plugin.cs touches.
using System;
using UnityEngine;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;
        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    /// <summary>
    /// Unity's Graphic is an abstract UI component that cannot be made with new; this is a plain
    /// class holding only a colour.
    /// </summary>
    public class Graphic
    {
        public Color color;
    }
}

public class SpeechBubbleController
{
    public Graphic? text, backgroundImg;
    public SpeechController? speechController;
    public string actualString = "";
    public void Update() { }
}

public class SpeechController
{
    public Human? actor;
    public void Speak(string dictionary, string speechEntryRef, bool a, bool b, bool c, float d, bool e, Color color,
        Human? f, bool g, bool h, SideJob? i, DialogPreset? j, AIActionPreset.AISpeechPreset? k, Interactable? l,
        Human.InteractionDialogInstance? m) { }
}

public class Human
{
    public string name = "";
    public class InteractionDialogInstance { }
}

public class SideJob { }
public class DialogPreset { }
public class AIActionPreset { public class AISpeechPreset { } }
public class Interactable { }
