/*
 * Small vector helpers for PointF: a dot product, the 2D cross product, and a test, built on both,
 * for whether three points lie on one line with c between a and b.
 */
using System;
using System.Drawing;

namespace iUtility
{
	/// <summary>
	/// 数学計算ライブラリ
	/// 
	/// 作成日 09/05/05 Ver. 1.0.0.0
	/// </summary>
	/// <remarks>
	/// 数学的計算ライブラリ、座標計算等を集めている
	/// dot計算やcross計算を行う
	/// </remarks>
	static public class iMath
	{

        #region member fields





        /// <summary>
        /// Tolerance for treating a cross or dot product as zero; float rounding rarely yields
        /// exactly 0.
        /// </summary>
        const double EPS = (1e-10);
        #endregion member fields

        public static double dot(PointF a, PointF b)
		{
			return a.X*b.X + a.Y*b.Y;
		}

		/// <summary>
		/// ベクトルの外積
		/// </summary>
		public static double cross(PointF a, PointF b)
		{
			return a.X*b.Y - a.Y*b.X;
		}

        /// <summary>
        /// 平行な座標があるかどうかを調べる
        /// </summary>
        public static bool IsParallel(PointF a, PointF b, PointF c)
        {
            PointF ab = new PointF(b.X - a.X, b.Y - a.Y);
            PointF ac = new PointF(c.X - a.X, c.Y - a.Y);

            PointF ba = new PointF(a.X - b.X, a.Y - b.Y);
            PointF bc = new PointF(c.X - b.X, c.Y - b.Y);

            double cr = iMath.cross(ab, ac);

            // A zero cross product means the three points are collinear; both dots being
            // non-negative puts c between a and b, ends included. Example: a=(0,0), b=(2,0),
            // c=(1,0) gives dots 2 and 2, so true; c=(3,0) gives dot(ba,bc)=-2, so false.
            if (Math.Abs(cr - 0) < EPS && iMath.dot(ab, ac) > -EPS && iMath.dot(ba, bc) > -EPS)
                return true;

            return false;
        }
    }
}
