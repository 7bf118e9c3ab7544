// Stand-in for the part of the game's API that the mod calls; there is no renderer: each window control
// writes a line of text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace Verse;

/// <summary>
/// Loads the mod's keyed English strings, stores settings as XML elements named by label in a file
/// in ConfigFolder, and replays scripted clicks and slider values through Listing_Standard, whose
/// controls print text instead of drawing.
/// </summary>
public class StaticConstructorOnStartup : Attribute { }

public class ModContentPack
{
    // Loads the mod's keyed translations.
    public ModContentPack(string rootDir)
    {
        foreach (string file in Directory.GetFiles(Path.Combine(rootDir, "Languages/English/Keyed"), "*.xml"))
        {
            foreach (XElement e in XDocument.Load(file).Root.Elements())
            {
                Translator.Keyed[e.Name.LocalName] = e.Value;
            }
        }
    }
}

public static class Translator
{
    public static readonly Dictionary<string, string> Keyed = new();

    public static string Translate(this string key) => Keyed.TryGetValue(key, out string text) ? text : key;
}

public class ModSettings
{
    public virtual void ExposeData() { }
}

public abstract class Mod
{
    // The folder of the saved settings; the example sets it.
    public static string ConfigFolder;
    private ModSettings settings;

    public Mod(ModContentPack content) { }

    private string SettingsFile => Path.Combine(ConfigFolder, GetType().Name + ".xml");

    public T GetSettings<T>() where T : ModSettings, new()
    {
        if (settings == null)
        {
            settings = new T();
            if (File.Exists(SettingsFile))
            {
                Scribe_Values.node = XElement.Load(SettingsFile);
                settings.ExposeData();
            }
        }
        return (T)settings;
    }

    public void WriteSettings()
    {
        Directory.CreateDirectory(ConfigFolder);
        Scribe_Values.node = new XElement("Settings");
        Scribe_Values.saving = true;
        settings.ExposeData();
        Scribe_Values.saving = false;
        Scribe_Values.node.Save(SettingsFile);
    }

    public virtual void DoSettingsWindowContents(UnityEngine.Rect inRect) { }

    public virtual string SettingsCategory() => "";
}

public static class Scribe_Values
{
    internal static XElement node;
    internal static bool saving;

    public static void Look<T>(ref T value, string label, T defaultValue, bool forceSave)
    {
        if (!saving)
        {
            XElement e = node.Element(label);
            value = e == null ? defaultValue : (T)Convert.ChangeType(e.Value, typeof(T), CultureInfo.InvariantCulture);
        }
        else if (forceSave || !Equals(value, defaultValue))
        {
            node.Add(new XElement(label, Convert.ToString(value, CultureInfo.InvariantCulture)));
        }
    }
}

public class Listing_Standard
{
    // A user's input: labels of checkboxes to tick and buttons to press, values for the n-th slider.
    public static readonly HashSet<string> Clicks = new();
    public static readonly Dictionary<int, float> Drags = new();
    private int sliders;

    /// <summary>
    /// Begin and End do nothing here, unlike the game, where they lay out the following controls
    /// inside the rectangle.
    /// </summary>
    public void Begin(UnityEngine.Rect rect) { }

    public void End() { }

    public void Gap(float gapHeight) { }

    public void GapLine(float gapHeight) => Console.WriteLine("----");

    public void Label(string label, float maxHeight, string tooltip) => Console.WriteLine(label + "  (" + tooltip + ")");

    public void CheckboxLabeled(string label, ref bool checkOn, string tooltip, float height, float labelPct)
    {
        checkOn ^= Clicks.Contains(label);
        Label((checkOn ? "[x] " : "[ ] ") + label, 0f, tooltip);
    }

    public float Slider(float val, float min, float max)
    {
        val = Drags.TryGetValue(++sliders, out float drag) ? Math.Max(min, Math.Min(max, drag)) : val;
        Console.WriteLine("slider " + sliders + ": " + val + " (" + min + ".." + max + ")");
        return val;
    }

    public bool ButtonText(string label, string highlightTag, float widthPct)
    {
        Console.WriteLine("[" + label + "]");
        return Clicks.Contains(label);
    }
}
