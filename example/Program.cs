// The host's part that the Unity engine plays: reads the song and the keys, loads the level and runs the frames,
// 60 to a second of game time, printing what the game shows.
// dotnet run --project example -- SONG.wav [LEVEL] < KEYS   (KEYS: a line "SECONDS NAME" holds NAME, "SECONDS -NAME" lets go)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NAudio.Wave;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main (string[] args)
	{
		using (WaveFileReader wav = new WaveFileReader (args [0])) {
			ISampleProvider provider = wav.ToSampleProvider ();
			List<float> first = new List<float> ();
			float[] buffer = new float[wav.WaveFormat.Channels * 4096];
			for (int read; (read = provider.Read (buffer)) > 0;)
				for (int i = 0; i < read; i += wav.WaveFormat.Channels)
					first.Add (buffer [i]);
			AudioListener.samples = first.ToArray ();
			AudioListener.sampleRate = wav.WaveFormat.SampleRate;
		}
		string input = Console.IsInputRedirected ? Console.In.ReadToEnd () : "";
		var keys = new Queue<(double at, string name)> (input.Split ('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
			.Select (line => line.Split (' ', StringSplitOptions.RemoveEmptyEntries))
			.Select (words => (double.Parse (words [0], CultureInfo.InvariantCulture), words [1])).OrderBy (k => k.Item1));
		double end = keys.Count > 0 ? keys.Last ().at + 1 : (double)AudioListener.samples.Length / AudioListener.sampleRate;

		Engine.loader = Levels.Build;
		Engine.Load (args.Length > 1 ? int.Parse (args [1]) : 0);
		for (int frame = 1; frame <= end * 60 && !Engine.quitCalled; frame++) {
			while (keys.Count > 0 && keys.Peek ().at * 60 <= frame) {
				string name = keys.Dequeue ().name;
				if (name.StartsWith ("-"))
					Input.held.Remove (name.Substring (1));
				else
					Input.held.Add (name);
			}
			Engine.Step (1f / 60f);
			if (frame % 60 == 0)
				Console.WriteLine (Status (frame / 60));
		}
		if (Engine.quitCalled)
			Console.WriteLine ("quit");
	}

	// The time, every Text as name=text (with its alpha when under 1), the notes, and the camera's size.
	static string Status (int seconds)
	{
		List<string> shown = new List<string> { seconds + "s" };
		foreach (GameObject g in Engine.scene) {
			Text text = g.GetComponent<Text> ();
			if (text != null)
				shown.Add (g.name + "=" + text.text + (text.color.a < 1f ? " (alpha " + Math.Max (0f, text.color.a).ToString ("F2") + ")" : ""));
		}
		shown.Add ("notes " + (GameObject.FindGameObjectsWithTag ("Note").Length + GameObject.FindGameObjectsWithTag ("NegNote").Length));
		shown.Add ("camera size " + Camera.main.orthographicSize.ToString ("F2"));
		return string.Join (" | ", shown);
	}
}
