/*
 * Lieng command tag type that adds nothing to the shared common tags.
 */
using UnityEngine;

public class LiengCommonCmdTags : CommonCmdTags {
}
