/*
 * Declares a public class with only an empty parameterless constructor.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;


using iUtility;

//スレッド化

namespace torvaLio
{
    public class iImageThreading{
        public iImageThreading(){
            
        }
    }
}
