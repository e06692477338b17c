/*
 * Loads a configurable distance at startup and patches BaseAI's Follow method so that every float
 * constant 3 in its IL is replaced with that distance. The setting is read only when Awake applies
 * the patch, so a changed value takes effect after a restart.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace FollowDistance
{
    [BepInPlugin(modGUID, modName, modVersion)]
    public class Plugin : BaseUnityPlugin
    {
        private const string modGUID = "seltetor.FollowDistance";
        public const string modName = "FollowDistance";
        public const string modAuthor = "seltetor";
        public const string modVersion = "1.0.1";
        public const string modLink = "https://valheim.thunderstore.io/package/seltetor/FollowDistance/";

        private static readonly Harmony _harmony = new Harmony(modGUID);

        private static ConfigEntry<float> _distance;

        public void Awake()
        {
            Config.SaveOnConfigSet = true;
            // Bind returns the value already saved in the config file if there is one, and the
            // default 9 otherwise.
            _distance = Config.Bind<float>("General", "Distance", 9f, "Players distance before your tames follows you.\nNeeds a Restart to take effect.");

            // Patching must come after the bind because the transpiler reads _distance.Value.
            _harmony.PatchAll(Assembly.GetExecutingAssembly());
        }

        [HarmonyPatch]
        public static class Patches
        {
            [HarmonyTranspiler]
            [HarmonyPatch(typeof(BaseAI), "Follow")]
            private static IEnumerable<CodeInstruction> Transpiler(IEnumerable<CodeInstruction> instructions)
            {
                foreach (var i in instructions)
                {
                    // Only exact ldc.r4 3 loads match. With the default setting, a load of 3
                    // becomes 9, and other constants such as 2.5 are left as they are.
                    if (i.Is(OpCodes.Ldc_R4, 3f))
                    {
                        i.operand = _distance.Value;
                    }
                }

                return instructions;
            }
        }
    }
}
