// Stand-in for UnityScript's runtime helpers, which Unity ships beside the engine.
namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(System.Array a) => a.Length;
	}
}
