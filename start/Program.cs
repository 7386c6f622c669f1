using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// Starts the game: loads "loading", then runs frames in real time (about 30 a second) while it
/// reads typed commands from standard input (see README).
/// </summary>
public static class Program
{
    public static void Main()
    {
        ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
        bool inputOpen = true;
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Enqueue(line);
            inputOpen = false;
        });
        reader.IsBackground = true;
        reader.Start();

        Scenes.Boot();
        string scene = "";
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (true)
        {
            double now = clock.Elapsed.TotalSeconds;
            // One command a frame, as a user's clicks come between frames.
            if (now >= waitUntil && lines.TryDequeue(out string line))
            {
                string[] words = line.Trim().Split(' ');
                if (words[0] == "quit") return;
                if (words[0] == "wait" && words.Length > 1) waitUntil = now + double.Parse(words[1], CultureInfo.InvariantCulture);
                else
                {
                    string output = Commands.Execute(line);
                    if (output != "") Console.WriteLine(output);
                }
            }
            // Standard input closed and every command done: the session is over.
            if (!inputOpen && lines.IsEmpty && now >= waitUntil) return;
            Engine.RunFrame((float)(now - last));
            last = now;
            string active = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
            if (active != scene) Console.WriteLine("scene: " + (scene = active));
            Thread.Sleep(33);
        }
    }
}
