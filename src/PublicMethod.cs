using System.Text;

public static class PublicMethod {

	/// <summary>
	/// Joins the values in order; a null appends nothing.
	/// </summary>
	public static string StringBuild (params object[] values) {
		StringBuilder sb = new StringBuilder ();
		for (int i = 0; i < values.Length; i++) {
			sb.Append (values [i]);
		}
		return sb.ToString ();
	}
}
