/*
 * Runs the TienLen effects: a light box and an instant-win burst with its sprite. ClearParticles
 * stops and clears both particle systems, including their children, and hides the sprite.
 */
using Casino;
using UnityEngine;

namespace TienLen
{
public class TLParticleController : CasinoParticleController 
{
    [SerializeField]
    private ParticleSystem instantWinParticle;
    [SerializeField]
    private ParticleSystem lightBox;
    [SerializeField]
    private GameObject instantWinSprite;

    override public void ClearParticles()
    {
        lightBox.Clear(true);
        lightBox.Stop(true);

        instantWinParticle.Clear(true);
        instantWinParticle.Stop(true);
        
        instantWinSprite.SetActive(false);
    }

    public void PlayLightBox()
    {
        lightBox.Play();
    }

    public void PlayInstantWin()
    {
        instantWinParticle.Play();
        // The sprite is shown here and stays shown until ClearParticles hides it.
        instantWinSprite.SetActive(true);
    }
}
}
