/*
 * Holds the skill caps as static fields shared by the Harmony prefix and the settings window, and
 * saves them through ExposeData. The window edits them in place with whole-number sliders from 0
 * to 21 and a button that restores the defaults.
 */
using Verse;
using UnityEngine;
using RimWorld;

namespace NoPassionSkillLimitAssemblies
{
    public class SkillCap_Settings : ModSettings
    {
        public override void ExposeData()
        {
            base.ExposeData();
            // These defaults match the field initializers: 5 for no passion, and 21 (uncapped) for
            // both passion tiers.
            Scribe_Values.Look<float>(ref SkillCap_Settings.NoPassion, "No_Passion", 5f, false);
            Scribe_Values.Look<float>(ref SkillCap_Settings.PassionMinor, "Passion_Minor", 21f, false);
            Scribe_Values.Look<float>(ref SkillCap_Settings.PassionMajor, "Passion_Major", 21f, false);
            Scribe_Values.Look<bool>(ref SkillCap_Settings.GeneInSkillLimit, "GeneIn_SkillLimit", false, false);
        }

        /// <summary>
        /// Each call redraws the controls and writes slider results straight back into the static
        /// fields, so changes reach the prefix at once.
        /// </summary>
        public static void DoWindowContents(Rect inRect)
        {
            Listing_Standard listing_Standard = new Listing_Standard();
            listing_Standard.Begin(inRect);
            listing_Standard.CheckboxLabeled("NPSL_GeneInSkillLimit_Text".Translate(), ref SkillCap_Settings.GeneInSkillLimit, "NPSL_GeneInSkillLimit_Tooltip".Translate(), 0f, 1f);
            listing_Standard.Gap(20f);
            
            listing_Standard.GapLine(1f);
            listing_Standard.Gap(20f);
            listing_Standard.Label("NPSL_No_Passion_Text".Translate() + NoPassion.ToString(), -1f, "NPSL_No_Passion_Tooltip".Translate());
            // The cast truncates the slider value to a whole level, so 5.8 becomes 5; 0 blocks all
            // learning for that tier and 21 removes the cap.
            SkillCap_Settings.NoPassion = (int)listing_Standard.Slider(NoPassion, 0f, 21f);
            listing_Standard.Gap(20f);

            listing_Standard.GapLine(1f);
            listing_Standard.Gap(20f);
            listing_Standard.Label("NPSL_Passion_Minor_Text".Translate() + PassionMinor.ToString(), -1f, "NPSL_Passion_Minor_Tooltip".Translate());
            SkillCap_Settings.PassionMinor = (int)listing_Standard.Slider(PassionMinor, 0f, 21f);
            listing_Standard.Gap(20f);

            listing_Standard.GapLine(1f);
            listing_Standard.Gap(20f);
            listing_Standard.Label("NPSL_Passion_Major_Text".Translate() + PassionMajor.ToString(), -1f, "NPSL_Passion_Major_Tooltip".Translate());
            SkillCap_Settings.PassionMajor = (int)listing_Standard.Slider(PassionMajor, 0f, 21f);
            listing_Standard.Gap(20f);

            listing_Standard.GapLine(1f);
            listing_Standard.Gap(20f);

            // Reset restores the same defaults that ExposeData uses.
            if (listing_Standard.ButtonText("NPSL_ResetButton".Translate(), null, 1f))
            {
                SkillCap_Settings.GeneInSkillLimit = false;
                SkillCap_Settings.NoPassion = 5;
                SkillCap_Settings.PassionMinor = 21f;
                SkillCap_Settings.PassionMajor = 21f;
            }
            listing_Standard.End();
        }

        /// <summary>
        /// With the default of 5, passionless skills stop learning at level 5.
        /// </summary>
        public static float NoPassion = 5f;

        public static float PassionMinor = 21f;

        public static float PassionMajor = 21f;

        public static bool GeneInSkillLimit = false;
    }
}
