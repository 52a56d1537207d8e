/*
 * Overrides particle cleanup with an empty body, so end-of-game clearing does nothing here.
 */
using UnityEngine;
using Casino;

namespace BaCay
{
    public class BCParticleController : CasinoParticleController
    {
        public override void ClearParticles() {}
    }
}
