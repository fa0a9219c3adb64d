using System;
using System.Collections.Generic;
using System.IO;

namespace CE603.Plugin
{
    /// <summary>
    /// Чтение и запись INI-файла: строки "[секция]" и "ключ=значение".
    /// Каждая операция читает файл целиком; запись сохраняет его сразу.
    /// </summary>
    public class IniFile
    {
        private string path;

        public IniFile(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Записывает значение ключа; отсутствующие ключ и секция добавляются.
        /// </summary>
        public void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            int sectionLine = FindSection(lines, section);
            if (sectionLine < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                // Ключ ищется до начала следующей секции, новый ключ встаёт в конец секции
                int end = sectionLine + 1;
                while (end < lines.Count && !lines[end].TrimStart().StartsWith("["))
                {
                    if (String.Equals(KeyOf(lines[end]), key, StringComparison.OrdinalIgnoreCase))
                    {
                        lines[end] = key + "=" + value;
                        File.WriteAllLines(path, lines.ToArray());
                        return;
                    }
                    end++;
                }
                lines.Insert(end, key + "=" + value);
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        /// <summary>
        /// Возвращает значение ключа или пустую строку, если файла, секции или ключа нет.
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            if (!File.Exists(path)) return "";
            List<string> lines = new List<string>(File.ReadAllLines(path));
            int sectionLine = FindSection(lines, section);
            if (sectionLine < 0) return "";
            for (int i = sectionLine + 1; i < lines.Count && !lines[i].TrimStart().StartsWith("["); i++)
            {
                if (String.Equals(KeyOf(lines[i]), key, StringComparison.OrdinalIgnoreCase))
                    return lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
            }
            return "";
        }

        private static int FindSection(List<string> lines, string section)
        {
            return lines.FindIndex(l => String.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
        }

        private static string KeyOf(string line)
        {
            int idx = line.IndexOf('=');
            return idx < 0 ? null : line.Substring(0, idx).Trim();
        }
    }
}
