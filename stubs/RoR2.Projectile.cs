// Stand-in for the game's component of a projectile that hits what stands in its zone.
using UnityEngine;

namespace RoR2.Projectile
{
    public class ProjectileDotZone : MonoBehaviour
    {
        public float overlapProcCoefficient;
    }
}
