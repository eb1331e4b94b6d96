/*
 * Tunes the Huntress's skills through BepInEx config entries. Awake binds every entry first, then
 * rewrites the skill description tokens, then edits the shared skill assets, and last installs On
 * hooks that push the values into each entity state as it enters. Each section's changes apply
 * only when that section's Enable toggle is true. The static ConfigEntry properties are the only
 * state shared between Awake, AddTokens and the hook delegates, so they must be bound before
 * AddTokens runs or any hook fires.
 */
using System;
using BepInEx;
using BepInEx.Configuration;
using EntityStates.Huntress;
using EntityStates.Huntress.HuntressWeapon;
using R2API.Utils;
using RoR2;
using RoR2.Projectile;
using RoR2.Skills;
using UnityEngine;
using R2API;

namespace Hunterness
{
    /// <summary>
    /// BepInEx will not load this plugin unless the r2api plugin is present, and the LanguageAPI
    /// submodule is requested because AddTokens calls LanguageAPI.Add.
    /// </summary>
    [BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency), BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [R2APISubmoduleDependency("LanguageAPI")]
    public class HuntressTweaks : BaseUnityPlugin
    {
        /// <summary>
        /// BepInEx names this plugin's config file after the GUID, so changing it starts a fresh
        /// config file with default values.
        /// </summary>
        public const string PluginGUID = "VELREZO.VELREZOHuntressTweaks";

        public const string PluginAuthor = "VELREZO";

        public const string PluginName = "VELREZOHuntressTweaks";

        public const string PluginVersion = "4.0.0";

        /// <summary>
        /// The config entries are static so the hook lambdas created in Awake can read them on
        /// every state entry. In the shown code only Awake assigns them.
        /// </summary>
        public static ConfigEntry<bool> EnablePrimaryChanges
        {
            get;
            set;
        }

        public static ConfigEntry<float> StrafeDamageCoefficient
        {
            get;
            set;
        }

        public static ConfigEntry<float> StrafeFireRate
        {
            get;
            set;
        }

        public static ConfigEntry<float> FlurryDamageCoefficient
        {
            get;
            set;
        }

        public static ConfigEntry<float> FlurryFireRate
        {
            get;
            set;
        }

        public static ConfigEntry<float> FlurryProcCoefficient
        {
            get;
            set;
        }

        /// <summary>
        /// Sets Flurry's maxArrowCount, the arrow count when the shot does not crit.
        /// </summary>
        public static ConfigEntry<int> FlurryNoCritArrows
        {
            get;
            set;
        }

        public static ConfigEntry<int> FlurryCritArrows
        {
            get;
            set;
        }

        public static ConfigEntry<bool> EnableSecondaryChanges
        {
            get;
            set;
        }

        public static ConfigEntry<float> GlaiveDamageCoefficient
        {
            get;
            set;
        }

        /// <summary>
        /// A multiplier rather than a bonus: 1.025 means each bounce deals 1.025 times the previous
        /// hit's damage.
        /// </summary>
        public static ConfigEntry<float> GlaiveDamageCoefficientMultiplierPerBounce
        {
            get;
            set;
        }

        public static ConfigEntry<int> GlaiveBounceCount
        {
            get;
            set;
        }

        public static ConfigEntry<float> GlaiveCooldown
        {
            get;
            set;
        }

        public static ConfigEntry<float> GlaiveProcCoefficient
        {
            get;
            set;
        }

        public static ConfigEntry<float> GlaiveAntigravityStrength
        {
            get;
            set;
        }

        /// <summary>
        /// Used both as the glaive throw's baseDuration and as the divisor for the antigravity
        /// strength.
        /// </summary>
        public static ConfigEntry<float> GlaiveDuration
        {
            get;
            set;
        }

        public static ConfigEntry<bool> EnableUtilityChanges
        {
            get;
            set;
        }

        public static ConfigEntry<float> BlinkCooldown
        {
            get;
            set;
        }

        public static ConfigEntry<float> BlinkSpeedCoefficient
        {
            get;
            set;
        }

        public static ConfigEntry<int> PhaseBlinkMaxStock
        {
            get;
            set;
        }

        public static ConfigEntry<float> PhaseBlinkCooldown
        {
            get;
            set;
        }

        public static ConfigEntry<float> PhaseBlinkSpeedCoefficient
        {
            get;
            set;
        }

        public static ConfigEntry<bool> EnableSpecialChanges
        {
            get;
            set;
        }

        public static ConfigEntry<float> ArrowRainDamageCoefficient
        {
            get;
            set;
        }

        public static ConfigEntry<float> ArrowRainProcCoefficient
        {
            get;
            set;
        }

        public static ConfigEntry<float> ArrowRainCooldown
        {
            get;
            set;
        }

        public static ConfigEntry<float> BallistaCooldown
        {
            get;
            set;
        }

        public static ConfigEntry<bool> Enable360Sprint
        {
            get;
            set;
        }

        /// <summary>
        /// Order matters here: AddTokens and every block below read the Value of entries bound at
        /// the top, so binding must come first.
        /// </summary>
        public void Awake()
        {
            // Bind returns the value already saved in the config file when one exists, so the
            // default here applies only to a new file. The "Vanilla is" strings are only
            // description text shown to the user.
            HuntressTweaks.EnablePrimaryChanges = base.Config.Bind<bool>(": M1 Changes :", "Enable M1 Changes?", true, "Vanilla is false");
            HuntressTweaks.EnableSecondaryChanges = base.Config.Bind<bool>(": M2 Changes :", "Enable M2 Changes?", true, "Vanilla is false");
            HuntressTweaks.EnableUtilityChanges = base.Config.Bind<bool>(": Utility Changes :", "Enable Utility Changes?", true, "Vanilla is false");
            HuntressTweaks.EnableSpecialChanges = base.Config.Bind<bool>(": Special Changes :", "Enable Special Changes?", true, "Vanilla is false");
            HuntressTweaks.StrafeDamageCoefficient = base.Config.Bind<float>(":: M1 Changes ::", "Strafe Damage Coefficient", 2.2f, "Decimal. Vanilla is 1.5");
            HuntressTweaks.StrafeFireRate = base.Config.Bind<float>(":: M1 Changes ::", "Strafe Fire Rate", 0.5f, "Vanilla is 0.5");
            HuntressTweaks.FlurryDamageCoefficient = base.Config.Bind<float>(":: M1 Changes ::", "Flurry Damage Coefficient", 1.4f, "Decimal. Vanilla is 1.0");
            HuntressTweaks.FlurryFireRate = base.Config.Bind<float>(":: M1 Changes ::", "Flurry Fire Rate", 1f, "Vanilla is 1.3");
            HuntressTweaks.FlurryProcCoefficient = base.Config.Bind<float>(":: M1 Changes ::", "Flurry Proc Coefficient", 1f, "Vanilla is 0.7");
            HuntressTweaks.FlurryNoCritArrows = base.Config.Bind<int>(":: M1 Changes ::", "Flurry Non Crit Arrows", 2, "Vanilla is 3");
            HuntressTweaks.FlurryCritArrows = base.Config.Bind<int>(":: M1 Changes ::", "Flurry Crit Arrows", 4, "Vanilla is 6");
            HuntressTweaks.GlaiveDamageCoefficient = base.Config.Bind<float>(":: M2 Changes ::", "Glaive Damage Coefficient", 3.5f, "Vanilla is 2.5");
            HuntressTweaks.GlaiveDamageCoefficientMultiplierPerBounce = base.Config.Bind<float>(":: M2 Changes ::", "Glaive Damage Coefficient Multiplier per Bounce", 1.025f, "Decimal. Vanilla is 1.1");
            HuntressTweaks.GlaiveBounceCount = base.Config.Bind<int>(":: M2 Changes ::", "Glaive Max Bounce Count", 6, "Laser Glaive");
            HuntressTweaks.GlaiveCooldown = base.Config.Bind<float>(":: M2 Changes ::", "Glaive Cooldown", 6f, "Vanilla is 7");
            HuntressTweaks.GlaiveProcCoefficient = base.Config.Bind<float>(":: M2 Changes ::", "Glaive Proc Coefficient", 1f, "Vanilla is 0.8");
            HuntressTweaks.GlaiveAntigravityStrength = base.Config.Bind<float>(":: M2 Changes ::", "Glaive Antigravity Strength", 66f, "Vanilla is 30");
            HuntressTweaks.GlaiveDuration = base.Config.Bind<float>(":: M2 Changes ::", "Glaive Animation Speed", 0.8f, "Vanilla is 1.1");
            HuntressTweaks.BlinkCooldown = base.Config.Bind<float>(":: Utility Changes ::", "Blink Cooldown", 5f, "Vanilla is 7");
            HuntressTweaks.BlinkSpeedCoefficient = base.Config.Bind<float>(":: Utility Changes ::", "Blink Speed Coefficient", 17f, "Vanilla is 14");
            HuntressTweaks.PhaseBlinkMaxStock = base.Config.Bind<int>(":: Utility Changes ::", "Phase Blink Max Charges", 2, "Vanilla is 3");
            HuntressTweaks.PhaseBlinkCooldown = base.Config.Bind<float>(":: Utility Changes ::", "Phase Blink Charge Cooldown", 2.25f, "Vanilla is 2");
            HuntressTweaks.PhaseBlinkSpeedCoefficient = base.Config.Bind<float>(":: Utility Changes ::", "Phase Blink Speed Coefficient", 18f, "Vanilla is 15");
            HuntressTweaks.ArrowRainDamageCoefficient = base.Config.Bind<float>(":: Special Changes ::", "Arrow Rain Damage Coefficient", 1.4f, "Decimal. Vanilla is 1.1");
            HuntressTweaks.ArrowRainProcCoefficient = base.Config.Bind<float>(":: Special Changes ::", "Arrow Rain Proc Coefficient", 0.6f, "Vanilla is 0.2");
            HuntressTweaks.ArrowRainCooldown = base.Config.Bind<float>(":: Special Changes ::", "Arrow Rain Cooldown", 9f, "Vanilla is 12");
            HuntressTweaks.BallistaCooldown = base.Config.Bind<float>(":: Special Changes ::", "Ballista Cooldown", 10f, "Vanilla is 12");
            // Unlike the four section toggles, this one defaults to false, so the sprint change is
            // opt-in.
            HuntressTweaks.Enable360Sprint = base.Config.Bind<bool>(":: Passive-ish Changes ::", "Enable 360 Degree Sprint?", false, "Vanilla is false");
            // Tokens are built once from the values loaded at startup. Editing the config later
            // does not change the displayed text until the game is restarted.
            this.AddTokens();
            if (HuntressTweaks.EnableSecondaryChanges.Value)
            {
                // Resources.Load returns the shared SkillDef asset, so setting
                // baseRechargeInterval here changes the cooldown everywhere that asset is used for
                // the rest of the session.
                Resources.Load<SkillDef>("skilldefs/huntressbody/HuntressBodyGlaive").baseRechargeInterval = HuntressTweaks.GlaiveCooldown.Value;
            }
            if (HuntressTweaks.EnableUtilityChanges.Value)
            {
                Resources.Load<SkillDef>("skilldefs/huntressbody/HuntressBodyBlink").baseRechargeInterval = HuntressTweaks.BlinkCooldown.Value;
                Resources.Load<SkillDef>("skilldefs/huntressbody/HuntressBodyMiniBlink").baseRechargeInterval = HuntressTweaks.PhaseBlinkCooldown.Value;
                // Phase Blink gets both its per-charge cooldown and its charge cap from config. By
                // default that is 2 charges at 2.25 seconds each.
                Resources.Load<SkillDef>("skilldefs/huntressbody/HuntressBodyMiniBlink").baseMaxStock = HuntressTweaks.PhaseBlinkMaxStock.Value;
            }
            if (HuntressTweaks.EnableSpecialChanges.Value)
            {
                // Arrow Rain's proc coefficient lives on the projectile prefab's ProjectileDotZone
                // component rather than on the entity state, so it is patched on the asset.
                Resources.Load<GameObject>("prefabs/projectiles/HuntressArrowRain").GetComponent<ProjectileDotZone>().overlapProcCoefficient = HuntressTweaks.ArrowRainProcCoefficient.Value;
                Resources.Load<SkillDef>("skilldefs/huntressbody/HuntressBodyArrowRain").baseRechargeInterval = HuntressTweaks.ArrowRainCooldown.Value;
                Resources.Load<SkillDef>("skilldefs/huntressbody/AimArrowSnipe").baseRechargeInterval = HuntressTweaks.BallistaCooldown.Value;
            }
            if (HuntressTweaks.EnablePrimaryChanges.Value)
            {
                // FireFlurrySeekingArrow is a FireSeekingArrow, so this one hook covers both
                // Strafe and Flurry, and the type check picks which values to write. All fields
                // are assigned before orig(self), so the original OnEnter already sees the new
                // values.
                On.EntityStates.Huntress.HuntressWeapon.FireSeekingArrow.OnEnter += delegate(On.EntityStates.Huntress.HuntressWeapon.FireSeekingArrow.orig_OnEnter orig, EntityStates.Huntress.HuntressWeapon.FireSeekingArrow self)
                {
                    if (self is FireFlurrySeekingArrow)
                    {
                        self.orbDamageCoefficient = HuntressTweaks.FlurryDamageCoefficient.Value;
                        self.orbProcCoefficient = HuntressTweaks.FlurryProcCoefficient.Value;
                        self.maxArrowCount = HuntressTweaks.FlurryNoCritArrows.Value;
                        self.baseDuration = HuntressTweaks.FlurryFireRate.Value;
                    }
                    else
                    {
                        // Strafe only changes damage and duration. Its proc coefficient and arrow
                        // count keep the values the state already has.
                        self.orbDamageCoefficient = HuntressTweaks.StrafeDamageCoefficient.Value;
                        self.baseDuration = HuntressTweaks.StrafeFireRate.Value;
                    }
                    orig(self);
                };
                // critMaxArrowCount is static, so it is rewritten on every Flurry entry before
                // orig runs. This keeps it in step with the config instead of setting it once.
                On.EntityStates.Huntress.HuntressWeapon.FireFlurrySeekingArrow.OnEnter += delegate(On.EntityStates.Huntress.HuntressWeapon.FireFlurrySeekingArrow.orig_OnEnter orig, EntityStates.Huntress.HuntressWeapon.FireFlurrySeekingArrow self)
                {
                    EntityStates.Huntress.HuntressWeapon.FireFlurrySeekingArrow.critMaxArrowCount = HuntressTweaks.FlurryCritArrows.Value;
                    orig(self);
                };
            }
            if (HuntressTweaks.EnableSecondaryChanges.Value)
            {
                // All of these ThrowGlaive fields are static and are reassigned from config on
                // each throw, just before the original OnEnter runs.
                On.EntityStates.Huntress.HuntressWeapon.ThrowGlaive.OnEnter += delegate(On.EntityStates.Huntress.HuntressWeapon.ThrowGlaive.orig_OnEnter orig, EntityStates.Huntress.HuntressWeapon.ThrowGlaive self)
                {
                    EntityStates.Huntress.HuntressWeapon.ThrowGlaive.damageCoefficient = HuntressTweaks.GlaiveDamageCoefficient.Value;
                    EntityStates.Huntress.HuntressWeapon.ThrowGlaive.damageCoefficientPerBounce = HuntressTweaks.GlaiveDamageCoefficientMultiplierPerBounce.Value;
                    EntityStates.Huntress.HuntressWeapon.ThrowGlaive.maxBounceCount = HuntressTweaks.GlaiveBounceCount.Value;
                    EntityStates.Huntress.HuntressWeapon.ThrowGlaive.glaiveProcCoefficient = HuntressTweaks.GlaiveProcCoefficient.Value;
                    // The strength is divided by the duration. With defaults, 66 / 0.8 gives 82.5,
                    // so a shorter throw duration gives a stronger antigravity value.
                    EntityStates.Huntress.HuntressWeapon.ThrowGlaive.antigravityStrength = HuntressTweaks.GlaiveAntigravityStrength.Value / HuntressTweaks.GlaiveDuration.Value;
                    EntityStates.Huntress.HuntressWeapon.ThrowGlaive.baseDuration = HuntressTweaks.GlaiveDuration.Value;
                    orig(self);
                };
            }
            if (HuntressTweaks.EnableUtilityChanges.Value)
            {
                On.EntityStates.Huntress.BlinkState.OnEnter += delegate(On.EntityStates.Huntress.BlinkState.orig_OnEnter orig, EntityStates.Huntress.BlinkState self)
                {
                    // MiniBlinkState passes the BlinkState hook's type check, so Phase Blink and
                    // Blink share one hook. The check gives each its own speed coefficient.
                    if (self is MiniBlinkState)
                    {
                        self.speedCoefficient = HuntressTweaks.PhaseBlinkSpeedCoefficient.Value;
                    }
                    else
                    {
                        self.speedCoefficient = HuntressTweaks.BlinkSpeedCoefficient.Value;
                    }
                    orig(self);
                };
            }
            if (HuntressTweaks.EnableSpecialChanges.Value)
            {
                On.EntityStates.Huntress.ArrowRain.OnEnter += delegate(On.EntityStates.Huntress.ArrowRain.orig_OnEnter orig, EntityStates.Huntress.ArrowRain self)
                {
                    // The configured value is divided by 0.5 before being stored. The default 1.4
                    // becomes 2.8, matching the 1.4 × 300 = 420% per second that AddTokens shows.
                    EntityStates.Huntress.ArrowRain.damageCoefficient = HuntressTweaks.ArrowRainDamageCoefficient.Value / 0.5f;
                    orig(self);
                };
            }
            if (HuntressTweaks.Enable360Sprint.Value)
            {
                // orig() runs first so the body catalog is filled before EnableSprintAnyDirection
                // looks up HuntressBody by name. Calling it earlier in Awake could happen before
                // the catalog has the prefab.
                On.RoR2.BodyCatalog.Init += delegate(On.RoR2.BodyCatalog.orig_Init orig)
                {
                    orig();
                    this.EnableSprintAnyDirection();
                };
            }
        }

        /// <summary>
        /// Overrides language tokens with text built from the current config values. Each token is
        /// replaced only when its section toggle is on, so a disabled section keeps the game's own
        /// description.
        /// </summary>
        private void AddTokens()
        {
            if (HuntressTweaks.EnablePrimaryChanges.Value)
            {
                // The damage coefficient is shown as a percentage. The default 2.2 becomes "220%
                // damage".
                LanguageAPI.Add("HUNTRESS_PRIMARY_DESCRIPTION", "<style=cIsUtility>Agile</style>. Quickly fire a seeking arrow for <style=cIsDamage>" + (HuntressTweaks.StrafeDamageCoefficient.Value * 100f).ToString() + "% damage</style>.");
                // With defaults this reads: a volley of 2 arrows for 2x140% damage, and Critical
                // Strikes fire 4 arrows. The non-crit count appears twice, as the volley size and
                // as the multiplier.
                LanguageAPI.Add("HUNTRESS_PRIMARY_ALT_DESCRIPTION", string.Concat(new string[]
                {
                    "<style=cIsUtility>Agile</style>. Draw back a volley of <style=cIsDamage>",
                    HuntressTweaks.FlurryNoCritArrows.Value.ToString(),
                    "</style> seeking arrows for <style=cIsDamage>",
                    HuntressTweaks.FlurryNoCritArrows.Value.ToString(),
                    "x",
                    (HuntressTweaks.FlurryDamageCoefficient.Value * 100f).ToString(),
                    "% damage</style>. Critical Strikes fire <style=cIsDamage>",
                    HuntressTweaks.FlurryCritArrows.Value.ToString(),
                    "</style> arrows."
                }));
            }
            if (HuntressTweaks.EnableSecondaryChanges.Value)
            {
                // The text states the per-bounce increase, not the multiplier. With the default,
                // 1.025 - 1 gives 0.025.
                float damageIncreasePerBounce = HuntressTweaks.GlaiveDamageCoefficientMultiplierPerBounce.Value - 1f;
                // The increase is converted to decimal, scaled by 100 and rounded to one place.
                // The default 0.025 therefore shows as "2.5%".
                LanguageAPI.Add("HUNTRESS_SECONDARY_DESCRIPTION", string.Concat(new string[]
                {
                    "Throw a seeking glaive that bounces up to <style=cIsDamage>",
                    HuntressTweaks.GlaiveBounceCount.Value.ToString(),
                    "</style> times for <style=cIsDamage>",
                    (HuntressTweaks.GlaiveDamageCoefficient.Value * 100f).ToString(),
                    "% damage</style>. Damage increases by <style=cIsDamage>",
                    Math.Round((decimal)damageIncreasePerBounce * 100m, 1).ToString(),
                    "%</style> per bounce."
                }));
            }
            if (HuntressTweaks.EnableUtilityChanges.Value)
            {
                // Only Phase Blink's charge count gets new text. Blink's cooldown and both speed
                // changes have no token here.
                LanguageAPI.Add("HUNTRESS_UTILITY_ALT1_DESCRIPTION", "<style=cIsUtility>Agile</style>. <style=cIsUtility>Disappear</style> and <style=cIsUtility>teleport</style> a short distance. Can store up to <style=cIsUtility>" + HuntressTweaks.PhaseBlinkMaxStock.Value.ToString() + "</style> charges.");
            }
            if (HuntressTweaks.EnableSpecialChanges.Value)
            {
                // The figure is the configured coefficient times 300. The default 1.4 shows as
                // "420% damage per second", the same number the ArrowRain hook stores as 2.8.
                LanguageAPI.Add("HUNTRESS_SPECIAL_DESCRIPTION", "<style=cIsUtility>Teleport</style> into the sky. Target an area to rain arrows, <style=cIsUtility>slowing</style> all enemies and dealing <style=cIsDamage>" + (HuntressTweaks.ArrowRainDamageCoefficient.Value * 300f).ToString() + "% damage per second</style>.");
            }
        }

        /// <summary>
        /// Adds SprintAnyDirection to the HuntressBody prefab's flags with |=, keeping any flags it
        /// already has. Because the prefab itself is edited, every Huntress spawned afterward has
        /// the flag.
        /// </summary>
        private void EnableSprintAnyDirection()
        {
            BodyCatalog.FindBodyPrefab("HuntressBody").GetComponent<CharacterBody>().bodyFlags |= CharacterBody.BodyFlags.SprintAnyDirection;
        }
    }
}
