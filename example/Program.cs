// The start: does the Unity player's part. It builds the game's scenes (Scenes.cs), starts scene 0
// and runs frames, taking one command a line from standard input:
//   OBJECT METHOD [ARG]  a button press: calls the method on the first script of the active object of that name
//   set OBJECT VALUE     a tap on a Toggle (True, False) or a drag of a Slider (a number)
//   wait SECONDS         runs frames of 1/30 s
//   touch PHASE X Y      one touch on the next frame (Began, Moved, Ended)
//   show                 each active object of the scene with its Text, Slider or Toggle value
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

Player.Builder = Scenes.Build;
Application.LoadLevel(0);
Player.Frame();

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (words.Length == 0) continue;
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            Player.Run(seconds);
        else if (words[0] == "touch" && words.Length == 4 && Enum.TryParse(words[1], out TouchPhase phase)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            Player.Touch(phase, x, y);
        else if (words[0] == "show" && words.Length == 1)
            Show();
        else if (words.Length < 2 || words.Length > 3 || words[0] == "wait" || words[0] == "touch" || words[0] == "show")
            Console.WriteLine("Unknown command: " + line);
        else if (GameObject.Find(words[0] == "set" ? words[1] : words[0]) == null)
            Console.WriteLine("No active object named " + (words[0] == "set" ? words[1] : words[0]));
        else if (words[0] == "set")
            Set(GameObject.Find(words[1]), words.Length == 3 ? words[2] : "");
        else if (!Player.Press(GameObject.Find(words[0]), words[1], words.Length == 3 ? Argument(words[2]) : null))
            Console.WriteLine("No script on " + words[0] + " has " + words[1]);
    }
    catch (Exception e)
    {
        Console.WriteLine("Exception: " + (e.InnerException ?? e).Message);
    }
}
PlayerPrefs.Save();

static object Argument(string word)
{
    if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
    if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
    return word;
}

static void Set(GameObject target, string word)
{
    var toggle = target.GetComponent<Toggle>();
    var slider = target.GetComponent<Slider>();
    if (toggle != null && bool.TryParse(word, out bool on))
        toggle.isOn = on;
    else if (slider != null && float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
        slider.value = value;
    else
        Console.WriteLine(toggle == null && slider == null ? target.name + " is no Toggle or Slider" : "Can't set " + target.name + " to " + word);
}

static void Show()
{
    Console.WriteLine("-- " + Application.loadedLevelName + " --");
    foreach (var go in Player.Objects)
    {
        string value = go.GetComponent<Text>()?.text ?? go.GetComponent<Slider>()?.value.ToString(CultureInfo.InvariantCulture)
            ?? go.GetComponent<Toggle>()?.isOn.ToString();
        Console.WriteLine(value == null ? go.name : go.name + ": " + value);
    }
}
