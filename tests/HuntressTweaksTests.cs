using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Hunterness.Tests
{
    // The hooks and the game's statics last as long as the process, so each start of the example runs in a
    // process of its own, in a fresh folder that stands for the game's.
    public class HuntressTweaksTests
    {
        private static string NewGameFolder(string settings = null)
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            if (settings != null)
            {
                Directory.CreateDirectory(Path.Combine(folder, "BepInEx", "config"));
                File.WriteAllText(SettingsFile(folder), settings);
            }
            return folder;
        }

        private static string SettingsFile(string folder)
        {
            return Path.Combine(folder, "BepInEx", "config", HuntressTweaks.PluginGUID + ".cfg");
        }

        private static string Start(string folder)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "example.dll"))
            {
                WorkingDirectory = folder,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        [Fact]
        public void SettingsFileIsWrittenAndReadBack()
        {
            string folder = NewGameFolder();
            Start(folder);
            string settings = File.ReadAllText(SettingsFile(folder));
            Assert.Equal(28, settings.Split('\n').Count(line => line.Contains(" = ")));
            Assert.Contains("[: M2 Changes :]\n# Vanilla is false\nEnable M2 Changes? = True\n", settings);
            Assert.Contains("[:: M1 Changes ::]\n# Decimal. Vanilla is 1.5\nStrafe Damage Coefficient = 2.2\n", settings);
            Assert.Contains("[:: Passive-ish Changes ::]\n# Vanilla is false\nEnable 360 Degree Sprint? = False\n", settings);

            File.WriteAllText(SettingsFile(folder), settings.Replace("Strafe Damage Coefficient = 2.2", "Strafe Damage Coefficient = 3").Replace("Glaive Cooldown = 6", "Glaive Cooldown = soon"));
            string output = Start(folder);
            Assert.Contains("Strafe: damage 3,", output);
            Assert.Contains("for <style=cIsDamage>300% damage</style>.", output);
            Assert.Contains("duration 0.8, cooldown 6,", output);
        }

        [Fact]
        public void PrimariesRunWithTheirSettings()
        {
            string output = Start(NewGameFolder());
            Assert.Contains("Strafe: damage 2.2, proc 1, arrows 1, duration 0.5\n", output);
            Assert.Contains("Flurry: damage 1.4, proc 1, arrows 2, duration 1\n", output);
            Assert.Contains("Flurry crit: damage 1.4, proc 1, arrows 4, duration 1\n", output);
            Assert.Contains("HUNTRESS_PRIMARY_DESCRIPTION: <style=cIsUtility>Agile</style>. Quickly fire a seeking arrow for <style=cIsDamage>220% damage</style>.\n", output);
            Assert.Contains("HUNTRESS_PRIMARY_ALT_DESCRIPTION: <style=cIsUtility>Agile</style>. Draw back a volley of <style=cIsDamage>2</style> seeking arrows for <style=cIsDamage>2x140% damage</style>. Critical Strikes fire <style=cIsDamage>4</style> arrows.\n", output);
        }

        [Fact]
        public void GlaiveRunsWithItsSettings()
        {
            string output = Start(NewGameFolder());
            Assert.Contains("Laser Glaive: damage 3.5, per bounce 1.025, bounces 6, proc 1, antigravity 82.5, duration 0.8, cooldown 6, charges 1\n", output);
            Assert.Contains("HUNTRESS_SECONDARY_DESCRIPTION: Throw a seeking glaive that bounces up to <style=cIsDamage>6</style> times for <style=cIsDamage>350% damage</style>. Damage increases by <style=cIsDamage>2.5%</style> per bounce.\n", output);
        }

        [Fact]
        public void BlinksRunWithTheirSettings()
        {
            string output = Start(NewGameFolder());
            Assert.Contains("Blink: speed 17, cooldown 5, charges 1\n", output);
            Assert.Contains("Phase Blink: speed 18, cooldown 2.25, charges 2\n", output);
            Assert.Contains("Can store up to <style=cIsUtility>2</style> charges.\n", output);
        }

        [Fact]
        public void SpecialsRunWithTheirSettings()
        {
            string output = Start(NewGameFolder());
            Assert.Contains("Arrow Rain: damage 2.8, proc 0.6, cooldown 9, charges 1\n", output);
            Assert.Contains("Ballista: cooldown 10, charges 1\n", output);
            Assert.Contains("dealing <style=cIsDamage>420% damage per second</style>.\n", output);
        }

        [Fact]
        public void SprintInAnyDirectionOnlyWhenEnabled()
        {
            Assert.Contains("Sprint in any direction: False\n", Start(NewGameFolder()));
            string output = Start(NewGameFolder("[:: Passive-ish Changes ::]\nEnable 360 Degree Sprint? = true\n"));
            Assert.Contains("Sprint in any direction: True\n", output);
        }

        [Fact]
        public void DisabledChangesLeaveTheVanillaSkills()
        {
            string output = Start(NewGameFolder("[: M1 Changes :]\nEnable M1 Changes? = false\n[: M2 Changes :]\nEnable M2 Changes? = false\n[: Utility Changes :]\nEnable Utility Changes? = false\n[: Special Changes :]\nEnable Special Changes? = false\n"));
            Assert.Equal("""
                Strafe: damage 1.5, proc 1, arrows 1, duration 0.5
                Flurry: damage 1, proc 0.7, arrows 3, duration 1.3
                Flurry crit: damage 1, proc 0.7, arrows 6, duration 1.3
                Laser Glaive: damage 2.5, per bounce 1.1, bounces 6, proc 0.8, antigravity 30, duration 1.1, cooldown 7, charges 1
                Blink: speed 14, cooldown 7, charges 1
                Phase Blink: speed 15, cooldown 2, charges 3
                Arrow Rain: damage 2.2, proc 0.2, cooldown 12, charges 1
                Ballista: cooldown 12, charges 1
                Sprint in any direction: False
                HUNTRESS_PRIMARY_DESCRIPTION: HUNTRESS_PRIMARY_DESCRIPTION
                HUNTRESS_PRIMARY_ALT_DESCRIPTION: HUNTRESS_PRIMARY_ALT_DESCRIPTION
                HUNTRESS_SECONDARY_DESCRIPTION: HUNTRESS_SECONDARY_DESCRIPTION
                HUNTRESS_UTILITY_ALT1_DESCRIPTION: HUNTRESS_UTILITY_ALT1_DESCRIPTION
                HUNTRESS_SPECIAL_DESCRIPTION: HUNTRESS_SPECIAL_DESCRIPTION

                """, output);
        }
    }
}
