/*
 * Sets engine globals from pairs of options, starts the game, then runs each line of standard
 * input as a Gra command until input ends or quit.
 */
using System;
using System.IO;
using UnityEngine;

// The start: options, then one typed command a line from standard input (see README).
string plikPrefs = "prefs.json";
// A last option without a value is ignored. An unknown option exits with code 2 before any scene
// is built. --screen takes the form 800x480 and is set before the pads read Screen.width.
for (int i = 0; i + 1 < args.Length; i += 2) {
	switch (args[i]) {
		case "--lang": Application.systemLanguage = Enum.Parse<SystemLanguage>(args[i + 1], true); break;
		case "--screen":
			string[] wymiary = args[i + 1].Split('x');
			Screen.width = int.Parse(wymiary[0]);
			Screen.height = int.Parse(wymiary[1]);
			break;
		case "--prefs": plikPrefs = args[i + 1]; break;
		case "--seed": UnityEngine.Random.seed = int.Parse(args[i + 1]); break;
		default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
	}
}
PlayerPrefs.plik = Path.GetFullPath(plikPrefs);
Application.persistentDataPath = Directory.GetCurrentDirectory();
Gra gra = new Gra(Console.WriteLine);
gra.Uruchom();
Console.WriteLine("scene Menu");
string linia;
while ((linia = Console.ReadLine()) != null) {
	// Each command is echoed before its reply, so the output reads as a transcript.
	Console.WriteLine("> " + linia);
	if (!gra.Wykonaj(linia)) break;
}
return 0;
