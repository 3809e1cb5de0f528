// Stand-in for the VB runtime's ObjectType, which Mono lacks here: only the members the site calls.
using System;
namespace Microsoft.VisualBasic.CompilerServices
{
	/// <summary>
	/// Always adds and subtracts as double, unlike VB, which keeps integer types.
	/// </summary>
	public sealed class ObjectType
	{
		// Nothing counts as 0.
		public static object AddObj(object o1, object o2) {
			return Convert.ToDouble(o1) + Convert.ToDouble(o2);
		}

		public static object SubObj(object o1, object o2) {
			return Convert.ToDouble(o1) - Convert.ToDouble(o2);
		}

		// Nothing counts as "".
		public static object StrCatObj(object o1, object o2) {
			return String.Concat(o1, o2);
		}
	}
}
