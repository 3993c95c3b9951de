/*
 * Selection object for the arrow tool: it reports SelectType.Arrow, paints nothing and has no
 * mask, so it carries no selected area of its own.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


using iSel = iUtility.iEnum;
using iUtil = iUtility;

namespace iSelected
{
    [Serializable()]
    public class iSelectedArrow : iSelectedBase
    {
        /// <summary>
        /// 선택 객체의 타입을 돌려준다.
        /// </summary>
        public override iSel.SelectType SelectType
        {
            get { return iSel.SelectType.Arrow; }
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="pb"></param>
        public iSelectedArrow(mibeVio.iPictureBox pb) : base(pb) { }

        public override void Draw(Graphics g)
        {
        }

        /// <summary>
        /// Always null, since the arrow tool marks no pixels.
        /// </summary>
        override public iUtil.iImage GetMaskImage()
        {
            return null;
        }
    }
}
