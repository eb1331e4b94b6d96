// Stand-in for the generated On.* hooks of the game's Huntress utility and special states (stubs/On.cs runs them).
namespace On.EntityStates.Huntress
{
    public abstract class BlinkState : OnEnterHooks<global::EntityStates.Huntress.BlinkState>
    {
    }

    public abstract class ArrowRain : OnEnterHooks<global::EntityStates.Huntress.ArrowRain>
    {
    }
}
