/*
 * Once the referenced widget has a draw call, every material on this object and its children gets
 * that draw call's render queue plus subDepth, so they draw just after the widget. This happens
 * once.
 */
using UnityEngine;

public class UISortBehavior : MonoBehaviour
{
	public UIWidget widgetBehindMe;
	public int subDepth = 1;
	bool isDone = false;
	[System.NonSerialized]
	private Renderer m_renderer;
	void Awake ()
	{
		m_renderer = GetComponent<Renderer>();
	}
	void LateUpdate()
	{
		if(widgetBehindMe != null && widgetBehindMe.drawCall != null && !isDone) {
				// Example: a draw call queue of 3000 with subDepth 1 gives 3001.
				int newQueue = widgetBehindMe.drawCall.renderQueue + subDepth;
		
				isDone = true;
				Renderer[] renders = this.GetComponentsInChildren<Renderer>();
				foreach(Renderer render in renders) {
						foreach (var material in render.materials)
						{
								material.renderQueue = newQueue;
						}
				}
		}
	}
}
