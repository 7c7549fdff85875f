// The game's start doing the engine's part: loads the first scene and plays its first frame, then
// plays the typed commands (one a line on standard input) with frames between them, and saves
// PlayerPrefs at the end, as Unity does on quit.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Install();
        SceneManager.LoadScene("GameStart");
        Host.Frame(1f / 60f);
        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            Commands.Run(line);
        }
        PlayerPrefs.Save();
    }
}
