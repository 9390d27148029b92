// Stand-in of Unity's script runtime helpers (Boo.Lang.Runtime, UnityScript.Lang), as the scripts use them.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		//UnityScript's "+": joins the two values as text
		public static string op_Addition(object lhs, object rhs) { return UnityEngine.Engine.show(lhs) + UnityEngine.Engine.show(rhs); }
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		//the leading integer of the text, or 0
		public static int parseInt(string value)
		{
			string digits = System.Text.RegularExpressions.Regex.Match(value.Trim(), @"^[-+]?\d+").Value;
			return digits.Length > 0 ? int.Parse(digits) : 0;
		}
	}
}
