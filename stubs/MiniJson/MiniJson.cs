// Stand-in for MiniJson, the small JSON writer script that came with the plug-ins: the one member the
// analytics calls, a string map written as a JSON object, handed on to System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

public static class MiniJson
{
    public static string JsonEncode(Dictionary<string, string> dictionary) { return JsonSerializer.Serialize(dictionary); }
}
