/*
 * Handles part of the picture form's user interface: the copy menu item, the zoom combo box and
 * the events of the result picture box. The three zoom handlers apply either a parsed scale or
 * "Fit" to all four picture boxes (input, binary, binary original and output) so they zoom in
 * step. The flag FScaleLeave links the selection handler to the Leave handler, so that a selection
 * is not applied a second time when focus leaves the box. Mouse, resize and paint events on the
 * output view are routed by the current mode in FType. Resizing the form in WARP or PS mode
 * rebuilds the FMapAdr coordinate map to the output view's size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Diagnostics;
using torvaLio;
using iUtility;
using mibeVio;

namespace briveZa
{
    public partial class PictForm : iStickParentWindow
    {
        #region ToolStripMenu Process
        private void tsmenuCopy_Click(object sender, EventArgs e)
        {
            // The copy menu item has no logic of its own and hands the whole job to ClipboardCopy.
            ClipboardCopy();
        }

        #endregion

        #region ToolStripComboBox Process
        private void tscbScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            Double dZoom;
            // StringCheckScale decides whether the combo text is a usable scale and returns it
            // through dZoom. When it fails, only the exact text "Fit" is accepted, checked with a
            // case-sensitive CompareTo. Any other text changes no picture box.
            if (StringCheckScale(out dZoom) == true)
            {
                // The same scale goes to all four boxes, and each is switched to Normal mode so
                // that the scale takes effect instead of fitting to the window.
                ipbInputImage.ImageScale = dZoom;
                ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbBinaryImage.ImageScale = dZoom;
                ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbBinaryOriginal.ImageScale = dZoom;
                ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbOutputImage.ImageScale = dZoom;
                ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                // Setting the flag before clearing the focus tells tscbScale_Leave that this
                // selection is already applied. The Leave that follows the focus change then only
                // resets the flag instead of applying the zoom again.
                FScaleLeave = true;
                // Clearing ActiveControl takes focus away from the combo box, which ends editing
                // and sets off its Leave handling.
                this.ActiveControl = null;
            }
            else
            {
                // Choosing "Fit" also sets the flag and clears the focus, the same as a numeric
                // selection. This keeps the Leave handler consistent for both branches.
                if (tscbScale.Text.CompareTo("Fit") == 0)
                {

                    ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    FScaleLeave = true;
                    this.ActiveControl = null;
                }
            }
        }
        void tscbScale_KeyDown(object sender, KeyEventArgs e)
        {
            // iPictUtil.NumberCheck sees every key before the Return test, so it runs even for
            // keys that do not apply a zoom.
            iPictUtil.NumberCheck(e);
            // Only Return applies the typed text. Unlike the selection handler, this path does not
            // set FScaleLeave, so the next time focus leaves the box, tscbScale_Leave parses and
            // applies the same text again.
            if (e.KeyCode == Keys.Return)
            {
                Double dZoom;
                if (StringCheckScale(out dZoom) == true)
                {
                    ipbInputImage.ImageScale = dZoom;
                    ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    ipbBinaryImage.ImageScale = dZoom;
                    ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    ipbBinaryOriginal.ImageScale = dZoom;
                    ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    ipbOutputImage.ImageScale = dZoom;
                    ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                }
                else
                {
                    if (tscbScale.Text.CompareTo("Fit") == 0)
                    {

                        ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    }
                }
            }
        }
        void tscbScale_Leave(object sender, EventArgs e)
        {
            // The flag is false when focus leaves after typing without a selection, and then the
            // text is applied here. The flag is true just after a selection has been applied, and
            // then that one Leave is skipped. If a selection sets the flag but no Leave follows,
            // the next Leave is skipped once.
            if (FScaleLeave == false)
            {
                Double dZoom;
                if (StringCheckScale(out dZoom) == true)
                {
                    ipbInputImage.ImageScale = dZoom;
                    ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    ipbBinaryImage.ImageScale = dZoom;
                    ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    ipbBinaryOriginal.ImageScale = dZoom;
                    ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    ipbOutputImage.ImageScale = dZoom;
                    ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                }
                else
                {
                    if (tscbScale.Text.CompareTo("Fit") == 0)
                    {

                        ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    }
                }
            }
            else
            {
                // Resetting the flag here makes the skip happen once only, so later edits are
                // applied on Leave again.
                FScaleLeave = false;
            }
        }
        #endregion

        #region ImageScope BasicEvents
        private void ipbOutputImage_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse input on the result view adjusts the transform according to the current mode.
            // WARP and PS share one handler, LS1 and LS2 share another, and the six
            // shape mappings all use the size-change drag. The fisheye modes ignore the mouse.
            switch (FType)
            {
                case iUtility.iEnum.PictFormType.WARP:
                case iUtility.iEnum.PictFormType.PS:
                    WarpMouseDown(e);
                    break;
                case iUtility.iEnum.PictFormType.SWARP:
                    SWarpMouseDown(e);
                    break;
                case iUtility.iEnum.PictFormType.TEX:
                    TexMouseDown(e);
                    break;
                case iUtility.iEnum.PictFormType.LS1:
                    LensMouseDown(e);
                    break;
                case iUtility.iEnum.PictFormType.LS2:
                    LensMouseDown(e);
                    break;
                case iUtility.iEnum.PictFormType.RC:
                    SizeChangeMouseDown(e);
                    break;
                case iUtility.iEnum.PictFormType.PL:
                    SizeChangeMouseDown(e);
                    break;
                case iUtility.iEnum.PictFormType.SC:
                    SizeChangeMouseDown(e);
                    break;
                case iUtility.iEnum.PictFormType.CS:
                    SizeChangeMouseDown(e);
                    break;
                case iUtility.iEnum.PictFormType.SSO:
                    SizeChangeMouseDown(e);
                    break;
                case iUtility.iEnum.PictFormType.SSI:
                    SizeChangeMouseDown(e);
                    break;
                case iUtility.iEnum.PictFormType.ESA:
                    break;
                case iUtility.iEnum.PictFormType.ESM:
                    break;
                case iUtility.iEnum.PictFormType.EM:
                    break;
                default:
                    break;
            }
        }
        private void ipbOutputImage_MouseMove(object sender, MouseEventArgs e)
        {
            // The modes are grouped exactly as in ipbOutputImage_MouseDown, so a drag begun by one
            // handler gets its moves from that same handler. WARP and PS share the warp handler,
            // and the six shape modes share the size-change handler.
            switch (FType)
            {
                case iUtility.iEnum.PictFormType.WARP:
                case iUtility.iEnum.PictFormType.PS:
                    WarpMouseMove(e);
                    break;
                case iUtility.iEnum.PictFormType.SWARP:
                    SWarpMouseMove(e);
                    break;
                case iUtility.iEnum.PictFormType.TEX:
                    TexMouseMove(e);
                    break;
                case iUtility.iEnum.PictFormType.LS1:
                    LensMouseMove(e);
                    break;
                case iUtility.iEnum.PictFormType.LS2:
                    LensMouseMove(e);
                    break;
                case iUtility.iEnum.PictFormType.RC:
                    SizeChangeMouseMove(e);
                    break;
                case iUtility.iEnum.PictFormType.PL:
                    SizeChangeMouseMove(e);
                    break;
                case iUtility.iEnum.PictFormType.SC:
                    SizeChangeMouseMove(e);
                    break;
                case iUtility.iEnum.PictFormType.CS:
                    SizeChangeMouseMove(e);
                    break;
                case iUtility.iEnum.PictFormType.SSO:
                    SizeChangeMouseMove(e);
                    break;
                case iUtility.iEnum.PictFormType.SSI:
                    SizeChangeMouseMove(e);
                    break;
                case iUtility.iEnum.PictFormType.ESA:
                    break;
                case iUtility.iEnum.PictFormType.ESM:
                    break;
                case iUtility.iEnum.PictFormType.EM:
                    break;
                default:
                    break;
            }
        }
        private void ipbOutputImage_MouseUp(object sender, MouseEventArgs e)
        {
            // Release is routed with the same grouping as press and move, so the handler that
            // began a drag also ends it. The three fisheye modes ignore the release as well.
            switch (FType)
            {
                case iUtility.iEnum.PictFormType.WARP:
                case iUtility.iEnum.PictFormType.PS:
                    WarpMouseUp(e);
                    break;
                case iUtility.iEnum.PictFormType.SWARP:
                    SWarpMouseUp(e);
                    break;
                case iUtility.iEnum.PictFormType.TEX:
                    TexMouseUp(e);
                    break;
                case iUtility.iEnum.PictFormType.LS1:
                    LensMouseUp(e);
                    break;
                case iUtility.iEnum.PictFormType.LS2:
                    LensMouseUp(e);
                    break;
                case iUtility.iEnum.PictFormType.RC:
                    SizeChangeMouseUp(e);
                    break;
                case iUtility.iEnum.PictFormType.PL:
                    SizeChangeMouseUp(e);
                    break;
                case iUtility.iEnum.PictFormType.SC:
                    SizeChangeMouseUp(e);
                    break;
                case iUtility.iEnum.PictFormType.CS:
                    SizeChangeMouseUp(e);
                    break;
                case iUtility.iEnum.PictFormType.SSO:
                    SizeChangeMouseUp(e);
                    break;
                case iUtility.iEnum.PictFormType.SSI:
                    SizeChangeMouseUp(e);
                    break;
                case iUtility.iEnum.PictFormType.ESA:
                    break;
                case iUtility.iEnum.PictFormType.ESM:
                    break;
                case iUtility.iEnum.PictFormType.EM:
                    break;
                default:
                    break;
            }
        }
        private void ipbOutputImage_Resize(object sender, EventArgs e)
        {
            // This routing is narrower than the mouse routing. PS, TEX, LS1 and LS2 do nothing
            // when the output view is resized, even though PS shares the warp mouse and paint
            // handlers. Only WARP, SWARP and the six shape modes recompute their state here.
            switch (FType)
            {
                case iUtility.iEnum.PictFormType.WARP:
                    WarpChangeResize();
                    break;
                case iUtility.iEnum.PictFormType.SWARP:
                    SWarpChangeResize();
                    break;
                case iUtility.iEnum.PictFormType.RC:
                    SizeChangeResize();
                    break;
                case iUtility.iEnum.PictFormType.PL:
                    SizeChangeResize();
                    break;
                case iUtility.iEnum.PictFormType.SC:
                    SizeChangeResize();
                    break;
                case iUtility.iEnum.PictFormType.CS:
                    SizeChangeResize();
                    break;
                case iUtility.iEnum.PictFormType.SSO:
                    SizeChangeResize();
                    break;
                case iUtility.iEnum.PictFormType.SSI:
                    SizeChangeResize();
                    break;
                case iUtility.iEnum.PictFormType.ESA:
                    break;
                case iUtility.iEnum.PictFormType.ESM:
                    break;
                case iUtility.iEnum.PictFormType.EM:
                    break;
                default:
                    break;
            }
        }

        private void ipbOutputImage_Paint(object sender, PaintEventArgs e)
        {
            // With no result image, the handler returns before filling the background, so nothing
            // is painted at all.
            if (FDestImage == null) return;
            // The whole control is cleared to white on every paint, so no earlier frame or overlay
            // remains outside the image.
            e.Graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, ipbOutputImage.Width, ipbOutputImage.Height));
            // The image is centred using integer division. For example, a 400x300 view and a
            // 200x100 image give (200-100, 150-50) = (100, 100). An image larger than the view
            // gets negative offsets and is clipped equally on both sides. The result is stored in
            // FPointDraw on every paint.
            FPointDraw = new System.Drawing.Point(ipbOutputImage.Width / 2 - FDestImage.Width / 2, ipbOutputImage.Height / 2 - FDestImage.Height / 2);
            // WARP, PS, SWARP and TEX draw the image themselves. The other modes draw the
            // bitmap here first, so their overlays are painted on top of it.
            switch (FType)
            {
                case iUtility.iEnum.PictFormType.WARP:
                case iUtility.iEnum.PictFormType.PS:
                    WarpPaint(e);
                    break;
                case iUtility.iEnum.PictFormType.SWARP:
                    SWarpPaint(e);
                    break;
                case iUtility.iEnum.PictFormType.TEX:
                    TexPaint(e);
                    break;
                case iUtility.iEnum.PictFormType.LS1:
                    // Both lens modes draw the bitmap first and then call LensPaint, so the lens
                    // overlay is painted over the image.
                    e.Graphics.DrawImage(FDestImage.GetBitmap(), FPointDraw);
                    LensPaint(e);
                    break;
                case iUtility.iEnum.PictFormType.LS2:
                    e.Graphics.DrawImage(FDestImage.GetBitmap(), FPointDraw);
                    LensPaint(e);
                    break;
                case iUtility.iEnum.PictFormType.RC:
                    e.Graphics.DrawImage(FDestImage.GetBitmap(), FPointDraw);
                    // Each shape mode paints in the same order: the image, then its mode-specific
                    // lines, then the shared size-change rectangle on top.
                    RectToPolarPaint(e);    // 線描画
                    SizeChangePaint(e);     // 矩形描画
                    break;
                case iUtility.iEnum.PictFormType.PL:
                    e.Graphics.DrawImage(FDestImage.GetBitmap(), FPointDraw);
                    PolarToRectPaint(e);    // 線描画
                    SizeChangePaint(e);     // 矩形描画
                    break;
                case iUtility.iEnum.PictFormType.SC:
                    e.Graphics.DrawImage(FDestImage.GetBitmap(), FPointDraw);
                    SquareToCirclePaint(e); // 線描画
                    SizeChangePaint(e);     // 矩形描画
                    break;
                case iUtility.iEnum.PictFormType.CS:
                    e.Graphics.DrawImage(FDestImage.GetBitmap(), FPointDraw);
                    CircleToSquarePaint(e); // 線描画
                    SizeChangePaint(e);     // 矩形描画
                    break;
                case iUtility.iEnum.PictFormType.SSO:
                    e.Graphics.DrawImage(FDestImage.GetBitmap(), FPointDraw);
                    SquareToSquareOutPaint(e); // 線描画
                    SizeChangePaint(e);     // 矩形描画
                    break;
                case iUtility.iEnum.PictFormType.SSI:
                    e.Graphics.DrawImage(FDestImage.GetBitmap(), FPointDraw);
                    SquareToSquareInPaint(e); // 線描画
                    SizeChangePaint(e);     // 矩形描画
                    break;
                case iUtility.iEnum.PictFormType.ESA:
                    // Each of the fisheye modes draws the image and then its own overlay, but none
                    // of them takes mouse input.
                    e.Graphics.DrawImage(FDestImage.GetBitmap(), FPointDraw);
                    FisheyeSingleAutoPaint(e);
                    break;
                case iUtility.iEnum.PictFormType.ESM:
                    e.Graphics.DrawImage(FDestImage.GetBitmap(), FPointDraw);
                    FisheyeSingleManualPaint(e);
                    break;
                case iUtility.iEnum.PictFormType.EM:
                    e.Graphics.DrawImage(FDestImage.GetBitmap(), FPointDraw);
                    FisheyeMultiPaint(e);
                    break;
                default:
                    break;
            }
        }
        private void PictForm_Resize(object sender, EventArgs e)
        {
            //====================================================================================
            //原画像の各画素が変換後どの位置にくるのかを記録するメモリを確保
            //※１つの変換ごとに画像がリサイズされるので逐一作りなおす
            //====================================================================================
            if (FType == iUtility.iEnum.PictFormType.WARP ||
                FType == iUtility.iEnum.PictFormType.PS)
            {
                // The names are crossed: nHeight holds the view's width and nWidth holds its
                // height. As a result, FMapAdr[d][c][r] has c running across the width and r
                // running down the height.
                int nHeight = ipbOutputImage.Width;
                int nWidth = ipbOutputImage.Height;
                // For a 400x300 view this builds two planes of 400 arrays of 300 doubles each.
                // That is 240,000 entries, or about 1.9 MB, allocated again on every resize of the
                // form.
                FMapAdr = new Double[2][][];    //2は x:0, y:1用
                for (int d = 0; d < 2; d++)
                {
                    // The sizes come from ipbOutputImage and not from the form, so the map matches
                    // the output view as it is at the moment the form's Resize event is raised.
                    FMapAdr[d] = new Double[nHeight][];
                    for (int c = 0; c < nHeight; c++)
                    {
                        FMapAdr[d][c] = new Double[nWidth];
                        for (int r = 0; r < nWidth; r++)
                        {
                            // Every entry of both planes is reset on each rebuild, so no
                            // coordinates from the previous size are carried over. Modes other
                            // than WARP and PS leave FMapAdr as it is.
                            FMapAdr[d][c][r] = -1;   //初期値は−１を代入
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is released only during an explicit dispose, not
            // when the call comes from finalization. It is also skipped when no components were
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the form in both cases, after the components have been
            // released.
            base.Dispose(disposing);
        }
    }
}
