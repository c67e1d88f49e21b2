using System;
using System.Text;

public partial class json {
	
	/// <summary>
	/// Escapes quote, backslash and control characters, so that JSONParse reads the text back the
	/// same.
	/// </summary>
	public static string json_encode(string s) {
		if (s == null) return string.Empty;
		StringBuilder result = new StringBuilder();
		foreach (char c in s) {
			switch (c) {
				case '"': result.Append("\\\""); break;
				case '\\': result.Append("\\\\"); break;
				case '\b': result.Append("\\b"); break;
				case '\f': result.Append("\\f"); break;
				case '\n': result.Append("\\n"); break;
				case '\r': result.Append("\\r"); break;
				case '\t': result.Append("\\t"); break;
				default:
					if (c < ' ') result.Append("\\u" + ((int)c).ToString("x4"));
					else result.Append(c);
					break;
			}
		}
		return result.ToString();
	}
}
