/*
 * Runs the non-local-means filter once for each value in an alpha array on one image and keeps
 * each result in nls. Index i holds the output for alphas[i]. Initialize sharpens the image and
 * builds the SSD table once, then filters alphas[0] on the calling thread. It queues the other
 * alphas on the thread pool, each with its own TaskInfo. It then polls their done flags while
 * pumping window messages, so it returns only once every worker has set its flag. Results exist
 * only after Initialize runs, through a parameterised constructor or a direct call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using iUtility;


namespace iFilter
{
    ///<summary>
    ///非局部平均法を使用する際の,ノイズを除去した複数の画像（y次元）を
    ///制御するクラスです．出力する画像の数によって使用するメモリが変動します．
    ///</summary>
    public class iNLMeansManager
    {
        #region メンバ変数

        private iImage ori_img;//ノイズを含む元画像
        /// <summary>
        /// Null until Initialize runs, so the indexer and GetNL methods fail before then.
        /// </summary>
        private iImage[] nls;

        /// <summary>
        /// State for one queued alpha. nl, sharpImage and sum point to the same objects in every
        /// task, No picks both the alpha and the slot in nls, and bend is set once that slot is
        /// filled.
        /// </summary>
        public class TaskInfo
        {
            public iNLMeans nl;
            public iImage sharpImage;
            public int radius;
            public int sampling;
            public Double[] alphas;
            public int No;
            public bool bend;
            public float[][] sum;
        };
        #endregion

        #region プロパティ
        public iImage Image
        {
            get { return ori_img; }
        }

        public iImage this[int i]
        {
            get { return nls[i]; }
        }

        public int Width
        {
            get { return ori_img.Width; }
        }

        public int Height
        {
            get { return ori_img.Height; }
        }

        public int Depth
        {
            get { return ori_img.Depth; }
        }

        #endregion

        #region コンストラクタ
        ///<summary>
        ///読み込んだ画像にノイズを除去する処理を行うクラスのコンストラクタです．
        ///</summary>
        ///<param name="bmp">画像データ</param>
        public iNLMeansManager(Bitmap bmp)
        {
            ori_img = new iImage(bmp);
        }

        ///<summary>
        ///読み込んだ画像にノイズを除去する処理を行うクラスのコンストラクタです．
        ///</summary>
        ///<param name="img">画像データ</param>
        public iNLMeansManager(iImage img)
        {
            ori_img = new iImage(img);
        }

        ///<summary>
        ///読み込んだ画像にノイズを除去する処理を行うクラスのコンストラクタです．
        ///</summary>
        ///<param name="bmp">画像データ</param>
        ///<param name="radius">パッチ比較に使用するパッチの半径(pixel)</param>
        ///<param name="sampling">モザイク画像の除去処理に使用するパッチ移動量(pixel)</param>
        ///<param name="alphas">フィルタのパラメータを指定する配列</param>
        public iNLMeansManager(Bitmap bmp, int radius, int sampling, Double[] alphas)
        {
            ori_img = new iImage(bmp);
            Initialize(radius, sampling, alphas);
        }

        ///<summary>
        ///読み込んだ画像にノイズを除去する処理を行うクラスのコンストラクタです．
        ///</summary>
        ///<param name="img">画像データ</param>
        ///<param name="radius">パッチ比較に使用するパッチの半径(pixel)</param>
        ///<param name="sampling">モザイク画像の除去処理に使用するパッチ移動量(pixel)</param>
        ///<param name="alphas">フィルタのパラメータを指定する配列</param>
        public iNLMeansManager(iImage img, int radius, int sampling, Double[] alphas)
        {
            ori_img = new iImage(img);
            Initialize(radius, sampling, alphas);
        }
        #endregion

        ///<summary>
        ///コンストラクタで代入した情報を元に，Creat (Manager) メソッドを呼び出します
        ///</summary>
        ///<param name="radius">パッチ比較に使用するパッチの半径(pixel)</param>
        ///<param name="sampling">モザイク画像の除去処理に使用するパッチ移動量(pixel)</param>
        ///<param name="alphas">フィルタのパラメータを指定する配列</param>
        public void Initialize(int radius, int sampling, Double[] alphas)
        {
            // The TaskInfo array is the same length as alphas, but slot 0 stays null because
            // alphas[0] is not queued.
            nls = new iImage[alphas.Length];

            TaskInfo[] ti = new TaskInfo[alphas.Length];

            iNLMeans temp = new iNLMeans(ori_img);

            iImage sharp = temp.CreateSharpImage(ori_img);

            float[][] sum = temp.CreateSumData2m(sharp, radius, sampling);

            // Computed on the calling thread; an empty alphas array throws here.
            nls[0] = temp.Create(sharp, sum, radius, sampling, alphas[0]);

            for (int i = 1; i < alphas.Length; i++)
            {
                ti[i] = new TaskInfo();
                ti[i].nl = temp;
                ti[i].sharpImage = sharp;
                ti[i].alphas = alphas;
                ti[i].radius = radius;
                ti[i].sampling = sampling;
                ti[i].No = i;
                ti[i].sum = sum;
                ti[i].bend = false;
                ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadProcessing), ti[i]);
            }

            int count;

            // Every 10 ms the loop scans the flags of tasks 1 onward and stops at the first
            // unfinished one. count reaches alphas.Length only when all are done; with a single
            // alpha it exits after one sleep.
            do
            {

                Thread.Sleep(10);

                for (count = 1; count < alphas.Length; count++)
                {
                    if (!ti[count].bend)
                        break;
                }

                // Keeps the Windows Forms message loop running while this thread waits.
                Application.DoEvents();

            } while (count != alphas.Length);
        }

        ///<summary>
        ///非局所平均法処理のスレッド並列化を行う部分です．
        ///</summary>
        ///<param name="state">スレッドの情報をもつオブジェクト</param>
        public void ThreadProcessing(object state)
        {
            TaskInfo ti = (TaskInfo)state;
            nls[ti.No] = ti.nl.Create(ti.sharpImage, ti.sum, ti.radius, ti.sampling, ti.alphas[ti.No]);
            // Set only after the result is stored, so once Initialize sees every flag set, each
            // nls slot has been assigned.
            ti.bend = true;
        }

        ///<summary>
        ///ノイズを除去した画像を表す Bitmap型の配列の i 番目を返します．
        ///</summary>
        ///<param name="index">Bitmap型の配列中の要素(ノイズ除去以前のインデックスは0))</param>
        ///<returns>Bitmap型のノイズを除去後の画像</returns>
        public Bitmap GetNLBitmap(int index)
        {
            // Index i is the result for alphas[i]; index 0 is the output for alphas[0].
            return nls[index].GetBitmap();
        }

        public Bitmap GetOriBitmap()
        {
            return ori_img.GetBitmap();
        }

        public iImage GetNLImage(int index)
        {
            return nls[index];
        }

        public iImage GetOriImage()
        {
            return ori_img;
        }


    }
}
