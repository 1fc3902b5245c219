/*
 * Turns a diagnostics report string into either a readable text summary or an indented JSON
 * document, and writes report text to disk. Both builders go through ParseReport, which returns a
 * JObject only when the whole input is one JSON object, possibly followed by comments. Anything
 * else gives null, and the caller then falls back to the raw text. BuildJson adds a UTC collection
 * time and the contents of each readable posture dump file. Unreadable dump files are skipped
 * without logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DraroTix.Model
{
	internal static class DiagnosticsReport
	{
		internal static void WriteJson(string path, string reportText)
		{
			// UTF8Encoding(false) writes no byte-order mark, so the file starts directly with the
			// report's first character.
			File.WriteAllText(path, reportText, new UTF8Encoding(false));
		}

		private static JToken ParseJson(string text)
		{
			using (var reader = new JsonTextReader(new StringReader(text)))
			{
				// Keeps date-like strings such as generated_at as plain strings, so they are
				// printed exactly as received instead of being reformatted as DateTime values.
				reader.DateParseHandling = DateParseHandling.None;
				var value = JToken.Load(reader);
				while (reader.Read())
				{
					if (reader.TokenType != JsonToken.Comment)
					{
						throw new JsonReaderException("Unexpected content after diagnostics JSON.");
					}
				}
				return value;
			}
		}

		private static JObject ParseReport(string text)
		{
			try
			{
				// Null input is treated as empty text. A valid JSON array or scalar gives null
				// through the "as" cast, the same as malformed input.
				return ParseJson(text ?? string.Empty) as JObject;
			}
			catch (JsonReaderException)
			{
				return null;
			}
		}

		internal static string BuildDisplayText(string reportText)
		{
			var root = ParseReport(reportText);
			// Without a "checks" array the report is not formatted. A "report_text" field (as
			// written by BuildJson for non-JSON input) is returned if present, otherwise the input
			// as given.
			if (root == null || !(root["checks"] is JArray))
			{
				return root?.Value<string>("report_text") ?? reportText;
			}
			var sb = new StringBuilder();
			sb.AppendLine("=== Cytelio SDP Connectivity Check Report ===");
			var platform = root["platform"] as JObject;
			// Missing platform fields interpolate as empty text, so the line still appears, for
			// example "Platform:  ".
			sb.AppendLine($"Platform: {platform?["os"]} {platform?["os_version"]}");
			sb.AppendLine($"Host: {platform?["hostname"]}");
			sb.AppendLine($"Generated: {root["generated_at"]}");
			sb.AppendLine($"Status: {root["overall_status"]}");
			var counts = root["counts"] as JObject;
			if (counts != null) sb.AppendLine($"Overall: {counts["pass"]} pass, {counts["warn"]} warn, " +
				$"{counts["fail"]} fail, {counts["skipped"]} skipped, {counts["timed_out"]} timed out");
			// Value<bool?> gives null for a missing key, so the note appears only when
			// partial_results is present and true.
			if (root.Value<bool?>("partial_results") == true) sb.AppendLine("Partial results: some checks timed out.");
			sb.AppendLine();
			var checks = root["checks"] as JArray;
			if (checks != null) foreach (var check in checks)
			{
				var status = (string)check["status"] ?? string.Empty;
				sb.AppendLine($"[{status.ToUpperInvariant()}] {check["title"]} - {check["summary"]}");
				// Array evidence is joined with newlines, so its second and later entries start at
				// column zero under the indented "Evidence:" line.
				string evidence = check["evidence"] is JArray values ? string.Join("\n", values.Values<string>()) : (string)check["evidence"];
				sb.AppendLine("  Evidence: " + evidence);
			}
			var firewall = root["windows_firewall_dump"] as JArray;
			if (firewall != null)
			{
				sb.AppendLine().AppendLine("=== Windows Firewall Dump ===");
				foreach (var line in firewall) sb.AppendLine((string)line);
			}
			return sb.ToString();
		}

		internal static string BuildJson(
			string reportText,
			IEnumerable<string> postureDumpPaths)
		{
			var root = ParseReport(reportText);
			if (root == null)
			{
				root = new JObject();
				// Non-JSON input is wrapped so the output is always an object; BuildDisplayText
				// later recovers the text from this key.
				root["report_text"] = reportText;
			}

			// Round-trip "O" format in UTC; this overwrites any collected_at already present in
			// the input.
			root["collected_at"] = DateTime.UtcNow.ToString("O");
			var dumps = new JArray();
			foreach (var path in postureDumpPaths)
			{
				// Null, empty and whitespace-only paths are skipped before any file access.
				if (string.IsNullOrWhiteSpace(path))
				{
					continue;
				}

				try
				{
					var text = File.ReadAllText(path);
					JToken content;
					try
					{
						content = ParseJson(text);
					}
					catch (JsonReaderException)
					{
						// A dump that is not valid JSON is embedded as a single string value
						// holding its raw text.
						content = new JValue(text);
					}

					dumps.Add(new JObject
					{
						["path"] = path,
						["content"] = content
					});
				}
				catch (Exception ex) when (
					ex is IOException ||
					ex is UnauthorizedAccessException ||
					ex is ArgumentException ||
					ex is NotSupportedException ||
					ex is SecurityException)
				{
				}
			}

			// posture_dumps is set only when at least one file was read; otherwise any value
			// already present in the input is kept.
			if (dumps.Count > 0)
			{
				root["posture_dumps"] = dumps;
			}

			return root.ToString(Formatting.Indented);
		}
	}
}
