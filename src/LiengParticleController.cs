using Casino;
using UnityEngine;

/// <summary>
/// Plays and clears the instant-win effect. The particle system and sprite start and show together,
/// and they clear, stop and hide together.
/// </summary>
public class LiengParticleController : CasinoParticleController 
{
	[SerializeField]
	private ParticleSystem instantWinParticle;
	[SerializeField]
	private GameObject instantWinSprite;

	public override void ClearParticles()
	{
		instantWinParticle.Clear();
		instantWinParticle.Stop();
		instantWinSprite.SetActive(false);
	}

	public void PlayInstantWin()
	{
		instantWinParticle.Play();
		instantWinSprite.SetActive(true);
	}
}
