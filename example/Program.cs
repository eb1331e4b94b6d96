using System;
using EntityStates.Huntress;
using EntityStates.Huntress.HuntressWeapon;
using RoR2;
using RoR2.Projectile;
using RoR2.Skills;
using UnityEngine;

namespace Hunterness
{
    // Does the host's part once, in the host's order: the mod loader starts the plug-in, the game builds its body
    // catalog, and each skill enters its state. Then it prints what each skill ran with.
    internal static class Program
    {
        private static void Main()
        {
            new HuntressTweaks().Awake();
            BodyCatalog.Init();
            FireSeekingArrow strafe = new FireSeekingArrow();
            strafe.OnEnter();
            FireFlurrySeekingArrow flurry = new FireFlurrySeekingArrow();
            flurry.OnEnter();
            FireFlurrySeekingArrow flurryCrit = new FireFlurrySeekingArrow { isCrit = true };
            flurryCrit.OnEnter();
            new ThrowGlaive().OnEnter();
            BlinkState blink = new BlinkState();
            blink.OnEnter();
            MiniBlinkState phaseBlink = new MiniBlinkState();
            phaseBlink.OnEnter();
            new ArrowRain().OnEnter();

            PrintArrows("Strafe", strafe);
            PrintArrows("Flurry", flurry);
            PrintArrows("Flurry crit", flurryCrit);
            Console.WriteLine($"Laser Glaive: damage {ThrowGlaive.damageCoefficient}, per bounce {ThrowGlaive.damageCoefficientPerBounce}, bounces {ThrowGlaive.maxBounceCount}, proc {ThrowGlaive.glaiveProcCoefficient}, antigravity {ThrowGlaive.antigravityStrength}, duration {ThrowGlaive.baseDuration}, {Skill("HuntressBodyGlaive")}");
            Console.WriteLine($"Blink: speed {blink.speedCoefficient}, {Skill("HuntressBodyBlink")}");
            Console.WriteLine($"Phase Blink: speed {phaseBlink.speedCoefficient}, {Skill("HuntressBodyMiniBlink")}");
            float arrowRainProc = Resources.Load<GameObject>("prefabs/projectiles/HuntressArrowRain").GetComponent<ProjectileDotZone>().overlapProcCoefficient;
            Console.WriteLine($"Arrow Rain: damage {ArrowRain.damageCoefficient}, proc {arrowRainProc}, {Skill("HuntressBodyArrowRain")}");
            Console.WriteLine($"Ballista: {Skill("AimArrowSnipe")}");
            CharacterBody body = BodyCatalog.FindBodyPrefab("HuntressBody").GetComponent<CharacterBody>();
            Console.WriteLine($"Sprint in any direction: {body.bodyFlags.HasFlag(CharacterBody.BodyFlags.SprintAnyDirection)}");
            foreach (string token in new[] { "HUNTRESS_PRIMARY_DESCRIPTION", "HUNTRESS_PRIMARY_ALT_DESCRIPTION", "HUNTRESS_SECONDARY_DESCRIPTION", "HUNTRESS_UTILITY_ALT1_DESCRIPTION", "HUNTRESS_SPECIAL_DESCRIPTION" })
            {
                Console.WriteLine($"{token}: {Language.GetString(token)}");
            }
        }

        private static void PrintArrows(string skill, FireSeekingArrow state)
        {
            Console.WriteLine($"{skill}: damage {state.orbDamageCoefficient}, proc {state.orbProcCoefficient}, arrows {state.maxArrowCount}, duration {state.baseDuration}");
        }

        private static string Skill(string skillDef)
        {
            SkillDef skill = Resources.Load<SkillDef>("skilldefs/huntressbody/" + skillDef);
            return $"cooldown {skill.baseRechargeInterval}, charges {skill.baseMaxStock}";
        }
    }
}
