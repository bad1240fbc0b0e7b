// Stand-in for the command line parser the program names (namespace Parser, class CommandLineParser),
// which no registry serves: it reads "-name", "--name", "/name" switches, with an optional value
// after '=' or ':', and gives each value by its name (any case); a switch without a value reads "true".
using System;
using System.Collections.Generic;

namespace Parser
{
    public class CommandLineParser
    {
        private readonly Dictionary<string, string> m_Parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public CommandLineParser(string[] args)
        {
            foreach (string arg in args ?? new string[0])
            {
                string name = arg.TrimStart('-', '/');
                if (string.IsNullOrEmpty(arg) || name.Length == arg.Length || name.Length == 0)
                {
                    continue;
                }

                int separator = name.IndexOfAny(new[] { '=', ':' });
                m_Parameters[separator < 0 ? name : name.Substring(0, separator)] =
                    separator < 0 ? "true" : name.Substring(separator + 1).Trim('"');
            }
        }

        /// <summary>
        /// Gets the value of a switch, or null when the command line does not hold it.
        /// </summary>
        public string this[string name]
        {
            get
            {
                string value;
                return m_Parameters.TryGetValue(name, out value) ? value : null;
            }
        }
    }
}
