// Stand-in for UnityScript.Lang, the UnityScript runtime library, which can't be had here: the Array
// and the parseInt that src/ calls.
namespace UnityScript.Lang
{
	public class Array : System.Collections.Generic.List<object>
	{
		public object pop()
		{
			object last = this[Count - 1];
			RemoveAt(Count - 1);
			return last;
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value);
		}
	}
}
