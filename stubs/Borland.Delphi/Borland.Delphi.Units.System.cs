// Stands in for the unit class of the Delphi for .NET runtime's System unit.
namespace Borland.Delphi.Units
{
	public class System
	{
		/// <summary>
		/// The exception being handled. It is an object, since what a handler catches need not be
		/// an Exception.
		/// </summary>
		public static object __n27183e02080b4dd4d85181a9;

		/// <summary>
		/// The class reference of the object's runtime class.
		/// </summary>
		public static __na21253d601aa31a4612b438b __nef0726f7190bd53527b35cfc(object AObject)
		{
			return __na21253d601aa31a4612b438b.ClassOf(AObject.GetType());
		}

		/// <summary>
		/// Compares two strings exactly, by character code; 0 when they are equal. A null string
		/// sorts before every other string, the empty one included.
		/// </summary>
		public static int __n5c13c701d68c16d38d30a747(string S1, string S2)
		{
			return string.CompareOrdinal(S1, S2);
		}
	}
}
