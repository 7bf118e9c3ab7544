/*
 * Tests the mod's skill cap patch, its settings window and the saving of its settings, all against
 * the text-only stub. The settings are static fields shared by every test, so the constructor
 * resets them before each one, after making a new config folder and mod. Running the Loader class
 * constructor is what the first test expects to have patched SkillRecord.Learn.
 */
using System.Runtime.CompilerServices;
using HarmonyLib;
using NoPassionSkillLimitAssemblies;
using RimWorld;
using UnityEngine;
using Verse;
using Xunit;
using static NoPassionSkillLimitAssemblies.SkillCap_Settings;
using static Verse.Listing_Standard;

public class SkillCapTests
{
    /// <summary>
    /// Reads the translations from the project folder four levels above the test output folder.
    /// </summary>
    private readonly ModContentPack content = new ModContentPack(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    private readonly SkillCap_Mod mod;

    public SkillCapTests()
    {
        // A new empty folder per test keeps GetSettings from reading a file that another test
        // wrote.
        Mod.ConfigFolder = Directory.CreateTempSubdirectory().FullName;
        mod = new SkillCap_Mod(content);
        RuntimeHelpers.RunClassConstructor(typeof(Loader).TypeHandle);
        NoPassion = 5f;
        PassionMinor = PassionMajor = 21f;
        GeneInSkillLimit = false;
    }

    /// <summary>
    /// Thirty lessons of 100 each give the skill room to rise as far as the patch allows, so the
    /// returned level shows where it stopped.
    /// </summary>
    private static int LevelAfter(Passion passion, int level, int inbornBonus = 0)
    {
        var skill = new SkillRecord { passion = passion, levelInt = level, inbornBonus = inbornBonus };
        for (int i = 0; i < 30; i++)
        {
            skill.Learn(100f, false);
        }
        return skill.levelInt;
    }

    [Fact]
    public void StartUpPatchesLearn()
    {
        var patches = Harmony.GetPatchInfo(AccessTools.Method(typeof(SkillRecord), "Learn"));
        Assert.Contains(patches.Prefixes, p => p.PatchMethod.DeclaringType == typeof(Patch_NoPassionSkillLimit));
    }

    [Theory]
    [InlineData(Passion.None, 5f, 3, 5)]
    [InlineData(Passion.Minor, 0f, 0, 0)]
    [InlineData(Passion.Major, 21f, 20, 23)]
    [InlineData((Passion)3, 0f, 10, 13)]
    public void SkillLearnsUpToItsPassionsCap(Passion passion, float cap, int level, int reached)
    {
        // All three caps get the row's value, so the cap applies whichever passion's setting the
        // patch reads.
        NoPassion = PassionMinor = PassionMajor = cap;
        Assert.Equal(reached, LevelAfter(passion, level));
    }

    [Fact]
    public void InbornBonusCountsOnlyWhenTicked()
    {
        // Unticked, level 3 rises to the NoPassion cap of 5; ticked, the inborn 2 is counted, 3 +
        // 2 already reaches 5, and the level stays at 3.
        Assert.Equal(5, LevelAfter(Passion.None, 3, 2));
        GeneInSkillLimit = true;
        Assert.Equal(3, LevelAfter(Passion.None, 3, 2));
    }

    [Fact]
    public void WindowTakesInputAndResets()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // Listing the translated label makes the stub toggle that checkbox, and the second slider
        // is dragged to 7.9, which the test expects to be kept as 7.
        Clicks.Add("NPSL_GeneInSkillLimit_Text".Translate());
        Drags[2] = 7.9f;
        mod.DoSettingsWindowContents(new Rect());
        // Clearing the clicks keeps the second window pass from toggling the checkbox again.
        Clicks.Clear();
        Assert.True(GeneInSkillLimit);
        Assert.Equal(7f, PassionMinor);
        Assert.Equal("Passionless Skill Limit", mod.SettingsCategory());
        Assert.Contains("minor passion: 21  (Skills", output.ToString());
        // Every label must come out translated, never as its raw key.
        Assert.DoesNotContain("NPSL_", output.ToString());

        Clicks.Add("NPSL_ResetButton".Translate());
        mod.DoSettingsWindowContents(new Rect());
        Assert.False(GeneInSkillLimit);
        Assert.Equal(21f, PassionMinor);
    }

    [Fact]
    public void SettingsAreSavedAndLoaded()
    {
        NoPassion = 9f;
        GeneInSkillLimit = true;
        mod.WriteSettings();
        NoPassion = PassionMajor = 1f;
        GeneInSkillLimit = false;
        // Building a new mod reads the saved file back into the static fields.
        new SkillCap_Mod(content);
        Assert.Equal(9f, NoPassion);
        Assert.True(GeneInSkillLimit);
        // A default is left out of the file and loads as the default.
        Assert.Equal(21f, PassionMajor);
    }
}
