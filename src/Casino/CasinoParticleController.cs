/*
 * Base for the per-game particle controllers; subclasses implement only ClearParticles.
 */
using UnityEngine;

namespace Casino
{
    public abstract class CasinoParticleController : MonoBehaviour {
        public abstract void ClearParticles();
    }
}
