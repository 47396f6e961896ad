// Stand-in for UniWebView: UniWebViewEdgeInsets, the gaps between the web view and the screen edges.
public class UniWebViewEdgeInsets {

	public int top;
	public int left;
	public int bottom;
	public int right;

	public UniWebViewEdgeInsets (int top, int left, int bottom, int right) {
		this.top = top;
		this.left = left;
		this.bottom = bottom;
		this.right = right;
	}
}
