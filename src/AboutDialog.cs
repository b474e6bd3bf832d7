/*
 * Shows a fixed-size box with the program name and the running assembly's version; OK is both
 * accept and cancel button, so Enter and Esc each close it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace JpegConv {
   /// <summary>
   /// バージョン情報のダイアログ。
   /// </summary>
   public class AboutDialog : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Label NameLabel;
      private System.Windows.Forms.Label VersionLabel;
      private System.Windows.Forms.Button OkButton;

      public AboutDialog()
      {
         InitializeComponent();
         VersionLabel.Text = "バージョン " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
      }

      private void InitializeComponent()
      {
         this.NameLabel = new System.Windows.Forms.Label();
         this.VersionLabel = new System.Windows.Forms.Label();
         this.OkButton = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // NameLabel
         // 
         this.NameLabel.Location = new System.Drawing.Point(16, 16);
         this.NameLabel.Name = "NameLabel";
         this.NameLabel.Size = new System.Drawing.Size(200, 16);
         this.NameLabel.TabIndex = 0;
         this.NameLabel.Text = "JpegConv";
         // 
         // VersionLabel
         // 
         this.VersionLabel.Location = new System.Drawing.Point(16, 40);
         this.VersionLabel.Name = "VersionLabel";
         this.VersionLabel.Size = new System.Drawing.Size(200, 16);
         this.VersionLabel.TabIndex = 1;
         // 
         // OkButton
         // 
         this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.OkButton.Location = new System.Drawing.Point(80, 72);
         this.OkButton.Name = "OkButton";
         this.OkButton.Size = new System.Drawing.Size(72, 24);
         this.OkButton.TabIndex = 2;
         this.OkButton.Text = "OK";
         // 
         // AboutDialog
         // 
         this.AcceptButton = this.OkButton;
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
         this.CancelButton = this.OkButton;
         this.ClientSize = new System.Drawing.Size(232, 112);
         this.Controls.Add(this.OkButton);
         this.Controls.Add(this.VersionLabel);
         this.Controls.Add(this.NameLabel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "AboutDialog";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "バージョン情報";
         this.ResumeLayout(false);

      }
   }
}
