// Stand-in for the detours behind the generated On.* hook assembly: a hooked method runs its body through every
// hook added to its event, the newest outermost, and a hook that calls orig reaches the next hook and at last
// the body.
using System;

namespace On
{
    internal static class Detours
    {
        internal static void Run<THook, TSelf>(THook hooks, Action<THook, Action<TSelf>, TSelf> call, TSelf self, Action body) where THook : Delegate
        {
            Action<TSelf> orig = _ => body();
            foreach (THook hook in hooks?.GetInvocationList() ?? new Delegate[0])
            {
                Action<TSelf> next = orig;
                orig = s => call(hook, next, s);
            }
            orig(self);
        }
    }

    // The hooks of a state's OnEnter, which each hooked state's class in On.* takes as its own.
    public abstract class OnEnterHooks<TSelf>
    {
        public delegate void orig_OnEnter(TSelf self);

        public delegate void hook_OnEnter(orig_OnEnter orig, TSelf self);

        public static event hook_OnEnter OnEnter;

        internal static void Run(TSelf self, Action body)
        {
            Detours.Run(OnEnter, (hook, orig, s) => hook(orig.Invoke, s), self, body);
        }
    }
}
