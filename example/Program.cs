// The engine's part, player side: starts the splash scene, runs frames at a fixed step, passes a
// person's input in from standard input and prints what the screens show.
//
//   tap NAME      a finger pressed and released on the shown item or object NAME
//   hold NAME S   pressed on NAME for S seconds
//   drag NAME X   pressed on NAME, moved to X (0..1 of the screen's width), released
//   key KEY S     KEY (Space, LeftArrow, RightArrow, Escape) held for S seconds
//   tilt X S      the phone tilted by X (-1..1) for S seconds
//   wait S        S seconds pass
//
// PlayerPrefs are kept in the file named by the environment variable PLAYERPREFS
// (playerprefs.txt by default).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
    const float Step = 1f / 30f;
    static Dictionary<string, string> mShown = new Dictionary<string, string>();

    public static void Main()
    {
        PlayerPrefs.FilePath = System.Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
        Scenes.Register();
        Host.LoadLevelNow("Splash");
        Run(Step);
        Report();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            try
            {
                Command(words);
                // One more frame, so that a screen just loaded has started as a person sees it.
                Run(Step);
            }
            catch (Exception e)
            {
                Console.WriteLine("cannot: " + e.Message);
            }
            Report();
        }
    }

    static float Number(string[] words, int index)
    {
        return words.Length > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : 0f;
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "tap":
            case "hold":
                Input.SetMouse(true, Point(words[1]));
                Run(words[0] == "hold" ? Number(words, 2) : Step);
                Input.SetMouse(false, Input.mousePosition);
                Run(Step);
                break;
            case "drag":
                Input.SetMouse(true, Point(words[1]));
                Run(Step);
                Input.SetMouse(true, new Vector3(Number(words, 2) * Screen.width, Input.mousePosition.y, 0));
                Run(Step);
                Input.SetMouse(false, Input.mousePosition);
                Run(Step);
                break;
            case "key":
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                Input.SetKey(key, true);
                Run(Number(words, 2));
                Input.SetKey(key, false);
                Run(Step);
                break;
            case "tilt":
                Input.acceleration = new Vector3(Number(words, 1), 0, 0);
                Run(Number(words, 2));
                Input.acceleration = Vector3.zero;
                break;
            case "wait":
                Run(Number(words, 1));
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static void Run(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f || t == 0; t += Step)
        {
            Host.Step(Step);
        }
    }

    /// <summary>
    /// The screen point of the newest shown object of that name: a GUI element by its viewport
    /// position, anything else through a camera that sees it.
    /// </summary>
    static Vector3 Point(string name)
    {
        List<GameObject> scene = Host.SceneObjects();
        for (int i = scene.Count - 1; i >= 0; i--)
        {
            GameObject go = scene[i];
            if (go.name != name || !go.activeInHierarchy)
            {
                continue;
            }
            Vector3 p = go.transform.position;
            if (go.GetComponent<GUIElement>() != null)
            {
                return new Vector3(p.x * Screen.width, p.y * Screen.height, 0);
            }
            foreach (GameObject cameraObject in scene)
            {
                Camera camera = cameraObject.GetComponent<Camera>();
                Vector3 screen = camera == null ? new Vector3(-1, -1, 0) : camera.WorldToScreenPoint(p);
                if (cameraObject.activeInHierarchy && new Rect(0, 0, Screen.width, Screen.height).Contains(screen))
                {
                    return screen;
                }
            }
        }
        throw new ArgumentException("nothing named " + name + " is shown");
    }

    /// <summary>
    /// Prints the screens shown, then each text and image on them that changed since last time.
    /// </summary>
    static void Report()
    {
        List<string> screens = new List<string>();
        Dictionary<string, string> shown = new Dictionary<string, string>();
        foreach (GameObject go in Host.SceneObjects())
        {
            ScreenManager manager = go.GetComponent<ScreenManager>();
            if (manager != null)
            {
                screens.Add(manager.CurrentScreenName ?? "-");
            }
            if (!go.activeInHierarchy)
            {
                continue;
            }
            GUIText text = go.GetComponent<GUIText>();
            GUITexture image = go.GetComponent<GUITexture>();
            Transform root = go.transform;
            while (root.parent != null && root.parent.GetComponent<ScreenManager>() == null)
            {
                root = root.parent;
            }
            string key = root.name.Replace("(Clone)", "") + "/" + go.name;
            if (text != null && text.enabled)
            {
                shown[key] = "\"" + text.text + "\"";
            }
            else if (image != null && image.enabled)
            {
                shown[key] = "[" + (image.texture == null ? "" : image.texture.name) + "]";
            }
        }
        if (AudioManager.instance != null)
        {
            AudioManager audio = AudioManager.instance;
            shown["music"] = (audio._MusicSource.isPlaying ? "on " : "off ") + audio._MusicSource.volume.ToString("F2", CultureInfo.InvariantCulture);
            shown["sound"] = audio._SfxSource.volume.ToString("F2", CultureInfo.InvariantCulture);
        }
        if (GameManager._gameManagerInstance != null)
        {
            Texture track = GameManager._gameManagerInstance._PathMaterial.mainTexture;
            shown["track"] = "[" + (track == null ? "" : track.name) + "]";
            shown["coins"] = GameManager._gameManagerInstance._CoinMaterial.color.ToString();
        }
        Console.WriteLine("screens: " + (screens.Count > 0 ? string.Join(" | ", screens) : Application.loadedLevelName));
        if (CarController._ScrCarController != null && CarController._ScrCarController.gameObject.activeInHierarchy)
        {
            Transform truck = CarController._ScrCarController.transform;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  truck x {0:F0} y {1:F1} angle {2:F0} speed {3:F1} {4} health {5:F2} fuel {6:F2} flips {7}",
                truck.position.x, truck.position.y, truck.eulerAngles.z, truck.rigidbody.velocity.x,
                CarController._ScrCarController.IsGrounded ? "grounded" : "airborne", DataHadler.TruckHealth, DataHadler.RemainingFuel, DataHadler._TotalRotation));
        }
        foreach (KeyValuePair<string, string> entry in shown)
        {
            string before;
            if (!mShown.TryGetValue(entry.Key, out before) || before != entry.Value)
            {
                Console.WriteLine("  " + entry.Key + " " + entry.Value);
            }
        }
        mShown = shown;
    }
}
