/*
 * Models a circle by its radius and center and finds where it meets a line or another circle,
 * returning null when they don't meet, one point when they touch and two when they cross. Every
 * intersection point is built by getPosByRad from an angle around this circle's center.
 */
using System;
using System.Drawing;

namespace iUtility
{
  public class iCircle
  {
    public float r;  // 半径
    public float x;  // 中心座標
    public float y;  // 中心座標

    public iCircle(float r_, float x_, float y_)
    {
      this.r = r_;
      this.x = x_;
      this.y = y_;
    }

    //! ラジアン(弧度)から円周上の座標を返す
    public PointF getPosByRad(float t)
    {
      PointF a = new PointF();
      // t is measured from the positive x axis; with the y-down screen axes of Graphics, positive
      // angles turn clockwise.
      a.X = (float)(x + r * Math.Cos(t));
      a.Y = (float)(y + r * Math.Sin(t));
      return a;
    }

    /// \brief Circle と Line の交点を求める
    /// 中心を原点とした直線の式に交点算出用の式を解いてもとめた。
    /// nullは衝突してないときに返却
    public System.Drawing.PointF[] intersectionByLine(iLine sl)
    {

      // v is the vector sl.vectorFromPoint gives for the center; its length is compared with r,
      // and in the touching case center plus v is returned as the single point.
      PointF v = sl.vectorFromPoint(new PointF(x, y));
      float dist = (float)Math.Sqrt(v.X * v.X + v.Y * v.Y);
      if (dist > r) return null;

      // 円が線に接している時（交点が１つ）
      // 円と線が交差している時（交点が２つ）
      if (dist < r)
      {
        float rad = 0.0f, rot = 0.0f;
        if (dist > 0.0f)
        {
          rad = (float)Math.Atan2(v.Y, v.X);
          // rad is the direction of v and rot the half-angle of the chord; e.g. r = 5, dist = 3
          // gives acos(0.6) ≈ 0.93 rad on each side.
          rot = (float)Math.Acos(dist / r);
        }
        else
        {
          // When the center lies on the line, v has no direction, so the angle comes from sl.b and
          // sl.a and the two points are ±90 degrees from it.
          rad = (float)Math.Atan2((double)sl.b, (double)sl.a);
          rot = (float)(Math.PI * 0.5f);
        }
        System.Drawing.PointF[] resp = new System.Drawing.PointF[2];
        resp[0] = getPosByRad(rad + rot);
        resp[1] = getPosByRad(rad - rot);

        return resp;
      }

      v.X += x;
      v.Y += y;

      PointF[] res = new PointF[1];
      res[0] = v;

      return res;
    }


    //-------------------------------------------------------------
    /// \brief Circle と Circle の交点を求める
    public PointF[] intersectionByCircle(iCircle c)
    {
      PointF v = new PointF(c.x - x, c.y - y);
      float dist = (float)Math.Sqrt(v.X * v.X + v.Y * v.Y);
      PointF[] res = null;

      // Concentric circles, circles too far apart and one circle inside the other give null.
      if (dist == 0.0f || dist > r + c.r || dist < Math.Abs(r - c.r)) return res;

      if (dist < r + c.r)
      {
        // a is the distance from this center to the chord along the line of centers; e.g. r = c.r
        // = 5, dist = 6 gives a = 0.5*(36+25-25)/6 = 3, and acos(3/5) ≈ 0.93 rad.
        float a = (float)(0.5 * (dist * dist + r * r - c.r * c.r) / dist);
        float angleToA = (float)(Math.Acos(a / r));

        float angleAB = (float)(Math.Atan2(v.Y, v.X));

        res = new PointF[2];
        res[0] = getPosByRad(angleAB + angleToA);
        res[1] = getPosByRad(angleAB - angleToA);

        return res;
      }

      // External tangency: the single point lies r along the direction toward c's center.
      v = normalize(v, r);
      v.X += x;
      v.Y += y;

      res = new PointF[1];
      res[0] = v;

      return res;
    }


    /// \brief Pointを正規化しその後、長さを調整する
    public PointF normalize(PointF point, float thickness)
    {
      float dist = (float)(Math.Sqrt(point.X * point.X + point.Y * point.Y));
      // Scales the vector to length thickness; e.g. (3, 4) with thickness 10 becomes (6, 8).
      float temp = thickness / dist;
      return new PointF(point.X * temp, point.Y * temp);
    }


    /// \brief 描く
    public void draw(Graphics g)
    {
      // Draws the ellipse in the square from (x - r, y - r) with side 2r.
      g.DrawEllipse(Pens.Red, x - r, y - r, r * 2, r * 2);
    }

    public string toString()
    {
      return String.Format("[iCircle r={0}, x={1}, y={2}]", r, x, y);
    }
  }
}
