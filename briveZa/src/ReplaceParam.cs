namespace briveZa
{
	/// <summary>
	/// Replace の計算条件(iPictExecReplaceTool で入力し、Replace.Compute に渡す)
	/// </summary>
	public struct ReplaceParam
	{
		// 比べる近傍画素の数
		public int m_neighbours;
		// 1画素あたりに試す候補の数
		public int m_trys;
		// 繰り返し回数
		public int m_iteration;
		// 選択範囲の外の画素を近傍として使うか
		public bool m_UseBorder;
	}
}
