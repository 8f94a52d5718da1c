// The start: what the engine does when it loads the first scene, and no more.
// usage: Player [seconds] [--platform Android|IPhonePlayer|...] [--persistent DIR] [--data SRC_DIR] [--offline]
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static int Main(string[] args)
    {
        float seconds = 0f;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i], true); break;
                case "--persistent": Application.persistentDataPath = Path.GetFullPath(args[++i]); break;
                case "--data": Application.dataPath = Path.GetFullPath(args[++i]); break;
                case "--offline": Application.internetReachability = NetworkReachability.NotReachable; break;
                default: seconds = float.Parse(args[i], System.Globalization.CultureInfo.InvariantCulture); break;
            }
        }
        if (Array.IndexOf(args, "--persistent") < 0)
            Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".hall", Application.platform.ToString());
        Console.WriteLine("dataPath " + Application.dataPath + ", persistentDataPath " + Application.persistentDataPath + ", platform " + Application.platform);

        // the scene: Canvas / UGUIPanels / Panels, stretched over the screen
        var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        Transform parent = canvas.transform;
        foreach (string name in new[] { "UGUIPanels", "Panels" })
        {
            var rt = new GameObject(name, typeof(RectTransform)).GetComponent<RectTransform>();
            rt.SetParent(parent, false);
            rt.anchorMin = Vector2.zero; rt.anchorMax = Vector2.one; rt.sizeDelta = Vector2.zero;
            parent = rt;
        }

        new GameObject("Init").AddComponent<ETModel.Init>();
        SceneManager.RaiseSceneLoaded(SceneManager.GetActiveScene().name);

        EngineLoop.Run(seconds);
        Application.Quit();   // the time is up: the player closes as a user closing it would
        return 0;
    }
}
