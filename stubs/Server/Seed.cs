// Part of the stand-in for the app's remote services: the seed file, read once at start.
using System.Text.Json.Nodes;
using Library.SelveTor.Portable.Utils;

namespace SelveTor.Server
{
    /// <summary>
    /// The seed file: a JSON object with a section for each service. A section that holds one of the app's models is
    /// written as the app reads that model; the others are the server's own records.
    /// </summary>
    public sealed class Seed
    {
        private readonly JsonObject root;

        private Seed(JsonObject root)
        {
            this.root = root;
        }

        public static Seed Load(string file)
        {
            var root = JsonNode.Parse(File.ReadAllText(file)) as JsonObject;
            if (root == null)
            {
                throw new InvalidDataException(file + " does not hold a JSON object");
            }
            return new Seed(root);
        }

        /// <summary>The section read as T by the app's JSON reader; default when the seed has none.</summary>
        public T Read<T>(string section)
        {
            return root.TryGetPropertyValue(section, out var node) && node != null ? JsonHelper.Deserialize<T>(node.ToJsonString()) : default;
        }

        /// <summary>The section read as T by Newtonsoft.Json, for the models that the app reads with it.</summary>
        public T ReadNewtonsoft<T>(string section)
        {
            return root.TryGetPropertyValue(section, out var node) && node != null ? Newtonsoft.Json.JsonConvert.DeserializeObject<T>(node.ToJsonString()) : default;
        }
    }
}
