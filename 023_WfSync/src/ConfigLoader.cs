using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ConfigLoader
{
    public class ConfigLoader
    {
        public class ConfigItem
        {
            public string path { get; set; }
        }

        /// <summary>
        /// The sync configurations in a location: the *.config files beside WfSync.exe other than the programs'
        /// own (*.exe.config); with onlyValid, only readable ones whose appSettings name a StorePlatform.
        /// </summary>
        public static IEnumerable<ConfigItem> GetConfigs(bool onlyValid, string location)
        {
            return Directory.GetFiles(location, "*.config")
                .Where(f => !f.EndsWith(".exe.config") && (!onlyValid || NamesPlatform(f)))
                .OrderBy(f => f)
                .Select(f => new ConfigItem { path = Path.GetFullPath(f) });
        }

        static bool NamesPlatform(string file)
        {
            try
            {
                return XDocument.Load(file).Descendants("appSettings").Elements("add")
                    .Any(a => (string)a.Attribute("key") == "StorePlatform" && !string.IsNullOrEmpty((string)a.Attribute("value")));
            }
            catch
            {
                return false;
            }
        }
    }
}
