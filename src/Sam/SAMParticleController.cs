/*
 * Holds two particle effects and a sprite. It can start the light box, start the instant-win
 * effect with its sprite, or clear and stop all three.
 */
using UnityEngine;
using Casino;

namespace Sam {
    public class SAMParticleController : CasinoParticleController {

        [SerializeField] private ParticleSystem instantWinParticle;


        [SerializeField] private ParticleSystem lightBox;

        [SerializeField] private GameObject instantWinSprite;


        /// <summary>
        /// Passes true so child particle systems are also cleared and stopped.
        /// </summary>
        public override void ClearParticles() {
            lightBox.Clear(true);
            lightBox.Stop(true);
            instantWinParticle.Clear(true);
            instantWinParticle.Stop(true);
            instantWinSprite.SetActive(false);
        }
	
        public void PlayLightBox() {
            lightBox.Play();
        }

        public void PlayInstantWin() {
            instantWinParticle.Play();
            instantWinSprite.SetActive(true);
        }
    }
}
