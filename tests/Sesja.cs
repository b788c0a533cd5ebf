using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game in the host's frame loop, from a clean state: the engine's and the
/// scripts' static values as they were before any run, fresh PlayerPrefs, the Menu loaded.
/// Disposing it fails the test when a script threw.
/// </summary>
public sealed class Sesja : IDisposable {
	static List<(FieldInfo pole, object wartosc, List<object> elementy)> poczatkowe;
	public readonly List<string> Log = new List<string>();
	public readonly Gra Gra;
	public readonly string Prefs;

	public Sesja(SystemLanguage jezyk = SystemLanguage.English, string prefs = null, bool start = true) {
		Przywroc();
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Prefs = prefs ?? Path.GetTempFileName();
		if (prefs == null) File.Delete(Prefs);
		PlayerPrefs.plik = Prefs;
		Application.systemLanguage = jezyk;
		Application.persistentDataPath = Path.GetTempPath();
		UnityEngine.Random.seed = 7;
		Gra = new Gra(Log.Add);
		if (start) Gra.Uruchom();
	}

	/// <summary>Puts back every static field of the engine stand-in and the scripts.</summary>
	static void Przywroc() {
		Gra.Przygotuj();
		IEnumerable<FieldInfo> pola = new[] { typeof(GameObject).Assembly, typeof(Menu).Assembly }.SelectMany(a => a.GetTypes())
			.Where(t => !t.ContainsGenericParameters).SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)).Where(f => !f.IsLiteral);
		if (poczatkowe == null) {
			poczatkowe = pola.Select(f => {
				object w = f.GetValue(null);
				return (f, w, w is IDictionary d ? Wpisy(d) : w is IEnumerable e && !(w is string) && !(w is System.Array) ? e.Cast<object>().ToList() : null);
			}).ToList();
			return;
		}
		foreach (var (pole, wartosc, elementy) in poczatkowe) {
			if (elementy == null) { if (!pole.IsInitOnly) pole.SetValue(null, wartosc); continue; }
			if (!pole.IsInitOnly) pole.SetValue(null, wartosc);
			wartosc.GetType().GetMethod("Clear").Invoke(wartosc, null);
			foreach (object e in elementy)
				if (wartosc is IDictionary d) { DictionaryEntry p = (DictionaryEntry)e; d.Add(p.Key, p.Value); }
				else wartosc.GetType().GetMethod("Add").Invoke(wartosc, new[] { e });
		}
	}

	static List<object> Wpisy(IDictionary d) {
		List<object> l = new List<object>();
		for (IDictionaryEnumerator e = d.GetEnumerator(); e.MoveNext();) l.Add(e.Entry);
		return l;
	}

	public void W(params string[] polecenia) { foreach (string p in polecenia) Gra.Wykonaj(p); }
	public List<Widget> Ekran { get { return GUI.narysowane; } }
	public Widget Widget(string tekst) { return Ekran.FirstOrDefault(w => (w.tekst ?? "").Contains(tekst) || (w.obraz ?? "").Contains(tekst)); }
	public bool Widac(string tekst) { return Widget(tekst) != null; }
	public bool Zalogowano(string poczatek) { return Log.Any(l => l.StartsWith(poczatek)); }
	public static T Skrypt<T>(string obiekt) where T : Component { return GameObject.Find(obiekt).GetComponent<T>(); }

	/// <summary>A phone whose language writes a decimal comma and a dot between thousands.</summary>
	public static void Przecinek() {
		CultureInfo k = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		k.NumberFormat.NumberDecimalSeparator = ",";
		k.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = k;
	}

	/// <summary>A player who typed a name in the Menu.</summary>
	public void Gracz(string imie = "Ala") { W("type " + imie, "wait 1", "click OK", "frame"); }

	/// <summary>Posts a score the way the game does, through HSController.</summary>
	public static void Wynik(string gracz, string poziom, float punkty, string urzadzenie = null) {
		string moje = SystemInfo.deviceUniqueIdentifier;
		SystemInfo.deviceUniqueIdentifier = urzadzenie ?? moje;
		GameObject g = new GameObject("wynik");
		g.AddComponent<HSController>().StartCoroutine(g.GetComponent<HSController>().postScore("scores", gracz, poziom, punkty));
		Engine.Usun(g);
		SystemInfo.deviceUniqueIdentifier = moje;
	}

	public void Dispose() {
		Assert.DoesNotContain(Log, l => l.StartsWith("Exception"));
	}
}
