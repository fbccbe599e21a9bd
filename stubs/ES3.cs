// Replacement of the Easy Save asset's ES3 (not the real asset): typed values kept by key in one
// readable JSON file per path, relative to Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES3
{
    static readonly JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    static string FullPath(string filePath) => Path.Combine(Application.persistentDataPath, filePath);

    static JsonObject Read(string filePath) => File.Exists(FullPath(filePath)) ? JsonNode.Parse(File.ReadAllText(FullPath(filePath))).AsObject() : null;

    public static void Save<T>(string key, T value, string filePath)
    {
        JsonObject data = Read(filePath) ?? new JsonObject();
        data[key] = JsonSerializer.SerializeToNode(value);
        Directory.CreateDirectory(Path.GetDirectoryName(FullPath(filePath)));
        File.WriteAllText(FullPath(filePath), data.ToJsonString(options));
    }

    /// <summary>Throws when the file or the key is missing.</summary>
    public static T Load<T>(string key, string filePath)
    {
        JsonObject data = Read(filePath) ?? throw new FileNotFoundException("File \"" + filePath + "\" could not be found.");
        if (!data.TryGetPropertyValue(key, out JsonNode node)) { throw new KeyNotFoundException("Key \"" + key + "\" was not found in file \"" + filePath + "\"."); }
        return node.Deserialize<T>();
    }

    public static T Load<T>(string key, string filePath, T defaultValue)
    {
        JsonObject data = Read(filePath);
        return data != null && data.TryGetPropertyValue(key, out JsonNode node) ? node.Deserialize<T>() : defaultValue;
    }
}
