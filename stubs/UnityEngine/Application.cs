// A plain stand-in for the Unity engine, not the engine: the application, its saved settings, the screen
// and web requests, as the scripts use them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public enum SystemLanguage {
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }

	public static class Application {
		// The scene is loaded at the end of the frame.
		public static void LoadLevel(string name) { Engine.pending = Engine.Index(name); }
		public static void LoadLevel(int index) { Engine.pending = index; }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.loading = new AsyncOperation { scene = Engine.Index(name) }; }
		public static int loadedLevel { get { return Engine.loaded; } }
		public static void Quit() { PlayerPrefs.Save(); Engine.quit = true; }
		// There is no browser: the address is logged.
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static SystemLanguage systemLanguage {
			get { return Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.Unknown; }
		}
		public static RuntimePlatform platform {
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
		}
	}

	public class AsyncOperation {
		internal int scene;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	// Kept in a file under the user's config folder and read back on the next run.
	public static class PlayerPrefs {
		static readonly string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity-stand-in", "playerprefs.txt");
		static readonly Dictionary<string, object> prefs = File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('\t', 3)).ToDictionary(p => p[2], p => p[0] == "i" ? (object)int.Parse(p[1]) : float.Parse(p[1], CultureInfo.InvariantCulture))
			: new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
		public static void Save() {
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, prefs.Select(p => (p.Value is int ? "i\t" : "f\t") + Convert.ToString(p.Value, CultureInfo.InvariantCulture) + "\t" + p.Key));
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	// Fetches the address over HTTP; a coroutine that yields it waits until it is done.
	public class WWW {
		static readonly HttpClient http = new HttpClient();
		readonly Task<byte[]> fetch;
		public WWW(string url) { fetch = Task.Run(() => http.GetByteArrayAsync(url)); }
		public bool isDone { get { return fetch.IsCompleted; } }
		// A request that fails or times out has an error; one that succeeded or is still running has none.
		public string error { get { return fetch.IsFaulted ? fetch.Exception.InnerException.Message : fetch.IsCanceled ? "The request timed out" : null; } }
		byte[] bytes { get { return fetch.IsCompletedSuccessfully ? fetch.Result : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		// The size is read from a PNG's header; what isn't one gives the engine's 8x8 error picture.
		public Texture2D texture {
			get {
				byte[] b = bytes;
				bool png = b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
				return png ? new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]) : new Texture2D(8, 8);
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	// The namespace alone: the scripts load scenes through Application.
	static class SceneManager {
	}
}
