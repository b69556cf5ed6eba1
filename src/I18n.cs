using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

// Reads fr.txt once; a key it lacks comes back as itself.
public static class I18n {
    static Dictionary<string, string> textes;

    public static string DisplayText(string key)
    {
        textes ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "fr.txt"))
            .Select(ligne => ligne.Split('=', 2)).Where(parts => parts.Length == 2)
            .ToDictionary(parts => parts[0], parts => parts[1]);
        return textes.TryGetValue(key, out string texte) ? texte : key;
    }
}
