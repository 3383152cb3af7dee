// Stand-in for CryptoPlayerPrefs: the saved settings, in memory, read at first use from
// playerprefs.txt in the working directory and written there by Save, one key=value line each.
// It stores plainly: nothing is encrypted.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public static class CryptoPlayerPrefs {
	const string FileName = "playerprefs.txt";
	static Dictionary<string, string> loaded;

	static Dictionary<string, string> Values {
		get {
			if (loaded == null) {
				loaded = new Dictionary<string, string>();
				if (File.Exists(FileName))
					foreach (var line in File.ReadAllLines(FileName).Where(l => l.Contains('=')))
						loaded[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			}
			return loaded;
		}
	}

	public static bool HasKey(string key) {
		return Values.ContainsKey(key);
	}

	public static float GetFloat(string key) {
		string s;
		float v;
		Values.TryGetValue(key, out s);
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
	}

	public static int GetInt(string key) {
		string s;
		int v;
		Values.TryGetValue(key, out s);
		return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
	}

	public static void SetFloat(string key, float value) {
		Values[key] = value.ToString(CultureInfo.InvariantCulture);
	}

	public static void SetInt(string key, int value) {
		Values[key] = value.ToString(CultureInfo.InvariantCulture);
	}

	public static void DeleteAll() {
		loaded = new Dictionary<string, string>();
	}

	public static void Save() {
		File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
	}
}
