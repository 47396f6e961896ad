using System.Collections.Generic;
using UnityEngine;

public static class MyExtention {

	/// <summary>
	/// The T component of each direct child of parent, in order.
	/// </summary>
	public static List<T> GetChildrenWithoutGrandchildren<T>(Transform parent) {
		List<T> list = new List<T> ();
		for (int i = 0; i < parent.childCount; i++) {
			T comp = parent.GetChild (i).GetComponent<T> ();
			if (comp != null) {
				list.Add (comp);
			}
		}
		return list;
	}

	/// <summary>
	/// Keeps r, g, b and sets the alpha.
	/// </summary>
	public static void SetColor(this SpriteRenderer sprite, float alpha) {
		Color col = sprite.color;
		col.a = alpha;
		sprite.color = col;
	}
}
