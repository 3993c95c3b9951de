/*
 * Curve-box channel numbers: 0 is all channels, 1 to 4 are single channels, and COUNT is five.
 */
namespace mibeVio {
	/// <summary>
	/// カーブボックスのチャンネル番号(0 は全体)
	/// </summary>
	public static class Grid {
		public const int ALL0 = 0;
		public const int R1 = 1;
		public const int G2 = 2;
		public const int B3 = 3;
		public const int A4 = 4;
		public const int COUNT = 5;
	}
}
