// Stand-in for Crypt: the maker's cipher is not part of this code and is not written; this
// stand-in returns the value as stored.
public static class Crypt {

	public static string Decrypt (string value) {
		return value;
	}
}
