/*
 * Loads the plugin, then for each argument after the first (which names the speaker) speaks that
 * line and prints the bubble text colour left after Update.
 */
#:property PublishAot=false
#:project ../src/submods/SoDDialogueFix
using UnityEngine;

new SoDDialogueFix.Plugin().Load();
// With no arguments, args[0] throws IndexOutOfRangeException.
var speaker = new SpeechController { actor = new Human { name = args[0] } };
foreach (var line in args[1..])
{
    speaker.Speak("dialogue", line, false, false, false, 0, false, new(), null, false, false, null, null, null, null, null);
    var text = new Graphic();
    new SpeechBubbleController
    {
        speechController = speaker, actualString = line, text = text,
        backgroundImg = new() { color = new() { a = 0.8f } }
    }.Update();
    Console.WriteLine($"'{line}': {text.color}");
}
