// Stand-in for Boo.Lang, the Boo runtime library, which can't be had here: the two RuntimeServices
// calls that src/ makes.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, System.Type toType)
		{
			return System.Convert.ChangeType(value, toType);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}
