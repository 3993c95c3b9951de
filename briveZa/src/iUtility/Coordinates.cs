using System;
using System.Collections;

namespace iUtility
{
	//! 座標取扱クラス
	public class Coordinates :IComparer
	{
		/// <summary>
		/// x*x + y*y must fit in Int32 for the comparisons and hash to hold; (40000, 40000) already
		/// exceeds it.
		/// </summary>
		public Int32 x;
		public Int32 y;

		/// <summary>コンストラクタ</summary>
		/// <param name="_x">X座標</param>
		/// <param name="_y">Y座標</param>
		public Coordinates( Int32 _x, Int32 _y ) { x = _x; y = _y; }
		/// <summary>
		/// Maps true to -1 and false to 1.
		/// </summary>
		private Int32 to_sort_result( Boolean value ) { return ( value == false ? 1 : -1 ); }
		/// <summary>比較(一致)</summary>
		/// <param name="cood">比較するCoordinates</param>
		/// <returns>一致しているならtrue/しないならfalse</returns>
		public Boolean Match( Coordinates cood ) { return ( cood.x == x && cood.y == y ); }

		/// <summary>ソートの比較に使用する</summary>
		/// <param name="x">比較対象のオブジェクト</param>
		/// <param name="y">比較対象のオブジェクト</param>
		/// <returns>両方nullまたは等距離なら0 / xが小さければ-1 / それ以外は1</returns>
		public Int32 Compare( Object x, Object y )
		{
			if( x == null && y == null ) return 0;
			// A null argument sorts before any point.
			if( x == null ) return -1;
			if( y == null ) return 1;
			// An argument that is not a Coordinates throws InvalidCastException.
			Coordinates X = (Coordinates)x;
			Coordinates Y = (Coordinates)y;
			// Points are ranked by squared distance from the origin, so (3,4) and (5,0) both give
			// 25. Equal distances return 0.
			return ( ( X < Y ) ? -1 : ( ( X > Y ) ? 1 : 0 ) );
		}

		/// <summary>比較演算子</summary>
		/// <param name="other1">比較対象の左辺オブジェクト</param>
		/// <param name="other2">比較対象の右辺オブジェクト</param>
		/// <returns>右辺が左辺より大きいければ true / それ以外はfalse</returns>
		public static Boolean operator <( Coordinates other1, Coordinates other2 )
			{ return ( other1.y * other1.y + other1.x * other1.x ) < ( other2.y * other2.y + other2.x * other2.x ); }

		/// <summary>比較演算子</summary>
		/// <param name="other1">比較対象の左辺オブジェクト</param>
		/// <param name="other2">比較対象の右辺オブジェクト</param>
		/// <returns>右辺が左辺以上ならtrue/小さければfalse</returns>
		public static Boolean operator <=( Coordinates other1, Coordinates other2 )
			{ return ( other1.y * other1.y + other1.x * other1.x ) <= ( other2.y * other2.y + other2.x * other2.x ); }

		/// <summary>比較演算子</summary>
		/// <param name="other1">比較対象の左辺オブジェクト</param>
		/// <param name="other2">比較対象の右辺オブジェクト</param>
		/// <returns>右辺が左辺よりちいさければ true / それ以外はfalse</returns>
		public static Boolean operator >( Coordinates other1, Coordinates other2 )
			{ return ( other1.y * other1.y + other1.x * other1.x ) > ( other2.y * other2.y + other2.x * other2.x ); }

		/// <summary>比較演算子</summary>
		/// <param name="other1">比較対象の左辺オブジェクト</param>
		/// <param name="other2">比較対象の右辺オブジェクト</param>
		/// <returns>右辺が左辺以下ならtrue/大きければfalse</returns>
		public static Boolean operator >=( Coordinates other1, Coordinates other2 )
			{ return ( other1.y * other1.y + other1.x * other1.x ) >= ( other2.y * other2.y + other2.x * other2.x ); }

		/// <summary>比較演算子</summary>
		/// <param name="other1">比較対象の左辺オブジェクト</param>
		/// <param name="other2">比較対象の右辺オブジェクト</param>
		/// <returns>右辺が左辺にひとしいければ true / 異なればfalse</returns>
		public static Boolean operator ==( Coordinates other1, Coordinates other2 )
		{
			if( ReferenceEquals( other1, other2 ) ) return true;
			if( ReferenceEquals( other1, null ) || ReferenceEquals( other2, null ) ) return false;
			return ( other1.y * other1.y + other1.x * other1.x ) == ( other2.y * other2.y + other2.x * other2.x );
		}

		/// <summary>比較演算子</summary>
		/// <param name="other1">比較対象の左辺オブジェクト</param>
		/// <param name="other2">比較対象の右辺オブジェクト</param>
		/// <returns>右辺が左辺にひとしいければ false / 異なればtrue</returns>
		public static Boolean operator !=( Coordinates other1, Coordinates other2 )
			{ return !( other1 == other2 ); }

		/// <summary>比較</summary>
		/// <param name="obj">比較対象</param>
		/// <returns>同じ内容なら true / それ以外はfalse </returns>
		public override Boolean Equals( Object obj )
		{
			// The runtime types must match exactly, so an instance of a derived class never equals
			// a Coordinates.
			if( obj == null || GetType() != obj.GetType() ) return false;
			Coordinates data = (Coordinates)obj;
			// Equality here means equal squared distance, not equal coordinates: (3,4) equals
			// (0,5), while Match tells them apart.
			return y * y + x * x == data.y * data.y + data.x * data.x;
		}

		/// <summary>ハッシュ値</summary>
		/// <returns>hash値</returns>
		public override int GetHashCode()
			{ return y * y + x * x; }

		/// <summary>
		/// Both operators return a new point and leave the operands unchanged.
		/// </summary>
		public static Coordinates operator +( Coordinates a, Coordinates b )
			{ return new Coordinates( a.x + b.x, a.y + b.y ); }

		public static Coordinates operator -( Coordinates a, Coordinates b )
			{ return new Coordinates( a.x - b.x, a.y - b.y ); }


	}//class
}//namespace
