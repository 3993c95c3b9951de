/*
 * Holds two interpolators through sample points. The first is a natural cubic spline that solves
 * for the second derivatives once in its constructor and then evaluates any t in value. The second
 * is a Lagrange polynomial that is worked out in full on each call.
 */
using System;

namespace mibeVio {
	/// <summary>
	/// 3次スプライン補間(自然スプライン: 両端の2次微分は0)
	/// </summary>
	public class Spline3 {
		private int m_n;
		private double[] m_x;
		private double[] m_y;
		/// <summary>各点での2次微分</summary>
		private double[] m_z;

		/// <param name="n">点の数</param>
		/// <param name="x">x 座標(昇順)</param>
		/// <param name="y">y 座標</param>
		public Spline3(int n, double[] x, double[] y) {
			m_n = n;
			m_x = x;
			m_y = y;
			m_z = new double[n];
			// With fewer than three points all second derivatives stay zero. value then draws a
			// straight line between two points, or returns a constant for a single point.
			if (n < 3) return;

			// 三重対角の連立方程式を前進消去と後退代入で解く
			double[] h = new double[n - 1];
			for (int i = 0; i < n - 1; i++) h[i] = x[i + 1] - x[i];
			double[] diag = new double[n];
			double[] rhs = new double[n];
			for (int i = 1; i < n - 1; i++) {
				diag[i] = 2 * (h[i - 1] + h[i]);
				rhs[i] = 6 * ((y[i + 1] - y[i]) / h[i] - (y[i] - y[i - 1]) / h[i - 1]);
			}
			// Forward elimination removes each row's sub-diagonal term using the row above it.
			// Both end z values are zero, so rows 1 to n-2 make up the whole system.
			for (int i = 2; i < n - 1; i++) {
				double w = h[i - 1] / diag[i - 1];
				diag[i] -= w * h[i - 1];
				rhs[i] -= w * rhs[i - 1];
			}
			for (int i = n - 2; i >= 1; i--) {
				m_z[i] = (rhs[i] - h[i] * m_z[i + 1]) / diag[i];
			}
		}

		/// <summary>
		/// t での値
		/// </summary>
		public double value(double t) {
			if (m_n == 1) return m_y[0];
			// The search stops at the last interval, so a t beyond either end is extrapolated with
			// that end's cubic.
			int i = 0;
			while (i < m_n - 2 && t > m_x[i + 1]) i++;
			double h = m_x[i + 1] - m_x[i];
			double a = (m_x[i + 1] - t) / h;
			double b = (t - m_x[i]) / h;
			return a * m_y[i] + b * m_y[i + 1]
				+ ((a * a * a - a) * m_z[i] + (b * b * b - b) * m_z[i + 1]) * h * h / 6;
		}
	}

	/// <summary>
	/// ラグランジュ補間
	/// </summary>
	public static class Laglange {
		/// <summary>
		/// x[0..n], y[0..n] の n+1 点を通る多項式の t での値
		/// </summary>
		public static double Clac(int n, double[] x, double[] y, double t) {
			double sum = 0;
			for (int i = 0; i <= n; i++) {
				double term = y[i];
				for (int j = 0; j <= n; j++) {
					if (j != i) term *= (t - x[j]) / (x[i] - x[j]);
				}
				sum += term;
			}
			return sum;
		}
	}
}
