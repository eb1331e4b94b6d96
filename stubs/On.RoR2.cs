// Stand-in for the generated On.* hook of the game's body catalog (stubs/On.cs runs it).
using System;

namespace On.RoR2
{
    public static class BodyCatalog
    {
        public delegate void orig_Init();

        public delegate void hook_Init(orig_Init orig);

        public static event hook_Init Init;

        internal static void Run(Action body)
        {
            Detours.Run<hook_Init, object>(Init, (hook, orig, _) => hook(() => orig(null)), null, body);
        }
    }
}
