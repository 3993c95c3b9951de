/*
 * Stores a selected region of an image and cuts it out again. CreateDataList writes the region's
 * image to a bitmap file in the application's startup folder, and its select type, anti-aliasing
 * flag, integer mask, point list and corners to a binary file beside it. ReadDataList reads the
 * binary file back in the same field order, then passes the bitmap to SetImage. SetImage crops a
 * copy widened by a margin into m_bmpOriginal and returns the exact selection with masked pixels
 * cleared. MarginCut relies on the margin corners set by SetImage to cut the exact selection back
 * out of a margin-sized image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace iUtility
{
  //選択範囲クラス
  public class iSectionData
  { 
    /// <summary>
    /// Both files sit in the application's startup folder, and each save overwrites the previous
    /// selection.
    /// </summary>
    public const string BinFileName = "temp.bin";
    public const string BmpFileName = "temp.bmp";
    /// <summary>
    /// Pixels added around the selection when ReadDataList is asked for a margin.
    /// </summary>
    const int Margin = 10;
    public bool              m_AntiAliasing;
    public Bitmap            m_bmpOriginal;
                            
    /// <summary>
    /// Selection corners widened by the margin and clamped to the bitmap; they are set by SetImage
    /// and read by MarginCut.
    /// </summary>
    public Point             m_ptMarginStart;
    public Point             m_ptMarginEnd;
    public Point             m_ptStart;
    public Point             m_ptEnd;

    public iEnum.SelectType  m_SelectType;
    public List<PointF>      m_PointList;
    /// <summary>
    /// Filled only by ReadDataList and indexed [x,y] from the selection's top-left corner; cells
    /// equal to -1 are cleared in SetImage.
    /// </summary>
    public int[,]            m_nMask;
    //-----------------------------------------------------

    //コンストラクタ
    public iSectionData()
    {
      Clear();
    }
    //-----------------------------------------------------

    public void Clear()
    {
      m_bmpOriginal = null;
      m_ptMarginStart = new Point(0, 0);
      m_ptMarginEnd   = new Point(0, 0);
      m_ptStart       = new Point(0, 0);
      m_ptEnd         = new Point(0, 0);
      m_SelectType    = iEnum.SelectType.Squere;
      m_PointList     = new List<PointF>();
      m_AntiAliasing  = false;
    }
    //-----------------------------------------------------

    public void SetStartPoint(int x, int y)
    {
      m_ptStart.X = x;
      m_ptStart.Y = y;
      // The end point is made equal to the start, so the selection has zero size until the end is
      // changed.
      m_ptEnd = m_ptStart;
    }
    //-----------------------------------------------------

    //一時保存（ファイル保存）
    public void CreateDataList(Image pic, int[,] mask, List<PointF> list)
    {
      string path = System.Windows.Forms.Application.StartupPath;

      string binfile = Path.Combine(path, BinFileName);
      string bmpfile = Path.Combine(path, BmpFileName);

      //保存バーチャルイメージ

			pic.Save( bmpfile );

      //保存
      using (BinaryWriter w = new BinaryWriter(File.OpenWrite(binfile)))
      {
        // Record layout: int select type, bool anti-aliasing, int width, int height, the mask row
        // by row, an int point count, float X/Y pairs, then four ints for start and end.
        // ReadDataList must read the fields in exactly this order.
        w.Write((int)m_SelectType);
        w.Write(m_AntiAliasing);

        //マスク
        int w_iWidth  = mask.GetLength(0);
        int w_iHeight = mask.GetLength(1);
        w.Write(w_iWidth);
        w.Write(w_iHeight);
        for (int y = 0; y < w_iHeight; y++)
        {
          for (int x = 0; x < w_iWidth; x++)
          {
            w.Write(mask[x, y]);
          }
        }

        //ポインタリスト
        if (list != null)
        {
          w.Write(list.Count);
          for (int i = 0; i < list.Count; i++)
          {
            w.Write(list[i].X); 
            w.Write(list[i].Y);
          }
        }
        else
        { 
          // A null list is stored as a count of 0, so reading it back gives an empty list, never
          // null.
          w.Write(0);
        }

        //座標
        w.Write(m_ptStart.X);
        w.Write(m_ptStart.Y);
        w.Write(m_ptEnd.X);
        w.Write(m_ptEnd.Y);
      }
    }
    //-----------------------------------------------------

    //ファイルから選択範囲を構築
    public iImage ReadDataList(bool bmargin)
    {
      string path = System.Windows.Forms.Application.StartupPath;

      string binfile = Path.Combine(path, BinFileName);
      string bmpfile = Path.Combine(path, BmpFileName);
      
      //読み込み
      using (BinaryReader r = new BinaryReader(File.OpenRead(binfile)))
      {
        // Reads the fields in the order CreateDataList wrote them; a file with a different layout
        // gives shifted values or an end-of-stream exception.
        m_SelectType   = (iEnum.SelectType)r.ReadInt32();
        m_AntiAliasing = r.ReadBoolean();
        
        //マスク
        int w_iWidth  = r.ReadInt32();
        int w_iHeight = r.ReadInt32();
        m_nMask = new int[w_iWidth, w_iHeight];
        for (int y = 0; y < w_iHeight; y++)
        {
          for (int x = 0; x < w_iWidth; x++)
          {
            m_nMask[x, y] = r.ReadInt32();
          }
        }

        //ポインタリスト
        int w_iCnt = r.ReadInt32();
        m_PointList = new List<PointF>();
        for (int i = 0; i < w_iCnt; i++)
        {
          m_PointList.Add(new PointF(r.ReadSingle(), r.ReadSingle()));
        }

        //座標
        m_ptStart = new Point(r.ReadInt32(), r.ReadInt32());
        m_ptEnd   = new Point(r.ReadInt32(), r.ReadInt32());
      }


      // Image.FromStream is wrapped in a new Bitmap before the stream is closed, so the image
      // returned does not depend on the file.
      FileStream w_fs = new FileStream(bmpfile, FileMode.Open, FileAccess.Read);
      if (bmargin == true)
      {
      iImage ret = SetImage(new Bitmap(Image.FromStream(w_fs)), Margin);
      w_fs.Close();
      return ret;
      }
      else
      {
      iImage ret = SetImage(new Bitmap(Image.FromStream(w_fs)), 0);
      w_fs.Close();
      return ret;
      }
    }
    //-----------------------------------------------------

    //配列マスクを反映したiImageを作る
    //指定位置でカット
    public unsafe iImage  SetImage(
					Bitmap    bmp,
					int       margin )
    {
			// マージン部分位置の算出 
			//========================================
			// 開始位置
      m_ptMarginStart = new Point(0, 0);
      // Start is moved back by the margin but not below 0. Example: start (5,30) with margin 10
      // gives a margin start of (0,20).
      if (m_ptStart.X - margin > 0)
        m_ptMarginStart.X = m_ptStart.X - margin;
      else
        m_ptMarginStart.X = 0;

      if (m_ptStart.Y - margin > 0)
        m_ptMarginStart.Y = m_ptStart.Y - margin;
      else
        m_ptMarginStart.Y = 0;

			// 終了位置
      m_ptMarginEnd   = new Point(0, 0);
      // End is moved forward by the margin but not past the bitmap. Example: end (100,85) on a
      // 120x90 bitmap gives a margin end of (110,90).
      if (m_ptEnd.X + margin < bmp.Width)
        m_ptMarginEnd.X = m_ptEnd.X + margin;
      else
        m_ptMarginEnd.X = bmp.Width;

      if (m_ptEnd.Y + margin < bmp.Height)
        m_ptMarginEnd.Y = m_ptEnd.Y + margin;
      else
        m_ptMarginEnd.Y = bmp.Height;

      //切り抜く座標とサイズ
      int width = m_ptMarginEnd.X - m_ptMarginStart.X;
      int height = m_ptMarginEnd.Y - m_ptMarginStart.Y;
      // Margin-widened crop kept as m_bmpOriginal; the returned image holds only the exact
      // selection.
      m_bmpOriginal = new Bitmap(width, height);
      Rectangle cutarea = new Rectangle(m_ptMarginStart.X, m_ptMarginStart.Y, width, height);


			// マージン部分取得
			// マージン付で切り抜き
      using (Graphics g = Graphics.FromImage(m_bmpOriginal))
      {
        g.DrawImage(bmp, 0, 0, cutarea, GraphicsUnit.Pixel);
      }


			// 選択範囲画像生成
			// マージン無しで切り抜き
      width = m_ptEnd.X - m_ptStart.X;
      // The exact selection size, end minus start, with no clamping to the bitmap.
      height = m_ptEnd.Y - m_ptStart.Y;
      cutarea = new Rectangle(m_ptStart.X, m_ptStart.Y, width, height);


			// 元イメージの選択範囲で切り抜き
			//  bmp2 保存して使える
      Bitmap bmp2 = new Bitmap(width, height);
      // Copies the selection rectangle of the source to the origin of bmp2, so mask cell [x,y]
      // maps to bmp2 pixel (x,y).
      using (Graphics g2 = Graphics.FromImage(bmp2))
      {
        g2.DrawImage(bmp, 0, 0, cutarea, GraphicsUnit.Pixel);
      }
      cutarea = new Rectangle(0, 0, bmp2.Width, bmp2.Height);
     

			// マスク部分生成
			// マスクサークルを抜く |         
			//* Lock                |         
			BitmapData bmpdata = bmp2.LockBits( cutarea,
			                                    ImageLockMode.WriteOnly,
			                                    PixelFormat.Format32bppArgb );
  	  // 先頭アドレス                          
      IntPtr ptrvoid = bmpdata.Scan0 ;
      // Raw access to the locked 32bpp ARGB pixels; it is valid only until UnlockBits.
      byte* ptr = ( byte* ) ptrvoid .ToPointer();
      

      // The loop size comes from the mask's dimensions, not from bmp2's.
      int x_count   = m_nMask.GetLength(0);
      int y_count   = m_nMask.GetLength(1);
      int l_p       = 0;

      //バイト抜き
			for ( int y = 0;	y < y_count; y++ )
			{
				for ( int x = 0; x < x_count; x++ )
				{
          // Byte offset of pixel (x,y): 4 bytes per pixel plus Stride bytes per row. For example,
          // (3,2) with a stride of 400 gives 812.
          l_p = (x) * 4 + bmpdata.Stride * (y);
					// A mask value of -1 sets all four bytes (blue, green, red, alpha) to zero,
					// making the pixel transparent black; other values leave the pixel as it is.
					if( m_nMask[x,y] == -1 )
					{	
          	//4バイト全て0(黒)
						for( int i = 0; i < 4; i++ )
          	{
							ptr[ l_p + i ] = 0;
	          }
	        }
      	}
			}

    	// * Unlock
      bmp2.UnlockBits(bmpdata);
			// Unlockすると
			// ポインタは破棄
			//================================

      return new iImage(bmp2);
    }
    //-----------------------------------------------------

    //マージン部分だけ残して他をカット
    public iImage MarginCut( iImage image )
    {
			iImage  cimage; 
      //現在位置から始点分を引く
      Rectangle mr = new Rectangle();
      // Offset of the selection inside the margin crop. Example: start (5,30) and margin start
      // (0,20) give (5,10), and the cut is sized end minus start.
      mr.X = m_ptStart.X - m_ptMarginStart.X;
      mr.Width = m_ptEnd.X - m_ptStart.X;
      mr.Y = m_ptStart.Y - m_ptMarginStart.Y;
      mr.Height = m_ptEnd.Y - m_ptStart.Y;

      // New image with the same Depth, filled per pixel and per channel from the matching offset
      // position in the input.
      cimage = new iImage(
                        mr.Width,
                        mr.Height,
                        image.Depth );

      for (int Y = 0, SY = mr.Y; Y < mr.Height; Y++, SY++)
      {
        for (int X = 0, SX = mr.X; X < mr.Width; X++, SX++)
        {
          for (int Z = 0; Z < image.Depth; Z++)
          {
            cimage[X, Y, Z] = image[SX, SY, Z];
          }
        }
      }

      return cimage;
    }
    //-----------------------------------------------------
	} // class iSectionData
} // namespace iUtility
