/*
 * A plain holder that pairs a GameObject with a name and its cell width and height, both
 * defaulting to zero.
 */
using UnityEngine;

public class scrollviewItem
{
		public string strName;//存储物体的名字
		public GameObject go;//存储物体的gameobject（可以通过灵活添加，对物体更灵活的操控）
		public float cellHeigh;//存储物体的大小
	public float cellWidth;
		
		public scrollviewItem(GameObject _go, string _name, float _width= 0, float _heigh= 0)
		{
				go = _go;
				strName = _name;
				cellHeigh = _heigh;
	cellWidth = _width;
		}
}
