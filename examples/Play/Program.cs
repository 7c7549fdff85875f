// The game's start doing the engine's part: loads the first scene, then plays the typed commands
// (one a line on standard input) with frames between them, and saves PlayerPrefs at the end, as
// Unity does on quit.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Install();
        SceneManager.LoadScene("GameStart");
        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            Commands.Run(line);
        }
        PlayerPrefs.Save();
    }
}
