// Stand-in for the game's own assembly: its language table, its body catalog with the Huntress body, and the
// assets that Resources.Load finds, at their vanilla values.
using System;
using System.Collections.Generic;
using RoR2.Projectile;
using RoR2.Skills;
using UnityEngine;

namespace RoR2
{
    public static class Language
    {
        internal static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static string GetString(string token)
        {
            return strings.TryGetValue(token, out string text) ? text : token;
        }
    }

    public class CharacterBody : MonoBehaviour
    {
        [Flags]
        public enum BodyFlags
        {
            SprintAnyDirection = 1
        }

        public BodyFlags bodyFlags;
    }

    public static class BodyCatalog
    {
        private static GameObject[] bodyPrefabs = new GameObject[0];

        public static void Init()
        {
            On.RoR2.BodyCatalog.Run(() => bodyPrefabs = new[] { new GameObject("HuntressBody", new CharacterBody()) });
        }

        public static GameObject FindBodyPrefab(string bodyName)
        {
            return Array.Find(bodyPrefabs, prefab => prefab.name == bodyName);
        }
    }

    internal static class GameAssets
    {
        internal static readonly Dictionary<string, object> byPath = new Dictionary<string, object>
        {
            ["skilldefs/huntressbody/HuntressBodyGlaive"] = new SkillDef { baseRechargeInterval = 7f },
            ["skilldefs/huntressbody/HuntressBodyBlink"] = new SkillDef { baseRechargeInterval = 7f },
            ["skilldefs/huntressbody/HuntressBodyMiniBlink"] = new SkillDef { baseRechargeInterval = 2f, baseMaxStock = 3 },
            ["skilldefs/huntressbody/HuntressBodyArrowRain"] = new SkillDef { baseRechargeInterval = 12f },
            ["skilldefs/huntressbody/AimArrowSnipe"] = new SkillDef { baseRechargeInterval = 12f },
            ["prefabs/projectiles/HuntressArrowRain"] = new GameObject("HuntressArrowRain", new ProjectileDotZone { overlapProcCoefficient = 0.2f })
        };
    }
}
