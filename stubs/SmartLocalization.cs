// Stand-in for the SmartLocalization asset: LanguageManager reads plain key=value text files per culture.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SmartLocalization
{
    public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

    public class LanguageManager
    {
        static LanguageManager instance;
        Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance => instance ?? (instance = new LanguageManager());
        public event ChangeLanguageEventHandler OnChangeLanguage;

        public void ChangeLanguage(string culture)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", culture + ".txt");
            if (!File.Exists(file))
            {
                EngineHost.Print("No language file for '" + culture + "'");
                return;
            }
            texts = new Dictionary<string, string>();
            foreach (var line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1);
            }
            OnChangeLanguage?.Invoke(this);
        }

        public string GetTextValue(string key) { return texts.TryGetValue(key, out var v) ? v : null; }
    }
}
