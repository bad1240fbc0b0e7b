/*
 * Holds one static native pointer field and has an empty constructor, so instances carry no state
 * of their own.
 */
using System.Runtime.InteropServices;

namespace OS
{
	internal class PublicObject
	{
		#region Native static init class

		[StructLayout(LayoutKind.Sequential)]
		unsafe struct StaticInitC
		{
		}

		#endregion

		private static unsafe StaticInitC* m_pStaticInit;

		public PublicObject()
		{
		}
	}
}
