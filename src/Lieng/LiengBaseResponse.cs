/*
 * Base for Lieng server responses that exposes the scene and its card, avatar, particle and chip
 * controllers cast to their Lieng types, so subclasses reach them without casting.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

using UnityEngine;
using Casino;

namespace Lieng {
	public abstract class LiengBaseResponse : CasinoBaseResponse {
		public LiengGameScene liengGameScene{
			// This cast throws if baseScene is not a LiengGameScene, and every controller property
			// goes through it.
			get{ return (LiengGameScene)baseScene; }
		}

		public LiengCardController liengCardController{
			get{ return (LiengCardController)liengGameScene.CardController; }
		}

		public LiengAvatarController liengAvatarController{
			get{
				return (LiengAvatarController)liengGameScene.AvatarController;
			}
		}

		public LiengParticleController liengParticleController{
			get{
				return (LiengParticleController)liengGameScene.ParticleController;
			}
		}

		public LiengChipController liengChipController{
			get{
				return (LiengChipController)liengGameScene.ChipController;
			}
		}
	}
}
