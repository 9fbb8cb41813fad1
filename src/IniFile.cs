using System;
using System.Collections.Generic;
using System.IO;

namespace Ini
{
    /// <summary>
    /// Reads and writes one INI file the way the Windows private-profile calls do, in managed code:
    /// section and key names match in any case, and a missing file, section or key reads as "".
    /// </summary>
    public class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>
        /// Creates the file and the section where they are missing, replaces the key's value where
        /// it stands, and keeps every other line as it was.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = ReadLines();
            int end;
            int i = FindKey(lines, Section, Key, out end);
            if (i >= 0)
            {
                lines[i] = Key + "=" + Value;
            }
            else
            {
                if (end < 0)
                {
                    lines.Add("[" + Section + "]");
                    end = lines.Count;
                }
                lines.Insert(end, Key + "=" + Value);
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        public string IniReadValue(string Section, string Key)
        {
            List<string> lines = ReadLines();
            int end;
            int i = FindKey(lines, Section, Key, out end);
            if (i < 0)
                return "";
            return lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        List<string> ReadLines()
        {
            List<string> lines = new List<string>();
            if (File.Exists(path))
                lines.AddRange(File.ReadAllLines(path));
            return lines;
        }

        /// <summary>
        /// Returns the index of the key's line in the first section of that name, or -1. end is set
        /// past the section's last non-blank line, or to -1 when there is no such section.
        /// </summary>
        static int FindKey(List<string> lines, string Section, string Key, out int end)
        {
            end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.IndexOf(']') > 0)
                {
                    if (inSection)
                        return -1;
                    inSection = String.Compare(line.Substring(1, line.IndexOf(']') - 1).Trim(), Section, true) == 0;
                    if (inSection)
                        end = i + 1;
                }
                else if (inSection && line.Length > 0)
                {
                    end = i + 1;
                    int eq = line.IndexOf('=');
                    if (eq > 0 && String.Compare(line.Substring(0, eq).Trim(), Key, true) == 0)
                        return i;
                }
            }
            return -1;
        }
    }
}
