/*
 * Base for the card game's animations: each property casts the shared baseResponse to
 * SAMBaseResponse and returns the scene, particle, card, avatar or chip controller it carries. A
 * subclass must set baseResponse to such a response before Run uses them.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using static Context;
using Casino;

namespace Sam
{
	public abstract class SAMBaseAnimation : CasinoBaseAnimation
	{
		protected SAMBaseAnimation ()
		{
		}

		public SAMGameScene samGameScene {
			get{ return (baseResponse as SAMBaseResponse).samGameScene; }
		}

		public SAMParticleController samParticleController {
			get{ return (baseResponse as SAMBaseResponse).samParticleController; }
		}

		public SAMCardController samCardController {
			get{ return (baseResponse as SAMBaseResponse).samCardController; }
		}

		public SAMAvatarController samAvatarController {
			get {
				return (baseResponse as SAMBaseResponse).samAvatarController;
			}
		}

		public SAMChipController samChipController {
			get{ return (baseResponse  as SAMBaseResponse).samChipController; }
		}
	}
}
