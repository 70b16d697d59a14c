// Stand-in for the outside library JsonConfig, which no package registry serves.
// Config.Default holds the settings of "default.conf" beside the program; Config.Global holds them
// overridden by the user's "settings.conf" (working folder first, else beside the program).
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace JsonConfig
{
    public static class Config
    {
        public static readonly dynamic Default = Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "default.conf"), null);

        public static readonly dynamic Global = Load(UserFile(), (ConfigObject)Default);

        private static string UserFile()
        {
            string local = Path.GetFullPath("settings.conf");
            return File.Exists(local) ? local : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.conf");
        }

        private static ConfigObject Load(string path, ConfigObject defaults)
        {
            var values = defaults == null ? new Dictionary<string, object>() : new Dictionary<string, object>(defaults.Values);
            if (File.Exists(path))
            {
                foreach (var property in JObject.Parse(File.ReadAllText(path)).Properties())
                {
                    values[property.Name] = property.Value.Type == JTokenType.Integer
                        ? (object)property.Value.Value<int>() : ((JValue)property.Value).Value;
                }
            }
            return new ConfigObject(values);
        }
    }

    /// <summary>Settings read by member name; a name no file gives reads as 0.</summary>
    public class ConfigObject : DynamicObject
    {
        internal readonly Dictionary<string, object> Values;

        internal ConfigObject(Dictionary<string, object> values)
        {
            Values = values;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            if (!Values.TryGetValue(binder.Name, out result))
            {
                result = 0;
            }
            return true;
        }
    }
}
