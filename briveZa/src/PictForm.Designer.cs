using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using mibeVio;
using iUtility;

namespace briveZa
{
	public partial class PictForm : iStickParentWindow
	{
        #region メソッド
        private void SizeChangeMouseMove(MouseEventArgs e)
		{
            if (FImageSelect == true)
            {
                if (FCornerDown == false)
                {
                    int x = FSizeChangePointDraw.X + FSizeChangeSize.Width;
                    int y = FSizeChangePointDraw.Y + FSizeChangeSize.Height;
                    if (x - 20 <= e.X && x > e.X &&
                        y - 20 <= e.Y && y > e.Y)
                    {
                        Cursor = Cursors.SizeNWSE;
                    }
                    else
                    {
                        Cursor = Cursors.Arrow;
                    }
                }
                //右下原点移動
                if (FCornerDown == true)
                {
                    int eX = e.X - FCornerDownPoint.X;
                    int eY = e.Y - FCornerDownPoint.Y;

                    eX = FDestImage.Width + (eX * 2);
                    eY = FDestImage.Height + (eY * 2);
                    if (eX < 1) eX = 1;
                    
                    int maxX;
                    if (ipbOutputImage.Width < 640)
                    {
                        maxX = ipbOutputImage.Width;
                    }
                    else
                    {
                        maxX = 642;
                    }
                    if (maxX - 2 < eX)
                    {
                        eX = (int)(maxX - 2);
                    }
                    if (1 > eY) eY = 1;
                                        
                    if (ipbOutputImage.Height < 640)
                    {
                        maxX = ipbOutputImage.Height;
                    }
                    else
                    {
                        maxX = 642;
                    }
                    if (maxX - 2 < eY)
                    {
                        eY = (int)(maxX - 2);
                    }

                    FSizeChangePointDraw.X = (int)ipbOutputImage.Width / 2 - eX / 2;
                    FSizeChangePointDraw.Y = (int)ipbOutputImage.Height / 2 - eY / 2;
                    FSizeChangeSize.Width = eX;
                    FSizeChangeSize.Height = eY;
                    ipbOutputImage.Refresh();
                }
            }
        }

        public void SizeChangeSizeChange(int w, int h)
        {
            FSizeChangePointDraw.X = (int)ipbOutputImage.Width / 2 - w / 2;
            FSizeChangePointDraw.Y = (int)ipbOutputImage.Height / 2 - h / 2;
            FSizeChangeSize.Width = w;
            FSizeChangeSize.Height = h;
        }
        
        public void CreateRectangular()
        {
            int x, y, w;
            double xx = 0, yy = 0;
            double rho, theta;

            // 作業用配列
            int dmSrc2 = FDestImage.Depth;
            int dmSrc = dmSrc2;
            if (dmSrc2 > 3) dmSrc = 3;
            int wSrc = FDestImage.Height * 2, wDest = wSrc;
            int hSrc = wSrc, hDest = hSrc;
            iImage srcImage2 = new iImage(FDestImage.Width, FDestImage.Height, dmSrc2);
            iImage destImage2 = new iImage(wDest, hDest, dmSrc2);

            float[,,] around = new float[2, 2, dmSrc];
            float[] color = new float[dmSrc];

            for (y = 0; y < FDestImage.Height; y++)
            {
                for (x = 0; x < FDestImage.Width; x++)
                {
                    for (w = 0; w < dmSrc2; w++)
                    {
                        srcImage2[x, FDestImage.Height - 1 - y, w] = FDestImage[x, y, w];
                    }
                }
            }

            for (y = 0; y < hDest; y++)
            {
                for (x = 0; x < wDest; x++)
                {
                    xx = x;
                    yy = y;
                    xx -= wDest / 2;
                    yy -= hDest / 2;

                    rho = Math.Sqrt(xx * xx + yy * yy);
                    if (xx == 0.0)
                    {
                        if (yy > 0.0)
                        {
                            theta = Math.PI / 2.0;
                        }
                        else
                        {
                            theta = Math.PI * 3.0f / 2.0;
                        }
                    }
                    else
                    {
                        theta = Math.Atan(yy / xx);
                    }
                    if (xx < 0.0)
                    {
                        theta = theta + Math.PI;
                    }

                    theta = theta + Math.PI / 2.0;
                    theta = theta * FDestImage.Width / (Math.PI * 2.0);

                    if (theta <= FDestImage.Width && rho <= FDestImage.Height)
                    {
                        if (rho >= FDestImage.Height - 1 || theta >= FDestImage.Width - 1)
                        {
                            rho = Math.Max(0, Math.Min(rho, FDestImage.Height - 1));
                            theta = Math.Max(0, Math.Min(theta, FDestImage.Width - 1));
                            for (w = 0; w < dmSrc; w++)
                            {
                                color[w] = srcImage2[(int)theta, (int)rho, w];
                            }
                        }
                        else if (rho >= FDestImage.Height - 2 || theta >= FDestImage.Width - 2)
                        {
                            //（隅ではない特別な場合の処理）
                            for (w = 0; w < dmSrc; w++)
                            {
                                color[w] = srcImage2[(int)theta, (int)rho, w];
                            }
                        }
                        else
                        {
                            AroundColor(srcImage2, (int)theta, (int)rho, around);
                            float tt = (float)(theta - (int)(theta));
                            float rr = (float)(rho - (int)(rho));

                            for (w = 0; w < dmSrc; w++)
                            {
                                color[w] =
                                    (1 - tt) * ((1 - rr) * around[0, 0, w] + (rr) * around[0, 1, w]) +
                                    (tt) * ((1 - rr) * around[1, 0, w] + (rr) * around[1, 1, w]);
                            }
                        }

                        for (w = 0; w < dmSrc; w++)
                        {
                            destImage2[x, y, w] = color[w];
                        }
                        if (dmSrc2 > 3)
                        {
                            destImage2[x, y, 3] = srcImage2[(int)theta, (int)rho, 3];
                        }
                    }
                }
            }
            FDestImage = destImage2.Clone();
            ipbOutputImage.Refresh();
        }

        private void AroundColor(iImage src, int x, int y, float[,,] RGB)
        {
            int setRGB = RGB.GetLength(2);
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    for (int k = 0; k < setRGB; k++)
                    {
                        RGB[i, j, k] = src[x + i, y + j, k];
                    }
                }
            }
        }

        public int minimum(double x, double y, double z)
        {
            int ret = (int)x;

            if (y < ret)
            {
                ret = (int)y;
            }
            if (z < ret)
            {
                ret = (int)z;
            }
            return ret;
        }

        public int maximum(double x, double y, double z)
        {
            int ret = (int)(x + 0.5);

            if (y > ret)
            {
                ret = (int)y;
            }
            if (z > ret)
            {
                ret = (int)z;
            }
            return ret;
        }

        public void FormImageCompute(double sigma, bool edge)
        {
            FormImageCompute(sigma, edge, ref FSrcImage, ref FDestImage);
        }

        public void FormImageCompute(double sigma, bool edge, ref iImage srcImage, ref iImage destImage)
        {
            int xx, yy;
            double offsetX, offsetY;
            double x = 0, y = 0;

			if (myInitDataPositionY == null || myInitDataPositionX == null)
			{
				return;
			}

            int width = srcImage.Width;
            int height = srcImage.Height;

            int j = srcImage.Depth;
            int sequenceNumberX = this.myInitDataPositionY.Length;
            int sequenceNumberY = this.myInitDataPositionY[0].Length;

            destImage = new iImage(sequenceNumberY, sequenceNumberX, j);

            double translationX = (sequenceNumberX - height) * 0.5;
            double translationY = (sequenceNumberY - width) * 0.5;

            for (int indexJ = 0; indexJ < sequenceNumberX; indexJ++)
            {
                for (int indexI = 0; indexI < sequenceNumberY; indexI++)
                {
                    y = indexJ - translationX - (indexJ - translationX - myInitDataPositionY[indexJ][indexI]) * sigma;
                    x = indexI - translationY - (indexI - translationY - myInitDataPositionX[indexJ][indexI]) * sigma;

                    if (y >= 0)
                    {
                        yy = (int)y;
                    }
                    else
                    {
                        yy = (int)y - 1;
                    }
                    offsetY = y - yy;
                    if (offsetY >= 1)
                    {
                        offsetY = offsetY - 1;
                        yy = yy + 1;
                    }

                    if (x >= 0)
                    {
                        xx = (int)x;
                    }
                    else
                    {
                        xx = (int)x - 1;
                    }
                    offsetX = x - xx;
                    if (offsetX >= 1)
                    {
                        offsetX = offsetX - 1;
                        xx = xx + 1;
                    }
                    int xss = xx;
                    int yss = yy;
                    if (edge == true)
                    {
                        if (yss >= height)
                        {
                            yss = height - 1;
                        }
                        else
                        {
                            if (yss < 0)
                            {
                                yss = 0;
                            }
                        }
                        if (xss >= width)
                        {
                            xss = width - 1;
                        }
                        else
                        {
                            if (xss < 0)
                            {
                                xss = 0;
                            }
                        }
                    }
                    else
                    {
                        if (yss < 0 || yss >= height)
                        {
                            continue;
                        }
                        if (xss < 0 || xss >= width)
                        {
                            continue;
                        }
                    }
                    if (yss == height - 1 || xss == width - 1)
                    {
                        for (int i2 = 0; i2 < j; i2++)
                        {
                            destImage[indexI, indexJ, i2] = srcImage[xss, yss, i2];
                        }
                    }
                    else
                    {
                        double R = srcImage[xss + 1, yss, 0] * offsetX + srcImage[xss, yss, 0] * (1 - offsetX);
                        double G = srcImage[xss + 1, yss, 1] * offsetX + srcImage[xss, yss, 1] * (1 - offsetX);
                        double B = srcImage[xss + 1, yss, 2] * offsetX + srcImage[xss, yss, 2] * (1 - offsetX);

                        double R2 = srcImage[xss + 1, yss + 1, 0] * offsetX + srcImage[xss, yss + 1, 0] * (1 - offsetX);
                        double G2 = srcImage[xss + 1, yss + 1, 1] * offsetX + srcImage[xss, yss + 1, 1] * (1 - offsetX);
                        double B2 = srcImage[xss + 1, yss + 1, 2] * offsetX + srcImage[xss, yss + 1, 2] * (1 - offsetX);

                        destImage[indexI, indexJ, 0] = (float)((R2 - R) * offsetY + R);
                        destImage[indexI, indexJ, 1] = (float)((G2 - G) * offsetY + G);
                        destImage[indexI, indexJ, 2] = (float)((B2 - B) * offsetY + B);
                        destImage[indexI, indexJ, 3] = srcImage[xss, yss, 3];
                    }
                }
            }
        }
        #endregion

        #region SWarp用
        private void SWarpSetMovePointData(Int32 index)
        {
            // クリック座標から移動量、移動半径を取得する
            if (index - 1 >= 0)
            {
                double baseLengthX = mySWarpMouseDownList[index].X - mySWarpMouseDownList[index - 1].X;
                double baseLengthY = mySWarpMouseDownList[index].Y - mySWarpMouseDownList[index - 1].Y;
                mySWarpMoveRad[0] = Math.Atan2(baseLengthY, baseLengthX);
                mySWarpMoveLength[0] = Math.Sqrt(baseLengthX * baseLengthX + baseLengthY * baseLengthY);
            }
            else
            {
                mySWarpMoveLength[0] = 0;
                mySWarpMoveRad[0] = 0;
            }
            if (index + 1 < mySWarpMouseDownList.Count)
            {
                double baseLengthX = mySWarpMouseDownList[index].X - mySWarpMouseDownList[index + 1].X;
                double baseLengthY = mySWarpMouseDownList[index].Y - mySWarpMouseDownList[index + 1].Y;
                mySWarpMoveRad[1] = Math.Atan2(baseLengthY, baseLengthX);
                mySWarpMoveLength[1] = Math.Sqrt(baseLengthX * baseLengthX + baseLengthY * baseLengthY);
            }
            else
            {
                mySWarpMoveLength[1] = 0;
                mySWarpMoveRad[1] = 0;
            }
        }

        private void SWarpSetMoveIndexData(Int32 index)
        {
            if (mySWarpMouseDownList.Count < 2)
            {
                return;
            }
            mySWarpMoveIndex.Clear();
            // クリック座標の左右の節点を生成する
            if (index - 1 >= 0 && index + 1 < mySWarpMouseDownList.Count)
            {
                SWarpAddMoveIndexData(index, index + 1);
                SWarpAddMoveIndexData(index, index - 1);
            }
            else if (index == 0)
            {
                SWarpAddMoveIndexData(index, index + 1);
            }
            else if (index == mySWarpMouseDownList.Count - 1)
            {
                SWarpAddMoveIndexData(index, index - 1);
            }
            // クリック座標移動時に使用する節点座標を設定
            myVerticesTemp = (TransformedTextured[])myVertices.Clone();
        }

        private void SWarpAddMoveIndexData(Int32 index1, Int32 index2)
        {
            double a = (double)(mySWarpMouseDownList[index1].Y - mySWarpMouseDownList[index2].Y) / (double)(mySWarpMouseDownList[index1].X - mySWarpMouseDownList[index2].X);
            double b = mySWarpMouseDownList[index2].Y - a * mySWarpMouseDownList[index2].X;
            double distance;
            double minX = Math.Min(mySWarpMouseDownList[index1].X, mySWarpMouseDownList[index2].X);
            double minY = Math.Min(mySWarpMouseDownList[index1].Y, mySWarpMouseDownList[index2].Y);
            double maxX = Math.Max(mySWarpMouseDownList[index1].X, mySWarpMouseDownList[index2].X);
            double maxY = Math.Max(mySWarpMouseDownList[index1].Y, mySWarpMouseDownList[index2].Y);
            for (int i = 0; i < myVertices.Length; i++)
            {
                if (minX < myVertices[i].myX && maxX > myVertices[i].myX &&
                    minY < myVertices[i].myY && maxY > myVertices[i].myY)
                {
                    distance = (myVertices[i].myY - a * myVertices[i].myX - b) / Math.Sqrt(1 + a * a);
                    if (distance <= mySWarpMoveScope && distance >= -mySWarpMoveScope)
                    {
                        mySWarpMoveIndex.Add(i);
                    }
                }
                else
                {
                    double len1 = Math.Sqrt(Math.Pow(myVertices[i].myX - mySWarpMouseDownList[index1].X, 2) + Math.Pow(myVertices[i].myY - mySWarpMouseDownList[index1].Y, 2));
                    double len2 = Math.Sqrt(Math.Pow(myVertices[i].myX - mySWarpMouseDownList[index2].X, 2) + Math.Pow(myVertices[i].myY - mySWarpMouseDownList[index2].Y, 2));
                    if (len1 <= mySWarpMoveScope || len2 <= mySWarpMoveScope)
                    {
                        mySWarpMoveIndex.Add(i);
                    }
                }
            }
        }
        
        private void SWarpMouseDown(MouseEventArgs e)
        {
            mySWarpMoveScope = 20;// 20px
            // リストにある座標をクリックした場合、クリック座標を設定する
            int selectPoint = POINTSIZE / 2;
            int x = e.X - FPointDraw.X;
            int y = e.Y - FPointDraw.Y;
            int i;
            for (i = 0; i < mySWarpMouseDownList.Count; i++)
            {
                if (mySWarpMouseDownList[i].X - selectPoint < x && mySWarpMouseDownList[i].X + selectPoint > x
                    && mySWarpMouseDownList[i].Y - selectPoint < y && mySWarpMouseDownList[i].Y + selectPoint > y)
                {
                    mySWarpMouseDownIndex = i;
                    SWarpSetMovePointData(i);
                    SWarpSetMoveIndexData(i);
                    break;
                }
            }
            // リストが空の場合または端でクリックした場合はリストの最後に座標を追加する
            if (mySWarpMouseDownList.Count == i)
            {
                mySWarpMouseDownList.Add(new Point(x, y));
                mySWarpMouseDownIndex = i;

                if (mySWarpLinePoints != null)
                {
                    Point[] pPoints1 = new Point[mySWarpLinePoints.Length];
                    pPoints1 = mySWarpLinePoints;
                    mySWarpLinePoints = new Point[pPoints1.Length + 1];
                    for (int k = 0; k < pPoints1.Length; k++)
                    {
                        mySWarpLinePoints[k] = new Point(pPoints1[k].X, pPoints1[k].Y);
                    }
                    mySWarpLinePoints[pPoints1.Length] = new Point(x, y);
                }
                else
                {
                    mySWarpLinePoints = new Point[1];
                    mySWarpLinePoints[0] = new Point(x, y);
                }

                if (mySWarpMouseDownList.Count > 0)
                {
                    SWarpSetMovePointData(i);
                    SWarpSetMoveIndexData(i);
                }
            }
            ipbOutputImage.Refresh();
        }

        private void SWarpMouseMove(MouseEventArgs e)
        {
            //クリック座標が確定している場合、クリック座標を移動する
            if (mySWarpMouseDownIndex != -1)
            {
                mySWarpMouseDownList[mySWarpMouseDownIndex] = new Point(e.X - FPointDraw.X, e.Y - FPointDraw.Y);

                int index = mySWarpMouseDownIndex;
                // リストにクリック座標が1つしか無い場合は平行移動
                if (mySWarpMouseDownList.Count == 1)
                {
                    double distanceX, distanceY;
                    for (int i = 0; i < mySWarpMoveIndex.Count; i++)
                    {
                        distanceX = myVerticesTemp[mySWarpMoveIndex[i]].myX - mySWarpMouseDownList[index].X;
                        distanceY = myVerticesTemp[mySWarpMoveIndex[i]].myY - mySWarpMouseDownList[index].Y;
                        myVertices[mySWarpMoveIndex[i]].myX = (float)(mySWarpMouseDownList[index].X + distanceX);
                        myVertices[mySWarpMoveIndex[i]].myY = (float)(mySWarpMouseDownList[index].Y + distanceY);
                    }
                }
                else
                {
                    // クリック座標の移動量から回転角、拡大率を求める
                    double a, b, rad, length;
                    double disX, disY, disRad, disAfter;
                    int i;
                    if (index - 1 >= 0 && index + 1 < mySWarpMouseDownList.Count)
                    {
                        a = mySWarpMouseDownList[index].X - mySWarpMouseDownList[index - 1].X;
                        b = mySWarpMouseDownList[index].Y - mySWarpMouseDownList[index - 1].Y;
                        rad = Math.Atan2(b, a);
                        length = Math.Sqrt(a * a + b * b);
                        rad = rad - mySWarpMoveRad[0];
                        length = length / mySWarpMoveLength[0];
                        for (i = 0; i < mySWarpMoveIndex.Count; i++)
                        {
                            disX = myVerticesTemp[mySWarpMoveIndex[i]].myX - mySWarpMouseDownList[index - 1].X;
                            disY = myVerticesTemp[mySWarpMoveIndex[i]].myY - mySWarpMouseDownList[index - 1].Y;
                            disRad = Math.Atan2(disY, disX);
                            disAfter = Math.Sqrt(disX * disX + disY * disY) * length;
                            myVertices[mySWarpMoveIndex[i]].myX = (float)(mySWarpMouseDownList[index - 1].X + disAfter * Math.Cos(disRad + rad));
                            myVertices[mySWarpMoveIndex[i]].myY = (float)(mySWarpMouseDownList[index - 1].Y + disAfter * Math.Sin(disRad + rad));
                        }
                    }
                    else if (index == mySWarpMouseDownList.Count - 1)
                    {
                        a = mySWarpMouseDownList[index].X - mySWarpMouseDownList[index - 1].X;
                        b = mySWarpMouseDownList[index].Y - mySWarpMouseDownList[index - 1].Y;
                        rad = Math.Atan2(b, a);
                        length = Math.Sqrt(a * a + b * b);
                        rad = rad - mySWarpMoveRad[0];
                        length = length / mySWarpMoveLength[0];
                        for (i = 0; i < mySWarpMoveIndex.Count; i++)
                        {
                            disX = myVerticesTemp[mySWarpMoveIndex[i]].myX - mySWarpMouseDownList[index - 1].X;
                            disY = myVerticesTemp[mySWarpMoveIndex[i]].myY - mySWarpMouseDownList[index - 1].Y;
                            disRad = Math.Atan2(disY, disX);
                            disAfter = Math.Sqrt(disX * disX + disY * disY) * length;
                            myVertices[mySWarpMoveIndex[i]].myX = (float)(mySWarpMouseDownList[index - 1].X + disAfter * Math.Cos(disRad + rad));
                            myVertices[mySWarpMoveIndex[i]].myY = (float)(mySWarpMouseDownList[index - 1].Y + disAfter * Math.Sin(disRad + rad));
                        }
                    }
                    else if (index == 0)
                    {
                        a = mySWarpMouseDownList[index].X - mySWarpMouseDownList[index + 1].X;
                        b = mySWarpMouseDownList[index].Y - mySWarpMouseDownList[index + 1].Y;
                        rad = Math.Atan2(b, a);
                        length = Math.Sqrt(a * a + b * b);
                        rad = rad - mySWarpMoveRad[1];
                        length = length / mySWarpMoveLength[1];
                        for (i = 0; i < mySWarpMoveIndex.Count; i++)
                        {
                            disX = myVerticesTemp[mySWarpMoveIndex[i]].myX - mySWarpMouseDownList[index + 1].X;
                            disY = myVerticesTemp[mySWarpMoveIndex[i]].myY - mySWarpMouseDownList[index + 1].Y;
                            disRad = Math.Atan2(disY, disX);
                            disAfter = Math.Sqrt(disX * disX + disY * disY) * length;
                            myVertices[mySWarpMoveIndex[i]].myX = (float)(mySWarpMouseDownList[index + 1].X + disAfter * Math.Cos(disRad + rad));
                            myVertices[mySWarpMoveIndex[i]].myY = (float)(mySWarpMouseDownList[index + 1].Y + disAfter * Math.Sin(disRad + rad));
                        }
                    }
                }
            }
        }

        private void SWarpMouseUp(MouseEventArgs e)
        {
            mySWarpMouseDownIndex = -1;
            SWarpUpdateMapAddr();
            ipbOutputImage.Refresh();
        }
        private void SWarpChangeResize()
        {
            SWarpUpdateMapAddr();
        }
        private void SWarpPaint(PaintEventArgs e)
        {
            if (FWarpBuffer != null)
            {
                e.Graphics.DrawImage(FWarpBuffer, 0, 0);
            }

            //SWarp用
            if (myMesh != null)
            {
                int i;
                int nelm = myMesh.m_nelm;
                int ax, ay, bx, by, cx, cy;
                for (i = 0; i < nelm; i++)
                {
                    ax = (int)myVertices[myMesh.m_mtj[i + 1][1] - 1].myX + FPointDraw.X;
                    ay = (int)myVertices[myMesh.m_mtj[i + 1][1] - 1].myY + FPointDraw.Y;
                    bx = (int)myVertices[myMesh.m_mtj[i + 1][2] - 1].myX + FPointDraw.X;
                    by = (int)myVertices[myMesh.m_mtj[i + 1][2] - 1].myY + FPointDraw.Y;
                    cx = (int)myVertices[myMesh.m_mtj[i + 1][3] - 1].myX + FPointDraw.X;
                    cy = (int)myVertices[myMesh.m_mtj[i + 1][3] - 1].myY + FPointDraw.Y;

                    e.Graphics.DrawLine(Pens.Red, ax, ay, bx, by);
                    e.Graphics.DrawLine(Pens.Red, bx, by, cx, cy);
                    e.Graphics.DrawLine(Pens.Red, cx, cy, ax, ay);
                }

                // クリック座標ライン描画
                int [] nX = new int[2];
                int [] nY = new int[2];

                i = 0;
                for (; i < mySWarpMouseDownList.Count -1; ++i)
                {
                    nX[0] = mySWarpMouseDownList[i].X + FPointDraw.X;
                    nY[0] = mySWarpMouseDownList[i].Y + FPointDraw.Y;
                    nX[1] = mySWarpMouseDownList[i + 1].X + FPointDraw.X;
                    nY[1] = mySWarpMouseDownList[i + 1].Y + FPointDraw.Y;
                    e.Graphics.DrawLine(Pens.Yellow, nX[0],nY[0], nX[1], nY[1]);	
                }

                // クリック座標描画
                int hPoint = POINTSIZE / 2;
                int wx, wy;
                for (i = 0; i < mySWarpMouseDownList.Count; i++)
                {
                    wx = mySWarpMouseDownList[i].X + FPointDraw.X - hPoint;
                    wy = mySWarpMouseDownList[i].Y + FPointDraw.Y - hPoint;
                    e.Graphics.FillEllipse(Brushes.Blue, wx, wy, POINTSIZE, POINTSIZE);
                }
            }
        }

        private void SWarpCreateVertex(List<Point> list, int node)
        {
            if (list == null || list.Count <= 0)
            {
                list = new List<Point>();
                list.Add(new Point(0, 0));
                list.Add(new Point(0, FSrcImage.Height - 1));
                list.Add(new Point(FSrcImage.Width - 1, FSrcImage.Height - 1));
                list.Add(new Point(FSrcImage.Width - 1, 0));
            }

            int ns, nps;
            ns = nps = list.Count;
            
            double[] h = new double[ns + 1];
            double[] k = new double[ns + 1];
            
            int j;

            // 四隅を設定
            for (j = 0; j < list.Count; j++)
            {
                h[j] = list[j].X;
                k[j] = list[j].Y;
            }

            h[j] = 0;
            k[j] = 0;

            myMesh = new SWarpMesh();
            myMesh.Init(node, ns, nps, 1, h, k);
            myMesh.Model();

            this.myVertices = new TransformedTextured[myMesh.m_node];
            for (j = 0; j < myMesh.m_node; j++)
            {
                this.myVertices[j] = new TransformedTextured();
                    
                this.myVertices[j].myX = myMesh.m_px[j + 1];
                this.myVertices[j].myY = myMesh.m_py[j + 1];

                this.myVertices[j].myTU = myMesh.m_px[j + 1];
                this.myVertices[j].myTV = myMesh.m_py[j + 1];
            }


            // Warp参照テーブル格納用配列の生成
            SWarpUpdateMapAddr();
        }

        #endregion
	}
}
