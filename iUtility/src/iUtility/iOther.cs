/*
 * Gathers shared helpers. iFData holds integer index constants for fixed-size data arrays, and
 * iEnum holds the enums for image modes, tools and directions. iLine stores a straight line as ax
 * + by + c = 0 and derives points, angles, distances and intersections from the three
 * coefficients. AreaListComparer sorts ListView rows by a numeric column, and also offers static
 * comparisons that order AreaProperty objects by one field each, largest first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace iUtility
{
	public class iFData
	{
		public const int Data1 = 0;
		public const int Data2 = 1;
		public const int Data3 = 2;
		public const int Data4 = 3;
		public const int Data5 = 4;
		public const int Data6 = 5;
		public const int Data7 = 6;
		public const int Data8 = 7;
		public const int Data9 = 8;
		public const int Data10 = 9;
		/// <summary>
		/// DATAMAX is the count of Data1..Data10, so it works as an array length for those indices.
		/// </summary>
		public const int DATAMAX = 10;

		// MCR係数用定義
		public const int High = 0;
		public const int Middle = 1;
		public const int Low = 2;
		public const int Bottom = 3;
		/// <summary>
		/// HMLMax is the count of High..Bottom.
		/// </summary>
		public const int HMLMax = 4;

		/// <summary>
		/// Ycc, Rgb, Col1, R and Y are all 0, so they name the same array slot under different
		/// colour models.
		/// </summary>
		public const int Ycc = 0;
		public const int Rgb = 0;
		public const int Col1 = 0;
		public const int Col2 = 1;
		public const int Col3 = 2;
		public const int R = 0;
		public const int G = 1;
		public const int B = 2;
		public const int Y = 0;
		public const int Cr = 1;
		public const int Cb = 2;

		public const int Big = 0;
		public const int Small = 1;

	}

	public class iEnum
	{

		// イメージ画面の種類
		public enum PictColorType
		{
			/// <summary>
			/// The first ten members line up by value with ColorExecType, for example Area_GM and
			/// AreaGamma are both 6.
			/// </summary>
			All_TC,					// 全域階調
			All_GM,					// 全域　γ
			All_LV,					// 全域　Level
			All_BG,					// 全域　２値　γ
			All_BL,					// 全域　２値　Level
			Area_TC,				// 部分階調
			Area_GM,				// 部分　γ
			Area_LV,				// 部分　Level
			Area_BG,				// 部分　２値　γ
			Area_BL,				// 部分　２値　Level
			Histgram,               // ヒストグラム
			Spectrum,               // スペクトラム解析

		};

		// イメージ画面の種類
		public enum PictFamilyType
		{
			Sharp,                  // シャープ処理
			Shade,                  // ぼかし処理
			Color,					// 階調処理
			Layer,					// レイヤ
			Border,                 // override近傍の類似度(マット)
			Area,                   // 領域処理
			Form,                   // 特殊変形処理
			Replace,                // 置き換え(奥行き)

		};

		// イメージ画面の種類
		public enum PictSharpType
		{
			/// <summary>
			/// Later members count up from this explicit 0, so Sy is 8.
			/// </summary>
			SG = 0,          // ガウス
			PF,              // ピーキング
			SC,              // スケール
			SD,              // デフィニッション
			SN,              // ノイズ
			PA,              // パターン
			SF,				 // フェイス
			Unsharp,		 // アンシャープマスク(ボタンなし)
			Sy,

		};

		// イメージ画面の種類
		public enum PictFormType
		{
			WARP,
			SWARP,
			PS,
			TEX,
			LS1,
			LS2,
			RC,
			PL,
			SC,
			CS,
			SSO,
			SSI,
			ESA,
			ESM,
			EM,
			OTHER,
			E9G,
			Color,

		};

		// イメージ画面の種類
		public enum PictLayerType
		{
			NL,
			CH,
			HD,
		};

		// イメージ画面の種類
		public enum PictAreaType
		{
			G_AT,               // エリア: 円領域	: 自動
			G_MA,				// エリア：円領域	：手動
			T_AT,				// エリア: 多角形	：自動
			T_MA,				// エリア：多角形	：手動
			SP,					// エリア：スペクトラム
			QT,					// エリア：量子化
			FR,					// エリア：ｘｙずらし
			FR_G,				// エリア：ｘｙずらし　時間ズレ
			NONE,				// リスト: 種類未設定
		};

		// イメージ画面の種類
		public enum PictBorderType
		{
			SPD_OC,		// スペクトラム解析：OverColor
			SPD_MC,		// スペクトラム解析：MatColor
			SPD_GR,		// スペクトラム解析：ガウシアンレンジ
			SPD_BI,		// スペクトラム解析：二値化
			QLT_OC,		// 量子化：OverColor
			QLT_MC,		// 量子化：MatColor
			QLT_GR,		// 量子化：ガウシアンレンジ
			QLT_BI,		// 量子化：二値化
			UpReverce,
			DownReverce,
			LeftReverce,
			RightReverce,
		};

		public enum PictBinaryType
		{
			Normal	= 0,
			Binary	= 1,
			Outline	= 2,
		};

		public enum PictReplaceType
		{
			NORMAL	= 0,
			PERIPHERY,
		};

		public enum iPictLabelerType
		{
			Auto,
			Speedy,
			Quality,
		};

		// インターフェイスの形式
		public enum InterfaceType
		{
			Type1, // コントロールボタンタイプ
			Type2  // 従来のタイプ
		};

		public enum PenColor
		{
			White,
			Black,
			
		};

		public enum PenType
		{
			Squere,	// 矩形
			Circle,	// 円
			Polygon,// ポリゴン
			Lariat,	// 投げ縄
			Pen,
			/// <summary>
			/// MaxNum is 5, the number of members before it.
			/// </summary>
			MaxNum,
			
		}

		public enum SelectType
		{
			Arrow,	// 矢印
			Squere,	// 矩形
			Circle, // 円
			Polygon,// ポリゴン
			Lariat,	// 投げ縄
			Fuzzy,	// ファジー
			Magnet,	
			/// <summary>
			/// MaxNum is 7, the number of members before it.
			/// </summary>
			MaxNum,
			
		}

		public enum ColorExecType {
			AllTone,		// 全域階調
			AllGamma,		// 全域 γ
			AllLevel,		// 全域 レベル
			AllBinaryGamma,	// 全域 二値化γ
			AllBinaryLevel,	// 全域 二値化レベル
			AreaTone,		// エリア階調
			AreaGamma,		// エリア γ
			AreaLevel,		// エリア レベル
			AreaBinaryGamma,// エリア 二値化γ
			AreaBinaryLevel,// エリア 二値化レベル
		};


		public enum DataNo
		{
			Data1,
			Data2,
			Data3,
			Data4,
			Data5,
			Data6,
			Data7,
			Data8,
			Data9,
			Data10,
		};

		public enum DataType
		{
			All,
			Each,
		};

		public enum Direction
		{
			/// <summary>
			/// The single directions are bits: Top 1, Bottom 2, Left 4, Right 8. Combined members
			/// are their ORs, for example TopLeft is 0x01 | 0x04 = 0x05 and All sets all four bits.
			/// </summary>
			Nono	= 0x00,
			Top		= 0x01,
			Bottom	= 0x02,
			TopBottom = 0x03,
			Left	= 0x04,
			Right	= 0x08,
			LeftRight = 0x0C,
			TopLeft	= 0x05,
			LeftBottom = 0x06,
			TopRight = 0x09,
			RightBottom = 0x0A,
			All		= 0x0F,
		};

		public enum Color
		{
			All,
			Red,
			Green,
			Blue,
		};

		public enum ImageType
		{
			Rgb,							// RGB
			Ycc,							// YCC
			Hsl,							// HSL
			Xyz,							// XYZ
			Lab,							// Lab
			Cmyk,							// CMYK
			Gray,							// Monochrome
		};

	}

	public class iLine
	{
		/// <summary>
		/// For example, (0,0) to (3,4) gives 5.
		/// </summary>
		static public double EuclideanLength(double x1, double y1, double x2, double y2)
		{ 
			return Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
		}
		// ax + by + c = 0
		public float a, b, c;
		public iLine(float a_, float b_, float c_)
		{
			this.a = a_; this.b = b_; this.c = c_;
		}

		// 点とベクトルから直線を作成する（引数はPointF構造体）
		public static iLine makeLineByPointAndVector(PointF p0, PointF vp)
		{ 
			// ax + by + c = 0
			float a_ = vp.Y; 
			// (a, b) = (vy, -vx) is perpendicular to the direction, and c is chosen so p0 lies on
			// the line. For p0 = (1,2) and vp = (3,4) this gives 4x - 3y + 2 = 0, and 4 - 6 + 2 =
			// 0.
			float b_ = -vp.X; 
			float c_ = -a_ * p0.X - b_ * p0.Y;

			return new iLine(a_, b_, c_);
		}
		// ２点から線分を作成する
		public static iLine makeLineBy2Point(PointF p0, PointF p1)
		{
			// If the two points are equal, the vector is zero and a and b both become 0.
			PointF vp = new PointF(p1.X - p0.X, p1.Y - p0.Y);
			return makeLineByPointAndVector(p0, vp);
		}

		// x座標から線上のy座標を求める
		public float fx(float x)
		{
			// The line is solved for y. If b is 0 (a vertical line), float division gives infinity
			// or NaN rather than an exception.
			return -(this.a * x + this.c) / this.b;
		}
		// y座標から線上のx座標を求める
		public float fy(float y)
		{
			return -(this.b * y + this.c) / this.a;
		}
		// 線の角度
		public float angle()
		{
			// atan2(a, -b) is the angle of the direction vector (vx, vy) in radians, within -π..π.
			return (float)Math.Atan2((double)this.a, (double)(-this.b));
		}

		// 線方向の単位ベクトル
		public PointF vector()
		{
			// (-b, a) recovers the direction vector that was passed to makeLineByPointAndVector.
			PointF vecT = new PointF(-this.b, this.a);
			return normalize(vecT, 1.0f);
		}
		// ベクトルを与えられた長さに正規化する
		public PointF normalize(PointF point, float thickness)
		{ 
			// Scales the vector to length thickness. A zero vector gives NaN components.
			float lengthT = (float)Math.Sqrt((double)(point.X * point.X + point.Y * point.Y)); 
			float alpha = thickness / lengthT; 
			return new PointF(point.X * alpha, point.Y * alpha);
		}

		// 任意の点と線の距離
		public float distanceToPoint(Point p)
		{
			// This is the standard point-to-line distance |ax + by + c| / sqrt(a² + b²). It takes
			// an integer Point.
			return (float)Math.Abs(this.a * p.X + this.b * p.Y + this.c) / (float)Math.Sqrt((double)(this.a * this.a + this.b * this.b)); 
		}
		// 任意の点から線に下した垂線のベクトル
		public PointF vectorFromPoint(PointF p)
		{
			// The unit normal (a, b) is scaled by the signed distance, so adding the result to p
			// lands on the line. For the line y = 0 and p = (2,3) it returns (0,-3).
			PointF vec = new PointF(this.a, this.b); 
			float den = (float)Math.Sqrt((double)(vec.X * vec.X + vec.Y * vec.Y));
			return normalize(vec, -(this.a * p.X + this.b * p.Y + this.c) / den);
		}

		// 直線同士
		public PointF intersectionTo(iLine sl)
		{
			// The intersection is found by Cramer's rule. Parallel or identical lines make the
			// denominator 0 and return (-1,-1).
			float denominator = this.a * sl.b - sl.a * this.b; 
			if( denominator != 0.0f ){
				return new PointF((this.b * sl.c - this.c * sl.b) / denominator, (this.c * sl.a - sl.c * this.a) / denominator); 
			} 
			else {
				return new PointF(-1.0f, -1.0f); 
			}
		}


		/// <summary>
		/// The lowercase name does not override object.ToString, so string conversion of an iLine
		/// does not call it.
		/// </summary>
		public string toString()
		{
			return string.Format("[iLine ax+by+c=0 : a={0}, b={1}, c={2}]", this.a, this.b, this.c);
		}
	}

	/// <summary>
	/// Used as an IComparer for ListView rows, where the column and the direction are fixed when it
	/// is built.
	/// </summary>
	public class AreaListComparer : System.Collections.IComparer
	{

		private int FColumn;
		private int FSortType;

		public AreaListComparer(int column, int sortType){
			FColumn = column;
			FSortType = sortType;
		}

		public int Compare(Object a, Object b)
		{
			ListViewItem lviX = (ListViewItem)a;
			ListViewItem lviY = (ListViewItem)b;
			//ソートキーにする列と昇順・降順で比較する
			switch( this.FColumn )
			{
				case 0:		// NO
				case 1:		// LNo
					// Columns 0 and 1 report every pair as equal.
					return 0;			//lutに従い列挙されたものを表示順に直すためのもの
				default:
					
					// With FSortType 0, larger values sort first: X = 5 and Y = 3 give dY - dX =
					// -2, so the result is 1 and X goes before Y. Any other value sorts ascending.
					// Double.Parse uses the current culture and throws on non-numeric text.
					if( FSortType== 0 ){
						double dX = Double.Parse( lviX.SubItems[FColumn].Text );
						double dY = Double.Parse( lviY.SubItems[FColumn].Text );
						return (dY - dX == 0 ? 0 : dY - dX < 0 ? 1 : -1);
					} else {
						double dX = Double.Parse( lviX.SubItems[FColumn].Text );
						double dY = Double.Parse( lviY.SubItems[FColumn].Text );
						return (dX - dY == 0 ? 0 : dX - dY < 0 ? 1 : -1);
					}
			}
		}

		/// <summary>
		/// All of these static comparisons return b minus a, so Sort puts the largest values first.
		/// </summary>
		public static int ByLNo( AreaProperty a, AreaProperty b )	// # Byr
		{
			return b.FLNo - a.FLNo;
		}

		public static int ByNo( AreaProperty a, AreaProperty b )	// NO Byr
		{
			return b.FNo - a.FNo;
		}

		public static int BySVm( AreaProperty a, AreaProperty b )
		{
			// Scaling by 10000 and truncating makes values that differ by less than 0.0001 compare
			// equal, for example 0.12345 and 0.12349 both become 1234.
			return (int)(b.FSVm * 10000) - (int)(a.FSVm * 10000);
		}

		public static int BySRt( AreaProperty a, AreaProperty b )
		{
			return (int)(b.FSRt * 10000) - (int)(a.FSRt * 10000);
		}

		public static int ByXC( AreaProperty a, AreaProperty b )
		{
			return b.FXC - a.FXC;
		}

		public static int ByYC( AreaProperty a, AreaProperty b )
		{
			return b.FYC - a.FYC;
		}

		public static int ByXW( AreaProperty a, AreaProperty b )
		{
			return b.FXW - a.FXW;
		}

		public static int ByYW( AreaProperty a, AreaProperty b )
		{
			return b.FYW - a.FYW;
		}

		public static int ByPmr( AreaProperty a, AreaProperty b )
		{
			return (int)(b.FPmr * 10000) - (int)(a.FPmr * 10000);
		}

		public static int ByRnd( AreaProperty a, AreaProperty b )
		{
			return (int)(b.FRnd * 10000) - (int)(a.FRnd * 10000);
		}

	}

}
