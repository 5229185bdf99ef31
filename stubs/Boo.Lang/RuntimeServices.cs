// Stand-in for Boo.Lang's RuntimeServices, which the registry does not serve: the string
// concatenation that the HUD lines call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(object left, object right)
		{
			return string.Concat(left, right);
		}
	}
}
