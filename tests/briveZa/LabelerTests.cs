/*
 * Checks that labelling finds three separate squares and gives each its own label, different from
 * the background and with an area of 25. It also checks that the Auto labeler dialog lists those
 * labels. The dialog part runs on a single-threaded apartment thread, as Windows Forms needs, and
 * any failure there is carried back to the test thread and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using briveZa;
using iUtility;
using Xunit;

namespace Tests.briveZaTests
{
    public class LabelerTests
    {
        static readonly Point[] Blobs = { new Point(2, 2), new Point(16, 3), new Point(6, 15) };

        // Three white 5x5 squares, apart from each other, on black.
        static iImage ThreeBlobs()
        {
            Bitmap bmp = new Bitmap(24, 24);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                foreach (Point p in Blobs) g.FillRectangle(Brushes.White, p.X, p.Y, 5, 5);
            }
            return new iImage(bmp);
        }

        [Fact]
        public void ThreeBlobsGetThreeLabelsAndTheLabelerListsThem()
        {
            iImageLabeling labeling = new iImageLabeling(ThreeBlobs());
            List<int> labels = new List<int>();
            // Reads each square's centre, two pixels in from its corner. FLabel is indexed by row
            // first.
            foreach (Point p in Blobs) labels.Add(labeling.FLabel[p.Y + 2][p.X + 2]);
            int background = labeling.FLabel[0][0];
            Assert.Equal(3, new HashSet<int>(labels).Count);
            Assert.DoesNotContain(background, labels);
            foreach (int label in labels)
                Assert.Equal(25.0, labeling.FPropertyList.Find(p => p.FLNo == label).FSVm);

            Exception error = null;
            Thread t = new Thread(() =>
            {
                try
                {
                    iPictExecTypes types = new iPictExecTypes();
                    types.labelerType = iEnum.iPictLabelerType.Auto;
                    iPictExecLabeler dlg = new iPictExecLabeler(ThreeBlobs(), types);
                    dlg.Show();
                    iPictExecLabelerList list = null;
                    // The test expects showing the dialog to have opened the list window, and
                    // looks for it among the open forms.
                    foreach (Form f in Application.OpenForms) if (f is iPictExecLabelerList) list = (iPictExecLabelerList)f;
                    ListView view = (ListView)list.Controls["lvLabel"];
                    List<string> listed = new List<string>();
                    foreach (ListViewItem item in view.Items) listed.Add(item.Text);
                    dlg.Close();

                    // Four rows are expected: the three squares plus the background region.
                    Assert.Equal(4, listed.Count);
                    foreach (int label in labels) Assert.Contains(label.ToString(), listed);
                }
                catch (Exception e) { error = e; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            // Rethrowing here turns a failure on the worker thread into a failure of the test.
            if (error != null) throw error;
        }
    }
}
