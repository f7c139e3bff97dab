// The start: builds the scene "peli" and plays it from commands on standard input, one a line:
//   tap NAME       press and release at the object NAME
//   press NAME     put the pointer down there (while it is down: drag it there)
//   release        lift the pointer
//   click LABEL    press the GUI button LABEL (one drawn in OnGUI)
//   wait SECONDS   let time run
//   quit           quit the game (as the end of the input does)
// After each command time runs a little and it prints what changed on the screen: the texts
// of the shown text objects as "NAME: text" (a new line shown as \n), and the new log lines as
// "[log] line". PlayerPrefs live in the file given by --prefs PATH or PREFS_FILE, by default
// peli.prefs in the working folder, so a second start goes on from the save. --seed N fixes
// the random numbers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	// Time that runs after a tap, press or release.
	const float Tauko = 0.25f;

	public static int Main(string[] args)
	{
		string prefs = Environment.GetEnvironmentVariable("PREFS_FILE") ?? "peli.prefs";
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--prefs") prefs = args[i + 1];
			else if (args[i] == "--seed") Host.Seed(int.Parse(args[i + 1]));
		}
		Host.UsePrefs(prefs);
		Naytto naytto = new Naytto(Console.Out);
		Peli.Lataa();
		Host.Run(1.5f);
		naytto.Tulosta();
		string rivi;
		while (!Host.Quitted && (rivi = Console.ReadLine()) != null)
		{
			string[] osat = rivi.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (osat.Length == 0 || osat[0].StartsWith("#")) continue;
			string kohde = osat.Length > 1 ? osat[1].Trim() : "";
			switch (osat[0])
			{
				case "tap":
				case "press":
					if (GameObject.Find(kohde) == null) Console.WriteLine("(no object named \"" + kohde + "\" is shown)");
					else if (!(osat[0] == "tap" ? Host.Tap(kohde) : Host.Press(kohde))) Console.WriteLine("(\"" + kohde + "\" is not on the screen)");
					else Host.Run(Tauko);
					break;
				case "release":
					Host.Release();
					Host.Run(Tauko);
					break;
				case "click":
					Host.ClickButton(kohde);
					Host.Run(Tauko);
					break;
				case "wait":
					float s;
					if (float.TryParse(kohde, NumberStyles.Float, CultureInfo.InvariantCulture, out s))
						// What shows for a while during a long wait is printed too.
						for (; s > 0 && !Host.Quitted; s -= 0.5f)
						{
							Host.Run(Math.Min(s, 0.5f));
							naytto.Tulosta(true);
						}
					else Console.WriteLine("(wait how many seconds?)");
					break;
				case "quit":
					Host.Quit();
					break;
				default:
					Console.WriteLine("(commands: tap NAME, press NAME, release, click LABEL, wait SECONDS, quit)");
					break;
			}
			naytto.Tulosta();
		}
		Host.Quit();
		naytto.Tulosta();
		return 0;
	}
}

// What the screen shows: the texts of the text objects that are shown, and the log.
public class Naytto
{
	static readonly Regex tagit = new Regex("</?color[^>]*>");
	static readonly Regex laskuri = new Regex(@"^[\d\s,.:hmsd%+x-]*$");
	readonly TextWriter ulos;
	Dictionary<TextMesh, string> naytetyt = new Dictionary<TextMesh, string>();
	int lokia;

	public Naytto(TextWriter ulos)
	{
		this.ulos = ulos;
	}

	// The text objects shown now, with their texts.
	public static Dictionary<TextMesh, string> Tekstit()
	{
		Dictionary<TextMesh, string> t = new Dictionary<TextMesh, string>();
		foreach (GameObject go in Host.SceneObjects())
		{
			TextMesh tm = go.GetComponent<TextMesh>();
			if (tm == null || !go.activeInHierarchy) continue;
			Renderer r = (Renderer)go.GetComponent(typeof(Renderer));
			if (r == null || r.enabled) t[tm] = tagit.Replace(tm.text ?? "", "").Replace("\n", "\\n");
		}
		return t;
	}

	// A person's text is named by the person; a name that several shown texts have is told
	// apart by the name of the object above it.
	// vainUudet: during a long wait, so that what shows for a moment is seen, while a running
	// clock or counter (a text of numbers) is printed only at the end.
	public void Tulosta(bool vainUudet = false)
	{
		Dictionary<TextMesh, string> nyt = Tekstit(), tila = new Dictionary<TextMesh, string>();
		Dictionary<string, int> nimia = new Dictionary<string, int>();
		foreach (TextMesh tm in nyt.Keys) nimia[tm.gameObject.name] = nimia.GetValueOrDefault(tm.gameObject.name) + 1;
		foreach (KeyValuePair<TextMesh, string> p in nyt)
		{
			string ennen, nimi = p.Key.gameObject.name;
			bool odota = vainUudet && naytetyt.TryGetValue(p.Key, out ennen) && laskuri.IsMatch(p.Value);
			naytetyt.TryGetValue(p.Key, out ennen);
			tila[p.Key] = odota ? ennen : p.Value;
			Transform t = p.Key.transform.parent;
			while (t != null && t.GetComponent<Ihminen>() == null) t = t.parent;
			if (t == null && nimia[nimi] > 1) t = p.Key.transform.parent;
			if (t != null) nimi = t.gameObject.name + "/" + nimi;
			if (p.Value != "" && p.Value != ennen && !odota) ulos.WriteLine(nimi + ": " + p.Value);
		}
		naytetyt = tila;
		if (lokia > Host.Log.Count) lokia = 0;
		// An error's stack trace is cut to the line where it happened.
		for (; lokia < Host.Log.Count; lokia++)
		{
			string[] rivit = Host.Log[lokia].Split('\n');
			ulos.WriteLine("[log] " + rivit[0] + (rivit.Length > 1 ? "\n      " + rivit[1].Trim() : ""));
		}
		ulos.Flush();
	}
}
