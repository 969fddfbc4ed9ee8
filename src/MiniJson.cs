using System.Collections.Generic;
using System.Text;

/// <summary>
/// Writes a flat string map as a JSON object, for analytics values that must travel as one string.
/// </summary>
public static class MiniJson {

    /// <summary>
    /// Keys keep the dictionary's order; a null value is written as null.
    /// </summary>
    public static string JsonEncode(Dictionary<string, string> dictionary) {
        StringBuilder builder = new StringBuilder("{");
        bool first = true;
        foreach (KeyValuePair<string, string> pair in dictionary) {
            if (!first) {
                builder.Append(',');
            }
            first = false;
            appendString(builder, pair.Key);
            builder.Append(':');
            if (pair.Value == null) {
                builder.Append("null");
            } else {
                appendString(builder, pair.Value);
            }
        }
        builder.Append('}');
        return builder.ToString();
    }

    private static void appendString(StringBuilder builder, string value) {
        builder.Append('"');
        foreach (char c in value) {
            switch (c) {
                case '"': builder.Append("\\\""); break;
                case '\\': builder.Append("\\\\"); break;
                case '\b': builder.Append("\\b"); break;
                case '\f': builder.Append("\\f"); break;
                case '\n': builder.Append("\\n"); break;
                case '\r': builder.Append("\\r"); break;
                case '\t': builder.Append("\\t"); break;
                default:
                    // Other control characters have no short escape, so they are written as \uXXXX.
                    if (c < ' ') {
                        builder.Append("\\u").Append(((int)c).ToString("x4"));
                    } else {
                        builder.Append(c);
                    }
                    break;
            }
        }
        builder.Append('"');
    }
}
