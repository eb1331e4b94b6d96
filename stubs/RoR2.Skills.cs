// Stand-in for the game's skill definition asset.
namespace RoR2.Skills
{
    public class SkillDef
    {
        public float baseRechargeInterval;

        public int baseMaxStock = 1;
    }
}
