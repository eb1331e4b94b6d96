// Stand-in for the generated On.* hooks of the game's Huntress weapon states (stubs/On.cs runs them).
namespace On.EntityStates.Huntress.HuntressWeapon
{
    public abstract class FireSeekingArrow : OnEnterHooks<global::EntityStates.Huntress.HuntressWeapon.FireSeekingArrow>
    {
    }

    public abstract class FireFlurrySeekingArrow : OnEnterHooks<global::EntityStates.Huntress.HuntressWeapon.FireFlurrySeekingArrow>
    {
    }

    public abstract class ThrowGlaive : OnEnterHooks<global::EntityStates.Huntress.HuntressWeapon.ThrowGlaive>
    {
    }
}
