/*
 * Small static helpers: a direction bit-flag test, a generic swap through refs, and a check that a
 * string parses as a double.
 */
using System;

namespace iUtility
{
	/// <summary>
	/// 汎用データ処理
	/// </summary>
	public static class iData
	{
		/// <summary>
		/// dir が flag のビットをすべて持つか
		/// </summary>
		public static bool DirectionCheck(iEnum.Direction dir, iEnum.Direction flag)
		{
			// When flag has several bits, all of them must be set in dir, and a zero flag always
			// gives true.
			return (dir & flag) == flag;
		}

		public static void Swap<T>(ref T a, ref T b)
		{
			T temp = a;
			a = b;
			b = temp;
		}

		public static bool IsNumeric(string text)
		{
			double value;
			return double.TryParse(text, out value);
		}
	}
}
