// Plays the engine's part: makes the first scene's GameObject with adMobManager, fills its inspector
// fields, runs Awake then Start, then calls the method that each line of standard input names, with
// its int where it takes one, as a button would: "ShowInterAdPlay", "SetGameConsent 2".
using UnityEngine;

adMobManager admob = new GameObject("adMobManager").AddComponent<adMobManager>();
admob.interAndroidIDPlay = "play-ad-unit";
admob.interAndroidIDGameFinish = "level-finish-ad-unit";
admob.interAndroidIDGameExit = "exit-ad-unit";
admob.concentPromptObj = new GameObject("consentPrompt");
admob.SendMessage("Awake");
admob.SendMessage("Start");

string line;
while ((line = System.Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
    if (words.Length > 0)
        admob.SendMessage(words[0], words.Length > 1 ? int.Parse(words[1]) : null);
}
