// Stand-in for the publisher SDK's remote config: it is read from a JSON file, named by the
// environment variable GCC_CONFIGS or else configs.json beside the binaries. The file's
// "version" is the config's version; every other key is a section.
using System;
using System.IO;
using System.Text.Json.Nodes;

public static class GCCconfigsHandler
{
    static JsonObject configs = new JsonObject();

    public static string version_congig_save;

    public static void GCCConfigs()
    {
        string path = Environment.GetEnvironmentVariable("GCC_CONFIGS");
        if (string.IsNullOrEmpty(path)) path = Path.Combine(AppContext.BaseDirectory, "configs.json");
        configs = JsonNode.Parse(File.ReadAllText(path)).AsObject();
        version_congig_save = configs["version"]?.ToString();
    }

    public static string GetParamConfigToString(string section)
    {
        return configs[section]?.ToJsonString() ?? "";
    }
}
