/*
 * Runs a tool window where a row of family toggle boxes chooses which tab control of operation
 * buttons fills the shared panelTab. Each operation button writes into one shared iPictExecTypes
 * record and passes it to the owning main form through ShowNextForm. A click on a family box goes
 * through checkedFamily, which records the family and unchecks the other boxes. Every
 * CheckedChanged it raises swaps tab controls in and out of panelTab, so the box checked last
 * decides what is shown. Three text boxes and three track bars keep each other in step, and
 * GetRadius reads them back. Closing only hides the window until m_closed is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using iUtility;
using mibeVio;
using ImageType = iUtility.iEnum.ImageType;
using PictFamilyType = iUtility.iEnum.PictFamilyType;
using PictBinaryType = iUtility.iEnum.PictBinaryType;
using PictSharpType = iUtility.iEnum.PictSharpType;
using PictColorType = iUtility.iEnum.PictColorType;
using PictLayerType = iUtility.iEnum.PictLayerType;
using PictBorderType = iUtility.iEnum.PictBorderType;
using PictAreaType = iUtility.iEnum.PictAreaType;
using PictFormType = iUtility.iEnum.PictFormType;
using PictReplaceType = iUtility.iEnum.PictReplaceType;

namespace briveZa
{
    public partial class iPictExecToolbox : Form
    {
        private const int WM_CLOSE = 0x0010;

        /// <summary>
        /// While this is false, FormClosing cancels every close and hides the window instead. Only
        /// code that sets it to true lets the form really close.
        /// </summary>
        public bool m_closed;
        /// <summary>
        /// Every button reuses this one record. A click overwrites only its image type and its own
        /// subtype field, then passes the record on. All other fields keep what earlier clicks,
        /// checkedFamily, the sharp tab pages or the constructor left there.
        /// </summary>
        private iPictExecTypes m_ExecTypes = new iPictExecTypes();
        /// <summary>
        /// Holds one flag per radius box: 0 is High, 1 is Middle, 2 is Low. Enter sets the flag
        /// after it has applied the box's value. The Leave event that follows then skips a second
        /// parse and just clears the flag.
        /// </summary>
        private bool[] m_tbLeave = {false, false, false};

        /// <summary>
        /// The designer starts with cbSharp checked. The two Checked assignments below therefore
        /// raise cbSharp_CheckedChanged and then cbForm_CheckedChanged while the window is being
        /// built. Owner is still null at that point, so neither handler reaches the main form.
        /// </summary>
        public iPictExecToolbox()
        {
            InitializeComponent();

            //タブボタンの初期化
            cbSharp.Visible = false;
            cbColor.Visible = false;
            cbLayer.Visible = false;
            cbBorder.Visible = false;
            cbArea.Visible = false;
            cbForm.Visible = true;
            cbReplace.Visible = false;

            // Unchecking cbSharp mounts the sharp tabs through its handler. Checking cbForm then
            // moves tabExecForm into panelTab and paints cbForm AliceBlue.
            cbSharp.Checked = false;
            cbForm.Checked = true;

            //タブ用パネルの初期化
            tabExecColor.Visible = false;
            // Each family tab control takes the sharp tabs' size and place and docks Fill, so
            // whichever one sits in panelTab covers the same area. All of them are hidden here,
            // including the form tabs shown just above. That is why the chosen family's handler
            // runs again further down.
            tabExecColor.Size = tabExecSharp.Size;
            tabExecColor.Location = tabExecSharp.Location;
            tabExecColor.Dock = DockStyle.Fill;
            tabExecLayer.Visible = false;
            tabExecLayer.Size = tabExecSharp.Size;
            tabExecLayer.Location = tabExecSharp.Location;
            tabExecLayer.Dock = DockStyle.Fill;
            tabExecBorder.Visible = false;
            tabExecBorder.Size = tabExecSharp.Size;
            tabExecBorder.Location = tabExecSharp.Location;
            tabExecBorder.Dock = DockStyle.Fill;
            tabExecArea.Visible = false;
            tabExecArea.Size = tabExecSharp.Size;
            tabExecArea.Location = tabExecSharp.Location;
            tabExecArea.Dock = DockStyle.Fill;
            tabExecForm.Visible = false;
            tabExecForm.Size = tabExecSharp.Size;
            tabExecForm.Location = tabExecSharp.Location;
            tabExecForm.Dock = DockStyle.Fill;

            //----------
            Size = MinimumSize;
            // The line above shrinks the form from its wide designer layout to the minimum size of
            // 250 by 420. Anchoring panelTab on all four sides from here on makes the mounted tab
            // control follow the window as it is resized.
            panelTab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            //--------------------

            btnSP_RGB_SG.Visible = false;
            // Only the PF and PA buttons are shown in each sharp group; the other sharp buttons
            // keep their handlers but stay hidden. The sharp tab page handler later toggles PA
            // again.
            btnSP_RGB_PF.Visible = true;
            btnSP_RGB_SC.Visible = false;
            btnSP_RGB_SD.Visible = false;
            btnSP_RGB_SN.Visible = false;
            btnSP_RGB_PA.Visible = true;
            btnSP_RGB_SF.Visible = false;

            btnSP_YCC_SG.Visible = false;
            btnSP_YCC_PF.Visible = true;
            btnSP_YCC_SC.Visible = false;
            btnSP_YCC_SD.Visible = false;
            btnSP_YCC_SN.Visible = false;
            btnSP_YCC_PA.Visible = true;
            btnSP_YCC_SF.Visible = false;
	
			//--------

            checkedColor(cbSharp);
            // Together with the cbSharp call above, this paints each family box to match its
            // current Checked state. cbReplace is not painted.
            checkedColor(cbColor);
            checkedColor(cbLayer);
            checkedColor(cbBorder);
            checkedColor(cbForm);
            checkedColor(cbArea);
            // Runs the handler for the first checked box, in this order, and records that family.
            // With the settings above only cbForm is checked, so the form tabs become visible
            // again and fType becomes Form. If no box were checked, no branch would run and fType
            // would not be set here.
            if (cbSharp.Checked)
            {
                cbSharp_CheckedChanged(cbSharp, null);
                m_ExecTypes.fType = PictFamilyType.Sharp;
            }
            else if (cbColor.Checked)
            {
                cbColor_CheckedChanged(cbColor, null);
                m_ExecTypes.fType = PictFamilyType.Color;
            }
            else if (cbLayer.Checked)
            {
                cbLayer_CheckedChanged(cbLayer, null);
                m_ExecTypes.fType = PictFamilyType.Layer;
            }
            else if (cbBorder.Checked)
            {
                cbBorder_CheckedChanged(cbBorder, null);
                m_ExecTypes.fType = PictFamilyType.Border;
            }
            else if (cbArea.Checked)
            {
                cbArea_CheckedChanged(cbArea, null);
                m_ExecTypes.fType = PictFamilyType.Area;
            }
            else if (cbForm.Checked)
            {
                cbForm_CheckedChanged(cbForm, null);
                m_ExecTypes.fType = PictFamilyType.Form;
            }
            else if (cbReplace.Checked)
            {
                cbReplace_CheckedChanged(cbReplace, null);
                m_ExecTypes.fType = PictFamilyType.Replace;
            }
            // These defaults apply to the first press: Normal mode, which matches the first sharp
            // page, the Rgb image type and the PF sharp type.
            m_ExecTypes.bType = PictBinaryType.Normal;
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.sharpType = PictSharpType.PF;

            // Selects the first entry, RGB, so the Color buttons never cast an index of -1 into
            // ImageType.
            cbColorType.SelectedIndex = 0;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

		/// <summary>
		/// Returns [0] High, [1] Middle and [2] Low, read from the track bars. Their designer
		/// ranges are 1–2, 1–3 and 1–5. The array has four slots, and the last one stays 0. Typed
		/// text counts only after Enter or leaving the box, because only those paths set the track
		/// bars.
		/// </summary>
		public int[] GetRadius()
        {
            int[] radius = new int[4];
            radius[0] = trbHRadius.Value;
            radius[1] = trbMRadius.Value;
            radius[2] = trbLRadius.Value;
            return (radius);
        }

        //------------------------------ Sharp Rgb -----------------------------------

        private void btnSP_RGB_SG_Click(object sender, EventArgs e)
        {
            // Each sharp button sets its group's image type (Rgb here, Ycc in the next group) and
            // its own sharp type, then hands the record to the owner. The family and the
            // Normal/Binary/Outline mode come from earlier choices. Owner must already be an
            // iPictMainForm, because this cast is not checked.
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.sharpType = PictSharpType.SG;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSP_RGB_PF_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.sharpType = PictSharpType.PF;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSP_RGB_SC_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.sharpType = PictSharpType.SC;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSP_RGB_SD_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.sharpType = PictSharpType.SD;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSP_RGB_SN_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.sharpType = PictSharpType.SN;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSP_RGB_PA_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.sharpType = PictSharpType.PA;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSP_RGB_SF_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.sharpType = PictSharpType.SF;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        //------------------------------ Sharp Ycc -----------------------------------

        private void btnSP_YCC_SG_Click(object sender, EventArgs e)
        {
            // Follows the same pattern as the RGB group, with the image type fixed to Ycc for
            // every button.
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.sharpType = PictSharpType.SG;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSP_YCC_PF_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.sharpType = PictSharpType.PF;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSP_YCC_SC_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.sharpType = PictSharpType.SC;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSP_YCC_SD_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.sharpType = PictSharpType.SD;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSP_YCC_SN_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.sharpType = PictSharpType.SN;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSP_YCC_PA_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.sharpType = PictSharpType.PA;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSP_YCC_SF_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.sharpType = PictSharpType.SF;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        //------------------------------ Color -----------------------------------

        private void btnCL_ALL_TC_Click(object sender, EventArgs e)
        {
            // The image type comes from the Color combo, whose index is cast straight to
            // ImageType. For example, picking "YCC" (index 1) gives (ImageType)1, so the combo
            // order must match the enum's numbering. The ALL and AREA buttons differ only in the
            // colorType they store.
            m_ExecTypes.iType = (ImageType)cbColorType.SelectedIndex;
            m_ExecTypes.colorType = PictColorType.All_TC;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnCL_ALL_GM_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = (ImageType)cbColorType.SelectedIndex;
            m_ExecTypes.colorType = PictColorType.All_GM;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnCL_ALL_LV_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = (ImageType)cbColorType.SelectedIndex;
            m_ExecTypes.colorType = PictColorType.All_LV;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnCL_ALL_BL_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = (ImageType)cbColorType.SelectedIndex;
            m_ExecTypes.colorType = PictColorType.All_BL;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnCL_ALL_BG_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = (ImageType)cbColorType.SelectedIndex;
            m_ExecTypes.colorType = PictColorType.All_BG;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnCL_AREA_TC_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = (ImageType)cbColorType.SelectedIndex;
            m_ExecTypes.colorType = PictColorType.Area_TC;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnCL_AREA_GM_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = (ImageType)cbColorType.SelectedIndex;
            m_ExecTypes.colorType = PictColorType.Area_GM;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnCL_AREA_LV_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = (ImageType)cbColorType.SelectedIndex;
            m_ExecTypes.colorType = PictColorType.Area_LV;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnCL_AREA_BL_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = (ImageType)cbColorType.SelectedIndex;
            m_ExecTypes.colorType = PictColorType.Area_BL;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnCL_AREA_BG_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = (ImageType)cbColorType.SelectedIndex;
            m_ExecTypes.colorType = PictColorType.Area_BG;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        /// <summary>
        /// Histgram and Spectrum use the same image type taken from the combo and only store a
        /// different colorType.
        /// </summary>
        private void btnHistgram_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = (ImageType)cbColorType.SelectedIndex;
            m_ExecTypes.colorType = PictColorType.Histgram;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnSpectrum_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = (ImageType)cbColorType.SelectedIndex;
            m_ExecTypes.colorType = PictColorType.Spectrum;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        //------------------------------ Layer -----------------------------------

        private void btnLY_NL_Click(object sender, EventArgs e)
        {
            // The layer buttons always send Rgb together with their layerType.
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.layerType = PictLayerType.NL;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnLY_CH_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.layerType = PictLayerType.CH;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        //------------------------------ Border -----------------------------------

        private void btnBD_SPD_OC_Click(object sender, EventArgs e)
        {
            // The border buttons always send Rgb. The SPD handlers belong to the "Speedy" group
            // and the QLT handlers to the "Quality" group; each stores the matching borderType.
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.borderType = PictBorderType.SPD_OC;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnBD_SPD_MC_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.borderType = PictBorderType.SPD_MC;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnBD_SPD_GR_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.borderType = PictBorderType.SPD_GR;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnBD_SPD_BI_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.borderType = PictBorderType.SPD_BI;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnBD_QLT_OC_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.borderType = PictBorderType.QLT_OC;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnBD_QLT_MC_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.borderType = PictBorderType.QLT_MC;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnBD_QLT_GR_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.borderType = PictBorderType.QLT_GR;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnBD_QLT_BI_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.borderType = PictBorderType.QLT_BI;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        //------------------------------ Area -----------------------------------

        private void btnAR_RGB_GAT_Click(object sender, EventArgs e)
        {
            // The area buttons always send Rgb. G_AT and G_MA sit in the "SmallArea" group, and
            // their captions (AT, MA) are the same as those of the T_ pair, so go by the handler
            // name rather than the caption.
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.areaType = PictAreaType.G_AT;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnAR_RGB_GMA_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.areaType = PictAreaType.G_MA;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        /// <summary>
        /// T_AT and T_MA are the two buttons in the "LargeArea(List)" group.
        /// </summary>
        private void btnAR_RGB_TAT_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.areaType = PictAreaType.T_AT;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnAR_RGB_TMA_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.areaType = PictAreaType.T_MA;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        /// <summary>
        /// SP and QT form the "ShortRoute" group.
        /// </summary>
        private void btnAR_RGB_SP_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.areaType = PictAreaType.SP;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnAR_RGB_QT_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.areaType = PictAreaType.QT;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        /// <summary>
        /// FR and FR_G form the "LocalArea" group. Their captions read "BI" and "GS", not the enum
        /// names.
        /// </summary>
        private void btnAR_FR_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.areaType = PictAreaType.FR;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnAR_FRG_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.areaType = PictAreaType.FR_G;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        //------------------------------ Form -----------------------------------

        private void btnFM_WP_Click(object sender, EventArgs e)
        {
            // All form-family buttons send Ycc as the image type. SWARP and EM are tied to buttons
            // the designer hides, so those two handlers run only if the buttons are made visible.
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.WARP;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_SWP_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.SWARP;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_PS_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.PS;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_TX_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.TEX;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_LS1_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.LS1;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_LS2_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.LS2;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_CS_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.CS;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_SC_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.SC;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_PL_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.PL;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_RC_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.RC;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_SSO_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.SSO;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_SSI_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.SSI;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        /// <summary>
        /// The buttons captioned CA and CM call eSA and eSM, which store ESA and ESM.
        /// </summary>
        private void btnFM_eSA_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.ESA;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_eSM_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.ESM;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        private void btnFM_eM_Click(object sender, EventArgs e)
        {
            m_ExecTypes.iType = ImageType.Ycc;
            m_ExecTypes.formType = PictFormType.EM;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }

        //------------------------------ 編集メニューイベント

        private void menuClipCopy_Click(object sender, EventArgs e)
        {
            ((iPictMainForm)Owner).ClipboardCopy();
        }

        /// <summary>
        /// Like the copy item above, this forwards to the owner's clipboard method and needs Owner
        /// to be an iPictMainForm.
        /// </summary>
        private void menuClipPaste_Click(object sender, EventArgs e)
        {
            ((iPictMainForm)Owner).ClipboardPaste();
        }

        /// <summary>
        /// Unless m_closed is set, this turns the close into a hide and clears the check on the
        /// owner's tsmExec item. The form object survives and can be shown again. Once m_closed is
        /// true, the close goes ahead normally.
        /// </summary>
        private void iPictExecToolbox_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_closed == false)
            {
                ((iPictMainForm)Owner).tsmExec.Checked = false;
                e.Cancel = true;
                Hide();
            }
        }

        //------------------  halter & trackBar イベント

        private void tbRadiusKeyDown(object sender, KeyEventArgs e)
        {
            // Finds the track bar and flag slot for the box that raised the key. Any sender other
            // than the High or Middle box is treated as Low.
            TextBox tb = (TextBox)sender;
            TrackBar trb = null;
            int n = 0;

            if (tb == tbHRadius)
            {
                trb = trbHRadius;
                n = 0;
            }
            else if (tb == tbMRadius)
            {
                trb = trbMRadius;
                n = 1;
            }
            else
            {
                trb = trbLRadius;
                n = 2;
            }

            iPictUtil.NumberCheck(e);
            //--------

            if (e.KeyCode == Keys.Return)
            {
                // On Enter the text is parsed, truncated and clamped. For example, "2.7" in High
                // becomes 2, "9" in Low becomes 5, and text that will not parse leaves 0, which
                // clamps up to 1. Clamping runs after the cast, so every result lies inside the
                // track bar's range.
                int value = 0;

                try
                {
                    double dummy;
                    // NumberStyles.Any with a null provider parses using the current culture's
                    // separators and allows signs and thousands separators.
                    if (double.TryParse(tb.Text, System.Globalization.NumberStyles.Any, null, out dummy))
                        value = (int)dummy;
                    if (value < trb.Minimum)
                        value = trb.Minimum;
                    if (value > trb.Maximum)
                        value = trb.Maximum;
                }
                catch
                {
                    ;
                }
                finally
                {
                    // The finally block writes the clamped value back to both controls; for
                    // example, "-3" in Middle ends as 1 in each. Setting the flag and then
                    // clearing ActiveControl moves focus away, so the Leave event that follows
                    // only resets the flag.
                    tb.Text = value.ToString();
                    trb.Value = value;
                    m_tbLeave[n] = true;
                    this.ActiveControl = null;
                }
            }
        }

        /// <summary>
        /// Applies the box's text when focus leaves by a path other than Enter, such as Tab or a
        /// mouse click, using the same parse-and-clamp steps as the key handler. After Enter it
        /// only clears the flag, so each entry is applied once.
        /// </summary>
        private void tbRadiusLeave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            TrackBar trb = null;
            int n = 0;

            if (tb == tbHRadius)
            {
                trb = trbHRadius;
                n = 0;
            }
            else if (tb == tbMRadius)
            {
                trb = trbMRadius;
                n = 1;
            }
            else 
            {
                trb = trbLRadius;
                n = 2;
            }

            // A false flag means this value has not been applied yet.
            if (m_tbLeave[n] == false)
            {
                int value = 0;

                try
                {
                    double dummy;
                    if (double.TryParse(tb.Text, System.Globalization.NumberStyles.Any, null, out dummy))
                        value = (int)dummy;
                    if (value < trb.Minimum)
                        value = trb.Minimum;
                    if (value > trb.Maximum)
                        value = trb.Maximum;
                }
                catch
                {
                    ;
                }
                finally
                {
                    tb.Text = value.ToString();
                    trb.Value = value;
                }
            }
            else
            {
                m_tbLeave[n] = false;
            }
        }

        /// <summary>
        /// Scroll is raised only by the user moving the thumb, so these handlers copy the new
        /// position into the box. Setting Value in code does not come back through here.
        /// </summary>
        private void trbHRadius_Scroll(object sender, EventArgs e)
        {
            tbHRadius.Text = trbHRadius.Value.ToString();
        }

        private void trbMRadius_Scroll(object sender, EventArgs e)
        {
            tbMRadius.Text = trbMRadius.Value.ToString();
        }

        private void trbLRadius_Scroll(object sender, EventArgs e)
        {
            tbLRadius.Text = trbLRadius.Value.ToString();
        }

        //------------------------------

        private void tabExce_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The three sharp pages share one ExecToolSharpPanel. It is removed from every page
            // (Remove does nothing where the page does not hold it) and added to the selected
            // page. bType follows the page: index 1 gives Binary, 2 gives Outline, and anything
            // else gives Normal.
            tpNormal.Controls.Remove(ExecToolSharpPanel);
            tpBinary.Controls.Remove(ExecToolSharpPanel);
            tpOutLine.Controls.Remove(ExecToolSharpPanel);
            switch (tabExecSharp.SelectedIndex)
            {
                case 1:
                    tpBinary.Controls.Add(ExecToolSharpPanel);
                    m_ExecTypes.bType = PictBinaryType.Binary;
                    btnSP_RGB_PA.Visible = true;
                    btnSP_YCC_PA.Visible = true;
                    break;
                case 2:
                    tpOutLine.Controls.Add(ExecToolSharpPanel);
                    m_ExecTypes.bType = PictBinaryType.Outline;
                    // The Outline page hides the PA button in both groups; the other two pages
                    // show it again.
                    btnSP_RGB_PA.Visible = false;
                    btnSP_YCC_PA.Visible = false;
                    break;
                default:
                    tpNormal.Controls.Add(ExecToolSharpPanel);
                    m_ExecTypes.bType = PictBinaryType.Normal;
                    btnSP_RGB_PA.Visible = true;
                    btnSP_YCC_PA.Visible = true;
                    break;
            }
        }

        //------------------------------

        private void checkedFamily(CheckBox cb)
        {
            // Called from each family box's Click, after the box has already toggled itself. It
            // clears the six boxes and then re-checks cb, so clicking the checked box keeps it
            // checked. For example, with Form selected, clicking Area runs: Area on, Area off,
            // Form off (form tabs shown), Area on (area tabs shown, main form told false).
            cbSharp.Checked = false;
            cbColor.Checked = false;
            cbLayer.Checked = false;
            cbBorder.Checked = false;
            cbArea.Checked = false;
            cbForm.Checked = false;
            cb.Checked = true;
            // Records the family for cb. cbReplace is neither cleared above nor matched here; it
            // sets its own family in cbReplace_Click.
            if (cb == cbSharp)
                m_ExecTypes.fType = PictFamilyType.Sharp;
            else if (cb == cbColor)
                m_ExecTypes.fType = PictFamilyType.Color;
            else if (cb == cbLayer)
                m_ExecTypes.fType = PictFamilyType.Layer;
            else if (cb == cbBorder)
                m_ExecTypes.fType = PictFamilyType.Border;
            else if (cb == cbArea)
                m_ExecTypes.fType = PictFamilyType.Area;
            else if (cb == cbForm)
                m_ExecTypes.fType = PictFamilyType.Form;
        }

        private void checkedColor(CheckBox cb)
        {
            // AliceBlue marks the selected family and Gray marks the others. Every CheckedChanged
            // handler calls this, so the colour follows each toggle.
            cb.BackColor = (cb.Checked)? Color.AliceBlue: Color.Gray;
        }

        /// <summary>
        /// The family boxes act as a one-of-six choice through checkedFamily, not as independent
        /// toggles.
        /// </summary>
        private void cbSharp_Click(object sender, EventArgs e)
        {
            checkedFamily(cbSharp);
        }

        private void cbColor_Click(object sender, EventArgs e)
        {
            checkedFamily(cbColor);
        }

        private void cbLayer_Click(object sender, EventArgs e)
        {
            checkedFamily(cbLayer);
        }

        private void cbBorder_Click(object sender, EventArgs e)
        {
            checkedFamily(cbBorder);
        }

        private void cbArea_Click(object sender, EventArgs e)
        {
            checkedFamily(cbArea);
        }

        private void cbForm_Click(object sender, EventArgs e)
        {
            checkedFamily(cbForm);
        }

        /// <summary>
        /// Runs on both checking and unchecking, and either way mounts the sharp tabs: it hides all
        /// family tab controls, removes them from panelTab and adds only this one. The main form is
        /// told only when the box ends up checked and Owner is set. Only the Color handler passes
        /// true.
        /// </summary>
        private void cbSharp_CheckedChanged(object sender, EventArgs e)
        {
            checkedColor(cbSharp);

            tabExecColor.Visible = false;
            tabExecLayer.Visible = false;
            tabExecSharp.Visible = true;
            tabExecBorder.Visible = false;
            tabExecArea.Visible = false;
            tabExecForm.Visible = false;

            panelTab.Controls.Remove(tabExecColor);
            panelTab.Controls.Remove(tabExecLayer);
            panelTab.Controls.Remove(tabExecBorder);
            panelTab.Controls.Remove(tabExecArea);
            panelTab.Controls.Remove(tabExecForm);
            panelTab.Controls.Add(tabExecSharp);

            if (cbSharp.Checked == true && Owner != null)
                ((iPictMainForm)Owner).ShowAllColorForm(false);
        }

        /// <summary>
        /// Performs the same swap for the color tabs. This is the only family that passes true to
        /// ShowAllColorForm.
        /// </summary>
        private void cbColor_CheckedChanged(object sender, EventArgs e)
        {
            checkedColor(cbColor);

            tabExecSharp.Visible = false;
            tabExecLayer.Visible = false;
            tabExecColor.Visible = true;
            tabExecBorder.Visible = false;
            tabExecArea.Visible = false;
            tabExecForm.Visible = false;

            panelTab.Controls.Remove(tabExecSharp);
            panelTab.Controls.Remove(tabExecLayer);
            panelTab.Controls.Remove(tabExecBorder);
            panelTab.Controls.Remove(tabExecArea);
            panelTab.Controls.Remove(tabExecForm);
            panelTab.Controls.Add(tabExecColor);

            if (cbColor.Checked == true && Owner != null)
                ((iPictMainForm)Owner).ShowAllColorForm(true);
        }

        /// <summary>
        /// Performs the same swap for the layer tabs and passes false to the main form when
        /// checked.
        /// </summary>
        private void cbLayer_CheckedChanged(object sender, EventArgs e)
        {
            checkedColor(cbLayer);

            tabExecSharp.Visible = false;
            tabExecColor.Visible = false;
            tabExecLayer.Visible = true;
            tabExecBorder.Visible = false;
            tabExecArea.Visible = false;
            tabExecForm.Visible = false;

            panelTab.Controls.Remove(tabExecSharp);
            panelTab.Controls.Remove(tabExecColor);
            panelTab.Controls.Remove(tabExecBorder);
            panelTab.Controls.Remove(tabExecArea);
            panelTab.Controls.Remove(tabExecForm);
            panelTab.Controls.Add(tabExecLayer);

            if (cbLayer.Checked == true && Owner != null)
                ((iPictMainForm)Owner).ShowAllColorForm(false);
        }

        /// <summary>
        /// Performs the same swap for the border tabs and passes false when checked.
        /// </summary>
        private void cbBorder_CheckedChanged(object sender, EventArgs e)
        {
            checkedColor(cbBorder);

            tabExecSharp.Visible = false;
            tabExecColor.Visible = false;
            tabExecLayer.Visible = false;
            tabExecBorder.Visible = true;
            tabExecArea.Visible = false;
            tabExecForm.Visible = false;

            panelTab.Controls.Remove(tabExecSharp);
            panelTab.Controls.Remove(tabExecColor);
            panelTab.Controls.Remove(tabExecLayer);
            panelTab.Controls.Remove(tabExecArea);
            panelTab.Controls.Remove(tabExecForm);
            panelTab.Controls.Add(tabExecBorder);

            if (cbBorder.Checked == true && Owner != null)
                ((iPictMainForm)Owner).ShowAllColorForm(false);
        }

        /// <summary>
        /// Performs the same swap for the area tabs and passes false when checked.
        /// </summary>
        private void cbArea_CheckedChanged(object sender, EventArgs e)
        {
            checkedColor(cbArea);

            tabExecSharp.Visible = false;
            tabExecColor.Visible = false;
            tabExecLayer.Visible = false;
            tabExecBorder.Visible = false;
            tabExecArea.Visible = true;
            tabExecForm.Visible = false;

            panelTab.Controls.Remove(tabExecSharp);
            panelTab.Controls.Remove(tabExecColor);
            panelTab.Controls.Remove(tabExecLayer);
            panelTab.Controls.Remove(tabExecBorder);
            panelTab.Controls.Remove(tabExecForm);
            panelTab.Controls.Add(tabExecArea);
            
            if (cbArea.Checked == true && Owner != null)
                ((iPictMainForm)Owner).ShowAllColorForm(false);
        }

        /// <summary>
        /// Performs the same swap for the form tabs. The constructor calls it directly after hiding
        /// every tab, so the initially selected FM family becomes visible.
        /// </summary>
        private void cbForm_CheckedChanged(object sender, EventArgs e)
        {
            checkedColor(cbForm);

            tabExecSharp.Visible = false;
            tabExecColor.Visible = false;
            tabExecLayer.Visible = false;
            tabExecBorder.Visible = false;
            tabExecArea.Visible = false;
            tabExecForm.Visible = true;

            panelTab.Controls.Remove(tabExecSharp);
            panelTab.Controls.Remove(tabExecColor);
            panelTab.Controls.Remove(tabExecLayer);
            panelTab.Controls.Remove(tabExecBorder);
            panelTab.Controls.Remove(tabExecArea);
            panelTab.Controls.Add(tabExecForm);

            if (cbForm.Checked == true && Owner != null)
                ((iPictMainForm)Owner).ShowAllColorForm(false);
        }

        /// <summary>
        /// The four "Color確認" buttons call the owner's ShowAllColorForm with 0 for RGB, 1 for YCC,
        /// 2 for HSL_A and 3 for HSL_B. Unlike the exec buttons, these check Owner for null first.
        /// </summary>
        private void btnAllColorRGB_Click(object sender, EventArgs e)
        {
            if (Owner != null)
                ((iPictMainForm)Owner).ShowAllColorForm(0);
        }

        private void btnAllColorYCC_Click(object sender, EventArgs e)
        {
            if (Owner != null)
                ((iPictMainForm)Owner).ShowAllColorForm(1);
        }

        private void btnAllColorHSL_A_Click(object sender, EventArgs e)
        {
            if (Owner != null)
                ((iPictMainForm)Owner).ShowAllColorForm(2);
        }

        private void btnAllColorHSL_B_Click(object sender, EventArgs e)
        {
            if (Owner != null)
                ((iPictMainForm)Owner).ShowAllColorForm(3);
        }

        private void cbReplace_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The RP box skips checkedFamily and the tab swap. One click sets the Replace family, Rgb
        /// and the NORMAL replace type, then goes straight to the owner. fType stays Replace until
        /// a family box is clicked.
        /// </summary>
        private void cbReplace_Click(object sender, EventArgs e)
        {
            m_ExecTypes.fType = PictFamilyType.Replace;
            m_ExecTypes.iType = ImageType.Rgb;
            m_ExecTypes.replaceType = PictReplaceType.NORMAL;
            ((iPictMainForm)Owner).ShowNextForm(m_ExecTypes);
        }
    }
}
