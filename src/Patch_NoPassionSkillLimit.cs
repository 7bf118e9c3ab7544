/*
 * Stops skill XP changes once a skill reaches the level cap set for its passion tier; a cap of 21
 * disables the limit.
 */
using RimWorld;
using Verse;
using UnityEngine;
using HarmonyLib;

namespace NoPassionSkillLimitAssemblies
{
    [HarmonyPatch(typeof(SkillRecord), "Learn")]
    public static class Patch_NoPassionSkillLimit
    {
        /// <summary>
        /// Returning false skips the original Learn, so no XP at all, positive or negative, is
        /// applied for that call.
        /// </summary>
        private static bool Prefix(SkillRecord __instance, ref float xp, bool direct)
        {
            int skillLevel;

            // With the gene option on, GetLevel(true) is compared; otherwise the raw stored
            // levelInt is used.
            if (SkillCap_Settings.GeneInSkillLimit)
            {
                skillLevel = __instance.GetLevel(true);
            }
            else
            {
                skillLevel = __instance.levelInt;
            }

            if (__instance.passion == Passion.None)
            {
                if (SkillCap_Settings.NoPassion == 21f)
                {
                    return true;
                }
                else
                {
                    // Example: cap 5, level 5 gives 5 < 5, false, so Learn is skipped; level 4
                    // still learns.
                    return skillLevel < SkillCap_Settings.NoPassion;
                }
                
            }
            else if (__instance.passion == Passion.Minor)
            {
                if(SkillCap_Settings.PassionMinor == 21f)
                {
                    return true;
                }
                else
                {
                    return skillLevel < SkillCap_Settings.PassionMinor;
                }
                
            }
            else
            {
                if(SkillCap_Settings.PassionMajor == 21f)
                {
                    return true;
                }
                else
                {
                    // Any passion other than None, Minor and Major reaches here and always learns.
                    return __instance.passion != Passion.Major || skillLevel < SkillCap_Settings.PassionMajor;
                }
                
            }
        }

    }
}
