/*
 * Registers the mod's settings page, loading saved values at construction and drawing the window
 * through the static SkillCap_Settings UI.
 */
using Verse;
using UnityEngine;
using RimWorld;

namespace NoPassionSkillLimitAssemblies
{
    public class SkillCap_Mod : Mod
    {
        public SkillCap_Mod(ModContentPack content) : base(content)
        {
            // Loading runs ExposeData, which fills the static fields the prefix reads.
            settings = GetSettings<SkillCap_Settings>();
        }

        public override void DoSettingsWindowContents(Rect inRect)
        {
            SkillCap_Settings.DoWindowContents(inRect);
        }

        public override string SettingsCategory()
        {
            return "NPSL_PassionlessSkillLimit".Translate();
        }

        private SkillCap_Settings settings;
    }
}
