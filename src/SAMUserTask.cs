/*
 * Empty subclass of UserTask that adds no members and only inherits.
 */
using UnityEngine;
public class SAMUserTask : UserTask {
	
}
