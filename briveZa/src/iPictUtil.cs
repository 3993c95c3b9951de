/*
 * Static helpers for a Windows Forms app: Win32 interop declarations for sending synthetic mouse
 * input and window messages, a key filter that admits only numeric-entry keys, and two lookups
 * that turn a small integer index into an alpha value or a scale factor. The helpers share no
 * state and can be called in any order.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace briveZa
{
    public static class iPictUtil
    {
        /// <summary>
        /// Fields are marshaled in declaration order, so their order and types must stay aligned
        /// with the Win32 MOUSEINPUT layout that SendInput reads.
        /// </summary>
        public struct MOUSEINPUT
        {
            public int dx;

            public int dy;

            public int mouseData;

            public int dwFlags;

            public int time;

            public IntPtr dwExtraInfo;
        }

        /// <summary>
        /// These bit flags are ORed together into MOUSEINPUT.dwFlags, for example LEFTDOWN then
        /// LEFTUP in two INPUT entries to make a click.
        /// </summary>
        public const int MOUSEEVENTF_MOVED = 0x0001;
        public const int MOUSEEVENTF_LEFTDOWN = 0x0002;
        public const int MOUSEEVENTF_LEFTUP = 0x0004;
        public const int MOUSEEVENTF_RIGHTDOWN = 0x0008;
        public const int MOUSEEVENTF_RIGHTUP = 0x0010;
        public const int MOUSEEVENTF_MIDDLEDOWN = 0x0020;
        public const int MOUSEEVENTF_MIDDLEUP = 0x0040;
        public const int MOUSEEVENTF_WHEEL = 0x0080;
        public const int MOUSEEVENTF_XDOWN = 0x0100;
        public const int MOUSEEVENTF_XUP = 0x0200;
        public const int MOUSEEVENTF_ABSOLUTE = 0x8000;
        /// <summary>
        /// type tells SendInput which kind of input the record carries; only the mouse member is
        /// declared here.
        /// </summary>
        public struct INPUT
        {
            public int type;
            public MOUSEINPUT mi;
        }

        /// <summary>
        /// Returns how many INPUT records were inserted; cbSize must be the marshaled size of one
        /// INPUT.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint SendInput(uint nInputs, INPUT[] pInputs, int cbSize);
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);


        /// <summary>
        /// Meant for a KeyDown handler: it lets through digits from the top row and numpad, decimal
        /// point, Delete, Backspace and arrow keys, and blocks every other key.
        /// </summary>
        public static void NumberCheck(KeyEventArgs e)
        {
            if ((int)e.KeyCode >= (int)Keys.D0 && (int)e.KeyCode <= (int)Keys.D9)
            {
                e.Handled = false;
            }
            else if ((int)e.KeyCode >= (int)Keys.NumPad0 && (int)e.KeyCode <= (int)Keys.NumPad9
                || e.KeyCode == Keys.Decimal)
            {
                e.Handled = false;
            }
            else if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back
                || e.KeyCode == Keys.OemPeriod)
            {
                e.Handled = false;
            }
            else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right
            || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.Handled = false;
            }
            else
            {
                // SuppressKeyPress stops the matching KeyPress, so the blocked character never
                // reaches the text box.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

        }

        public const int SAMPLE_LIMIT_IMAGESIZE_X = 640;
        public const int SAMPLE_LIMIT_IMAGESIZE_Y = 640;

        /// <summary>
        /// Each index step removes 10 percent opacity: index 3 gives 70, then 255 × 0.7 = 178.5,
        /// truncated to 178. Index 10 or more clamps to 0.
        /// </summary>
        public static int Index2Alpha(int index)
        {
            int temp = Math.Max(100 - index * 10, 0);
            double alpha = 255.0 * (temp / 100.0);
            return (int)alpha;
        }


        /// <summary>
        /// Maps the index to a descending zoom table, from 24.0 at index 0 through 1.0 at index 9
        /// down to 0.05 at index 17.
        /// </summary>
        public static double Index2Scale(int index)
        {
            double result = 1.0;
            switch (index)
            {
                case 0:
                    result = 24.0;
                    break;
                case 1:
                    result = 12.0;
                    break;
                case 2:
                    result = 10.0;
                    break;
                case 3:
                    result = 8.0;
                    break;
                case 4:
                    result = 6.0;
                    break;
                case 5:
                    result = 5.0;
                    break;
                case 6:
                    result = 4.0;
                    break;
                case 7:
                    result = 3.0;
                    break;
                case 8:
                    result = 2.0;
                    break;
                case 9:
                    result = 1.0;
                    break;
                case 10:
                    result = 0.8;
                    break;
                case 11:
                    result = 0.6;
                    break;
                case 12:
                    result = 0.5;
                    break;
                case 13:
                    result = 0.4;
                    break;
                case 14:
                    result = 0.3;
                    break;
                case 15:
                    result = 0.2;
                    break;
                case 16:
                    result = 0.1;
                    break;
                case 17:
                    result = 0.05;
                    break;


            }
            // An index outside 0 to 17 matches no case and returns the initial 1.0.
            return result;
        }
    }
}
