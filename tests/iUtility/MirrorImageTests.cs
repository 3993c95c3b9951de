using iUtility;
using torvaLio.Utility.Drawing;
using Xunit;

namespace Tests.iUtilityTests
{
    public class MirrorImageTests
    {
        [Fact]
        public void MirrorPaddingReflectsTheImageCornersIntoThePaddedCorners()
        {
            // 4x3 image, value 10*y + x + 11; padding 2 wide and 1 high.
            var img = new iImage(4, 3, 1);
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 4; x++) img[x, y, 0] = 10 * y + x + 11;
            var corners = new[] { iEnum.Direction.TopLeft, iEnum.Direction.TopRight, iEnum.Direction.LeftBottom, iEnum.Direction.RightBottom, iEnum.Direction.All };
            foreach (var dir in corners)
            {
                var m = new iMirrorImage(img, dir, 2, 1);
                bool left = (dir & iEnum.Direction.Left) != 0, right = (dir & iEnum.Direction.Right) != 0;
                bool top = (dir & iEnum.Direction.Top) != 0, bottom = (dir & iEnum.Direction.Bottom) != 0;
                var pad = m.GetMirror();
                Assert.Equal(4 + (left ? 2 : 0) + (right ? 2 : 0), pad.Width);
                Assert.Equal(3 + (top ? 1 : 0) + (bottom ? 1 : 0), pad.Height);
                // Image coordinates address the original pixels, inside and after Unexpand.
                Assert.Equal(11f, m[0, 0, 0]);
                Assert.Equal(34f, m.Unexpand()[3, 2, 0]);
                // A padded corner point-mirrors the image corner, the edge pixel repeated:
                // (-1,-1) is (0,0) and (-2,-1) is (1,0).
                if (top && left) { Assert.Equal(11f, m[-1, -1, 0]); Assert.Equal(12f, m[-2, -1, 0]); }
                if (top && right) { Assert.Equal(14f, m[4, -1, 0]); Assert.Equal(13f, m[5, -1, 0]); }
                if (bottom && left) { Assert.Equal(31f, m[-1, 3, 0]); Assert.Equal(32f, m[-2, 3, 0]); }
                if (bottom && right) { Assert.Equal(34f, m[4, 3, 0]); Assert.Equal(33f, m[5, 3, 0]); }
            }
        }

        [Fact]
        public void MarginImageCopiesNeighboursAndMirrorsPastTheImageEdge()
        {
            var src = new iImageRgb(8, 6);
            for (int y = 0; y < 6; y++)
                for (int x = 0; x < 8; x++)
                    for (int ch = 0; ch < 3; ch++) src[x, y, ch] = 10 * y + x;
            // Selection 3x3 at (5,3) with margin 2: two real columns left and rows above, mirrored
            // ones right and below.
            var m = new iMarginImage(src, 5, 3, 3, 3, 2).MirrorImage;
            Assert.Equal(7, m.Width);
            Assert.Equal(7, m.Height);
            Assert.Equal(35f, m[2, 2, 1]);   // selection origin
            Assert.Equal(13f, m[0, 0, 0]);   // real neighbour (3,1)
            Assert.Equal(57f, m[5, 4, 2]);   // mirror of column 7
            Assert.Equal(46f, m[6, 6, 0]);   // corner: point mirror of (6,4)
        }
    }
}
