/*
 * Collects a base name, a start number and a digit count for serial renaming. FileName, FileHead
 * and FileDigit serve as both input and output. Load puts them into the controls, with the
 * extension removed from the name. OK writes the edited values back into the same fields and sets
 * OkState.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JpegConv {
   /// <summary>
   /// 名前の連番化のダイアログ。先頭の名前、開始番号、桁数を指定させる。
   /// </summary>
   public class SerialNameDialog : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Label HeadLabel;
      private System.Windows.Forms.TextBox HeadText;
      private System.Windows.Forms.Label StartLabel;
      private System.Windows.Forms.NumericUpDown StartNumeric;
      private System.Windows.Forms.Label DigitLabel;
      private System.Windows.Forms.NumericUpDown DigitNumeric;
      private System.Windows.Forms.Button OkButton;
      private System.Windows.Forms.Button CancelDialogButton;
      /// <summary>
      /// 選択中の画像のファイル名（OK で閉じたときは先頭の名前）
      /// </summary>
      public string FileName;
      /// <summary>
      /// 開始番号
      /// </summary>
      public int FileHead;
      /// <summary>
      /// 番号の桁数
      /// </summary>
      public int FileDigit;
      /// <summary>
      /// OK で閉じたときに true
      /// </summary>
      public bool OkState;

      public SerialNameDialog()
      {
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         this.HeadLabel = new System.Windows.Forms.Label();
         this.HeadText = new System.Windows.Forms.TextBox();
         this.StartLabel = new System.Windows.Forms.Label();
         this.StartNumeric = new System.Windows.Forms.NumericUpDown();
         this.DigitLabel = new System.Windows.Forms.Label();
         this.DigitNumeric = new System.Windows.Forms.NumericUpDown();
         this.OkButton = new System.Windows.Forms.Button();
         this.CancelDialogButton = new System.Windows.Forms.Button();
         ((System.ComponentModel.ISupportInitialize)(this.StartNumeric)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.DigitNumeric)).BeginInit();
         this.SuspendLayout();
         // 
         // HeadLabel
         // 
         this.HeadLabel.Location = new System.Drawing.Point(16, 20);
         this.HeadLabel.Name = "HeadLabel";
         this.HeadLabel.Size = new System.Drawing.Size(88, 16);
         this.HeadLabel.TabIndex = 0;
         this.HeadLabel.Text = "先頭の名前：";
         // 
         // HeadText
         // 
         this.HeadText.Location = new System.Drawing.Point(112, 16);
         this.HeadText.Name = "HeadText";
         this.HeadText.Size = new System.Drawing.Size(136, 19);
         this.HeadText.TabIndex = 1;
         // 
         // StartLabel
         // 
         this.StartLabel.Location = new System.Drawing.Point(16, 52);
         this.StartLabel.Name = "StartLabel";
         this.StartLabel.Size = new System.Drawing.Size(88, 16);
         this.StartLabel.TabIndex = 2;
         this.StartLabel.Text = "開始番号：";
         // 
         // StartNumeric
         // 
         this.StartNumeric.Location = new System.Drawing.Point(112, 48);
         this.StartNumeric.Maximum = new decimal(new int[] {
                                                              999999999,
                                                              0,
                                                              0,
                                                              0});
         this.StartNumeric.Name = "StartNumeric";
         this.StartNumeric.Size = new System.Drawing.Size(72, 19);
         this.StartNumeric.TabIndex = 3;
         // 
         // DigitLabel
         // 
         this.DigitLabel.Location = new System.Drawing.Point(16, 84);
         this.DigitLabel.Name = "DigitLabel";
         this.DigitLabel.Size = new System.Drawing.Size(88, 16);
         this.DigitLabel.TabIndex = 4;
         this.DigitLabel.Text = "桁数：";
         // 
         // DigitNumeric
         // 
         this.DigitNumeric.Location = new System.Drawing.Point(112, 80);
         this.DigitNumeric.Maximum = new decimal(new int[] {
                                                              9,
                                                              0,
                                                              0,
                                                              0});
         this.DigitNumeric.Minimum = new decimal(new int[] {
                                                              1,
                                                              0,
                                                              0,
                                                              0});
         this.DigitNumeric.Name = "DigitNumeric";
         this.DigitNumeric.Size = new System.Drawing.Size(72, 19);
         this.DigitNumeric.TabIndex = 5;
         this.DigitNumeric.Value = new decimal(new int[] {
                                                            1,
                                                            0,
                                                            0,
                                                            0});
         // 
         // OkButton
         // 
         this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.OkButton.Location = new System.Drawing.Point(96, 120);
         this.OkButton.Name = "OkButton";
         this.OkButton.Size = new System.Drawing.Size(72, 24);
         this.OkButton.TabIndex = 6;
         this.OkButton.Text = "OK";
         this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
         // 
         // CancelDialogButton
         // 
         this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.CancelDialogButton.Location = new System.Drawing.Point(176, 120);
         this.CancelDialogButton.Name = "CancelDialogButton";
         this.CancelDialogButton.Size = new System.Drawing.Size(72, 24);
         this.CancelDialogButton.TabIndex = 7;
         this.CancelDialogButton.Text = "キャンセル";
         // 
         // SerialNameDialog
         // 
         this.AcceptButton = this.OkButton;
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
         this.CancelButton = this.CancelDialogButton;
         this.ClientSize = new System.Drawing.Size(264, 160);
         this.Controls.Add(this.CancelDialogButton);
         this.Controls.Add(this.OkButton);
         this.Controls.Add(this.DigitNumeric);
         this.Controls.Add(this.DigitLabel);
         this.Controls.Add(this.StartNumeric);
         this.Controls.Add(this.StartLabel);
         this.Controls.Add(this.HeadText);
         this.Controls.Add(this.HeadLabel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "SerialNameDialog";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "名前の連番化";
         this.Load += new System.EventHandler(this.SerialNameDialog_Load);
         ((System.ComponentModel.ISupportInitialize)(this.StartNumeric)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.DigitNumeric)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      /// <summary>
      /// 各画像の拡張子は呼び出し側が付けるので、先頭の名前は拡張子を除いて表示する
      /// </summary>
      private void SerialNameDialog_Load(object sender, System.EventArgs e)
      {
         // Only the last dot counts, so "a.b.jpg" shows as "a.b", and a name with no dot is shown
         // whole.
         int point = FileName.LastIndexOf(".");
         HeadText.Text = (point == -1) ? FileName : FileName.Substring(0, point);
         // NumericUpDown.Value throws outside its limits, so FileHead must be 0 to 999999999 and
         // FileDigit 1 to 9; FileDigit left at its default 0 would throw.
         StartNumeric.Value = FileHead;
         DigitNumeric.Value = FileDigit;
      }

      private void OkButton_Click(object sender, System.EventArgs e)
      {
         // FileName now holds the base name without an extension, not the original file name.
         FileName = HeadText.Text;
         // Both maximums fit in int, so these casts from decimal cannot overflow.
         FileHead = (int)StartNumeric.Value;
         FileDigit = (int)DigitNumeric.Value;
         OkState = true;
      }
   }
}
