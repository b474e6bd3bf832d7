/*
 * Edits every setting in one tabbed form. The caller assigns ConfigData and ConfigSource before
 * showing it. The Load handler copies their values into the controls, and the colour buttons keep
 * picked colours in their own BackColor. The OK click handler copies everything back and sets
 * OkState. Cancel, Esc or the close box write nothing, so both objects keep their earlier values.
 * Because Load reads both fields, showing the dialog without setting them throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JpegConv {
   /// <summary>
   /// 詳細設定のダイアログ。ConfigData と ConfigSource の全項目を表示・編集し、OK のときだけ書き戻す。
   /// </summary>
   public class DetailDialog : System.Windows.Forms.Form
   {
      /// <summary>
      /// Holds eight pages in this order: sizes, file names, page, description, colours, tools,
      /// list-page source and picture-page source.
      /// </summary>
      private System.Windows.Forms.TabControl DetailTab;
      private System.Windows.Forms.TabPage SizePage;
      private System.Windows.Forms.GroupBox ThumbGroup;
      private System.Windows.Forms.Label ThumbWidthLabel;
      /// <summary>
      /// All six width and height boxes share the same range of 1 to 9999.
      /// </summary>
      private System.Windows.Forms.NumericUpDown ThumbWidthNumeric;
      private System.Windows.Forms.Label ThumbHeightLabel;
      private System.Windows.Forms.NumericUpDown ThumbHeightNumeric;
      private System.Windows.Forms.CheckBox ThumbRatioCheck;
      private System.Windows.Forms.GroupBox MiddleGroup;
      private System.Windows.Forms.Label MiddleWidthLabel;
      private System.Windows.Forms.NumericUpDown MiddleWidthNumeric;
      private System.Windows.Forms.Label MiddleHeightLabel;
      private System.Windows.Forms.NumericUpDown MiddleHeightNumeric;
      private System.Windows.Forms.CheckBox MiddleRatioCheck;
      /// <summary>
      /// Only the middle and display sizes have an Sw box; the thumbnail group has none, so the
      /// thumbnail's Sw is neither shown nor changed here.
      /// </summary>
      private System.Windows.Forms.CheckBox MiddleSwCheck;
      private System.Windows.Forms.GroupBox OriginalGroup;
      private System.Windows.Forms.Label OriginalWidthLabel;
      private System.Windows.Forms.NumericUpDown OriginalWidthNumeric;
      private System.Windows.Forms.Label OriginalHeightLabel;
      private System.Windows.Forms.NumericUpDown OriginalHeightNumeric;
      private System.Windows.Forms.CheckBox OriginalRatioCheck;
      private System.Windows.Forms.CheckBox OriginalSwCheck;
      private System.Windows.Forms.TabPage NamePage;
      private System.Windows.Forms.Label ThumbNameLabel;
      private System.Windows.Forms.TextBox ThumbNameText;
      private System.Windows.Forms.Label MiddleNameLabel;
      private System.Windows.Forms.TextBox MiddleNameText;
      private System.Windows.Forms.Label FolderNameLabel;
      private System.Windows.Forms.TextBox FolderNameText;
      private System.Windows.Forms.Label HtmlFileLabel;
      private System.Windows.Forms.TextBox HtmlFileText;
      private System.Windows.Forms.Label TitleLabel;
      private System.Windows.Forms.TextBox TitleText;
      private System.Windows.Forms.TabPage HtmlPage;
      private System.Windows.Forms.CheckBox PictureHtmlCheck;
      private System.Windows.Forms.CheckBox PictureLinkCheck;
      private System.Windows.Forms.CheckBox TableFrameCheck;
      private System.Windows.Forms.CheckBox PictureFrameCheck;
      private System.Windows.Forms.Label RowLabel;
      /// <summary>
      /// Limited to 1 through 99 thumbnails per row.
      /// </summary>
      private System.Windows.Forms.NumericUpDown RowNumeric;
      private System.Windows.Forms.Label FontSizeLabel;
      /// <summary>
      /// Its Minimum is built from decimal bits with the sign bit set, giving -7, so the box spans
      /// -7 to 7.
      /// </summary>
      private System.Windows.Forms.NumericUpDown FontSizeNumeric;
      private System.Windows.Forms.CheckBox TagCapitalCheck;
      private System.Windows.Forms.TabPage InformationPage;
      private System.Windows.Forms.Label InformationLabel;
      private System.Windows.Forms.CheckBox CreateTimeCheck;
      private System.Windows.Forms.CheckBox WriteTimeCheck;
      private System.Windows.Forms.CheckBox FileNameCheck;
      private System.Windows.Forms.CheckBox OriginalTimeCheck;
      private System.Windows.Forms.TabPage ColorPage;
      /// <summary>
      /// Loaded and saved independently of the five colour buttons below it.
      /// </summary>
      private System.Windows.Forms.CheckBox ColorDefaultCheck;
      private System.Windows.Forms.Label TextColorLabel;
      private System.Windows.Forms.Button TextColorButton;
      private System.Windows.Forms.Label LinkColorLabel;
      private System.Windows.Forms.Button LinkColorButton;
      private System.Windows.Forms.Label VlinkColorLabel;
      private System.Windows.Forms.Button VlinkColorButton;
      private System.Windows.Forms.Label AlinkColorLabel;
      private System.Windows.Forms.Button AlinkColorButton;
      private System.Windows.Forms.Label BackColorLabel;
      private System.Windows.Forms.Button BackColorButton;
      private System.Windows.Forms.TabPage ToolPage;
      private System.Windows.Forms.Label BrowserLabel;
      private System.Windows.Forms.TextBox BrowserText;
      private System.Windows.Forms.Label EditorLabel;
      private System.Windows.Forms.TextBox EditorText;
      private System.Windows.Forms.Label PaintLabel;
      private System.Windows.Forms.TextBox PaintText;
      private System.Windows.Forms.CheckBox ThumbViewCheck;
      private System.Windows.Forms.TabPage TopSourcePage;
      private System.Windows.Forms.Label TopHeadLabel;
      /// <summary>
      /// The six source boxes are multiline, have wrapping off and both scroll bars, and exchange
      /// their text as line arrays.
      /// </summary>
      private System.Windows.Forms.TextBox TopHeadText;
      private System.Windows.Forms.Label TopBodyTopLabel;
      private System.Windows.Forms.TextBox TopBodyTopText;
      private System.Windows.Forms.Label TopBodyBottomLabel;
      private System.Windows.Forms.TextBox TopBodyBottomText;
      private System.Windows.Forms.TabPage PictureSourcePage;
      private System.Windows.Forms.Label PictureHeadLabel;
      private System.Windows.Forms.TextBox PictureHeadText;
      private System.Windows.Forms.Label PictureBodyTopLabel;
      private System.Windows.Forms.TextBox PictureBodyTopText;
      private System.Windows.Forms.Label PictureBodyBottomLabel;
      private System.Windows.Forms.TextBox PictureBodyBottomText;
      /// <summary>
      /// Its DialogResult is OK, so the form closes after OkButton_Click has written the values;
      /// Enter reaches it too as the AcceptButton.
      /// </summary>
      private System.Windows.Forms.Button OkButton;
      /// <summary>
      /// Assigned as the form's CancelButton, so Esc closes the dialog without writing anything
      /// back.
      /// </summary>
      private System.Windows.Forms.Button CancelDialogButton;
      /// <summary>
      /// One colour picker shared by all five colour buttons, seeded with the clicked button's
      /// colour each time.
      /// </summary>
      private System.Windows.Forms.ColorDialog ColorDialog;
      /// <summary>
      /// 編集する設定値（呼び出し側が設定する）
      /// </summary>
      public CConfigData ConfigData;
      /// <summary>
      /// 編集するHTMLのソース（呼び出し側が設定する）
      /// </summary>
      public CConfigSource ConfigSource;
      /// <summary>
      /// OK で閉じたときに true
      /// </summary>
      public bool OkState;

      /// <summary>
      /// Only builds the controls; values are filled in later by Load, after the caller has set
      /// ConfigData and ConfigSource.
      /// </summary>
      public DetailDialog()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Creates the eight tab pages and their controls, sets the numeric ranges, and wires Load,
      /// OK and the five colour buttons to their handlers.
      /// </summary>
      private void InitializeComponent()
      {
         this.DetailTab = new System.Windows.Forms.TabControl();
         this.SizePage = new System.Windows.Forms.TabPage();
         this.ThumbGroup = new System.Windows.Forms.GroupBox();
         this.ThumbWidthLabel = new System.Windows.Forms.Label();
         this.ThumbWidthNumeric = new System.Windows.Forms.NumericUpDown();
         this.ThumbHeightLabel = new System.Windows.Forms.Label();
         this.ThumbHeightNumeric = new System.Windows.Forms.NumericUpDown();
         this.ThumbRatioCheck = new System.Windows.Forms.CheckBox();
         this.MiddleGroup = new System.Windows.Forms.GroupBox();
         this.MiddleWidthLabel = new System.Windows.Forms.Label();
         this.MiddleWidthNumeric = new System.Windows.Forms.NumericUpDown();
         this.MiddleHeightLabel = new System.Windows.Forms.Label();
         this.MiddleHeightNumeric = new System.Windows.Forms.NumericUpDown();
         this.MiddleRatioCheck = new System.Windows.Forms.CheckBox();
         this.MiddleSwCheck = new System.Windows.Forms.CheckBox();
         this.OriginalGroup = new System.Windows.Forms.GroupBox();
         this.OriginalWidthLabel = new System.Windows.Forms.Label();
         this.OriginalWidthNumeric = new System.Windows.Forms.NumericUpDown();
         this.OriginalHeightLabel = new System.Windows.Forms.Label();
         this.OriginalHeightNumeric = new System.Windows.Forms.NumericUpDown();
         this.OriginalRatioCheck = new System.Windows.Forms.CheckBox();
         this.OriginalSwCheck = new System.Windows.Forms.CheckBox();
         this.NamePage = new System.Windows.Forms.TabPage();
         this.ThumbNameLabel = new System.Windows.Forms.Label();
         this.ThumbNameText = new System.Windows.Forms.TextBox();
         this.MiddleNameLabel = new System.Windows.Forms.Label();
         this.MiddleNameText = new System.Windows.Forms.TextBox();
         this.FolderNameLabel = new System.Windows.Forms.Label();
         this.FolderNameText = new System.Windows.Forms.TextBox();
         this.HtmlFileLabel = new System.Windows.Forms.Label();
         this.HtmlFileText = new System.Windows.Forms.TextBox();
         this.TitleLabel = new System.Windows.Forms.Label();
         this.TitleText = new System.Windows.Forms.TextBox();
         this.HtmlPage = new System.Windows.Forms.TabPage();
         this.PictureHtmlCheck = new System.Windows.Forms.CheckBox();
         this.PictureLinkCheck = new System.Windows.Forms.CheckBox();
         this.TableFrameCheck = new System.Windows.Forms.CheckBox();
         this.PictureFrameCheck = new System.Windows.Forms.CheckBox();
         this.RowLabel = new System.Windows.Forms.Label();
         this.RowNumeric = new System.Windows.Forms.NumericUpDown();
         this.FontSizeLabel = new System.Windows.Forms.Label();
         this.FontSizeNumeric = new System.Windows.Forms.NumericUpDown();
         this.TagCapitalCheck = new System.Windows.Forms.CheckBox();
         this.InformationPage = new System.Windows.Forms.TabPage();
         this.InformationLabel = new System.Windows.Forms.Label();
         this.CreateTimeCheck = new System.Windows.Forms.CheckBox();
         this.WriteTimeCheck = new System.Windows.Forms.CheckBox();
         this.FileNameCheck = new System.Windows.Forms.CheckBox();
         this.OriginalTimeCheck = new System.Windows.Forms.CheckBox();
         this.ColorPage = new System.Windows.Forms.TabPage();
         this.ColorDefaultCheck = new System.Windows.Forms.CheckBox();
         this.TextColorLabel = new System.Windows.Forms.Label();
         this.TextColorButton = new System.Windows.Forms.Button();
         this.LinkColorLabel = new System.Windows.Forms.Label();
         this.LinkColorButton = new System.Windows.Forms.Button();
         this.VlinkColorLabel = new System.Windows.Forms.Label();
         this.VlinkColorButton = new System.Windows.Forms.Button();
         this.AlinkColorLabel = new System.Windows.Forms.Label();
         this.AlinkColorButton = new System.Windows.Forms.Button();
         this.BackColorLabel = new System.Windows.Forms.Label();
         this.BackColorButton = new System.Windows.Forms.Button();
         this.ToolPage = new System.Windows.Forms.TabPage();
         this.BrowserLabel = new System.Windows.Forms.Label();
         this.BrowserText = new System.Windows.Forms.TextBox();
         this.EditorLabel = new System.Windows.Forms.Label();
         this.EditorText = new System.Windows.Forms.TextBox();
         this.PaintLabel = new System.Windows.Forms.Label();
         this.PaintText = new System.Windows.Forms.TextBox();
         this.ThumbViewCheck = new System.Windows.Forms.CheckBox();
         this.TopSourcePage = new System.Windows.Forms.TabPage();
         this.TopHeadLabel = new System.Windows.Forms.Label();
         this.TopHeadText = new System.Windows.Forms.TextBox();
         this.TopBodyTopLabel = new System.Windows.Forms.Label();
         this.TopBodyTopText = new System.Windows.Forms.TextBox();
         this.TopBodyBottomLabel = new System.Windows.Forms.Label();
         this.TopBodyBottomText = new System.Windows.Forms.TextBox();
         this.PictureSourcePage = new System.Windows.Forms.TabPage();
         this.PictureHeadLabel = new System.Windows.Forms.Label();
         this.PictureHeadText = new System.Windows.Forms.TextBox();
         this.PictureBodyTopLabel = new System.Windows.Forms.Label();
         this.PictureBodyTopText = new System.Windows.Forms.TextBox();
         this.PictureBodyBottomLabel = new System.Windows.Forms.Label();
         this.PictureBodyBottomText = new System.Windows.Forms.TextBox();
         this.OkButton = new System.Windows.Forms.Button();
         this.CancelDialogButton = new System.Windows.Forms.Button();
         this.ColorDialog = new System.Windows.Forms.ColorDialog();
         ((System.ComponentModel.ISupportInitialize)(this.ThumbWidthNumeric)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ThumbHeightNumeric)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.MiddleWidthNumeric)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.MiddleHeightNumeric)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.OriginalWidthNumeric)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.OriginalHeightNumeric)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.RowNumeric)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.FontSizeNumeric)).BeginInit();
         this.DetailTab.SuspendLayout();
         this.SizePage.SuspendLayout();
         this.ThumbGroup.SuspendLayout();
         this.MiddleGroup.SuspendLayout();
         this.OriginalGroup.SuspendLayout();
         this.NamePage.SuspendLayout();
         this.HtmlPage.SuspendLayout();
         this.InformationPage.SuspendLayout();
         this.ColorPage.SuspendLayout();
         this.ToolPage.SuspendLayout();
         this.TopSourcePage.SuspendLayout();
         this.PictureSourcePage.SuspendLayout();
         this.SuspendLayout();
         // 
         // DetailTab
         // 
         this.DetailTab.Controls.Add(this.SizePage);
         this.DetailTab.Controls.Add(this.NamePage);
         this.DetailTab.Controls.Add(this.HtmlPage);
         this.DetailTab.Controls.Add(this.InformationPage);
         this.DetailTab.Controls.Add(this.ColorPage);
         this.DetailTab.Controls.Add(this.ToolPage);
         this.DetailTab.Controls.Add(this.TopSourcePage);
         this.DetailTab.Controls.Add(this.PictureSourcePage);
         this.DetailTab.Location = new System.Drawing.Point(8, 8);
         this.DetailTab.Name = "DetailTab";
         this.DetailTab.SelectedIndex = 0;
         this.DetailTab.Size = new System.Drawing.Size(400, 296);
         this.DetailTab.TabIndex = 0;
         // 
         // SizePage
         // 
         this.SizePage.Controls.Add(this.OriginalGroup);
         this.SizePage.Controls.Add(this.MiddleGroup);
         this.SizePage.Controls.Add(this.ThumbGroup);
         this.SizePage.Location = new System.Drawing.Point(4, 22);
         this.SizePage.Name = "SizePage";
         this.SizePage.Size = new System.Drawing.Size(392, 270);
         this.SizePage.TabIndex = 0;
         this.SizePage.Text = "画像サイズ";
         // 
         // ThumbGroup
         // 
         this.ThumbGroup.Controls.Add(this.ThumbRatioCheck);
         this.ThumbGroup.Controls.Add(this.ThumbHeightNumeric);
         this.ThumbGroup.Controls.Add(this.ThumbHeightLabel);
         this.ThumbGroup.Controls.Add(this.ThumbWidthNumeric);
         this.ThumbGroup.Controls.Add(this.ThumbWidthLabel);
         this.ThumbGroup.Location = new System.Drawing.Point(8, 8);
         this.ThumbGroup.Name = "ThumbGroup";
         this.ThumbGroup.Size = new System.Drawing.Size(376, 80);
         this.ThumbGroup.TabIndex = 0;
         this.ThumbGroup.TabStop = false;
         this.ThumbGroup.Text = "サムネイル";
         // 
         // ThumbWidthLabel
         // 
         this.ThumbWidthLabel.Location = new System.Drawing.Point(16, 24);
         this.ThumbWidthLabel.Name = "ThumbWidthLabel";
         this.ThumbWidthLabel.Size = new System.Drawing.Size(32, 16);
         this.ThumbWidthLabel.TabIndex = 0;
         this.ThumbWidthLabel.Text = "幅：";
         // 
         // ThumbWidthNumeric
         // 
         this.ThumbWidthNumeric.Location = new System.Drawing.Point(48, 20);
         this.ThumbWidthNumeric.Maximum = new decimal(new int[] {
                                                 9999,
                                                 0,
                                                 0,
                                                 0});
         this.ThumbWidthNumeric.Minimum = new decimal(new int[] {
                                                 1,
                                                 0,
                                                 0,
                                                 0});
         this.ThumbWidthNumeric.Name = "ThumbWidthNumeric";
         this.ThumbWidthNumeric.Size = new System.Drawing.Size(64, 19);
         this.ThumbWidthNumeric.TabIndex = 1;
         // 
         // ThumbHeightLabel
         // 
         this.ThumbHeightLabel.Location = new System.Drawing.Point(128, 24);
         this.ThumbHeightLabel.Name = "ThumbHeightLabel";
         this.ThumbHeightLabel.Size = new System.Drawing.Size(40, 16);
         this.ThumbHeightLabel.TabIndex = 2;
         this.ThumbHeightLabel.Text = "高さ：";
         // 
         // ThumbHeightNumeric
         // 
         this.ThumbHeightNumeric.Location = new System.Drawing.Point(168, 20);
         this.ThumbHeightNumeric.Maximum = new decimal(new int[] {
                                                 9999,
                                                 0,
                                                 0,
                                                 0});
         this.ThumbHeightNumeric.Minimum = new decimal(new int[] {
                                                 1,
                                                 0,
                                                 0,
                                                 0});
         this.ThumbHeightNumeric.Name = "ThumbHeightNumeric";
         this.ThumbHeightNumeric.Size = new System.Drawing.Size(64, 19);
         this.ThumbHeightNumeric.TabIndex = 3;
         // 
         // ThumbRatioCheck
         // 
         this.ThumbRatioCheck.Location = new System.Drawing.Point(248, 18);
         this.ThumbRatioCheck.Name = "ThumbRatioCheck";
         this.ThumbRatioCheck.Size = new System.Drawing.Size(120, 24);
         this.ThumbRatioCheck.TabIndex = 4;
         this.ThumbRatioCheck.Text = "縦横比を維持する";
         // 
         // MiddleGroup
         // 
         this.MiddleGroup.Controls.Add(this.MiddleSwCheck);
         this.MiddleGroup.Controls.Add(this.MiddleRatioCheck);
         this.MiddleGroup.Controls.Add(this.MiddleHeightNumeric);
         this.MiddleGroup.Controls.Add(this.MiddleHeightLabel);
         this.MiddleGroup.Controls.Add(this.MiddleWidthNumeric);
         this.MiddleGroup.Controls.Add(this.MiddleWidthLabel);
         this.MiddleGroup.Location = new System.Drawing.Point(8, 92);
         this.MiddleGroup.Name = "MiddleGroup";
         this.MiddleGroup.Size = new System.Drawing.Size(376, 80);
         this.MiddleGroup.TabIndex = 1;
         this.MiddleGroup.TabStop = false;
         this.MiddleGroup.Text = "中間画像";
         // 
         // MiddleWidthLabel
         // 
         this.MiddleWidthLabel.Location = new System.Drawing.Point(16, 24);
         this.MiddleWidthLabel.Name = "MiddleWidthLabel";
         this.MiddleWidthLabel.Size = new System.Drawing.Size(32, 16);
         this.MiddleWidthLabel.TabIndex = 0;
         this.MiddleWidthLabel.Text = "幅：";
         // 
         // MiddleWidthNumeric
         // 
         this.MiddleWidthNumeric.Location = new System.Drawing.Point(48, 20);
         this.MiddleWidthNumeric.Maximum = new decimal(new int[] {
                                                 9999,
                                                 0,
                                                 0,
                                                 0});
         this.MiddleWidthNumeric.Minimum = new decimal(new int[] {
                                                 1,
                                                 0,
                                                 0,
                                                 0});
         this.MiddleWidthNumeric.Name = "MiddleWidthNumeric";
         this.MiddleWidthNumeric.Size = new System.Drawing.Size(64, 19);
         this.MiddleWidthNumeric.TabIndex = 1;
         // 
         // MiddleHeightLabel
         // 
         this.MiddleHeightLabel.Location = new System.Drawing.Point(128, 24);
         this.MiddleHeightLabel.Name = "MiddleHeightLabel";
         this.MiddleHeightLabel.Size = new System.Drawing.Size(40, 16);
         this.MiddleHeightLabel.TabIndex = 2;
         this.MiddleHeightLabel.Text = "高さ：";
         // 
         // MiddleHeightNumeric
         // 
         this.MiddleHeightNumeric.Location = new System.Drawing.Point(168, 20);
         this.MiddleHeightNumeric.Maximum = new decimal(new int[] {
                                                 9999,
                                                 0,
                                                 0,
                                                 0});
         this.MiddleHeightNumeric.Minimum = new decimal(new int[] {
                                                 1,
                                                 0,
                                                 0,
                                                 0});
         this.MiddleHeightNumeric.Name = "MiddleHeightNumeric";
         this.MiddleHeightNumeric.Size = new System.Drawing.Size(64, 19);
         this.MiddleHeightNumeric.TabIndex = 3;
         // 
         // MiddleRatioCheck
         // 
         this.MiddleRatioCheck.Location = new System.Drawing.Point(248, 18);
         this.MiddleRatioCheck.Name = "MiddleRatioCheck";
         this.MiddleRatioCheck.Size = new System.Drawing.Size(120, 24);
         this.MiddleRatioCheck.TabIndex = 4;
         this.MiddleRatioCheck.Text = "縦横比を維持する";
         // 
         // MiddleSwCheck
         // 
         this.MiddleSwCheck.Location = new System.Drawing.Point(16, 48);
         this.MiddleSwCheck.Name = "MiddleSwCheck";
         this.MiddleSwCheck.Size = new System.Drawing.Size(240, 24);
         this.MiddleSwCheck.TabIndex = 5;
         this.MiddleSwCheck.Text = "中間画像を作成する";
         // 
         // OriginalGroup
         // 
         this.OriginalGroup.Controls.Add(this.OriginalSwCheck);
         this.OriginalGroup.Controls.Add(this.OriginalRatioCheck);
         this.OriginalGroup.Controls.Add(this.OriginalHeightNumeric);
         this.OriginalGroup.Controls.Add(this.OriginalHeightLabel);
         this.OriginalGroup.Controls.Add(this.OriginalWidthNumeric);
         this.OriginalGroup.Controls.Add(this.OriginalWidthLabel);
         this.OriginalGroup.Location = new System.Drawing.Point(8, 176);
         this.OriginalGroup.Name = "OriginalGroup";
         this.OriginalGroup.Size = new System.Drawing.Size(376, 80);
         this.OriginalGroup.TabIndex = 2;
         this.OriginalGroup.TabStop = false;
         this.OriginalGroup.Text = "表示画像";
         // 
         // OriginalWidthLabel
         // 
         this.OriginalWidthLabel.Location = new System.Drawing.Point(16, 24);
         this.OriginalWidthLabel.Name = "OriginalWidthLabel";
         this.OriginalWidthLabel.Size = new System.Drawing.Size(32, 16);
         this.OriginalWidthLabel.TabIndex = 0;
         this.OriginalWidthLabel.Text = "幅：";
         // 
         // OriginalWidthNumeric
         // 
         this.OriginalWidthNumeric.Location = new System.Drawing.Point(48, 20);
         this.OriginalWidthNumeric.Maximum = new decimal(new int[] {
                                                 9999,
                                                 0,
                                                 0,
                                                 0});
         this.OriginalWidthNumeric.Minimum = new decimal(new int[] {
                                                 1,
                                                 0,
                                                 0,
                                                 0});
         this.OriginalWidthNumeric.Name = "OriginalWidthNumeric";
         this.OriginalWidthNumeric.Size = new System.Drawing.Size(64, 19);
         this.OriginalWidthNumeric.TabIndex = 1;
         // 
         // OriginalHeightLabel
         // 
         this.OriginalHeightLabel.Location = new System.Drawing.Point(128, 24);
         this.OriginalHeightLabel.Name = "OriginalHeightLabel";
         this.OriginalHeightLabel.Size = new System.Drawing.Size(40, 16);
         this.OriginalHeightLabel.TabIndex = 2;
         this.OriginalHeightLabel.Text = "高さ：";
         // 
         // OriginalHeightNumeric
         // 
         this.OriginalHeightNumeric.Location = new System.Drawing.Point(168, 20);
         this.OriginalHeightNumeric.Maximum = new decimal(new int[] {
                                                 9999,
                                                 0,
                                                 0,
                                                 0});
         this.OriginalHeightNumeric.Minimum = new decimal(new int[] {
                                                 1,
                                                 0,
                                                 0,
                                                 0});
         this.OriginalHeightNumeric.Name = "OriginalHeightNumeric";
         this.OriginalHeightNumeric.Size = new System.Drawing.Size(64, 19);
         this.OriginalHeightNumeric.TabIndex = 3;
         // 
         // OriginalRatioCheck
         // 
         this.OriginalRatioCheck.Location = new System.Drawing.Point(248, 18);
         this.OriginalRatioCheck.Name = "OriginalRatioCheck";
         this.OriginalRatioCheck.Size = new System.Drawing.Size(120, 24);
         this.OriginalRatioCheck.TabIndex = 4;
         this.OriginalRatioCheck.Text = "縦横比を維持する";
         // 
         // OriginalSwCheck
         // 
         this.OriginalSwCheck.Location = new System.Drawing.Point(16, 48);
         this.OriginalSwCheck.Name = "OriginalSwCheck";
         this.OriginalSwCheck.Size = new System.Drawing.Size(240, 24);
         this.OriginalSwCheck.TabIndex = 5;
         this.OriginalSwCheck.Text = "画像のサイズを変更する";
         // 
         // NamePage
         // 
         this.NamePage.Controls.Add(this.TitleText);
         this.NamePage.Controls.Add(this.TitleLabel);
         this.NamePage.Controls.Add(this.HtmlFileText);
         this.NamePage.Controls.Add(this.HtmlFileLabel);
         this.NamePage.Controls.Add(this.FolderNameText);
         this.NamePage.Controls.Add(this.FolderNameLabel);
         this.NamePage.Controls.Add(this.MiddleNameText);
         this.NamePage.Controls.Add(this.MiddleNameLabel);
         this.NamePage.Controls.Add(this.ThumbNameText);
         this.NamePage.Controls.Add(this.ThumbNameLabel);
         this.NamePage.Location = new System.Drawing.Point(4, 22);
         this.NamePage.Name = "NamePage";
         this.NamePage.Size = new System.Drawing.Size(392, 270);
         this.NamePage.TabIndex = 1;
         this.NamePage.Text = "ファイル名";
         // 
         // ThumbNameLabel
         // 
         this.ThumbNameLabel.Location = new System.Drawing.Point(8, 12);
         this.ThumbNameLabel.Name = "ThumbNameLabel";
         this.ThumbNameLabel.Size = new System.Drawing.Size(376, 16);
         this.ThumbNameLabel.TabIndex = 0;
         this.ThumbNameLabel.Text = "サムネイル画像の付加名（* はファイル名）：";
         // 
         // ThumbNameText
         // 
         this.ThumbNameText.Location = new System.Drawing.Point(8, 30);
         this.ThumbNameText.Name = "ThumbNameText";
         this.ThumbNameText.Size = new System.Drawing.Size(376, 19);
         this.ThumbNameText.TabIndex = 1;
         // 
         // MiddleNameLabel
         // 
         this.MiddleNameLabel.Location = new System.Drawing.Point(8, 62);
         this.MiddleNameLabel.Name = "MiddleNameLabel";
         this.MiddleNameLabel.Size = new System.Drawing.Size(376, 16);
         this.MiddleNameLabel.TabIndex = 2;
         this.MiddleNameLabel.Text = "中間画像の付加名（* はファイル名）：";
         // 
         // MiddleNameText
         // 
         this.MiddleNameText.Location = new System.Drawing.Point(8, 80);
         this.MiddleNameText.Name = "MiddleNameText";
         this.MiddleNameText.Size = new System.Drawing.Size(376, 19);
         this.MiddleNameText.TabIndex = 3;
         // 
         // FolderNameLabel
         // 
         this.FolderNameLabel.Location = new System.Drawing.Point(8, 112);
         this.FolderNameLabel.Name = "FolderNameLabel";
         this.FolderNameLabel.Size = new System.Drawing.Size(376, 16);
         this.FolderNameLabel.TabIndex = 4;
         this.FolderNameLabel.Text = "画像フォルダ名（* はページのファイル名）：";
         // 
         // FolderNameText
         // 
         this.FolderNameText.Location = new System.Drawing.Point(8, 130);
         this.FolderNameText.Name = "FolderNameText";
         this.FolderNameText.Size = new System.Drawing.Size(376, 19);
         this.FolderNameText.TabIndex = 5;
         // 
         // HtmlFileLabel
         // 
         this.HtmlFileLabel.Location = new System.Drawing.Point(8, 162);
         this.HtmlFileLabel.Name = "HtmlFileLabel";
         this.HtmlFileLabel.Size = new System.Drawing.Size(376, 16);
         this.HtmlFileLabel.TabIndex = 6;
         this.HtmlFileLabel.Text = "出力するファイル（空なら変換時に指定）：";
         // 
         // HtmlFileText
         // 
         this.HtmlFileText.Location = new System.Drawing.Point(8, 180);
         this.HtmlFileText.Name = "HtmlFileText";
         this.HtmlFileText.Size = new System.Drawing.Size(376, 19);
         this.HtmlFileText.TabIndex = 7;
         // 
         // TitleLabel
         // 
         this.TitleLabel.Location = new System.Drawing.Point(8, 212);
         this.TitleLabel.Name = "TitleLabel";
         this.TitleLabel.Size = new System.Drawing.Size(376, 16);
         this.TitleLabel.TabIndex = 8;
         this.TitleLabel.Text = "ページのタイトル（空ならファイル名）：";
         // 
         // TitleText
         // 
         this.TitleText.Location = new System.Drawing.Point(8, 230);
         this.TitleText.Name = "TitleText";
         this.TitleText.Size = new System.Drawing.Size(376, 19);
         this.TitleText.TabIndex = 9;
         // 
         // HtmlPage
         // 
         this.HtmlPage.Controls.Add(this.TagCapitalCheck);
         this.HtmlPage.Controls.Add(this.FontSizeNumeric);
         this.HtmlPage.Controls.Add(this.FontSizeLabel);
         this.HtmlPage.Controls.Add(this.RowNumeric);
         this.HtmlPage.Controls.Add(this.RowLabel);
         this.HtmlPage.Controls.Add(this.PictureFrameCheck);
         this.HtmlPage.Controls.Add(this.TableFrameCheck);
         this.HtmlPage.Controls.Add(this.PictureLinkCheck);
         this.HtmlPage.Controls.Add(this.PictureHtmlCheck);
         this.HtmlPage.Location = new System.Drawing.Point(4, 22);
         this.HtmlPage.Name = "HtmlPage";
         this.HtmlPage.Size = new System.Drawing.Size(392, 270);
         this.HtmlPage.TabIndex = 2;
         this.HtmlPage.Text = "ページ";
         // 
         // PictureHtmlCheck
         // 
         this.PictureHtmlCheck.Location = new System.Drawing.Point(8, 8);
         this.PictureHtmlCheck.Name = "PictureHtmlCheck";
         this.PictureHtmlCheck.Size = new System.Drawing.Size(376, 24);
         this.PictureHtmlCheck.TabIndex = 0;
         this.PictureHtmlCheck.Text = "画像ごとのページを作成する";
         // 
         // PictureLinkCheck
         // 
         this.PictureLinkCheck.Location = new System.Drawing.Point(8, 36);
         this.PictureLinkCheck.Name = "PictureLinkCheck";
         this.PictureLinkCheck.Size = new System.Drawing.Size(376, 24);
         this.PictureLinkCheck.TabIndex = 1;
         this.PictureLinkCheck.Text = "一覧・前後の写真へのリンクを付ける";
         // 
         // TableFrameCheck
         // 
         this.TableFrameCheck.Location = new System.Drawing.Point(8, 64);
         this.TableFrameCheck.Name = "TableFrameCheck";
         this.TableFrameCheck.Size = new System.Drawing.Size(376, 24);
         this.TableFrameCheck.TabIndex = 2;
         this.TableFrameCheck.Text = "表に枠を付ける";
         // 
         // PictureFrameCheck
         // 
         this.PictureFrameCheck.Location = new System.Drawing.Point(8, 92);
         this.PictureFrameCheck.Name = "PictureFrameCheck";
         this.PictureFrameCheck.Size = new System.Drawing.Size(376, 24);
         this.PictureFrameCheck.TabIndex = 3;
         this.PictureFrameCheck.Text = "中間画像に枠を付ける";
         // 
         // RowLabel
         // 
         this.RowLabel.Location = new System.Drawing.Point(8, 128);
         this.RowLabel.Name = "RowLabel";
         this.RowLabel.Size = new System.Drawing.Size(232, 16);
         this.RowLabel.TabIndex = 4;
         this.RowLabel.Text = "1行に並べるサムネイルの数：";
         // 
         // RowNumeric
         // 
         this.RowNumeric.Location = new System.Drawing.Point(248, 124);
         this.RowNumeric.Maximum = new decimal(new int[] {
                                                 99,
                                                 0,
                                                 0,
                                                 0});
         this.RowNumeric.Minimum = new decimal(new int[] {
                                                 1,
                                                 0,
                                                 0,
                                                 0});
         this.RowNumeric.Name = "RowNumeric";
         this.RowNumeric.Size = new System.Drawing.Size(64, 19);
         this.RowNumeric.TabIndex = 5;
         // 
         // FontSizeLabel
         // 
         this.FontSizeLabel.Location = new System.Drawing.Point(8, 160);
         this.FontSizeLabel.Name = "FontSizeLabel";
         this.FontSizeLabel.Size = new System.Drawing.Size(232, 16);
         this.FontSizeLabel.TabIndex = 6;
         this.FontSizeLabel.Text = "文字の大きさ（相対、0 なら指定しない）：";
         // 
         // FontSizeNumeric
         // 
         this.FontSizeNumeric.Location = new System.Drawing.Point(248, 156);
         this.FontSizeNumeric.Maximum = new decimal(new int[] {
                                                 7,
                                                 0,
                                                 0,
                                                 0});
         this.FontSizeNumeric.Minimum = new decimal(new int[] {
                                                 7,
                                                 0,
                                                 0,
                                                 -2147483648});
         this.FontSizeNumeric.Name = "FontSizeNumeric";
         this.FontSizeNumeric.Size = new System.Drawing.Size(64, 19);
         this.FontSizeNumeric.TabIndex = 7;
         // 
         // TagCapitalCheck
         // 
         this.TagCapitalCheck.Location = new System.Drawing.Point(8, 188);
         this.TagCapitalCheck.Name = "TagCapitalCheck";
         this.TagCapitalCheck.Size = new System.Drawing.Size(376, 24);
         this.TagCapitalCheck.TabIndex = 8;
         this.TagCapitalCheck.Text = "タグを大文字で書く";
         // 
         // InformationPage
         // 
         this.InformationPage.Controls.Add(this.OriginalTimeCheck);
         this.InformationPage.Controls.Add(this.FileNameCheck);
         this.InformationPage.Controls.Add(this.WriteTimeCheck);
         this.InformationPage.Controls.Add(this.CreateTimeCheck);
         this.InformationPage.Controls.Add(this.InformationLabel);
         this.InformationPage.Location = new System.Drawing.Point(4, 22);
         this.InformationPage.Name = "InformationPage";
         this.InformationPage.Size = new System.Drawing.Size(392, 270);
         this.InformationPage.TabIndex = 3;
         this.InformationPage.Text = "説明";
         // 
         // InformationLabel
         // 
         this.InformationLabel.Location = new System.Drawing.Point(8, 12);
         this.InformationLabel.Name = "InformationLabel";
         this.InformationLabel.Size = new System.Drawing.Size(376, 16);
         this.InformationLabel.TabIndex = 0;
         this.InformationLabel.Text = "画像を追加したときに説明に挿入する項目：";
         // 
         // CreateTimeCheck
         // 
         this.CreateTimeCheck.Location = new System.Drawing.Point(16, 36);
         this.CreateTimeCheck.Name = "CreateTimeCheck";
         this.CreateTimeCheck.Size = new System.Drawing.Size(360, 24);
         this.CreateTimeCheck.TabIndex = 1;
         this.CreateTimeCheck.Text = "作成日時";
         // 
         // WriteTimeCheck
         // 
         this.WriteTimeCheck.Location = new System.Drawing.Point(16, 64);
         this.WriteTimeCheck.Name = "WriteTimeCheck";
         this.WriteTimeCheck.Size = new System.Drawing.Size(360, 24);
         this.WriteTimeCheck.TabIndex = 2;
         this.WriteTimeCheck.Text = "更新日時";
         // 
         // FileNameCheck
         // 
         this.FileNameCheck.Location = new System.Drawing.Point(16, 92);
         this.FileNameCheck.Name = "FileNameCheck";
         this.FileNameCheck.Size = new System.Drawing.Size(360, 24);
         this.FileNameCheck.TabIndex = 3;
         this.FileNameCheck.Text = "ファイル名";
         // 
         // OriginalTimeCheck
         // 
         this.OriginalTimeCheck.Location = new System.Drawing.Point(16, 120);
         this.OriginalTimeCheck.Name = "OriginalTimeCheck";
         this.OriginalTimeCheck.Size = new System.Drawing.Size(360, 24);
         this.OriginalTimeCheck.TabIndex = 4;
         this.OriginalTimeCheck.Text = "Exif情報の撮影日時";
         // 
         // ColorPage
         // 
         this.ColorPage.Controls.Add(this.BackColorButton);
         this.ColorPage.Controls.Add(this.BackColorLabel);
         this.ColorPage.Controls.Add(this.AlinkColorButton);
         this.ColorPage.Controls.Add(this.AlinkColorLabel);
         this.ColorPage.Controls.Add(this.VlinkColorButton);
         this.ColorPage.Controls.Add(this.VlinkColorLabel);
         this.ColorPage.Controls.Add(this.LinkColorButton);
         this.ColorPage.Controls.Add(this.LinkColorLabel);
         this.ColorPage.Controls.Add(this.TextColorButton);
         this.ColorPage.Controls.Add(this.TextColorLabel);
         this.ColorPage.Controls.Add(this.ColorDefaultCheck);
         this.ColorPage.Location = new System.Drawing.Point(4, 22);
         this.ColorPage.Name = "ColorPage";
         this.ColorPage.Size = new System.Drawing.Size(392, 270);
         this.ColorPage.TabIndex = 4;
         this.ColorPage.Text = "色";
         // 
         // ColorDefaultCheck
         // 
         this.ColorDefaultCheck.Location = new System.Drawing.Point(8, 8);
         this.ColorDefaultCheck.Name = "ColorDefaultCheck";
         this.ColorDefaultCheck.Size = new System.Drawing.Size(376, 24);
         this.ColorDefaultCheck.TabIndex = 0;
         this.ColorDefaultCheck.Text = "既定の色を使用する";
         // 
         // TextColorLabel
         // 
         this.TextColorLabel.Location = new System.Drawing.Point(16, 44);
         this.TextColorLabel.Name = "TextColorLabel";
         this.TextColorLabel.Size = new System.Drawing.Size(160, 16);
         this.TextColorLabel.TabIndex = 1;
         this.TextColorLabel.Text = "文字：";
         // 
         // TextColorButton
         // 
         this.TextColorButton.Location = new System.Drawing.Point(184, 40);
         this.TextColorButton.Name = "TextColorButton";
         this.TextColorButton.Size = new System.Drawing.Size(48, 20);
         this.TextColorButton.TabIndex = 2;
         this.TextColorButton.Click += new System.EventHandler(this.ColorButton_Click);
         // 
         // LinkColorLabel
         // 
         this.LinkColorLabel.Location = new System.Drawing.Point(16, 72);
         this.LinkColorLabel.Name = "LinkColorLabel";
         this.LinkColorLabel.Size = new System.Drawing.Size(160, 16);
         this.LinkColorLabel.TabIndex = 3;
         this.LinkColorLabel.Text = "リンク：";
         // 
         // LinkColorButton
         // 
         this.LinkColorButton.Location = new System.Drawing.Point(184, 68);
         this.LinkColorButton.Name = "LinkColorButton";
         this.LinkColorButton.Size = new System.Drawing.Size(48, 20);
         this.LinkColorButton.TabIndex = 4;
         this.LinkColorButton.Click += new System.EventHandler(this.ColorButton_Click);
         // 
         // VlinkColorLabel
         // 
         this.VlinkColorLabel.Location = new System.Drawing.Point(16, 100);
         this.VlinkColorLabel.Name = "VlinkColorLabel";
         this.VlinkColorLabel.Size = new System.Drawing.Size(160, 16);
         this.VlinkColorLabel.TabIndex = 5;
         this.VlinkColorLabel.Text = "訪問済みのリンク：";
         // 
         // VlinkColorButton
         // 
         this.VlinkColorButton.Location = new System.Drawing.Point(184, 96);
         this.VlinkColorButton.Name = "VlinkColorButton";
         this.VlinkColorButton.Size = new System.Drawing.Size(48, 20);
         this.VlinkColorButton.TabIndex = 6;
         this.VlinkColorButton.Click += new System.EventHandler(this.ColorButton_Click);
         // 
         // AlinkColorLabel
         // 
         this.AlinkColorLabel.Location = new System.Drawing.Point(16, 128);
         this.AlinkColorLabel.Name = "AlinkColorLabel";
         this.AlinkColorLabel.Size = new System.Drawing.Size(160, 16);
         this.AlinkColorLabel.TabIndex = 7;
         this.AlinkColorLabel.Text = "アクティブなリンク：";
         // 
         // AlinkColorButton
         // 
         this.AlinkColorButton.Location = new System.Drawing.Point(184, 124);
         this.AlinkColorButton.Name = "AlinkColorButton";
         this.AlinkColorButton.Size = new System.Drawing.Size(48, 20);
         this.AlinkColorButton.TabIndex = 8;
         this.AlinkColorButton.Click += new System.EventHandler(this.ColorButton_Click);
         // 
         // BackColorLabel
         // 
         this.BackColorLabel.Location = new System.Drawing.Point(16, 156);
         this.BackColorLabel.Name = "BackColorLabel";
         this.BackColorLabel.Size = new System.Drawing.Size(160, 16);
         this.BackColorLabel.TabIndex = 9;
         this.BackColorLabel.Text = "背景：";
         // 
         // BackColorButton
         // 
         this.BackColorButton.Location = new System.Drawing.Point(184, 152);
         this.BackColorButton.Name = "BackColorButton";
         this.BackColorButton.Size = new System.Drawing.Size(48, 20);
         this.BackColorButton.TabIndex = 10;
         this.BackColorButton.Click += new System.EventHandler(this.ColorButton_Click);
         // 
         // ToolPage
         // 
         this.ToolPage.Controls.Add(this.ThumbViewCheck);
         this.ToolPage.Controls.Add(this.PaintText);
         this.ToolPage.Controls.Add(this.PaintLabel);
         this.ToolPage.Controls.Add(this.EditorText);
         this.ToolPage.Controls.Add(this.EditorLabel);
         this.ToolPage.Controls.Add(this.BrowserText);
         this.ToolPage.Controls.Add(this.BrowserLabel);
         this.ToolPage.Location = new System.Drawing.Point(4, 22);
         this.ToolPage.Name = "ToolPage";
         this.ToolPage.Size = new System.Drawing.Size(392, 270);
         this.ToolPage.TabIndex = 5;
         this.ToolPage.Text = "ツール";
         // 
         // BrowserLabel
         // 
         this.BrowserLabel.Location = new System.Drawing.Point(8, 12);
         this.BrowserLabel.Name = "BrowserLabel";
         this.BrowserLabel.Size = new System.Drawing.Size(376, 16);
         this.BrowserLabel.TabIndex = 0;
         this.BrowserLabel.Text = "ブラウザ（空なら関連付けで開く）：";
         // 
         // BrowserText
         // 
         this.BrowserText.Location = new System.Drawing.Point(8, 30);
         this.BrowserText.Name = "BrowserText";
         this.BrowserText.Size = new System.Drawing.Size(376, 19);
         this.BrowserText.TabIndex = 1;
         // 
         // EditorLabel
         // 
         this.EditorLabel.Location = new System.Drawing.Point(8, 62);
         this.EditorLabel.Name = "EditorLabel";
         this.EditorLabel.Size = new System.Drawing.Size(376, 16);
         this.EditorLabel.TabIndex = 2;
         this.EditorLabel.Text = "エディタ（空ならメモ帳）：";
         // 
         // EditorText
         // 
         this.EditorText.Location = new System.Drawing.Point(8, 80);
         this.EditorText.Name = "EditorText";
         this.EditorText.Size = new System.Drawing.Size(376, 19);
         this.EditorText.TabIndex = 3;
         // 
         // PaintLabel
         // 
         this.PaintLabel.Location = new System.Drawing.Point(8, 112);
         this.PaintLabel.Name = "PaintLabel";
         this.PaintLabel.Size = new System.Drawing.Size(376, 16);
         this.PaintLabel.TabIndex = 4;
         this.PaintLabel.Text = "ペイントソフト（空なら関連付けで開く）：";
         // 
         // PaintText
         // 
         this.PaintText.Location = new System.Drawing.Point(8, 130);
         this.PaintText.Name = "PaintText";
         this.PaintText.Size = new System.Drawing.Size(376, 19);
         this.PaintText.TabIndex = 5;
         // 
         // ThumbViewCheck
         // 
         this.ThumbViewCheck.Location = new System.Drawing.Point(8, 166);
         this.ThumbViewCheck.Name = "ThumbViewCheck";
         this.ThumbViewCheck.Size = new System.Drawing.Size(376, 24);
         this.ThumbViewCheck.TabIndex = 6;
         this.ThumbViewCheck.Text = "画像一覧にサムネイルを表示する";
         // 
         // TopSourcePage
         // 
         this.TopSourcePage.Controls.Add(this.TopBodyBottomText);
         this.TopSourcePage.Controls.Add(this.TopBodyBottomLabel);
         this.TopSourcePage.Controls.Add(this.TopBodyTopText);
         this.TopSourcePage.Controls.Add(this.TopBodyTopLabel);
         this.TopSourcePage.Controls.Add(this.TopHeadText);
         this.TopSourcePage.Controls.Add(this.TopHeadLabel);
         this.TopSourcePage.Location = new System.Drawing.Point(4, 22);
         this.TopSourcePage.Name = "TopSourcePage";
         this.TopSourcePage.Size = new System.Drawing.Size(392, 270);
         this.TopSourcePage.TabIndex = 6;
         this.TopSourcePage.Text = "ソース（一覧）";
         // 
         // TopHeadLabel
         // 
         this.TopHeadLabel.Location = new System.Drawing.Point(8, 4);
         this.TopHeadLabel.Name = "TopHeadLabel";
         this.TopHeadLabel.Size = new System.Drawing.Size(376, 16);
         this.TopHeadLabel.TabIndex = 0;
         this.TopHeadLabel.Text = "<head> 内に書く行：";
         // 
         // TopHeadText
         // 
         this.TopHeadText.Location = new System.Drawing.Point(8, 22);
         this.TopHeadText.Multiline = true;
         this.TopHeadText.Name = "TopHeadText";
         this.TopHeadText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         this.TopHeadText.Size = new System.Drawing.Size(376, 64);
         this.TopHeadText.TabIndex = 1;
         this.TopHeadText.WordWrap = false;
         // 
         // TopBodyTopLabel
         // 
         this.TopBodyTopLabel.Location = new System.Drawing.Point(8, 92);
         this.TopBodyTopLabel.Name = "TopBodyTopLabel";
         this.TopBodyTopLabel.Size = new System.Drawing.Size(376, 16);
         this.TopBodyTopLabel.TabIndex = 2;
         this.TopBodyTopLabel.Text = "<body> の先頭に書く行：";
         // 
         // TopBodyTopText
         // 
         this.TopBodyTopText.Location = new System.Drawing.Point(8, 110);
         this.TopBodyTopText.Multiline = true;
         this.TopBodyTopText.Name = "TopBodyTopText";
         this.TopBodyTopText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         this.TopBodyTopText.Size = new System.Drawing.Size(376, 64);
         this.TopBodyTopText.TabIndex = 3;
         this.TopBodyTopText.WordWrap = false;
         // 
         // TopBodyBottomLabel
         // 
         this.TopBodyBottomLabel.Location = new System.Drawing.Point(8, 180);
         this.TopBodyBottomLabel.Name = "TopBodyBottomLabel";
         this.TopBodyBottomLabel.Size = new System.Drawing.Size(376, 16);
         this.TopBodyBottomLabel.TabIndex = 4;
         this.TopBodyBottomLabel.Text = "</body> の前に書く行：";
         // 
         // TopBodyBottomText
         // 
         this.TopBodyBottomText.Location = new System.Drawing.Point(8, 198);
         this.TopBodyBottomText.Multiline = true;
         this.TopBodyBottomText.Name = "TopBodyBottomText";
         this.TopBodyBottomText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         this.TopBodyBottomText.Size = new System.Drawing.Size(376, 64);
         this.TopBodyBottomText.TabIndex = 5;
         this.TopBodyBottomText.WordWrap = false;
         // 
         // PictureSourcePage
         // 
         this.PictureSourcePage.Controls.Add(this.PictureBodyBottomText);
         this.PictureSourcePage.Controls.Add(this.PictureBodyBottomLabel);
         this.PictureSourcePage.Controls.Add(this.PictureBodyTopText);
         this.PictureSourcePage.Controls.Add(this.PictureBodyTopLabel);
         this.PictureSourcePage.Controls.Add(this.PictureHeadText);
         this.PictureSourcePage.Controls.Add(this.PictureHeadLabel);
         this.PictureSourcePage.Location = new System.Drawing.Point(4, 22);
         this.PictureSourcePage.Name = "PictureSourcePage";
         this.PictureSourcePage.Size = new System.Drawing.Size(392, 270);
         this.PictureSourcePage.TabIndex = 7;
         this.PictureSourcePage.Text = "ソース（写真）";
         // 
         // PictureHeadLabel
         // 
         this.PictureHeadLabel.Location = new System.Drawing.Point(8, 4);
         this.PictureHeadLabel.Name = "PictureHeadLabel";
         this.PictureHeadLabel.Size = new System.Drawing.Size(376, 16);
         this.PictureHeadLabel.TabIndex = 0;
         this.PictureHeadLabel.Text = "<head> 内に書く行：";
         // 
         // PictureHeadText
         // 
         this.PictureHeadText.Location = new System.Drawing.Point(8, 22);
         this.PictureHeadText.Multiline = true;
         this.PictureHeadText.Name = "PictureHeadText";
         this.PictureHeadText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         this.PictureHeadText.Size = new System.Drawing.Size(376, 64);
         this.PictureHeadText.TabIndex = 1;
         this.PictureHeadText.WordWrap = false;
         // 
         // PictureBodyTopLabel
         // 
         this.PictureBodyTopLabel.Location = new System.Drawing.Point(8, 92);
         this.PictureBodyTopLabel.Name = "PictureBodyTopLabel";
         this.PictureBodyTopLabel.Size = new System.Drawing.Size(376, 16);
         this.PictureBodyTopLabel.TabIndex = 2;
         this.PictureBodyTopLabel.Text = "<body> の先頭に書く行：";
         // 
         // PictureBodyTopText
         // 
         this.PictureBodyTopText.Location = new System.Drawing.Point(8, 110);
         this.PictureBodyTopText.Multiline = true;
         this.PictureBodyTopText.Name = "PictureBodyTopText";
         this.PictureBodyTopText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         this.PictureBodyTopText.Size = new System.Drawing.Size(376, 64);
         this.PictureBodyTopText.TabIndex = 3;
         this.PictureBodyTopText.WordWrap = false;
         // 
         // PictureBodyBottomLabel
         // 
         this.PictureBodyBottomLabel.Location = new System.Drawing.Point(8, 180);
         this.PictureBodyBottomLabel.Name = "PictureBodyBottomLabel";
         this.PictureBodyBottomLabel.Size = new System.Drawing.Size(376, 16);
         this.PictureBodyBottomLabel.TabIndex = 4;
         this.PictureBodyBottomLabel.Text = "</body> の前に書く行：";
         // 
         // PictureBodyBottomText
         // 
         this.PictureBodyBottomText.Location = new System.Drawing.Point(8, 198);
         this.PictureBodyBottomText.Multiline = true;
         this.PictureBodyBottomText.Name = "PictureBodyBottomText";
         this.PictureBodyBottomText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         this.PictureBodyBottomText.Size = new System.Drawing.Size(376, 64);
         this.PictureBodyBottomText.TabIndex = 5;
         this.PictureBodyBottomText.WordWrap = false;
         // 
         // OkButton
         // 
         this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.OkButton.Location = new System.Drawing.Point(256, 312);
         this.OkButton.Name = "OkButton";
         this.OkButton.Size = new System.Drawing.Size(72, 24);
         this.OkButton.TabIndex = 1;
         this.OkButton.Text = "OK";
         this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
         // 
         // CancelDialogButton
         // 
         this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.CancelDialogButton.Location = new System.Drawing.Point(336, 312);
         this.CancelDialogButton.Name = "CancelDialogButton";
         this.CancelDialogButton.Size = new System.Drawing.Size(72, 24);
         this.CancelDialogButton.TabIndex = 2;
         this.CancelDialogButton.Text = "キャンセル";
         // 
         // DetailDialog
         // 
         this.AcceptButton = this.OkButton;
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
         this.CancelButton = this.CancelDialogButton;
         this.ClientSize = new System.Drawing.Size(416, 352);
         this.Controls.Add(this.CancelDialogButton);
         this.Controls.Add(this.OkButton);
         this.Controls.Add(this.DetailTab);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "DetailDialog";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "詳細設定";
         this.Load += new System.EventHandler(this.DetailDialog_Load);
         ((System.ComponentModel.ISupportInitialize)(this.ThumbWidthNumeric)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ThumbHeightNumeric)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.MiddleWidthNumeric)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.MiddleHeightNumeric)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.OriginalWidthNumeric)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.OriginalHeightNumeric)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.RowNumeric)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.FontSizeNumeric)).EndInit();
         this.DetailTab.ResumeLayout(false);
         this.SizePage.ResumeLayout(false);
         this.ThumbGroup.ResumeLayout(false);
         this.MiddleGroup.ResumeLayout(false);
         this.OriginalGroup.ResumeLayout(false);
         this.NamePage.ResumeLayout(false);
         this.HtmlPage.ResumeLayout(false);
         this.InformationPage.ResumeLayout(false);
         this.ColorPage.ResumeLayout(false);
         this.ToolPage.ResumeLayout(false);
         this.TopSourcePage.ResumeLayout(false);
         this.PictureSourcePage.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      /// <summary>
      /// 開いたときに、ConfigData と ConfigSource の値をコントロールに表示する
      /// </summary>
      private void DetailDialog_Load(object sender, System.EventArgs e)
      {
         // NumericUpDown rejects values outside its range, so a stored width or height below 1 or
         // above 9999 makes Load throw ArgumentOutOfRangeException; the int converts to decimal
         // implicitly.
         ThumbWidthNumeric.Value = ConfigData.ConfigThumb.Width;
         ThumbHeightNumeric.Value = ConfigData.ConfigThumb.Height;
         ThumbRatioCheck.Checked = ConfigData.ConfigThumb.Ratio;
         MiddleWidthNumeric.Value = ConfigData.ConfigMiddle.Width;
         MiddleHeightNumeric.Value = ConfigData.ConfigMiddle.Height;
         MiddleRatioCheck.Checked = ConfigData.ConfigMiddle.Ratio;
         MiddleSwCheck.Checked = ConfigData.ConfigMiddle.Sw;
         OriginalWidthNumeric.Value = ConfigData.ConfigOriginal.Width;
         OriginalHeightNumeric.Value = ConfigData.ConfigOriginal.Height;
         OriginalRatioCheck.Checked = ConfigData.ConfigOriginal.Ratio;
         OriginalSwCheck.Checked = ConfigData.ConfigOriginal.Sw;
         ThumbNameText.Text = ConfigData.ConfigFile.ThumbFileName;
         MiddleNameText.Text = ConfigData.ConfigFile.MiddleFileName;
         FolderNameText.Text = ConfigData.ConfigFile.PictureFolderName;
         // An empty file name or title is shown blank, with no default substituted.
         HtmlFileText.Text = ConfigData.ConfigHtml.FileName;
         TitleText.Text = ConfigData.ConfigHtml.Title;
         PictureHtmlCheck.Checked = ConfigData.ConfigHtml.PictureHtml;
         PictureLinkCheck.Checked = ConfigData.ConfigHtml.PictureLink;
         TableFrameCheck.Checked = ConfigData.ConfigFrame.TableFrame;
         PictureFrameCheck.Checked = ConfigData.ConfigFrame.PictureFrame;
         // The same rule applies to Row: a stored value outside 1 to 99 throws.
         RowNumeric.Value = ConfigData.ConfigFrame.Row;
         // Font size must lie between -7 and 7, a range that includes 0.
         FontSizeNumeric.Value = ConfigData.ConfigFont.Size;
         TagCapitalCheck.Checked = ConfigData.ConfigHtml.TagCapital;
         CreateTimeCheck.Checked = ConfigData.ConfigInformation.CreateTime;
         WriteTimeCheck.Checked = ConfigData.ConfigInformation.WriteTime;
         FileNameCheck.Checked = ConfigData.ConfigInformation.FileName;
         OriginalTimeCheck.Checked = ConfigData.ConfigInformation.OriginalTime;
         // The default-colour flag and the five colours load independently; nothing here disables
         // the buttons while the flag is on.
         ColorDefaultCheck.Checked = ConfigData.ConfigColor.Default;
         // Colours live only in the buttons' BackColor, which ColorButton_Click edits and
         // OkButton_Click reads back.
         TextColorButton.BackColor = ConfigData.ConfigColor.Text;
         LinkColorButton.BackColor = ConfigData.ConfigColor.Link;
         VlinkColorButton.BackColor = ConfigData.ConfigColor.Vlink;
         AlinkColorButton.BackColor = ConfigData.ConfigColor.Alink;
         BackColorButton.BackColor = ConfigData.ConfigColor.Back;
         BrowserText.Text = ConfigData.ConfigTool.Browser;
         EditorText.Text = ConfigData.ConfigTool.Editor;
         PaintText.Text = ConfigData.ConfigTool.Paint;
         ThumbViewCheck.Checked = ConfigData.ConfigView.ThumbView;
         // Lines takes a string array with one element per line, and OK writes the boxes' Lines
         // back, so the page sources stay line-based.
         TopHeadText.Lines = ConfigSource.TopPage.CHead;
         TopBodyTopText.Lines = ConfigSource.TopPage.CBodyTop;
         TopBodyBottomText.Lines = ConfigSource.TopPage.CBodyBottom;
         PictureHeadText.Lines = ConfigSource.PicturePage.CHead;
         PictureBodyTopText.Lines = ConfigSource.PicturePage.CBodyTop;
         PictureBodyBottomText.Lines = ConfigSource.PicturePage.CBodyBottom;
      }

      /// <summary>
      /// 色のボタンを押したときに色を選ばせ、ボタンの色として保持する
      /// </summary>
      private void ColorButton_Click(object sender, System.EventArgs e)
      {
         // The cast holds because only the five colour buttons are wired to this handler; any
         // other sender would throw InvalidCastException.
         Button ColorButton = (Button)sender;
         ColorDialog.Color = ColorButton.BackColor;
         // A cancelled picker leaves the button colour, and so the saved colour, unchanged.
         if(ColorDialog.ShowDialog() == DialogResult.OK) {
            ColorButton.BackColor = ColorDialog.Color;
         }
      }

      /// <summary>
      /// OK のときだけ、コントロールの値を ConfigData と ConfigSource に書き戻す
      /// </summary>
      private void OkButton_Click(object sender, System.EventArgs e)
      {
         // Runs before the form closes, since the button's DialogResult closes it after Click. The
         // casts from decimal stay in int range: sizes are 1 to 9999, Row 1 to 99 and font size -7
         // to 7.
         ConfigData.ConfigThumb.Width = (int)ThumbWidthNumeric.Value;
         ConfigData.ConfigThumb.Height = (int)ThumbHeightNumeric.Value;
         ConfigData.ConfigThumb.Ratio = ThumbRatioCheck.Checked;
         ConfigData.ConfigMiddle.Width = (int)MiddleWidthNumeric.Value;
         ConfigData.ConfigMiddle.Height = (int)MiddleHeightNumeric.Value;
         ConfigData.ConfigMiddle.Ratio = MiddleRatioCheck.Checked;
         ConfigData.ConfigMiddle.Sw = MiddleSwCheck.Checked;
         ConfigData.ConfigOriginal.Width = (int)OriginalWidthNumeric.Value;
         ConfigData.ConfigOriginal.Height = (int)OriginalHeightNumeric.Value;
         ConfigData.ConfigOriginal.Ratio = OriginalRatioCheck.Checked;
         ConfigData.ConfigOriginal.Sw = OriginalSwCheck.Checked;
         // Name and path strings are stored exactly as typed; CMyString.RemoveBlank is not applied
         // here.
         ConfigData.ConfigFile.ThumbFileName = ThumbNameText.Text;
         ConfigData.ConfigFile.MiddleFileName = MiddleNameText.Text;
         ConfigData.ConfigFile.PictureFolderName = FolderNameText.Text;
         ConfigData.ConfigHtml.FileName = HtmlFileText.Text;
         ConfigData.ConfigHtml.Title = TitleText.Text;
         ConfigData.ConfigHtml.PictureHtml = PictureHtmlCheck.Checked;
         ConfigData.ConfigHtml.PictureLink = PictureLinkCheck.Checked;
         ConfigData.ConfigFrame.TableFrame = TableFrameCheck.Checked;
         ConfigData.ConfigFrame.PictureFrame = PictureFrameCheck.Checked;
         ConfigData.ConfigFrame.Row = (int)RowNumeric.Value;
         ConfigData.ConfigFont.Size = (int)FontSizeNumeric.Value;
         ConfigData.ConfigHtml.TagCapital = TagCapitalCheck.Checked;
         ConfigData.ConfigInformation.CreateTime = CreateTimeCheck.Checked;
         ConfigData.ConfigInformation.WriteTime = WriteTimeCheck.Checked;
         ConfigData.ConfigInformation.FileName = FileNameCheck.Checked;
         ConfigData.ConfigInformation.OriginalTime = OriginalTimeCheck.Checked;
         // Colours are read from the buttons' BackColor whether or not the picker was ever opened.
         ConfigData.ConfigColor.Default = ColorDefaultCheck.Checked;
         ConfigData.ConfigColor.Text = TextColorButton.BackColor;
         ConfigData.ConfigColor.Link = LinkColorButton.BackColor;
         ConfigData.ConfigColor.Vlink = VlinkColorButton.BackColor;
         ConfigData.ConfigColor.Alink = AlinkColorButton.BackColor;
         ConfigData.ConfigColor.Back = BackColorButton.BackColor;
         ConfigData.ConfigTool.Browser = BrowserText.Text;
         ConfigData.ConfigTool.Editor = EditorText.Text;
         ConfigData.ConfigTool.Paint = PaintText.Text;
         ConfigData.ConfigView.ThumbView = ThumbViewCheck.Checked;
         // Each multiline box gives back one string per line, the reverse of what Load did.
         ConfigSource.TopPage.CHead = TopHeadText.Lines;
         ConfigSource.TopPage.CBodyTop = TopBodyTopText.Lines;
         ConfigSource.TopPage.CBodyBottom = TopBodyBottomText.Lines;
         ConfigSource.PicturePage.CHead = PictureHeadText.Lines;
         ConfigSource.PicturePage.CBodyTop = PictureBodyTopText.Lines;
         ConfigSource.PicturePage.CBodyBottom = PictureBodyBottomText.Lines;
         // Set last, after every value is written. Nothing resets it, so after Cancel it keeps
         // whatever it held before, which is false on a new instance.
         OkState = true;
      }
   }
}
