/*
 * Displays a centred wait message without a control box or buttons, leaving closing to the code
 * that shows it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JpegConv {
   /// <summary>
   /// 変換中に表示する進行ダイアログ。呼び出し側のスレッドが終了させるので、ボタンは持たない。
   /// </summary>
   public class ConvertDialog : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Label MessageLabel;

      public ConvertDialog()
      {
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         this.MessageLabel = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // MessageLabel
         // 
         this.MessageLabel.Location = new System.Drawing.Point(16, 24);
         this.MessageLabel.Name = "MessageLabel";
         this.MessageLabel.Size = new System.Drawing.Size(232, 16);
         this.MessageLabel.TabIndex = 0;
         this.MessageLabel.Text = "HTMLへ変換しています。しばらくお待ちください...";
         this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // ConvertDialog
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
         this.ClientSize = new System.Drawing.Size(264, 64);
         this.ControlBox = false;
         this.Controls.Add(this.MessageLabel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ConvertDialog";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "変換中";
         this.ResumeLayout(false);

      }
   }
}
