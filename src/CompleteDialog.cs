/*
 * Reports a finished conversion and offers two check boxes. Their states are copied into the
 * public fields only in the OK click handler; closing any other way leaves the fields at their
 * previous values, false on a new instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JpegConv {
   /// <summary>
   /// 変換の完了を知らせ、作成したページをエディタ・ブラウザで開くかを選ばせるダイアログ。
   /// </summary>
   public class CompleteDialog : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Label MessageLabel;
      private System.Windows.Forms.CheckBox EditorCheck;
      private System.Windows.Forms.CheckBox BrowserCheck;
      private System.Windows.Forms.Button OkButton;
      /// <summary>
      /// OK で閉じたときの「エディタで開く」の状態（それ以外で閉じたときは false）
      /// </summary>
      public bool EditorState;
      /// <summary>
      /// OK で閉じたときの「ブラウザで開く」の状態（それ以外で閉じたときは false）
      /// </summary>
      public bool BrowserState;

      public CompleteDialog()
      {
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         this.MessageLabel = new System.Windows.Forms.Label();
         this.EditorCheck = new System.Windows.Forms.CheckBox();
         this.BrowserCheck = new System.Windows.Forms.CheckBox();
         this.OkButton = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // MessageLabel
         // 
         this.MessageLabel.Location = new System.Drawing.Point(16, 16);
         this.MessageLabel.Name = "MessageLabel";
         this.MessageLabel.Size = new System.Drawing.Size(232, 16);
         this.MessageLabel.TabIndex = 0;
         this.MessageLabel.Text = "HTMLへの変換が完了しました。";
         // 
         // EditorCheck
         // 
         this.EditorCheck.Location = new System.Drawing.Point(24, 40);
         this.EditorCheck.Name = "EditorCheck";
         this.EditorCheck.Size = new System.Drawing.Size(224, 24);
         this.EditorCheck.TabIndex = 1;
         this.EditorCheck.Text = "作成したページをエディタで開く";
         // 
         // BrowserCheck
         // 
         this.BrowserCheck.Location = new System.Drawing.Point(24, 64);
         this.BrowserCheck.Name = "BrowserCheck";
         this.BrowserCheck.Size = new System.Drawing.Size(224, 24);
         this.BrowserCheck.TabIndex = 2;
         this.BrowserCheck.Text = "作成したページをブラウザで開く";
         // 
         // OkButton
         // 
         this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.OkButton.Location = new System.Drawing.Point(96, 96);
         this.OkButton.Name = "OkButton";
         this.OkButton.Size = new System.Drawing.Size(72, 24);
         this.OkButton.TabIndex = 3;
         this.OkButton.Text = "OK";
         this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
         // 
         // CompleteDialog
         // 
         this.AcceptButton = this.OkButton;
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
         this.ClientSize = new System.Drawing.Size(264, 136);
         this.Controls.Add(this.OkButton);
         this.Controls.Add(this.BrowserCheck);
         this.Controls.Add(this.EditorCheck);
         this.Controls.Add(this.MessageLabel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "CompleteDialog";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "変換完了";
         this.ResumeLayout(false);

      }

      private void OkButton_Click(object sender, System.EventArgs e)
      {
         // Copied here because the check boxes themselves are private to the form.
         EditorState = EditorCheck.Checked;
         BrowserState = BrowserCheck.Checked;
      }
   }
}
