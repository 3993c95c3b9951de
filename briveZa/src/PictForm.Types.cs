/*
 * Holds private nested data types for PictForm: a vertex pairing position with texture
 * coordinates, and saved window and tool geometry.
 */
using System.Windows.Forms;
using System.Drawing;
using iUtility;

namespace briveZa
{
    public partial class PictForm : iUtility.iStickParentWindow
    {
        private struct TransformedTextured
        {
            public double myX;	//!< 座標X
            public double myY;	//!< 座標Y
            public double myTU;	//!< テクスチャー座標U
            public double myTV;	//!< テクスチャー座標V
        };

        private partial class Form2WindowState
        {
            public Point FWindowPosition = new Point(0, 0);
            public Size FWindowSize = new Size(0, 0);
            public Point FToolPosition = new Point(0, 0);
            public Size FToolSize = new Size(0, 0);
            /// <summary>
            /// Defaults to true, while every geometry field above starts at zero.
            /// </summary>
            public bool FToolChecked = true;
        }
    }
}
