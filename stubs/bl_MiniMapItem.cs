// Stand-in for the minimap plug-in's item component: the called member only. DestroyItem removes the
// item's icon from the minimap, at once when asked, else after a one-second fade-out.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	public GameObject icon;

	public void DestroyItem(bool immediate)
	{
		Destroy(icon, immediate ? 0f : 1f);
	}
}
