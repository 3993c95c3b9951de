namespace iUtility
{
    ///<summary>
    /// iMemory library 
    ///</summary>
    /// <remarks>
    /// iMemory library, it has copy, create and set functins 
    /// </remarks>
    static public class iMemory
    {
        ///<summary>
        /// Create the vector memory
        /// </summary>
        /// <remarks>Create the vector memory
        /// この関数の必要性正直分かりません。。。
        /// </remarks>
        ///<param name="T">array element type</param>
        ///<param name="a">array size</param>
        ///<returns name="T[]">created array</returns>
        // 1次元分の記憶領域を確保する
        public static T[] CreateMemory<T>(int a)
        {
            return new T[a];
        }

        ///<summary>
        /// Create the 2dimensional memory
        /// </summary>
        /// <remarks>Create the 2dimensional memory
        /// この関数の必要性正直分かりません。。。
        /// </remarks>
        ///<param name="T">array element type</param>
        ///<param name="a">array x size</param>
        ///<param name="b">array y size</param>
        ///<returns name="T[][]">created array</returns>
        // 2次元分の記憶領域を確保する
        public static T[][] CreateMemory<T>(int a, int b)
        {
            // Each row is allocated on its own, giving a jagged array whose rows are all b long.
            T[][] array = new T[a][];
            for (int i = 0; i < a; i++)
            {
                array[i] = new T[b];
            }

            return array;
        }

        ///<summary>
        /// Create the 3dimensional memory
        /// </summary>
        /// <remarks>Create the 3dimensional memory
        /// この関数の必要性正直分かりません。。。
        /// </remarks>
        ///<param name="T">array element type</param>
        ///<param name="a">array dimensional 1 size</param>
        ///<param name="b">array dimensional 2 size</param>
        ///<param name="c">array dimensional 3 size</param>
        ///<returns name="T[][][]">created array</returns>
        // 3次元分の記憶領域を確保する
        public static T[][][] CreateMemory<T>(int a, int b, int c)
        {
            // All b * c inner arrays are allocated separately. Example: a 2, b 3, c 4 creates 2 +
            // 6 arrays holding 24 elements.
            T[][][] array = new T[a][][];
            for (int i = 0; i < a; i++)
            {
                array[i] = new T[b][];
                for (int j = 0; j < b; j++)
                {
                    array[i][j] = new T[c];
                }
            }

            return array;
        }

        ///<summary>
        /// Copy the one dimensional array
        /// </summary>
        /// <remarks>Copy the one dimensional array
        /// この関数の必要性正直分かりません。。。
        /// </remarks>
        ///<param name="T">array type</param>
        ///<param name="src">src array</param>
        ///<returns name="T[]">copied array</returns>
        // 1次元の配列を丸ごとコピー
        public static T[] CopyMemory<T>(T[] src)
        {
            T[] dst = null;
            // A null source gives null. Clone is shallow, so reference-type elements are shared
            // with the source.
            if (src != null) dst = (T[])src.Clone();
            return dst;
        }

        ///<summary>
        /// Copy the two dimensional array
        /// </summary>
        /// <remarks>Copy the two dimensional array
        /// この関数の必要性正直分かりません。。。
        /// </remarks>
        ///<param name="T">array type</param>
        ///<param name="src">src array</param>
        ///<returns name="T[]">copied array</returns>
        // 2次元の配列を丸ごとコピー
        public static T[][] CopyMemory<T>(T[][] src)
        {
            T[][] dst = null;
            if (src != null)
            {
                int a = src.Length;
                dst = new T[a][];
                for (int i = 0; i < a; i++)
                {
                    // Each row is cloned separately, so rows of different lengths are kept. A null
                    // row throws.
                    dst[i] = (T[])src[i].Clone();
                }
            }
            return dst;
        }

        ///<summary>
        /// Copy the three dimensional array
        /// </summary>
        /// <remarks>Copy the three dimensional array
        /// この関数の必要性正直分かりません。。。
        /// </remarks>
        ///<param name="T">array type</param>
        ///<param name="src">src array</param>
        ///<returns name="T[]">copied array</returns>
        // 3次元の配列を丸ごとコピー
        public static T[][][] CopyMemory<T>(T[][][] src)
        {
            T[][][] dst = null;
            if (src != null)
            {
                int a = src.Length;
                // Every outer entry is assumed to have as many sub-arrays as src[0]. An empty
                // outer array throws here.
                int b = src[0].Length;
                dst = new T[a][][];
                for (int i = 0; i < a; i++)
                {
                    dst[i] = new T[b][];
                    for (int j = 0; j < b; j++)
                    {
                        dst[i][j] = (T[])src[i][j].Clone();
                    }
                }
            }
            return dst;
        }

        ///<summary>
        /// Fill the one dimensional array
        /// </summary>
        /// <remarks>Fill the one dimensional array
        /// この関数の必要性正直分かりません。。。
        /// </remarks>
        ///<param name="T">array type</param>
        ///<param name="src">src array</param>
        ///<param name="fill">filling value</param>
        // 1次元の配列を丸ごと値で埋める
        public static void FillMemory<T>(ref T[] src, T fill)
        {
            if (src != null)
            {
                int al = src.Length;
                for (int i = 0; i < al; i++) src[i] = fill;
            }
        }

        ///<summary>
        /// Fill the two dimensional array
        /// </summary>
        /// <remarks>Fill the two dimensional array
        /// この関数の必要性正直分かりません。。。
        /// </remarks>
        ///<param name="T">array type</param>
        ///<param name="src">src array</param>
        ///<param name="fill">filling value</param>
        // 2次元の配列を丸ごと値で埋める
        public static void FillMemory<T>(ref T[][] src, T fill)
        {
            if (src != null)
            {
                int al = src.Length;
                // The row length is taken from row 0. Rows shorter than src[0] throw, and longer
                // rows are only partly filled.
                int bl = src[0].Length;
                for (int i = 0; i < al; i++)
                {
                    for (int j = 0; j < bl; j++)
                    {
                        src[i][j] = fill;
                    }
                }
            }
        }

        ///<summary>
        /// Fill the three dimensional array
        /// </summary>
        /// <remarks>Fill the three dimensional array
        /// この関数の必要性正直分かりません。。。
        /// </remarks>
        ///<param name="T">array type</param>
        ///<param name="src">src array</param>
        ///<param name="fill">filling value</param>
        // 3次元の配列を丸ごと値で埋める
        public static void FillMemory<T>(ref T[][][] src, T fill)
        {
            if (src != null)
            {
                int al = src.Length;
                // All sizes come from src[0] and src[0][0], so an empty array throws and ragged
                // shapes fill incompletely or throw.
                int bl = src[0].Length;
                int cl = src[0][0].Length;
                for (int i = 0; i < al; i++)
                {
                    for (int j = 0; j < bl; j++)
                    {
                        for (int k = 0; k < cl; k++)
                        {
                            src[i][j][k] = fill;
                        }
                    }
                }
            }
        }
    }
}
