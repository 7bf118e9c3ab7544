// Does the game's part: loads the mod, lets a skill learn, opens and closes the settings window.
using System.Runtime.CompilerServices;
using NoPassionSkillLimitAssemblies;
using RimWorld;
using UnityEngine;
using Verse;

Mod.ConfigFolder = "Config";
var mod = new SkillCap_Mod(new ModContentPack(Path.Combine(AppContext.BaseDirectory, "../../../..")));
foreach (var type in typeof(Loader).Assembly.GetTypes().Where(t => t.IsDefined(typeof(StaticConstructorOnStartup), false)))
{
    RuntimeHelpers.RunClassConstructor(type.TypeHandle);
}

if (args.Length > 3 && args[0] == "learn")
{
    var skill = new SkillRecord { passion = Enum.Parse<Passion>(args[1], true), levelInt = int.Parse(args[2]) };
    skill.inbornBonus = args.Length > 4 ? int.Parse(args[4]) : 0;
    int before = skill.levelInt;
    float xp = float.Parse(args[3]);
    // Small steps, as in play.
    for (float left = xp; left > 0f; left -= 100f)
    {
        skill.Learn(Math.Min(100f, left), false);
    }
    Console.WriteLine($"level {before} -> {skill.levelInt}; learned {(skill.levelInt - before) * 1000f + skill.xpSinceLastLevel} of {xp} XP");
}
else if (args.Length > 0 && args[0] == "settings")
{
    foreach (var input in args.Skip(1))
    {
        var drag = input.Split('=');
        if (drag.Length > 1)
        {
            Listing_Standard.Drags[int.Parse(drag[0])] = float.Parse(drag[1]);
        }
        else
        {
            Listing_Standard.Clicks.Add(input.Translate());
        }
    }
    // The input is played on a silent pass, then the window is printed as it stands.
    var console = Console.Out;
    Console.SetOut(TextWriter.Null);
    mod.DoSettingsWindowContents(new Rect());
    Console.SetOut(console);
    Listing_Standard.Clicks.Clear();
    Listing_Standard.Drags.Clear();
    Console.WriteLine("== " + mod.SettingsCategory() + " ==");
    mod.DoSettingsWindowContents(new Rect());
    // Closing the window saves the settings.
    mod.WriteSettings();
}
else
{
    Console.WriteLine("usage: learn <passion> <level> <xp> [<inborn bonus>] | settings [<key> | <slider>=<value>]...");
}
