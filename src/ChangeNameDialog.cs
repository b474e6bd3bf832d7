/*
 * Lets the user edit one file name in a text box. The caller sets FileName before showing the
 * dialog and reads it afterwards. The Closing handler empties the box whenever the result is not
 * OK, so an empty string means no change. An empty name confirmed with OK reads the same as a
 * cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JpegConv {
   /// <summary>
   /// 出力ファイル名を変更するダイアログ。OK なら入力した名前、キャンセルなら "" を FileName に返す。
   /// </summary>
   public class ChangeNameDialog : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Label NameLabel;
      private System.Windows.Forms.TextBox NameText;
      private System.Windows.Forms.Button OkButton;
      private System.Windows.Forms.Button CancelDialogButton;

      public ChangeNameDialog()
      {
         InitializeComponent();
      }

      /// <summary>
      /// 変更するファイル名（呼び出し側が現在の名前を設定し、閉じた後に新しい名前を読む）
      /// </summary>
      public string FileName
      {
         get {
            return NameText.Text;
         }
         set {
            NameText.Text = value;
         }
      }

      private void InitializeComponent()
      {
         this.NameLabel = new System.Windows.Forms.Label();
         this.NameText = new System.Windows.Forms.TextBox();
         this.OkButton = new System.Windows.Forms.Button();
         this.CancelDialogButton = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // NameLabel
         // 
         this.NameLabel.Location = new System.Drawing.Point(16, 16);
         this.NameLabel.Name = "NameLabel";
         this.NameLabel.Size = new System.Drawing.Size(160, 16);
         this.NameLabel.TabIndex = 0;
         this.NameLabel.Text = "新しいファイル名：";
         // 
         // NameText
         // 
         this.NameText.Location = new System.Drawing.Point(16, 40);
         this.NameText.Name = "NameText";
         this.NameText.Size = new System.Drawing.Size(232, 19);
         this.NameText.TabIndex = 1;
         // 
         // OkButton
         // 
         this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.OkButton.Location = new System.Drawing.Point(96, 72);
         this.OkButton.Name = "OkButton";
         this.OkButton.Size = new System.Drawing.Size(72, 24);
         this.OkButton.TabIndex = 2;
         this.OkButton.Text = "OK";
         // 
         // CancelDialogButton
         // 
         this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.CancelDialogButton.Location = new System.Drawing.Point(176, 72);
         this.CancelDialogButton.Name = "CancelDialogButton";
         this.CancelDialogButton.Size = new System.Drawing.Size(72, 24);
         this.CancelDialogButton.TabIndex = 3;
         this.CancelDialogButton.Text = "キャンセル";
         // 
         // ChangeNameDialog
         // 
         this.AcceptButton = this.OkButton;
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
         this.CancelButton = this.CancelDialogButton;
         this.ClientSize = new System.Drawing.Size(264, 112);
         this.Controls.Add(this.CancelDialogButton);
         this.Controls.Add(this.OkButton);
         this.Controls.Add(this.NameText);
         this.Controls.Add(this.NameLabel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ChangeNameDialog";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "名前の変更";
         this.Closing += new System.ComponentModel.CancelEventHandler(this.ChangeNameDialog_Closing);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      /// <summary>
      /// OK 以外（キャンセル・閉じるボックス）で閉じたときは変更なしの "" を返す
      /// </summary>
      private void ChangeNameDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
         if(this.DialogResult != DialogResult.OK) {
            NameText.Text = "";
         }
      }
   }
}
