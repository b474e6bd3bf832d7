/*
 * Shows the path of an image that could not be found and lets the user name a replacement, either
 * by typing it or by choosing it in an open-file dialog. The caller sets FileName before showing
 * the form. Afterwards it reads NewFileName, NewFolderName and OkState. The OK button stays
 * disabled while the replacement text is empty. Clicking OK copies the text out, and also copies
 * its folder when the checkbox is ticked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace JpegConv {
   /// <summary>
   /// プロジェクトを開いたときに見つからない画像の代わりを選ばせるダイアログ。
   /// </summary>
   public class ReplaceFileNameDialog : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Label MessageLabel;
      private System.Windows.Forms.TextBox FileNameText;
      private System.Windows.Forms.Label NewFileLabel;
      private System.Windows.Forms.TextBox NewFileText;
      private System.Windows.Forms.Button BrowseButton;
      private System.Windows.Forms.CheckBox SameFolderCheck;
      private System.Windows.Forms.Button OkButton;
      private System.Windows.Forms.Button CancelDialogButton;
      private System.Windows.Forms.OpenFileDialog OpenPictureDialog;
      /// <summary>
      /// 見つからない画像のパス
      /// </summary>
      public string FileName;
      /// <summary>
      /// 選んだ画像のパス
      /// </summary>
      public string NewFileName = "";
      /// <summary>
      /// 以降の画像にも使うフォルダ（使わないときは ""）
      /// </summary>
      public string NewFolderName = "";
      /// <summary>
      /// OK で閉じたときに true
      /// </summary>
      public bool OkState;

      public ReplaceFileNameDialog()
      {
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         this.MessageLabel = new System.Windows.Forms.Label();
         this.FileNameText = new System.Windows.Forms.TextBox();
         this.NewFileLabel = new System.Windows.Forms.Label();
         this.NewFileText = new System.Windows.Forms.TextBox();
         this.BrowseButton = new System.Windows.Forms.Button();
         this.SameFolderCheck = new System.Windows.Forms.CheckBox();
         this.OkButton = new System.Windows.Forms.Button();
         this.CancelDialogButton = new System.Windows.Forms.Button();
         this.OpenPictureDialog = new System.Windows.Forms.OpenFileDialog();
         this.SuspendLayout();
         // 
         // MessageLabel
         // 
         this.MessageLabel.Location = new System.Drawing.Point(16, 16);
         this.MessageLabel.Name = "MessageLabel";
         this.MessageLabel.Size = new System.Drawing.Size(352, 16);
         this.MessageLabel.TabIndex = 0;
         this.MessageLabel.Text = "次の画像ファイルが見つかりません。代わりの画像を選んでください。";
         // 
         // FileNameText
         // 
         this.FileNameText.Location = new System.Drawing.Point(16, 40);
         this.FileNameText.Name = "FileNameText";
         this.FileNameText.ReadOnly = true;
         this.FileNameText.Size = new System.Drawing.Size(352, 19);
         this.FileNameText.TabIndex = 1;
         // 
         // NewFileLabel
         // 
         this.NewFileLabel.Location = new System.Drawing.Point(16, 72);
         this.NewFileLabel.Name = "NewFileLabel";
         this.NewFileLabel.Size = new System.Drawing.Size(160, 16);
         this.NewFileLabel.TabIndex = 2;
         this.NewFileLabel.Text = "代わりの画像ファイル：";
         // 
         // NewFileText
         // 
         this.NewFileText.Location = new System.Drawing.Point(16, 96);
         this.NewFileText.Name = "NewFileText";
         this.NewFileText.Size = new System.Drawing.Size(272, 19);
         this.NewFileText.TabIndex = 3;
         this.NewFileText.TextChanged += new System.EventHandler(this.NewFileText_TextChanged);
         // 
         // BrowseButton
         // 
         this.BrowseButton.Location = new System.Drawing.Point(296, 94);
         this.BrowseButton.Name = "BrowseButton";
         this.BrowseButton.Size = new System.Drawing.Size(72, 24);
         this.BrowseButton.TabIndex = 4;
         this.BrowseButton.Text = "参照...";
         this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
         // 
         // SameFolderCheck
         // 
         this.SameFolderCheck.Location = new System.Drawing.Point(16, 128);
         this.SameFolderCheck.Name = "SameFolderCheck";
         this.SameFolderCheck.Size = new System.Drawing.Size(352, 24);
         this.SameFolderCheck.TabIndex = 5;
         this.SameFolderCheck.Text = "以降の画像にもこのフォルダを使う";
         // 
         // OkButton
         // 
         this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.OkButton.Enabled = false;
         this.OkButton.Location = new System.Drawing.Point(216, 168);
         this.OkButton.Name = "OkButton";
         this.OkButton.Size = new System.Drawing.Size(72, 24);
         this.OkButton.TabIndex = 6;
         this.OkButton.Text = "OK";
         this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
         // 
         // CancelDialogButton
         // 
         this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.CancelDialogButton.Location = new System.Drawing.Point(296, 168);
         this.CancelDialogButton.Name = "CancelDialogButton";
         this.CancelDialogButton.Size = new System.Drawing.Size(72, 24);
         this.CancelDialogButton.TabIndex = 7;
         this.CancelDialogButton.Text = "キャンセル";
         // 
         // OpenPictureDialog
         // 
         this.OpenPictureDialog.Filter = "JPEGファイル (*.jpg;*.jpeg)|*.jpg;*.jpeg|GIFファイル(*.gif)|*.gif|PNGファイル(*.png)|" +
            "*.png|BMPファイル(*.bmp)|*.bmp";
         // 
         // ReplaceFileNameDialog
         // 
         this.AcceptButton = this.OkButton;
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
         this.CancelButton = this.CancelDialogButton;
         this.ClientSize = new System.Drawing.Size(384, 208);
         this.Controls.Add(this.CancelDialogButton);
         this.Controls.Add(this.OkButton);
         this.Controls.Add(this.SameFolderCheck);
         this.Controls.Add(this.BrowseButton);
         this.Controls.Add(this.NewFileText);
         this.Controls.Add(this.NewFileLabel);
         this.Controls.Add(this.FileNameText);
         this.Controls.Add(this.MessageLabel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ReplaceFileNameDialog";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "画像ファイルの置き換え";
         this.Load += new System.EventHandler(this.ReplaceFileNameDialog_Load);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      private void ReplaceFileNameDialog_Load(object sender, System.EventArgs e)
      {
         // Load copies FileName into the box only once, so FileName must be set before the form is
         // shown.
         FileNameText.Text = FileName;
      }

      private void BrowseButton_Click(object sender, System.EventArgs e)
      {
         if(OpenPictureDialog.ShowDialog() == DialogResult.OK) {
            // Setting the text raises NewFileText_TextChanged, which enables OK.
            NewFileText.Text = OpenPictureDialog.FileName;
         }
      }

      /// <summary>
      /// 画像が選ばれるまで OK は押せない
      /// </summary>
      private void NewFileText_TextChanged(object sender, System.EventArgs e)
      {
         // OK starts disabled in InitializeComponent, and any non-empty text enables it; the path
         // is not checked to exist here.
         OkButton.Enabled = (NewFileText.Text != "");
      }

      private void OkButton_Click(object sender, System.EventArgs e)
      {
         NewFileName = NewFileText.Text;
         if(SameFolderCheck.Checked == true) {
            // For example, C:\pics\a.jpg gives C:\pics; when the box is unticked, NewFolderName
            // keeps its initial "".
            NewFolderName = Path.GetDirectoryName(NewFileName);
         }
         // Cancel or closing the window leaves OkState false.
         OkState = true;
      }
   }
}
