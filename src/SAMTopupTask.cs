/*
 * Empty subclass of TopupTask that adds no members and only inherits.
 */
using UnityEngine;
public class SAMTopupTask : TopupTask {
	
}
