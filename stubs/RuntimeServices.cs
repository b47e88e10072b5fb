// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices), which is not served: only the
// string concatenation that SurvivalHud's lines use.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition (string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}
