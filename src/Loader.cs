/*
 * Applies every Harmony patch in this assembly once at game startup, including the skill-learning
 * prefix.
 */
using Verse;
using HarmonyLib;
using RimWorld;
using UnityEngine;


namespace NoPassionSkillLimitAssemblies
{
    [StaticConstructorOnStartup]
    public static class Loader
    {
        static Loader()
        {
            new Harmony("meltenor.passion.skilllimit").PatchAll();
        }
    }

}
