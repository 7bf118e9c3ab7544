// Stand-in for the part of the game's and engine's API that the mod calls.
namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;
    }
}

namespace RimWorld
{
    public enum Passion : byte { None, Minor, Major }

    public class SkillRecord
    {
        public int levelInt, inbornBonus;
        public Passion passion;
        public float xpSinceLastLevel;

        public int GetLevel(bool includeInborn = true)
        {
            return levelInt + (includeInborn ? inbornBonus : 0);
        }

        // Each 1000 XP raises the level by one.
        public void Learn(float xp, bool direct = false)
        {
            for (xpSinceLastLevel += xp; xpSinceLastLevel >= 1000f; xpSinceLastLevel -= 1000f)
            {
                levelInt++;
            }
        }
    }
}
