// Stand-in for the game's Huntress utility and special states: the fields that the plug-in writes, at their
// vanilla values. OnEnter runs the state's body through the hooks on its On.* event; the game moves and rains
// arrows from these fields, and no game runs here to do so.
namespace EntityStates.Huntress
{
    public class BlinkState
    {
        public float speedCoefficient = 14f;

        public void OnEnter()
        {
            On.EntityStates.Huntress.BlinkState.Run(this, () => { });
        }
    }

    public class MiniBlinkState : BlinkState
    {
        public MiniBlinkState()
        {
            this.speedCoefficient = 15f;
        }
    }

    public class ArrowRain
    {
        public static float damageCoefficient = 2.2f;

        public void OnEnter()
        {
            On.EntityStates.Huntress.ArrowRain.Run(this, () => { });
        }
    }
}
