/*
 * Stores a string-to-string map as JSON in a configuration folder whose path comes from
 * application settings, with environment variables expanded on every call. Saving serializes the
 * map, creates the folder if it is absent, then writes the file. Loading reads the file only if it
 * exists and falls back to an empty map. Parameterless overloads use one fixed file name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ICExpress
{
    public static class Util
    {

        public static Boolean ConfigFolderExists()
        {
            return Directory.Exists(Environment.ExpandEnvironmentVariables(Properties.Settings.Default.ConfigFolder));
        }

        public static void CreateConfigFolder()
        {
            Directory.CreateDirectory(Environment.ExpandEnvironmentVariables(Properties.Settings.Default.ConfigFolder));
        }

        public static void SavePrefixConfig(Dictionary<string, string> prefixes, string jsonfilename )
        {
            string json = JsonConvert.SerializeObject(prefixes);

            if (!ConfigFolderExists())
            {
                CreateConfigFolder();
            }

            // WriteAllText replaces any existing file, so the whole map is saved each time rather
            // than merged.
            File.WriteAllText(Path.Combine(Environment.ExpandEnvironmentVariables(Properties.Settings.Default.ConfigFolder), jsonfilename), json);
        }

        public static Dictionary<string,string> LoadPrefixConfig(string jsonfilename)
        {
            var fullName = Path.Combine(Environment.ExpandEnvironmentVariables(Properties.Settings.Default.ConfigFolder), jsonfilename );
            // A missing file leaves this empty, and the null check below then supplies an empty
            // map.
            string json = "";

            // If the file exists, load from it.
            if (File.Exists(fullName))
            {

                using (var tr = new StreamReader(fullName))
                {
                    json = tr.ReadToEnd();
                }
            }

            var prefixes = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            // Also covers a file containing JSON null, so callers never receive null.
            if (prefixes == null)
            {
                prefixes = new Dictionary<string, string>();
            }

            return prefixes;
        }

        public static void SavePrefixConfig(Dictionary<string, string> prefixes)
        {
            // Both parameterless overloads use this same name, so they read and write one shared
            // file.
            SavePrefixConfig(prefixes, "prefixes.json");
        }

        public static Dictionary<string, string> LoadPrefixConfig()
        {
            return LoadPrefixConfig("prefixes.json");
        }
    }

    enum RUNNINGMODES { EXTERNALTRIGGER,SOFTWARETRIGGER,FREERUN };
}
