/*
 * Shows labeling results as a detail-view table, one row per LabelingProperty, in a window tied to
 * a parent labeler. SetData replaces the rows on each call, and a close request only hides the
 * window until the parent's FClose flag is true.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using iUtility;

namespace briveZa
{
    public partial class iPictExecLabelerList : Form
    {
        /// <summary>
        /// Parent whose FClose flag decides whether closing really closes this form.
        /// </summary>
        iPictExecLabeler FParent;
        public bool FClosed = false;

        public iPictExecLabelerList(iPictExecLabeler parent)
        {
            InitializeComponent();
            FParent = parent;
        }

        public void SetData(List<LabelingProperty> list)
        {
            // Clearing first makes each call replace, not append, the rows.
            lvLabel.Items.Clear();
            foreach (LabelingProperty prop in list)
            {
                // Order must match the designer's column list, so FLNo lands under "裏No" and FB
                // under "B".
                string[] cols = new string[19]{prop.FLNo.ToString()  
                                              ,prop.FNo.ToString()   
                                              ,prop.FSVm.ToString()  
                                              ,prop.FSRt.ToString()  
                                              ,prop.FSNo.ToString()  
                                              ,prop.FHL.ToString()   
                                              ,prop.FXL.ToString()   
                                              ,prop.FXR.ToString()   
                                              ,prop.FYT.ToString()   
                                              ,prop.FYB.ToString()   
                                              ,prop.FXC.ToString()   
                                              ,prop.FYC.ToString()   
                                              ,prop.FXW.ToString()   
                                              ,prop.FYW.ToString()   
                                              ,prop.FPmr.ToString()  
                                              ,prop.FRnd.ToString()  
                                              ,prop.FR.ToString()    
                                              ,prop.FG.ToString()    
                                              ,prop.FB.ToString()};

                lvLabel.Items.Add(new ListViewItem(cols));
            }
        }
        private void iPictExecLabelerList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the parent is not closing, the close is cancelled and the form hidden, so its
            // rows remain when it is shown again.
            if (FParent.FClose == false)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
