/*
 * Hides and shows tab pages of a TabControl while keeping their original order, by remembering
 * every page and rebuilding the page list on each change.
 */
using System.Windows.Forms;

namespace briveZa
{
    public partial class iPictExecForm : Form
    {
        /// <summary>
        /// iPictExecForm の TabPage の表示/非表示
        /// </summary>
        public class TabPageManager
        {
            class TabPageInfo
            {
                public TabPage TabPage;
                public bool Visible;
                public TabPageInfo(TabPage page, bool v)
                {
                    TabPage = page;
                    Visible = v;
                }
            }
            TabPageInfo[] _tabPageInfos;
            TabControl _tabControl;

            /// <summary>
            /// Captures the pages present at construction, all marked visible; pages added later
            /// are unknown to it.
            /// </summary>
            public TabPageManager(TabControl crl)
            {
                _tabControl = crl;
                _tabPageInfos = new TabPageInfo[_tabControl.TabPages.Count];
                for (int i = 0; i < _tabControl.TabPages.Count; i++)
                {
                    _tabPageInfos[i] = new TabPageInfo(_tabControl.TabPages[i], true);
                }
            }

            /// <summary>
            /// Returns early when nothing changes; otherwise clears the control and re-adds each
            /// visible page in captured order. The index refers to the captured list, not the
            /// current tabs.
            /// </summary>
            public void ChangeTabPageVisible(int index, bool v)
            {
                if (_tabPageInfos[index].Visible == v)
                    return;

                _tabPageInfos[index].Visible = v;
                _tabControl.SuspendLayout();
                _tabControl.TabPages.Clear();
                for (int i = 0; i < _tabPageInfos.Length; i++)
                {
                    if (_tabPageInfos[i].Visible)
                    {
                        _tabControl.TabPages.Add(_tabPageInfos[i].TabPage);
                    }
                }
                _tabControl.ResumeLayout();
            }
        }
    }
}
