/*
 * Reads a settings file relative to the application's base directory into a case-insensitive
 * dictionary, replacing Values as a whole on each Initialize call.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LandaLin.Core.Utility
{
    /// <summary>
    /// The Pilot settings: one "key=value" a line of the settings file; blank lines and lines that start with '#' are skipped.
    /// </summary>
    public static class Pilot
    {
        public static bool Initialized { get; private set; }

        public static Dictionary<string, string> Values { get; private set; }

        public static void Initialize(string filePath, string environment, bool reload)
        {
            string fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filePath);
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (string line in File.ReadAllLines(fullPath))
            {
                string setting = line.Trim();
                int separator = setting.IndexOf('=');
                // Lines without '=' are skipped too.
                if (setting.Length == 0 || setting.StartsWith("#") || separator < 0)
                    continue;

                // Splits at the first '=', so "a=b=c" gives key "a" and value "b=c"; a repeated
                // key keeps its last value.
                values[setting.Substring(0, separator).Trim()] = setting.Substring(separator + 1).Trim();
            }

            Values = values;
            // Set only after Values is assigned; if reading the file throws, neither property
            // changes.
            Initialized = true;
        }
    }
}
