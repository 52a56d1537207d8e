/*
 * Lieng storage-key type that adds nothing to the shared StoreKey members.
 */
using UnityEngine;

namespace Lieng {
	public class LiengStoreKey : StoreKey {}
}
