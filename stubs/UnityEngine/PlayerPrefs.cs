// Stand-in for UnityEngine.PlayerPrefs: values in memory; Save writes them to a file under
// Application.persistentDataPath, which the next run reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		// One line a key: the kind (i or s), the key and the value, tab-separated and escaped.
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null)
					return values;
				values = new Dictionary<string, object>();
				if (!File.Exists(FilePath))
					return values;
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] parts = line.Split('\t');
					if (parts.Length != 3)
						continue;
					string key = Unescape(parts[1]), value = Unescape(parts[2]);
					if (parts[0] == "i")
						values[key] = int.Parse(value);
					else
						values[key] = value;
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => (p.Value is int ? "i" : "s") + "\t" + Escape(p.Key) + "\t" + Escape("" + p.Value)));
		}

		/// <summary>Forgets the values in memory; the next read loads the file again.</summary>
		internal static void Reset()
		{
			values = null;
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			var result = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					result.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
					result.Append(s[i]);
			}
			return result.ToString();
		}
	}
}
