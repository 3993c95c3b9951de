/*
 * A TextBox that drops typed characters missing from PermitChars. Control keys always pass, and a
 * null list lets everything through. The second constructor adds the box to a designer container.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace mibeVio {
	/// <summary>
	/// 入力できる文字を PermitChars に限るテキストボックス(null はすべて許可)
	/// </summary>
	public class iTextBox : TextBox {
		/// <summary>入力を許す文字</summary>
		public char[] PermitChars { get; set; }

		public iTextBox() {
		}

		public iTextBox(IContainer container) {
			container.Add(this);
		}

		protected override void OnKeyPress(KeyPressEventArgs e) {
			// 制御文字(BackSpace など)は常に通す
			if (PermitChars != null && !char.IsControl(e.KeyChar) && Array.IndexOf(PermitChars, e.KeyChar) < 0) {
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}
	}
}
