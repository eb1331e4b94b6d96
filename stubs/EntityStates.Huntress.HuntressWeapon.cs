// Stand-in for the game's Huntress weapon states: the fields that the plug-in writes, at their vanilla values.
// OnEnter runs the state's body through the hooks on its On.* event; the game fires from these fields, and no
// game runs here to do so.
namespace EntityStates.Huntress.HuntressWeapon
{
    public class FireSeekingArrow
    {
        public float orbDamageCoefficient = 1.5f;

        public float orbProcCoefficient = 1f;

        public int maxArrowCount = 1;

        public float baseDuration = 0.5f;

        public bool isCrit;

        public virtual void OnEnter()
        {
            On.EntityStates.Huntress.HuntressWeapon.FireSeekingArrow.Run(this, () => { });
        }
    }

    public class FireFlurrySeekingArrow : FireSeekingArrow
    {
        public static int critMaxArrowCount = 6;

        public FireFlurrySeekingArrow()
        {
            this.orbDamageCoefficient = 1f;
            this.orbProcCoefficient = 0.7f;
            this.maxArrowCount = 3;
            this.baseDuration = 1.3f;
        }

        public override void OnEnter()
        {
            On.EntityStates.Huntress.HuntressWeapon.FireFlurrySeekingArrow.Run(this, () =>
            {
                base.OnEnter();
                if (this.isCrit)
                {
                    this.maxArrowCount = critMaxArrowCount;
                }
            });
        }
    }

    public class ThrowGlaive
    {
        public static float damageCoefficient = 2.5f;

        public static float damageCoefficientPerBounce = 1.1f;

        public static int maxBounceCount = 6;

        public static float glaiveProcCoefficient = 0.8f;

        public static float antigravityStrength = 30f;

        public static float baseDuration = 1.1f;

        public void OnEnter()
        {
            On.EntityStates.Huntress.HuntressWeapon.ThrowGlaive.Run(this, () => { });
        }
    }
}
