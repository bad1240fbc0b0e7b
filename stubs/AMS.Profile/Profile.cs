// Stand-in for AMS.Profile (third-party): settings profiles kept in a file, read on every call so that a
// changed file is seen at once. Ini reads "[Section]" / "Entry=Value" files (Program.cs: ValmemexMap.ini);
// Xml reads <profile><section name="..."><entry name="...">value</entry></section></profile>.
// Section and entry names are matched without regard to case. A missing file holds no sections.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace AMS.Profile
{
    /// <summary>A profile file of sections holding named entries.</summary>
    public abstract class Profile
    {
        protected Profile(string name)
        {
            Name = name;
        }

        /// <summary>The file the profile is kept in.</summary>
        public string Name { get; }

        /// <summary>The file's content: section name to (entry name to value), in file order.</summary>
        protected abstract List<KeyValuePair<string, List<KeyValuePair<string, string>>>> Read();

        /// <summary>The value of entry in section, or null when there is none.</summary>
        public string GetValue(string section, string entry)
        {
            List<KeyValuePair<string, string>> entries = Section(section);
            if (entries == null)
                return null;
            foreach (KeyValuePair<string, string> pair in entries)
                if (string.Equals(pair.Key, entry, StringComparison.OrdinalIgnoreCase))
                    return pair.Value;
            return null;
        }

        public bool HasEntry(string section, string entry)
        {
            return GetValue(section, entry) != null;
        }

        public string[] GetSectionNames()
        {
            return Read().Select(s => s.Key).ToArray();
        }

        public string[] GetEntryNames(string section)
        {
            List<KeyValuePair<string, string>> entries = Section(section);
            return entries == null ? new string[0] : entries.Select(e => e.Key).ToArray();
        }

        private List<KeyValuePair<string, string>> Section(string section)
        {
            foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> pair in Read())
                if (string.Equals(pair.Key, section, StringComparison.OrdinalIgnoreCase))
                    return pair.Value;
            return null;
        }

        protected static string DefaultName(string extension)
        {
            return Path.ChangeExtension(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.FriendlyName), extension);
        }
    }

    /// <summary>An ini file profile.</summary>
    public class Ini : Profile
    {
        /// <summary>The profile named after the program (program.ini beside it).</summary>
        public Ini() : base(DefaultName(".ini")) { }

        public Ini(string fileName) : base(fileName) { }

        protected override List<KeyValuePair<string, List<KeyValuePair<string, string>>>> Read()
        {
            var sections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();
            if (string.IsNullOrEmpty(Name) || !File.Exists(Name))
                return sections;
            List<KeyValuePair<string, string>> current = null;
            foreach (string raw in File.ReadAllLines(Name))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';')
                    continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    current = new List<KeyValuePair<string, string>>();
                    sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(line.Substring(1, line.Length - 2).Trim(), current));
                }
                else if (current != null)
                {
                    int equals = line.IndexOf('=');
                    string entry = equals < 0 ? line : line.Substring(0, equals).Trim();
                    string value = equals < 0 ? string.Empty : line.Substring(equals + 1).Trim();
                    current.Add(new KeyValuePair<string, string>(entry, value));
                }
            }
            return sections;
        }
    }

    /// <summary>An xml file profile.</summary>
    public class Xml : Profile
    {
        public Xml() : base(DefaultName(".xml")) { }

        public Xml(string fileName) : base(fileName) { }

        protected override List<KeyValuePair<string, List<KeyValuePair<string, string>>>> Read()
        {
            var sections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();
            if (string.IsNullOrEmpty(Name) || !File.Exists(Name))
                return sections;
            XmlDocument document = new XmlDocument();
            document.Load(Name);
            if (document.DocumentElement == null)
                return sections;
            foreach (XmlElement section in document.DocumentElement.SelectNodes("section"))
            {
                var entries = new List<KeyValuePair<string, string>>();
                foreach (XmlElement entry in section.SelectNodes("entry"))
                    entries.Add(new KeyValuePair<string, string>(entry.GetAttribute("name"), entry.InnerText));
                sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(section.GetAttribute("name"), entries));
            }
            return sections;
        }
    }
}
