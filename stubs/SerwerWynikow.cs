// Stand-in for the game's score and studio web server: a small HTTP server on 127.0.0.1 that the
// host starts and points HttpClient.DefaultProxy at, so the scripts' URLs stay as they are. It
// answers addscore.php and display.php and serves the studio's banner files from a folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace SerwerWynikow {
	public class Serwer {
		class Wynik {
			public string tabela, kolumna, gracz, urzadzenie;
			public float punkty;
			public int numer;
		}

		readonly TcpListener sluchacz = new TcpListener(IPAddress.Loopback, 0);
		readonly List<Wynik> wyniki = new List<Wynik>();
		readonly string klucz, katalogStudia;
		readonly Action<string> log;
		public int Port { get { return ((IPEndPoint)sluchacz.LocalEndpoint).Port; } }

		/// <param name="klucz">the secret key that a score's hash is checked with</param>
		/// <param name="katalogStudia">the folder of the studio's files (banner text and picture)</param>
		public Serwer(string klucz, string katalogStudia, Action<string> log) {
			this.klucz = klucz;
			this.katalogStudia = katalogStudia;
			this.log = log;
			sluchacz.Start();
			new Thread(() => { while (true) { TcpClient k = sluchacz.AcceptTcpClient(); ThreadPool.QueueUserWorkItem(_ => Obsluz(k)); } }) { IsBackground = true }.Start();
		}

		void Obsluz(TcpClient k) {
			using (k) {
				NetworkStream s = k.GetStream();
				StreamReader r = new StreamReader(s, Encoding.ASCII);
				string[] zadanie = (r.ReadLine() ?? "").Split(' ');
				string naglowek, host = null;
				while (!string.IsNullOrEmpty(naglowek = r.ReadLine()))
					if (naglowek.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = naglowek.Substring(5).Trim();
				if (zadanie.Length < 2) return;
				Uri uri = zadanie[1].StartsWith("/") ? new Uri("http://" + host + zadanie[1]) : new Uri(zadanie[1]);
				int kod = 200;
				byte[] tresc;
				lock (wyniki) tresc = Odpowiedz(uri, ref kod);
				byte[] glowa = Encoding.ASCII.GetBytes("HTTP/1.1 " + kod + (kod == 200 ? " OK" : " Error") + "\r\nContent-Length: " + tresc.Length + "\r\nConnection: close\r\n\r\n");
				s.Write(glowa, 0, glowa.Length);
				s.Write(tresc, 0, tresc.Length);
			}
		}

		byte[] Odpowiedz(Uri uri, ref int kod) {
			Dictionary<string, string> q = uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries)
				.Select(p => p.Split('=', 2)).GroupBy(p => WebUtility.UrlDecode(p[0]))
				.ToDictionary(g => g.Key, g => WebUtility.UrlDecode(g.First().Length > 1 ? g.First()[1] : ""));
			string P(string n) { return q.TryGetValue(n, out string v) ? v : ""; }
			string plik = uri.AbsolutePath.Substring(uri.AbsolutePath.LastIndexOf('/') + 1);
			if (plik == "addscore.php") {
				string hash = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(P("name") + P("score") + klucz))).ToLowerInvariant();
				if (hash != P("hash") || !float.TryParse(P("score"), NumberStyles.Float, CultureInfo.InvariantCulture, out float punkty)) {
					log("server: addscore refused (wrong hash) for " + P("name"));
					kod = 403;
					return Encoding.UTF8.GetBytes("wrong hash");
				}
				wyniki.Add(new Wynik { tabela = P("table"), kolumna = P("columName"), gracz = P("name"), urzadzenie = P("device"), punkty = punkty, numer = wyniki.Count });
				log("server: addscore " + P("table") + " " + P("columName") + " " + P("name") + " " + P("score"));
				return Encoding.UTF8.GetBytes("OK");
			}
			if (plik == "display.php") return Encoding.UTF8.GetBytes(Ranking(P("table"), P("columName"), P("name"), P("device"), P("przeciwnikName")));
			string sciezka = Path.Combine(katalogStudia, plik);
			if (plik.Length > 0 && File.Exists(sciezka)) return File.ReadAllBytes(sciezka);
			kod = 404;
			return Encoding.UTF8.GetBytes("not found");
		}

		/// <summary>best&lt;level&gt;: each player's best for the level, highest first; last&lt;level&gt;:
		/// the latest scores; best: the sum of each player's bests. With a name, that player's place
		/// follows; with an opponent, only the two players (the opponent and the name or device
		/// asking) are listed.</summary>
		string Ranking(string tabela, string kolumna, string gracz, string urzadzenie, string przeciwnik) {
			IEnumerable<Wynik> wTabeli = wyniki.Where(w => w.tabela == tabela
				&& (string.IsNullOrEmpty(przeciwnik) || w.gracz == przeciwnik || w.gracz == gracz || w.urzadzenie == urzadzenie));
			string poziom = kolumna.StartsWith("best") ? kolumna.Substring(4) : kolumna.StartsWith("last") ? kolumna.Substring(4) : kolumna;
			List<KeyValuePair<string, float>> najlepsze = (poziom.Length == 0
				? wTabeli.GroupBy(w => new { w.gracz, w.kolumna }).Select(g => new { g.Key.gracz, p = g.Max(w => w.punkty) }).GroupBy(x => x.gracz).Select(g => new KeyValuePair<string, float>(g.Key, g.Sum(x => x.p)))
				: wTabeli.Where(w => w.kolumna == poziom).GroupBy(w => w.gracz).Select(g => new KeyValuePair<string, float>(g.Key, g.Max(w => w.punkty))))
				.OrderByDescending(p => p.Value).ToList();
			List<KeyValuePair<string, float>> lista = kolumna.StartsWith("last")
				? wTabeli.Where(w => w.kolumna == poziom).OrderByDescending(w => w.numer).Select(w => new KeyValuePair<string, float>(w.gracz, w.punkty)).ToList()
				: najlepsze;
			StringBuilder t = new StringBuilder();
			for (int i = 0; i < lista.Count && i < 10; i++) t.Append(i + 1).Append(". ").Append(lista[i].Value.ToString("0.00", CultureInfo.InvariantCulture)).Append("  ").Append(lista[i].Key).Append('\n');
			int miejsce = najlepsze.FindIndex(p => p.Key == gracz);
			if (!string.IsNullOrEmpty(gracz) && miejsce >= 0) t.Append("Place ").Append(miejsce + 1).Append(": ").Append(najlepsze[miejsce].Value.ToString("0.00", CultureInfo.InvariantCulture)).Append("  ").Append(gracz).Append('\n');
			return t.ToString();
		}
	}
}
