// Stand-in for NGUI: UIWidget, the base of the drawn widgets. Nothing is drawn; it keeps the colour.
using UnityEngine;

public class UIWidget : MonoBehaviour {

	[SerializeField]
	protected Color widget_color = Color.white;

	public Color color {
		get { return widget_color; }
		set { widget_color = value; }
	}

	/// <summary>
	/// The alpha of color; setting it changes only color.a.
	/// </summary>
	public float alpha {
		get { return widget_color.a; }
		set { widget_color.a = value; }
	}
}
