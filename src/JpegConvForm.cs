/*
 * Main window of a picture-to-HTML album tool. The user collects picture files in a list, then
 * reorders, renames, rotates and describes them, and the form writes resized copies plus HTML
 * pages into a folder. PictureData keeps per-picture state (source path, output name, rotation,
 * description, thumbnail index) in the same order as PictureList.Items, so every handler that
 * changes one side mirrors the change in the other by index. ConfigData and ConfigSource hold
 * settings; they are reset at start and on New, and are loaded from and saved to a .conv project
 * file together with the picture list. Renewal is the unsaved flag: it adds " *" to the title when
 * a project name exists, and New, Open and Close check it first.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace JpegConv {
   public class JpegConvForm : System.Windows.Forms.Form
   {
      /// <summary>
      /// Picture state, index-aligned with PictureList.Items: entry i always describes list item i,
      /// and Swap, Remove, sorting and ReadConfig must keep both in the same order.
      /// </summary>
      CPictureData PictureData = new CPictureData();
      /// <summary>
      /// Settings object handed by reference to DetailDialog, so any edits made in that dialog are
      /// already in effect when it closes.
      /// </summary>
      public CConfigData ConfigData = new CConfigData();
      /// <summary>
      /// Second settings object, passed to DetailDialog with ConfigData and read, saved and reset
      /// at the same points.
      /// </summary>
      public CConfigSource ConfigSource = new CConfigSource();
      private System.Windows.Forms.Button UpButton;
      private System.Windows.Forms.Button DownButton;
      private System.Windows.Forms.Button AddButton;
      private System.Windows.Forms.Button DelButton;
      private System.Windows.Forms.Button ConvertButton;
      private System.Windows.Forms.PictureBox PictureBox;
      private System.Windows.Forms.TextBox DescriptionText;
      private System.Windows.Forms.Label DescriptionLabel;
      private System.Windows.Forms.OpenFileDialog OpenPictureDialog;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.SaveFileDialog SaveHtmlDialog;
      private System.Windows.Forms.Button LRotateButton;
      private System.Windows.Forms.Button RRotateButton;
      private System.Windows.Forms.ContextMenu ListContext;
      private System.Windows.Forms.MenuItem AddContext;
      private System.Windows.Forms.MenuItem DelContext;
      private System.Windows.Forms.MenuItem ChangeContext;
      private System.Windows.Forms.MenuItem ToSmallContext;
      private System.Windows.Forms.ContextMenu PictureContext;
      private System.Windows.Forms.MenuItem RRotateContext;
      private System.Windows.Forms.MenuItem LRotateContext;
      private System.Windows.Forms.MenuItem ToCapitalContext;
      private System.Windows.Forms.Button DetailButton;
      private System.Windows.Forms.MenuItem SerialContext;
      private System.Windows.Forms.MainMenu MainMenu;
      private System.Windows.Forms.MenuItem FileMenu;
      private System.Windows.Forms.MenuItem NewMenu;
      private System.Windows.Forms.MenuItem AddMenu;
      private System.Windows.Forms.MenuItem DelMenu;
      private System.Windows.Forms.MenuItem Separator1Item;
      private System.Windows.Forms.MenuItem Separator2Item;
      private System.Windows.Forms.MenuItem Separator3Item;
      private System.Windows.Forms.MenuItem ExitMenu;
      private System.Windows.Forms.MenuItem Separator4Item;
      private System.Windows.Forms.MenuItem NameMenu;
      private System.Windows.Forms.MenuItem RenameMenu;
      private System.Windows.Forms.MenuItem SerialMenu;
      private System.Windows.Forms.MenuItem ToSmallMenu;
      private System.Windows.Forms.MenuItem ToLargeMenu;
      private System.Windows.Forms.MenuItem PictureMenu;
      private System.Windows.Forms.MenuItem RRotateMenu;
      private System.Windows.Forms.MenuItem LRotateMenu;
      private System.Windows.Forms.MenuItem ConvertMenu;
      private System.Windows.Forms.MenuItem HtmlConvertMenu;
      private System.Windows.Forms.MenuItem DetailMenu;
      private System.Windows.Forms.MenuItem HelpMenu;
      private System.Windows.Forms.MenuItem ExplanMenu;
      private System.Windows.Forms.MenuItem AboutMenu;
      private System.Windows.Forms.MenuItem Separator6Item;
      private System.Windows.Forms.MenuItem Separator5Item;
      private System.Windows.Forms.MenuItem SortMenu;
      private System.Windows.Forms.MenuItem SortNameMenu;
      private System.Windows.Forms.MenuItem SortWriteTimeMenu;
      private System.Windows.Forms.MenuItem SortCreateMenu;
      private System.Windows.Forms.MenuItem SortContext;
      private System.Windows.Forms.MenuItem SortNameContext;
      private System.Windows.Forms.MenuItem SortWriteContext;
      private System.Windows.Forms.MenuItem SortCreateContext;
      private System.Windows.Forms.MenuItem SortTypeMenu;
      private System.Windows.Forms.MenuItem SortTypeContext;
      private System.Windows.Forms.MenuItem SortSizeContext;
      private System.Windows.Forms.MenuItem SortSizeMenu;
      private System.Windows.Forms.MenuItem PaintContext;
      private System.Windows.Forms.MenuItem Separator1Context;
      private System.Windows.Forms.MenuItem Separator2Context;
      private System.Windows.Forms.MenuItem PaintMenu;
      private System.Windows.Forms.MenuItem Separator7Item;
      private System.Windows.Forms.MenuItem Separator3Context;
      /// <summary>
      /// Thumbnail store shared by both icon sizes of PictureList; each picture remembers its slot
      /// through SetImageNumber, and slots are appended until the whole list is cleared.
      /// </summary>
      private System.Windows.Forms.ImageList ImageList;
      private System.Windows.Forms.ListView PictureList;
      private System.Windows.Forms.ToolTip ToolTip;
      private System.Windows.Forms.Label HelpLabel;
      /// <summary>
      /// Path of the .conv project currently open or last saved, or empty when there is none;
      /// WriteMenu_Click uses the empty case to fall through to save-as.
      /// </summary>
      string ConvFile;
      /// <summary>
      /// Project name shown in the title bar: the .conv file name without folder and extension.
      /// When it is empty the title stays plain and no " *" mark is added.
      /// </summary>
      string ConvTitle;
      private System.Windows.Forms.MenuItem ReadMenu;
      private System.Windows.Forms.MenuItem WriteMenu;
      private System.Windows.Forms.MenuItem WriteNameMenu;
      private System.Windows.Forms.MenuItem EditMenu;
      private System.Windows.Forms.OpenFileDialog OpenConfigDialog;
      private System.Windows.Forms.SaveFileDialog SaveConfigDialog;
      /// <summary>
      /// True while changes have not been written to a project file; New, Open and Close offer to
      /// save first, and a save that does not clear it counts as cancelled.
      /// </summary>
      public bool Renewal;
      /// <summary>
      /// Thread that shows the progress dialog during conversion, while the UI thread does the
      /// writing.
      /// </summary>
      Thread ConvertThread;
      /// <summary>
      /// Help page path relative to Application.StartupPath, built with the platform separator.
      /// </summary>
      private static readonly string HELP_FILE = "help" + Path.DirectorySeparatorChar + "help.html";
      private const string JPEGCONV_TITLE = " - JpegConv";
      private string PictureInitDir = "";
      private string HtmlInitDir = "";
      /// <summary>
      /// Progress dialog created and shown on ConvertThread, not on the UI thread.
      /// </summary>
      private ConvertDialog convertDialog;
      private System.Windows.Forms.Label FileNameLabel;
      private System.Windows.Forms.MenuItem DescriptionMenu;
      private System.Windows.Forms.MenuItem CreateMenu;
      private System.Windows.Forms.MenuItem LastWriteMenu;
      private System.Windows.Forms.MenuItem FileNameMenu;
      private System.Windows.Forms.MenuItem Separator4Context;
      private System.Windows.Forms.MenuItem NameContext;
      private System.Windows.Forms.MenuItem Picture1Context;
      private System.Windows.Forms.MenuItem RRotate1Context;
      private System.Windows.Forms.MenuItem LRotate1Context;
      private System.Windows.Forms.MenuItem Paint1Context;
      private System.Windows.Forms.MenuItem DescriptionContext;
      private System.Windows.Forms.MenuItem CreateContext;
      private System.Windows.Forms.MenuItem WriteContext;
      private System.Windows.Forms.MenuItem FileContext;
      private System.Windows.Forms.MenuItem SortOriginalMenu;
      private System.Windows.Forms.MenuItem OriginalMenu;
      private System.Windows.Forms.MenuItem SortOriginalContext;
      private System.Windows.Forms.MenuItem OriginalContext;

      /// <summary>
      /// Win32 SendMessage, used here to pass arrow-key codes to the list's native window so the
      /// selection moves as if the user had pressed the key.
      /// </summary>
      [DllImport("user32.dll")]
      private static extern int SendMessage (IntPtr hWnd, int msg, int wParam, int lParam);

      /// <summary>
      /// Builds the form's controls; all remaining state is set in JpegConvForm_Load.
      /// </summary>
      public JpegConvForm()
      {
         InitializeComponent();      //Windows Form デザイナ サポートに必要
      }

      // 使用されているリソースに後処理を実行します。
      protected override void Dispose( bool disposing )
      {
         // Managed components are released only on an explicit Dispose, not from the finalizer
         // path.
         if( disposing )
         {
            if (components != null) 
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// Creates and places every control and menu and wires the events. Several entry points share
      /// one handler: for example AddButton, AddContext and AddMenu all run AddButton_Click, and
      /// the rotate button, picture context item, list context item and menu item all run the same
      /// rotate handler. PictureList accepts file drops and uses ImageList for both icon sizes. The
      /// preview box stretches the image to 216x162, and the fixed border with no maximize box
      /// keeps the layout at 514x387.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JpegConvForm));
         this.AddButton = new System.Windows.Forms.Button();
         this.DelButton = new System.Windows.Forms.Button();
         this.ListContext = new System.Windows.Forms.ContextMenu();
         this.AddContext = new System.Windows.Forms.MenuItem();
         this.DelContext = new System.Windows.Forms.MenuItem();
         this.Separator1Context = new System.Windows.Forms.MenuItem();
         this.NameContext = new System.Windows.Forms.MenuItem();
         this.ChangeContext = new System.Windows.Forms.MenuItem();
         this.SerialContext = new System.Windows.Forms.MenuItem();
         this.ToSmallContext = new System.Windows.Forms.MenuItem();
         this.ToCapitalContext = new System.Windows.Forms.MenuItem();
         this.Picture1Context = new System.Windows.Forms.MenuItem();
         this.RRotate1Context = new System.Windows.Forms.MenuItem();
         this.LRotate1Context = new System.Windows.Forms.MenuItem();
         this.Separator4Context = new System.Windows.Forms.MenuItem();
         this.Paint1Context = new System.Windows.Forms.MenuItem();
         this.DescriptionContext = new System.Windows.Forms.MenuItem();
         this.CreateContext = new System.Windows.Forms.MenuItem();
         this.WriteContext = new System.Windows.Forms.MenuItem();
         this.FileContext = new System.Windows.Forms.MenuItem();
         this.OriginalContext = new System.Windows.Forms.MenuItem();
         this.Separator2Context = new System.Windows.Forms.MenuItem();
         this.SortContext = new System.Windows.Forms.MenuItem();
         this.SortNameContext = new System.Windows.Forms.MenuItem();
         this.SortSizeContext = new System.Windows.Forms.MenuItem();
         this.SortTypeContext = new System.Windows.Forms.MenuItem();
         this.SortCreateContext = new System.Windows.Forms.MenuItem();
         this.SortWriteContext = new System.Windows.Forms.MenuItem();
         this.SortOriginalContext = new System.Windows.Forms.MenuItem();
         this.PictureBox = new System.Windows.Forms.PictureBox();
         this.PictureContext = new System.Windows.Forms.ContextMenu();
         this.RRotateContext = new System.Windows.Forms.MenuItem();
         this.LRotateContext = new System.Windows.Forms.MenuItem();
         this.Separator3Context = new System.Windows.Forms.MenuItem();
         this.PaintContext = new System.Windows.Forms.MenuItem();
         this.ConvertButton = new System.Windows.Forms.Button();
         this.UpButton = new System.Windows.Forms.Button();
         this.DownButton = new System.Windows.Forms.Button();
         this.DescriptionText = new System.Windows.Forms.TextBox();
         this.DescriptionLabel = new System.Windows.Forms.Label();
         this.OpenPictureDialog = new System.Windows.Forms.OpenFileDialog();
         this.SaveHtmlDialog = new System.Windows.Forms.SaveFileDialog();
         this.LRotateButton = new System.Windows.Forms.Button();
         this.RRotateButton = new System.Windows.Forms.Button();
         this.DetailButton = new System.Windows.Forms.Button();
         this.MainMenu = new System.Windows.Forms.MainMenu(this.components);
         this.FileMenu = new System.Windows.Forms.MenuItem();
         this.NewMenu = new System.Windows.Forms.MenuItem();
         this.Separator1Item = new System.Windows.Forms.MenuItem();
         this.ReadMenu = new System.Windows.Forms.MenuItem();
         this.WriteMenu = new System.Windows.Forms.MenuItem();
         this.WriteNameMenu = new System.Windows.Forms.MenuItem();
         this.Separator4Item = new System.Windows.Forms.MenuItem();
         this.ExitMenu = new System.Windows.Forms.MenuItem();
         this.EditMenu = new System.Windows.Forms.MenuItem();
         this.AddMenu = new System.Windows.Forms.MenuItem();
         this.DelMenu = new System.Windows.Forms.MenuItem();
         this.Separator2Item = new System.Windows.Forms.MenuItem();
         this.NameMenu = new System.Windows.Forms.MenuItem();
         this.RenameMenu = new System.Windows.Forms.MenuItem();
         this.SerialMenu = new System.Windows.Forms.MenuItem();
         this.ToSmallMenu = new System.Windows.Forms.MenuItem();
         this.ToLargeMenu = new System.Windows.Forms.MenuItem();
         this.PictureMenu = new System.Windows.Forms.MenuItem();
         this.RRotateMenu = new System.Windows.Forms.MenuItem();
         this.LRotateMenu = new System.Windows.Forms.MenuItem();
         this.Separator7Item = new System.Windows.Forms.MenuItem();
         this.PaintMenu = new System.Windows.Forms.MenuItem();
         this.DescriptionMenu = new System.Windows.Forms.MenuItem();
         this.CreateMenu = new System.Windows.Forms.MenuItem();
         this.LastWriteMenu = new System.Windows.Forms.MenuItem();
         this.FileNameMenu = new System.Windows.Forms.MenuItem();
         this.OriginalMenu = new System.Windows.Forms.MenuItem();
         this.Separator3Item = new System.Windows.Forms.MenuItem();
         this.SortMenu = new System.Windows.Forms.MenuItem();
         this.SortNameMenu = new System.Windows.Forms.MenuItem();
         this.SortSizeMenu = new System.Windows.Forms.MenuItem();
         this.SortTypeMenu = new System.Windows.Forms.MenuItem();
         this.SortCreateMenu = new System.Windows.Forms.MenuItem();
         this.SortWriteTimeMenu = new System.Windows.Forms.MenuItem();
         this.SortOriginalMenu = new System.Windows.Forms.MenuItem();
         this.ConvertMenu = new System.Windows.Forms.MenuItem();
         this.HtmlConvertMenu = new System.Windows.Forms.MenuItem();
         this.Separator5Item = new System.Windows.Forms.MenuItem();
         this.DetailMenu = new System.Windows.Forms.MenuItem();
         this.HelpMenu = new System.Windows.Forms.MenuItem();
         this.ExplanMenu = new System.Windows.Forms.MenuItem();
         this.Separator6Item = new System.Windows.Forms.MenuItem();
         this.AboutMenu = new System.Windows.Forms.MenuItem();
         this.PictureList = new System.Windows.Forms.ListView();
         this.ImageList = new System.Windows.Forms.ImageList(this.components);
         this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
         this.HelpLabel = new System.Windows.Forms.Label();
         this.OpenConfigDialog = new System.Windows.Forms.OpenFileDialog();
         this.SaveConfigDialog = new System.Windows.Forms.SaveFileDialog();
         this.FileNameLabel = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.PictureBox)).BeginInit();
         this.SuspendLayout();
         // 
         // AddButton
         // 
         this.AddButton.Location = new System.Drawing.Point(40, 312);
         this.AddButton.Name = "AddButton";
         this.AddButton.Size = new System.Drawing.Size(72, 24);
         this.AddButton.TabIndex = 3;
         this.AddButton.Text = "追加...";
         this.ToolTip.SetToolTip(this.AddButton, "変換する画像ファイルを選択します");
         this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
         // 
         // DelButton
         // 
         this.DelButton.Location = new System.Drawing.Point(40, 344);
         this.DelButton.Name = "DelButton";
         this.DelButton.Size = new System.Drawing.Size(72, 24);
         this.DelButton.TabIndex = 4;
         this.DelButton.Text = "削除";
         this.ToolTip.SetToolTip(this.DelButton, "選択したファイルを削除します（実際のファイルは削除しません）");
         this.DelButton.Click += new System.EventHandler(this.DelButton_Click);
         // 
         // ListContext
         // 
         this.ListContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.AddContext,
                                                                                     this.DelContext,
                                                                                     this.Separator1Context,
                                                                                     this.NameContext,
                                                                                     this.Picture1Context,
                                                                                     this.DescriptionContext,
                                                                                     this.Separator2Context,
                                                                                     this.SortContext});
         this.ListContext.Popup += new System.EventHandler(this.ListContext_Popup);
         // 
         // AddContext
         // 
         this.AddContext.Index = 0;
         this.AddContext.Text = "追加...";
         this.AddContext.Click += new System.EventHandler(this.AddButton_Click);
         // 
         // DelContext
         // 
         this.DelContext.Index = 1;
         this.DelContext.Text = "削除";
         this.DelContext.Click += new System.EventHandler(this.DelButton_Click);
         // 
         // Separator1Context
         // 
         this.Separator1Context.Index = 2;
         this.Separator1Context.Text = "-";
         // 
         // NameContext
         // 
         this.NameContext.Index = 3;
         this.NameContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.ChangeContext,
                                                                                     this.SerialContext,
                                                                                     this.ToSmallContext,
                                                                                     this.ToCapitalContext});
         this.NameContext.Text = "名前";
         // 
         // ChangeContext
         // 
         this.ChangeContext.Index = 0;
         this.ChangeContext.Text = "名前の変更...";
         this.ChangeContext.Click += new System.EventHandler(this.ChangeContext_Click);
         // 
         // SerialContext
         // 
         this.SerialContext.Index = 1;
         this.SerialContext.Text = "名前の連番化...";
         this.SerialContext.Click += new System.EventHandler(this.SerialContext_Click);
         // 
         // ToSmallContext
         // 
         this.ToSmallContext.Index = 2;
         this.ToSmallContext.Text = "大文字→小文字";
         this.ToSmallContext.Click += new System.EventHandler(this.ToSmallContext_Click);
         // 
         // ToCapitalContext
         // 
         this.ToCapitalContext.Index = 3;
         this.ToCapitalContext.Text = "小文字→大文字";
         this.ToCapitalContext.Click += new System.EventHandler(this.ToCapitalContext_Click);
         // 
         // Picture1Context
         // 
         this.Picture1Context.Index = 4;
         this.Picture1Context.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.RRotate1Context,
                                                                                         this.LRotate1Context,
                                                                                         this.Separator4Context,
                                                                                         this.Paint1Context});
         this.Picture1Context.Text = "画像";
         // 
         // RRotate1Context
         // 
         this.RRotate1Context.Index = 0;
         this.RRotate1Context.Text = "右回転";
         this.RRotate1Context.Click += new System.EventHandler(this.RRotateButton_Click);
         // 
         // LRotate1Context
         // 
         this.LRotate1Context.Index = 1;
         this.LRotate1Context.Text = "左回転";
         this.LRotate1Context.Click += new System.EventHandler(this.LRotateButton_Click);
         // 
         // Separator4Context
         // 
         this.Separator4Context.Index = 2;
         this.Separator4Context.Text = "-";
         // 
         // Paint1Context
         // 
         this.Paint1Context.Index = 3;
         this.Paint1Context.Text = "ペイントソフトで開く";
         this.Paint1Context.Click += new System.EventHandler(this.PaintContext_Click);
         // 
         // DescriptionContext
         // 
         this.DescriptionContext.Index = 5;
         this.DescriptionContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                            this.CreateContext,
                                                                                            this.WriteContext,
                                                                                            this.FileContext,
                                                                                            this.OriginalContext});
         this.DescriptionContext.Text = "説明";
         // 
         // CreateContext
         // 
         this.CreateContext.Index = 0;
         this.CreateContext.Text = "作成日時の挿入";
         this.CreateContext.Click += new System.EventHandler(this.CreateMenu_Click);
         // 
         // WriteContext
         // 
         this.WriteContext.Index = 1;
         this.WriteContext.Text = "更新日時の挿入";
         this.WriteContext.Click += new System.EventHandler(this.LastWriteMenu_Click);
         // 
         // FileContext
         // 
         this.FileContext.Index = 2;
         this.FileContext.Text = "ファイル名の挿入";
         this.FileContext.Click += new System.EventHandler(this.FileNameMenu_Click);
         // 
         // OriginalContext
         // 
         this.OriginalContext.Index = 3;
         this.OriginalContext.Text = "Exif情報の撮影日時の挿入(&O)";
         this.OriginalContext.Click += new System.EventHandler(this.OriginalMenu_Click);
         // 
         // Separator2Context
         // 
         this.Separator2Context.Index = 6;
         this.Separator2Context.Text = "-";
         // 
         // SortContext
         // 
         this.SortContext.Index = 7;
         this.SortContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.SortNameContext,
                                                                                    this.SortSizeContext,
                                                                                    this.SortTypeContext,
                                                                                    this.SortCreateContext,
                                                                                    this.SortWriteContext,
                                                                                    this.SortOriginalContext});
         this.SortContext.Text = "並び替え";
         // 
         // SortNameContext
         // 
         this.SortNameContext.Index = 0;
         this.SortNameContext.Text = "名前";
         this.SortNameContext.Click += new System.EventHandler(this.SortNameContext_Click);
         // 
         // SortSizeContext
         // 
         this.SortSizeContext.Index = 1;
         this.SortSizeContext.Text = "サイズ";
         this.SortSizeContext.Click += new System.EventHandler(this.SortSizeContext_Click);
         // 
         // SortTypeContext
         // 
         this.SortTypeContext.Index = 2;
         this.SortTypeContext.Text = "種類";
         this.SortTypeContext.Click += new System.EventHandler(this.SortTypeContext_Click);
         // 
         // SortCreateContext
         // 
         this.SortCreateContext.Index = 3;
         this.SortCreateContext.Text = "作成日時";
         this.SortCreateContext.Click += new System.EventHandler(this.SortCreateContext_Click);
         // 
         // SortWriteContext
         // 
         this.SortWriteContext.Index = 4;
         this.SortWriteContext.Text = "更新日時";
         this.SortWriteContext.Click += new System.EventHandler(this.SortWriteContext_Click);
         // 
         // SortOriginalContext
         // 
         this.SortOriginalContext.Index = 5;
         this.SortOriginalContext.Text = "Exif情報の撮影日時(&O)";
         this.SortOriginalContext.Click += new System.EventHandler(this.SortOriginalContext_Click);
         // 
         // PictureBox
         // 
         this.PictureBox.BackColor = System.Drawing.SystemColors.Control;
         this.PictureBox.ContextMenu = this.PictureContext;
         this.PictureBox.Cursor = System.Windows.Forms.Cursors.Default;
         this.PictureBox.Location = new System.Drawing.Point(272, 40);
         this.PictureBox.Name = "PictureBox";
         this.PictureBox.Size = new System.Drawing.Size(216, 162);
         this.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.PictureBox.TabIndex = 4;
         this.PictureBox.TabStop = false;
         // 
         // PictureContext
         // 
         this.PictureContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                        this.RRotateContext,
                                                                                        this.LRotateContext,
                                                                                        this.Separator3Context,
                                                                                        this.PaintContext});
         this.PictureContext.Popup += new System.EventHandler(this.PictureContext_Popup);
         // 
         // RRotateContext
         // 
         this.RRotateContext.Index = 0;
         this.RRotateContext.Text = "右回転";
         this.RRotateContext.Click += new System.EventHandler(this.RRotateButton_Click);
         // 
         // LRotateContext
         // 
         this.LRotateContext.Index = 1;
         this.LRotateContext.Text = "左回転";
         this.LRotateContext.Click += new System.EventHandler(this.LRotateButton_Click);
         // 
         // Separator3Context
         // 
         this.Separator3Context.Index = 2;
         this.Separator3Context.Text = "-";
         // 
         // PaintContext
         // 
         this.PaintContext.Index = 3;
         this.PaintContext.Text = "ペイントソフトで開く";
         this.PaintContext.Click += new System.EventHandler(this.PaintContext_Click);
         // 
         // ConvertButton
         // 
         this.ConvertButton.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
         this.ConvertButton.Location = new System.Drawing.Point(400, 344);
         this.ConvertButton.Name = "ConvertButton";
         this.ConvertButton.Size = new System.Drawing.Size(72, 24);
         this.ConvertButton.TabIndex = 10;
         this.ConvertButton.Text = "変換開始";
         this.ToolTip.SetToolTip(this.ConvertButton, "選択した画像ファイルのサムネイルとHTMLを作成します");
         this.ConvertButton.Click += new System.EventHandler(this.ConvertButton_Click);
         // 
         // UpButton
         // 
         this.UpButton.Location = new System.Drawing.Point(136, 312);
         this.UpButton.Name = "UpButton";
         this.UpButton.Size = new System.Drawing.Size(72, 24);
         this.UpButton.TabIndex = 5;
         this.UpButton.Text = "↑";
         this.ToolTip.SetToolTip(this.UpButton, "ファイルを上に移動します");
         this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
         // 
         // DownButton
         // 
         this.DownButton.Location = new System.Drawing.Point(136, 344);
         this.DownButton.Name = "DownButton";
         this.DownButton.Size = new System.Drawing.Size(72, 24);
         this.DownButton.TabIndex = 6;
         this.DownButton.Text = "↓";
         this.ToolTip.SetToolTip(this.DownButton, "ファイルを下に移動します");
         this.DownButton.Click += new System.EventHandler(this.DownButton_Click);
         // 
         // DescriptionText
         // 
         this.DescriptionText.Location = new System.Drawing.Point(264, 240);
         this.DescriptionText.Multiline = true;
         this.DescriptionText.Name = "DescriptionText";
         this.DescriptionText.Size = new System.Drawing.Size(224, 56);
         this.DescriptionText.TabIndex = 2;
         this.DescriptionText.WordWrap = false;
         this.DescriptionText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DescriptionText_KeyDown);
         this.DescriptionText.Leave += new System.EventHandler(this.DescriptionText_Leave);
         this.DescriptionText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DescriptionText_KeyUp);
         // 
         // DescriptionLabel
         // 
         this.DescriptionLabel.Location = new System.Drawing.Point(256, 216);
         this.DescriptionLabel.Name = "DescriptionLabel";
         this.DescriptionLabel.Size = new System.Drawing.Size(88, 16);
         this.DescriptionLabel.TabIndex = 1;
         this.DescriptionLabel.Text = "画像の説明：";
         // 
         // OpenPictureDialog
         // 
         this.OpenPictureDialog.Filter = "JPEGファイル (*.jpg;*.jpeg)|*.jpg;*.jpeg|GIFファイル(*.gif)|*.gif|PNGファイル(*.png)|" +
            "*.png|BMPファイル(*.bmp)|*.bmp";
         this.OpenPictureDialog.Multiselect = true;
         // 
         // SaveHtmlDialog
         // 
         this.SaveHtmlDialog.DefaultExt = "html";
         this.SaveHtmlDialog.Filter = "HTMLファイル (*.html;*.htm)|*.html;*.htm";
         // 
         // LRotateButton
         // 
         this.LRotateButton.Location = new System.Drawing.Point(280, 344);
         this.LRotateButton.Name = "LRotateButton";
         this.LRotateButton.Size = new System.Drawing.Size(72, 24);
         this.LRotateButton.TabIndex = 8;
         this.LRotateButton.Text = "左回転";
         this.ToolTip.SetToolTip(this.LRotateButton, "画像を左に回転します");
         this.LRotateButton.Click += new System.EventHandler(this.LRotateButton_Click);
         // 
         // RRotateButton
         // 
         this.RRotateButton.Location = new System.Drawing.Point(280, 312);
         this.RRotateButton.Name = "RRotateButton";
         this.RRotateButton.Size = new System.Drawing.Size(72, 24);
         this.RRotateButton.TabIndex = 7;
         this.RRotateButton.Text = "右回転";
         this.ToolTip.SetToolTip(this.RRotateButton, "画像を右に回転します");
         this.RRotateButton.Click += new System.EventHandler(this.RRotateButton_Click);
         // 
         // DetailButton
         // 
         this.DetailButton.Location = new System.Drawing.Point(400, 312);
         this.DetailButton.Name = "DetailButton";
         this.DetailButton.Size = new System.Drawing.Size(72, 24);
         this.DetailButton.TabIndex = 9;
         this.DetailButton.Text = "詳細...";
         this.ToolTip.SetToolTip(this.DetailButton, "詳細設定");
         this.DetailButton.Click += new System.EventHandler(this.DetailButton_Click);
         // 
         // MainMenu
         // 
         this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                 this.FileMenu,
                                                                                 this.EditMenu,
                                                                                 this.ConvertMenu,
                                                                                 this.HelpMenu});
         // 
         // FileMenu
         // 
         this.FileMenu.Index = 0;
         this.FileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                 this.NewMenu,
                                                                                 this.Separator1Item,
                                                                                 this.ReadMenu,
                                                                                 this.WriteMenu,
                                                                                 this.WriteNameMenu,
                                                                                 this.Separator4Item,
                                                                                 this.ExitMenu});
         this.FileMenu.Text = "ファイル(&F)";
         this.FileMenu.Popup += new System.EventHandler(this.FileMenu_Popup);
         // 
         // NewMenu
         // 
         this.NewMenu.Index = 0;
         this.NewMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
         this.NewMenu.Text = "新規作成(&N)";
         this.NewMenu.Click += new System.EventHandler(this.NewMenu_Click);
         // 
         // Separator1Item
         // 
         this.Separator1Item.Index = 1;
         this.Separator1Item.Text = "-";
         // 
         // ReadMenu
         // 
         this.ReadMenu.Index = 2;
         this.ReadMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
         this.ReadMenu.Text = "開く(O)...";
         this.ReadMenu.Click += new System.EventHandler(this.ReadMenu_Click);
         // 
         // WriteMenu
         // 
         this.WriteMenu.Index = 3;
         this.WriteMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
         this.WriteMenu.Text = "上書き保存(&S)";
         this.WriteMenu.Click += new System.EventHandler(this.WriteMenu_Click);
         // 
         // WriteNameMenu
         // 
         this.WriteNameMenu.Index = 4;
         this.WriteNameMenu.Text = "名前を付けて保存(&A)...";
         this.WriteNameMenu.Click += new System.EventHandler(this.WriteNameMenu_Click);
         // 
         // Separator4Item
         // 
         this.Separator4Item.Index = 5;
         this.Separator4Item.Text = "-";
         // 
         // ExitMenu
         // 
         this.ExitMenu.Index = 6;
         this.ExitMenu.Text = "終了(&X)";
         this.ExitMenu.Click += new System.EventHandler(this.ExitMenu_Click);
         // 
         // EditMenu
         // 
         this.EditMenu.Index = 1;
         this.EditMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                  this.AddMenu,
                                                                                  this.DelMenu,
                                                                                  this.Separator2Item,
                                                                                  this.NameMenu,
                                                                                  this.PictureMenu,
                                                                                  this.DescriptionMenu,
                                                                                  this.Separator3Item,
                                                                                  this.SortMenu});
         this.EditMenu.Text = "編集(&E)";
         this.EditMenu.Popup += new System.EventHandler(this.EditMenu_Popup);
         // 
         // AddMenu
         // 
         this.AddMenu.Index = 0;
         this.AddMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
         this.AddMenu.Text = "追加(&A)...";
         this.AddMenu.Click += new System.EventHandler(this.AddButton_Click);
         // 
         // DelMenu
         // 
         this.DelMenu.Index = 1;
         this.DelMenu.Text = "削除(&D)";
         this.DelMenu.Click += new System.EventHandler(this.DelButton_Click);
         // 
         // Separator2Item
         // 
         this.Separator2Item.Index = 2;
         this.Separator2Item.Text = "-";
         // 
         // NameMenu
         // 
         this.NameMenu.Index = 3;
         this.NameMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                  this.RenameMenu,
                                                                                  this.SerialMenu,
                                                                                  this.ToSmallMenu,
                                                                                  this.ToLargeMenu});
         this.NameMenu.Text = "名前(&M)";
         // 
         // RenameMenu
         // 
         this.RenameMenu.Index = 0;
         this.RenameMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
         this.RenameMenu.ShowShortcut = false;
         this.RenameMenu.Text = "名前の変更(&M)...";
         this.RenameMenu.Click += new System.EventHandler(this.ChangeContext_Click);
         // 
         // SerialMenu
         // 
         this.SerialMenu.Index = 1;
         this.SerialMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
         this.SerialMenu.ShowShortcut = false;
         this.SerialMenu.Text = "名前の連番化(&S)...";
         this.SerialMenu.Click += new System.EventHandler(this.SerialContext_Click);
         // 
         // ToSmallMenu
         // 
         this.ToSmallMenu.Index = 2;
         this.ToSmallMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
         this.ToSmallMenu.ShowShortcut = false;
         this.ToSmallMenu.Text = "大文字→小文字(&L)";
         this.ToSmallMenu.Click += new System.EventHandler(this.ToSmallContext_Click);
         // 
         // ToLargeMenu
         // 
         this.ToLargeMenu.Index = 3;
         this.ToLargeMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftU;
         this.ToLargeMenu.ShowShortcut = false;
         this.ToLargeMenu.Text = "小文字→大文字(&U)";
         this.ToLargeMenu.Click += new System.EventHandler(this.ToCapitalContext_Click);
         // 
         // PictureMenu
         // 
         this.PictureMenu.Index = 4;
         this.PictureMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.RRotateMenu,
                                                                                     this.LRotateMenu,
                                                                                     this.Separator7Item,
                                                                                     this.PaintMenu});
         this.PictureMenu.Text = "画像(&P)";
         // 
         // RRotateMenu
         // 
         this.RRotateMenu.Index = 0;
         this.RRotateMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
         this.RRotateMenu.ShowShortcut = false;
         this.RRotateMenu.Text = "右回転(&R)";
         this.RRotateMenu.Click += new System.EventHandler(this.RRotateButton_Click);
         // 
         // LRotateMenu
         // 
         this.LRotateMenu.Index = 1;
         this.LRotateMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
         this.LRotateMenu.ShowShortcut = false;
         this.LRotateMenu.Text = "左回転(&L)";
         this.LRotateMenu.Click += new System.EventHandler(this.LRotateButton_Click);
         // 
         // Separator7Item
         // 
         this.Separator7Item.Index = 2;
         this.Separator7Item.Text = "-";
         // 
         // PaintMenu
         // 
         this.PaintMenu.Index = 3;
         this.PaintMenu.Text = "ペイントソフトで開く";
         this.PaintMenu.Click += new System.EventHandler(this.PaintContext_Click);
         // 
         // DescriptionMenu
         // 
         this.DescriptionMenu.Index = 5;
         this.DescriptionMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.CreateMenu,
                                                                                         this.LastWriteMenu,
                                                                                         this.FileNameMenu,
                                                                                         this.OriginalMenu});
         this.DescriptionMenu.Text = "説明(&E)";
         // 
         // CreateMenu
         // 
         this.CreateMenu.Index = 0;
         this.CreateMenu.Text = "作成日時の挿入(&C)";
         this.CreateMenu.Click += new System.EventHandler(this.CreateMenu_Click);
         // 
         // LastWriteMenu
         // 
         this.LastWriteMenu.Index = 1;
         this.LastWriteMenu.Text = "更新日時の挿入(&W)";
         this.LastWriteMenu.Click += new System.EventHandler(this.LastWriteMenu_Click);
         // 
         // FileNameMenu
         // 
         this.FileNameMenu.Index = 2;
         this.FileNameMenu.Text = "ファイル名の挿入(&N)";
         this.FileNameMenu.Click += new System.EventHandler(this.FileNameMenu_Click);
         // 
         // OriginalMenu
         // 
         this.OriginalMenu.Index = 3;
         this.OriginalMenu.Text = "Exif情報の撮影日時の挿入(&O)";
         this.OriginalMenu.Click += new System.EventHandler(this.OriginalMenu_Click);
         // 
         // Separator3Item
         // 
         this.Separator3Item.Index = 6;
         this.Separator3Item.Text = "-";
         // 
         // SortMenu
         // 
         this.SortMenu.Index = 7;
         this.SortMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                 this.SortNameMenu,
                                                                                 this.SortSizeMenu,
                                                                                 this.SortTypeMenu,
                                                                                 this.SortCreateMenu,
                                                                                 this.SortWriteTimeMenu,
                                                                                 this.SortOriginalMenu});
         this.SortMenu.Text = "並び替え(&I)";
         // 
         // SortNameMenu
         // 
         this.SortNameMenu.Index = 0;
         this.SortNameMenu.Text = "名前(&N)";
         this.SortNameMenu.Click += new System.EventHandler(this.SortNameContext_Click);
         // 
         // SortSizeMenu
         // 
         this.SortSizeMenu.Index = 1;
         this.SortSizeMenu.Text = "サイズ(&S)";
         this.SortSizeMenu.Click += new System.EventHandler(this.SortSizeContext_Click);
         // 
         // SortTypeMenu
         // 
         this.SortTypeMenu.Index = 2;
         this.SortTypeMenu.Text = "種類(&T)";
         this.SortTypeMenu.Click += new System.EventHandler(this.SortTypeContext_Click);
         // 
         // SortCreateMenu
         // 
         this.SortCreateMenu.Index = 3;
         this.SortCreateMenu.Text = "作成日時(&C)";
         this.SortCreateMenu.Click += new System.EventHandler(this.SortCreateContext_Click);
         // 
         // SortWriteTimeMenu
         // 
         this.SortWriteTimeMenu.Index = 4;
         this.SortWriteTimeMenu.Text = "更新日時(&M)";
         this.SortWriteTimeMenu.Click += new System.EventHandler(this.SortWriteContext_Click);
         // 
         // SortOriginalMenu
         // 
         this.SortOriginalMenu.Index = 5;
         this.SortOriginalMenu.Text = "Exif情報の撮影日時(&O)";
         this.SortOriginalMenu.Click += new System.EventHandler(this.SortOriginalMenu_Click);
         // 
         // ConvertMenu
         // 
         this.ConvertMenu.Index = 2;
         this.ConvertMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.HtmlConvertMenu,
                                                                                     this.Separator5Item,
                                                                                     this.DetailMenu});
         this.ConvertMenu.Text = "変換(&C)";
         this.ConvertMenu.Popup += new System.EventHandler(this.ConvertMenu_Popup);
         // 
         // HtmlConvertMenu
         // 
         this.HtmlConvertMenu.Index = 0;
         this.HtmlConvertMenu.Shortcut = System.Windows.Forms.Shortcut.F5;
         this.HtmlConvertMenu.Text = "HTMLへ変換(&C)...";
         this.HtmlConvertMenu.Click += new System.EventHandler(this.ConvertButton_Click);
         // 
         // Separator5Item
         // 
         this.Separator5Item.Index = 1;
         this.Separator5Item.Text = "-";
         // 
         // DetailMenu
         // 
         this.DetailMenu.Index = 2;
         this.DetailMenu.Text = "詳細設定(&O)...";
         this.DetailMenu.Click += new System.EventHandler(this.DetailButton_Click);
         // 
         // HelpMenu
         // 
         this.HelpMenu.Index = 3;
         this.HelpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                  this.ExplanMenu,
                                                                                  this.Separator6Item,
                                                                                  this.AboutMenu});
         this.HelpMenu.Text = "ヘルプ(&H)";
         this.HelpMenu.Popup += new System.EventHandler(this.HelpMenu_Popup);
         // 
         // ExplanMenu
         // 
         this.ExplanMenu.Index = 0;
         this.ExplanMenu.Shortcut = System.Windows.Forms.Shortcut.F1;
         this.ExplanMenu.Text = "ヘルプ(&H)...";
         this.ExplanMenu.Click += new System.EventHandler(this.ExplanMenu_Click);
         // 
         // Separator6Item
         // 
         this.Separator6Item.Index = 1;
         this.Separator6Item.Text = "-";
         // 
         // AboutMenu
         // 
         this.AboutMenu.Index = 2;
         this.AboutMenu.Text = "バージョン情報(&A)...";
         this.AboutMenu.Click += new System.EventHandler(this.AboutMenu_Click);
         // 
         // PictureList
         // 
         this.PictureList.AllowDrop = true;
         this.PictureList.ContextMenu = this.ListContext;
         this.PictureList.LargeImageList = this.ImageList;
         this.PictureList.Location = new System.Drawing.Point(24, 16);
         this.PictureList.Name = "PictureList";
         this.PictureList.Size = new System.Drawing.Size(208, 280);
         this.PictureList.SmallImageList = this.ImageList;
         this.PictureList.TabIndex = 0;
         this.PictureList.UseCompatibleStateImageBehavior = false;
         this.PictureList.View = System.Windows.Forms.View.SmallIcon;
         this.PictureList.SelectedIndexChanged += new System.EventHandler(this.PictureList_SelectedIndexChanged);
         this.PictureList.DragDrop += new System.Windows.Forms.DragEventHandler(this.PictureList_DragDrop);
         this.PictureList.DragEnter += new System.Windows.Forms.DragEventHandler(this.PictureList_DragEnter);
         this.PictureList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PictureList_KeyDown);
         this.PictureList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureList_MouseDown);
         // 
         // ImageList
         // 
         this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
         this.ImageList.ImageSize = new System.Drawing.Size(32, 24);
         this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
         // 
         // HelpLabel
         // 
         this.HelpLabel.Location = new System.Drawing.Point(296, 112);
         this.HelpLabel.Name = "HelpLabel";
         this.HelpLabel.Size = new System.Drawing.Size(160, 16);
         this.HelpLabel.TabIndex = 11;
         this.HelpLabel.Text = "[追加...]を押してください";
         this.HelpLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // OpenConfigDialog
         // 
         this.OpenConfigDialog.Filter = "CONVファイル (*.conv)|*.conv|JPEGファイル (*.jpg;*.jpeg)|*.jpg;*.jpeg|GIFファイル(*.gif)" +
            "|*.gif|PNGファイル(*.png)|*.png|BMPファイル(*.bmp)|*.bmp";
         this.OpenConfigDialog.Multiselect = true;
         // 
         // SaveConfigDialog
         // 
         this.SaveConfigDialog.DefaultExt = "conv";
         this.SaveConfigDialog.Filter = "CONVファイル (*.conv)|*.conv";
         // 
         // FileNameLabel
         // 
         this.FileNameLabel.Location = new System.Drawing.Point(256, 16);
         this.FileNameLabel.Name = "FileNameLabel";
         this.FileNameLabel.Size = new System.Drawing.Size(216, 16);
         this.FileNameLabel.TabIndex = 12;
         // 
         // JpegConvForm
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
         this.ClientSize = new System.Drawing.Size(514, 387);
         this.Controls.Add(this.FileNameLabel);
         this.Controls.Add(this.HelpLabel);
         this.Controls.Add(this.PictureList);
         this.Controls.Add(this.DetailButton);
         this.Controls.Add(this.RRotateButton);
         this.Controls.Add(this.LRotateButton);
         this.Controls.Add(this.DescriptionLabel);
         this.Controls.Add(this.DescriptionText);
         this.Controls.Add(this.DownButton);
         this.Controls.Add(this.UpButton);
         this.Controls.Add(this.ConvertButton);
         this.Controls.Add(this.PictureBox);
         this.Controls.Add(this.DelButton);
         this.Controls.Add(this.AddButton);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.Menu = this.MainMenu;
         this.Name = "JpegConvForm";
         this.Text = "JpegConv";
         this.Load += new System.EventHandler(this.JpegConvForm_Load);
         this.Closing += new System.ComponentModel.CancelEventHandler(this.JpegConvForm_Closing);
         ((System.ComponentModel.ISupportInitialize)(this.PictureBox)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      /// <summary>
      /// Windows Forms needs a single-threaded apartment for its common dialogs and for OLE drag
      /// and drop onto the list.
      /// </summary>
      [STAThread]
      static void Main() 
      {
         Application.Run(new JpegConvForm());
      }

      //
      // フォーム定義
      //

      private void JpegConvForm_Load(object sender, System.EventArgs e)
      {
         // Every command that needs a selection or a picture starts disabled;
         // PictureList_SelectedIndexChanged and the add paths enable them later.
         DelButton.Enabled = false;
         UpButton.Enabled = false;
         DownButton.Enabled = false;
         RRotateButton.Enabled = false;
         LRotateButton.Enabled = false;
         ConvertButton.Enabled = false;
         DescriptionText.Enabled = false;
         // Empty project name and path mean an untitled session.
         ConvFile = "";
         ConvTitle = "";
         Renewal = false;
         // ReadConfig with no file loads the starting settings; NewMenu_Click makes the same two
         // calls to reset.
         ConfigData.ReadConfig();
         ConfigSource.ReadConfig();

         // Element 0 is the program's own path, so a length of 2 means exactly one argument was
         // passed.
         string [] CmdArgs = Environment.GetCommandLineArgs();
         if(CmdArgs.Length > 1) { // コマンドラインで引数が与えられている
            if(CmdArgs.Length == 2) { // ファイル名だけならリストで指定されたことが明らか
               // The name is lowered so that a ".CONV" extension also matches.
               String AnsiTemp = CmdArgs[1].ToLower();
               int Ret = AnsiTemp.IndexOf(".conv");
               // The first ".conv" must start exactly five characters before the end: for
               // "trip.conv" (length 9) IndexOf gives 4 = 9 - 5. A single argument that fails this
               // test is ignored.
               if(Ret == AnsiTemp.Length - 5) { // 拡張子が CONV なら、設定ファイルと解釈
                  // As in ReadMenu_Click, a project that fails to load is cleared.
                  if(ReadConv(CmdArgs[1]) == -1) {
                     // Renewal is cleared first so that NewMenu_Click clears the list without
                     // offering to save the half-loaded project.
                     Renewal = false;
                     NewMenu_Click(sender, e);
                  }
               }
            } else { // ファイル名以外で呼び出されたのなら、ドラッグアンドドロップと解釈
               // Several arguments are treated as dropped pictures. The program path in element 0
               // is skipped by the extension filter in SetPictureData. The album is then written
               // at once and the window closes once Load has returned (Mono cannot close a form
               // from inside its Load).
               SetPictureData(CmdArgs);
               // If no argument passed the picture filter, PictureData is empty and
               // ConvertButton_Click returns at once, so the window just closes.
               ConvertButton_Click(sender, e);
               BeginInvoke(new MethodInvoker(Close));
            }
         }
      }

      /// <summary>
      /// Shared by the add button, the list context item and the Edit menu item. Pictures are
      /// appended to the end of PictureData and PictureList in the order the dialog returns them.
      /// </summary>
      private void AddButton_Click(object sender, System.EventArgs e)
      {
         OpenPictureDialog.ShowDialog();         // dialogを表示する
         // An empty FileName means the dialog was cancelled; this works because FileName is reset
         // to empty after each successful use below.
         if(OpenPictureDialog.FileName != "") {
            // Lets the form repaint after the dialog closes, before the pictures are loaded.
            Application.DoEvents();
            for(int i = 0; i < OpenPictureDialog.FileNames.Length; i++) {
               PictureData.Add(OpenPictureDialog.FileNames[i]);
               // Add appends, so the new picture is the last index, which is also the index of the
               // list item added next.
               int Num = PictureData.Count - 1;
               PictureList.Items.Add(PictureData.GetFileName(Num));
               if(ConfigData.ConfigView.ThumbView == true) {
                  // The whole file is loaded and the ImageList stores it at its 32x24 size; the
                  // slot index is saved so reordering and sorting can reassign it later.
                  ImageList.Images.Add(Image.FromFile(PictureData.GetFilePath(Num)));
                  PictureData.SetImageNumber(Num, ImageList.Images.Count - 1);
                  PictureList.Items[Num].ImageIndex = PictureData.GetImageNumber(Num);
               }
               // Each enabled information setting asks PictureData to put that value into the new
               // picture's description.
               if(ConfigData.ConfigInformation.WriteTime == true) {
                  PictureData.SetDescriptionWriteTime(Num);
               }
               if(ConfigData.ConfigInformation.CreateTime == true) {
                  PictureData.SetDescriptionCreateTime(Num);
               }
               if(ConfigData.ConfigInformation.OriginalTime == true) {
                  PictureData.SetDescriptionOriginalTime(Num);
               }
               if(ConfigData.ConfigInformation.FileName == true) {
                  PictureData.SetDescriptionTitle(Num);
               }
            }
            // Remembers the last chosen path.
            PictureInitDir = OpenPictureDialog.FileName;
            this.ActiveControl = PictureList;
            OpenPictureDialog.FileName = "";   // セレクトしたファイルをクリアしておく
            HelpLabel.Text = "左から画像を選んでください";
            // At least one picture now exists, so conversion becomes possible.
            ConvertButton.Enabled = true; // 一つでも画像ファイルを格納したら有効にする
            Renewal = true;
            // The unsaved mark appears only for a named project; an untitled session keeps the
            // plain title.
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
         // Focus returns to the list so keyboard commands apply to it.
         PictureList.Select();
      }

      /// <summary>
      /// Moves the first selected picture up by one position; other selected items are not moved.
      /// </summary>
      private void UpButton_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int Ret = PictureList.SelectedIndices[0];
         // Index 0 is already at the top, so nothing happens there.
         if(Ret > 0) {
            PictureList.Select();
            // Data is swapped first and both list texts are then reread from it, so the list shows
            // output names (GetNewFileName) rather than source names.
            PictureData.Swap(Ret - 1, Ret);
            PictureList.Items[Ret - 1].Text = PictureData.GetNewFileName(Ret - 1);
            PictureList.Items[Ret].Text = PictureData.GetNewFileName(Ret);
            // Thumbnail slots follow the pictures only when thumbnails are shown; otherwise
            // ImageIndex is left alone.
            if(ConfigData.ConfigView.ThumbView == true) {
               PictureList.Items[Ret - 1].ImageIndex = PictureData.GetImageNumber(Ret - 1);
               PictureList.Items[Ret].ImageIndex = PictureData.GetImageNumber(Ret);
            }
            // The moved item now sits at Ret-1 while the selection is still at Ret; sending Up
            // moves the selection onto the item, e.g. from 3 back to 2.
            SendMessage (PictureList.Handle, 256, (int)Keys.Up, 0);
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
      }

      /// <summary>
      /// Mirror of UpButton_Click: moves the first selected picture down by one position.
      /// </summary>
      private void DownButton_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int Ret = PictureList.SelectedIndices[0];
         // The last index (Count-1) cannot move down; for 5 pictures only indices 0 to 3 qualify.
         if((Ret >= 0) && (Ret < (PictureData.Count - 1))) {
            PictureList.Select();
            PictureData.Swap(Ret, Ret + 1);
            PictureList.Items[Ret + 1].Text = PictureData.GetNewFileName(Ret + 1);
            PictureList.Items[Ret].Text = PictureData.GetNewFileName(Ret);
            if(ConfigData.ConfigView.ThumbView == true) {
               PictureList.Items[Ret + 1].ImageIndex = PictureData.GetImageNumber(Ret + 1);
               PictureList.Items[Ret].ImageIndex = PictureData.GetImageNumber(Ret);
            }
            // Moves the selection down onto the item that was just moved, as in UpButton_Click.
            SendMessage (PictureList.Handle, 256, (int)Keys.Down, 0);
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
      }

      /// <summary>
      /// Removes every selected picture from the list only; the files on disk are not touched, and
      /// the tooltip says the same.
      /// </summary>
      private void DelButton_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int i;
         // Ret is read only to confirm a selection exists. The loop below goes from the highest
         // selected index down, so each removal leaves the lower indices still pointing at their
         // items: with 1 and 3 selected, 3 is removed before 1.
         int Ret = PictureList.SelectedIndices[0];
         ListView.SelectedIndexCollection SIC = PictureList.SelectedIndices;
         if(Ret >= 0) {
            // 選択されている画像を今の画像列から取り除く
            for(i = SIC.Count - 1; i >= 0; i--) {
               // 画像データを配列から削除
               PictureData.Remove(SIC[i]);
               // 画像ファイルの名前をリストから取り除く
               PictureList.Items.RemoveAt(SIC[i]);
            }
            
            // Thumbnail slots are freed only when the list becomes empty; otherwise the remaining
            // pictures keep their stored slot numbers and the removed slots stay unused.
            if(PictureData.Count == 0) 
            {
               ImageList.Images.Clear();                       // イメージリストの中身をクリア
               // 選べる画像がないので画像関連のボタン類を無効に
               DelButton.Enabled = false;
               UpButton.Enabled = false;
               DownButton.Enabled = false;
               RRotateButton.Enabled = false;
               LRotateButton.Enabled = false;
               ConvertButton.Enabled = false;
               DescriptionText.Enabled = false;
               DescriptionText.Text = "";
               HelpLabel.Text = "[追加...]を押してください";
               HelpLabel.Visible = true;
               PictureBox.Visible = false;
               this.ActiveControl = PictureList;
            }
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
            System.GC.Collect();                                // ガーベージコレクションを実行
            PictureList.Select();
            // Up and then Down moves the list's keyboard selection away and back, so an item near
            // the removed ones becomes selected and the preview follows it.
            SendMessage (PictureList.Handle, 256, (int)Keys.Up, 0);
            SendMessage (PictureList.Handle, 256, (int)Keys.Down, 0);
         }
      }

      /// <summary>
      /// Keeps the buttons, preview, file name label and description box in step with the first
      /// selected picture, or clears them all when nothing is selected.
      /// </summary>
      private void PictureList_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) { // 未選択になった
            DelButton.Enabled = false;
            UpButton.Enabled = false;
            DownButton.Enabled = false;
            RRotateButton.Enabled = false;
            LRotateButton.Enabled = false;
            DescriptionText.Enabled = false;
            DescriptionText.Text = "";
            HelpLabel.Visible = true;
            PictureBox.Visible = false;
            // The previous preview is disposed before it is replaced; Image.FromFile holds its
            // source file open until the image is disposed.
            if(PictureBox.Image != null)
               PictureBox.Image.Dispose();
            PictureBox.Image = null;
            FileNameLabel.Text = "";
         } else {
            int SelectedIndex = PictureList.SelectedIndices[0];
            DelButton.Enabled = true;
            UpButton.Enabled = true;
            DownButton.Enabled = true;
            RRotateButton.Enabled = true;
            LRotateButton.Enabled = true;
            DescriptionText.Enabled = true;
            // The box is cleared before being refilled, so a picture whose description has no
            // lines shows nothing instead of the previous text.
            DescriptionText.Text = "";
            HelpLabel.Visible = false;
            PictureBox.Visible = true;
            if(PictureBox.Image != null)
               PictureBox.Image.Dispose();
            // The preview is always reloaded from the source file and turned by the stored
            // rotation, so rotating never alters the file itself.
            PictureBox.Image = Image.FromFile(PictureData.GetFilePath(SelectedIndex));
            PictureBox.Image.RotateFlip(PictureData.GetRotateType(SelectedIndex));
            // The label shows the output name, which may differ from the source file name after a
            // rename.
            FileNameLabel.Text = PictureData.GetNewFileName(SelectedIndex);
            DescriptionText.Lines = PictureData.GetDescriptionLines(SelectedIndex);
         }
      }

      /// <summary>
      /// Writes the box text back into the first selected picture. KeyUp also calls this, so the
      /// text is stored after every keystroke, not only when focus leaves.
      /// </summary>
      private void DescriptionText_Leave(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count > 0)
            PictureData.SetDescriptionLines(PictureList.SelectedIndices[0], DescriptionText.Lines);
      }

      /// <summary>
      /// Runs on ConvertThread. ShowDialog blocks that thread in its own message loop until
      /// ConvertButton_Click aborts the thread, and the finally block then closes the dialog.
      /// </summary>
      private void ShowConvertDialog()
      {
         convertDialog = new ConvertDialog();
         try {
            convertDialog.ShowDialog();
         } finally {
            convertDialog.Close();
         }
      }

      /// <summary>
      /// Writes the album. The output HTML name comes from the settings or the save dialog, the
      /// picture folder is derived from it, and pictures, optional middle-size images and pages are
      /// written while a second thread shows progress. Afterwards the completion dialog can open
      /// the result in an editor or a browser. Also called from Load for command-line drops.
      /// </summary>
      private void ConvertButton_Click(object sender, System.EventArgs e)
      {
         if(PictureData.Count == 0) {
            PictureList.Select();
            return;
         }
         // A name fixed in the settings skips the dialog but asks before replacing an existing
         // file; either way the name is placed into SaveHtmlDialog.FileName so the following code
         // reads it from a single place.
         if(ConfigData.ConfigHtml.FileName == "") {
            SaveHtmlDialog.ShowDialog();
         } else {
            FileInfo FileI = new FileInfo(ConfigData.ConfigHtml.FileName);
            if(FileI.Exists == true) {
               DialogResult Result = MessageBox.Show(ConfigData.ConfigHtml.FileName + " は既に存在します。\n置き換えますか？", "ファイルの保存", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
               if(Result == DialogResult.No) {
                  PictureList.Select();
                  return;
               } else {
                  SaveHtmlDialog.FileName = ConfigData.ConfigHtml.FileName;
               }
            } else {
               SaveHtmlDialog.FileName = ConfigData.ConfigHtml.FileName;
            }
         }
         // Empty means the save dialog was cancelled. The name is cleared right away so a later
         // cancel is detected the same way.
         if(SaveHtmlDialog.FileName != "") {
            HtmlInitDir = SaveHtmlDialog.FileName;
            string Html0File, HtmlFile;
            // Html0File keeps the full name for the page files; HtmlFile loses a .html or .htm
            // extension. Example: "C:\web\trip.html" gives HtmlFile "C:\web\trip" and, with no
            // title set, the page title "trip".
            HtmlFile = Html0File = SaveHtmlDialog.FileName;
            SaveHtmlDialog.FileName = "";
            int Ret;
            string AnsiTemp = HtmlFile.ToLower();
            if(AnsiTemp.EndsWith(".html") == true) {
               HtmlFile = HtmlFile.Remove(HtmlFile.Length - 5, 5);
            } else if(AnsiTemp.EndsWith(".htm") == true) {
               HtmlFile = HtmlFile.Remove(HtmlFile.Length - 4, 4);
            }
            string Title;
            if(ConfigData.ConfigHtml.Title == "") {
               // With no separator, LastIndexOf gives -1 and Substring(0) takes the whole name.
               Ret = HtmlFile.LastIndexOf(Path.DirectorySeparatorChar);
               Title = HtmlFile.Substring(Ret + 1);
            } else {
               Title = ConfigData.ConfigHtml.Title;
            }
            string PictureFolder;
            // The full folder path is used for writing files; the value from GetFolder further
            // down is the one passed to WriteThumbHtml.
            string FullPictureFolder = PictureData.GetFullFolder(HtmlFile, ConfigData.ConfigFile.PictureFolderName);
            DialogResult Result;
            DirectoryInfo DirI = new DirectoryInfo(FullPictureFolder);
            // An existing picture folder is reused only after the user agrees; answering No stops
            // before anything is written.
            if(DirI.Exists == true) {
               Result = MessageBox.Show("画像データ保存用フォルダ\n\n\"" + FullPictureFolder + "\"\n\nが既に存在します。このフォルダに画像データを追加しますか？", "画像データの保存", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
               if(Result == DialogResult.No) {
                  PictureList.Select();
                  return;
               }
            }
            // The progress dialog gets its own thread because this thread stays busy writing until
            // the finally block ends that thread.
            ConvertThread = new Thread(new ThreadStart(ShowConvertDialog));
            ConvertThread.Start();
            Application.DoEvents();
            try {
               // With the original-size setting on, full pictures go through SaveThumbPicture with
               // that size and an empty name suffix; otherwise SavePicture writes them.
               if(ConfigData.ConfigOriginal.Sw == true) {
                  PictureData.SaveThumbPicture(FullPictureFolder, "", ConfigData.ConfigOriginal.Width, ConfigData.ConfigOriginal.Height, ConfigData.ConfigOriginal.Ratio);
               } else {
                  PictureData.SavePicture(FullPictureFolder);
               }
               // Thumbnails are always written, using the thumbnail name and size settings.
               PictureData.SaveThumbPicture(FullPictureFolder, ConfigData.ConfigFile.ThumbFileName, ConfigData.ConfigThumb.Width, ConfigData.ConfigThumb.Height, ConfigData.ConfigThumb.Ratio);
               // Per-picture pages, and middle-size images when that switch is on, are produced
               // only when picture pages are enabled.
               if(ConfigData.ConfigHtml.PictureHtml == true) {
                  if(ConfigData.ConfigMiddle.Sw == true)
                     PictureData.SaveThumbPicture(FullPictureFolder, ConfigData.ConfigFile.MiddleFileName, ConfigData.ConfigMiddle.Width, ConfigData.ConfigMiddle.Height, ConfigData.ConfigMiddle.Ratio);
                  PictureData.WritePictureHtml(Html0File, FullPictureFolder, ConfigData.ConfigFile.MiddleFileName, Title, ConfigData.ConfigColor, ConfigData.ConfigFont.Size, ConfigSource.PicturePage, ConfigData.ConfigHtml.PictureLink, ConfigData.ConfigHtml.TagCapital, ConfigData.ConfigInformation.CreateTime, ConfigData.ConfigInformation.FileName, ConfigData.ConfigMiddle.Sw);
                  if(ConfigData.ConfigMiddle.Sw == true)
                     PictureData.WriteMiddlePictureHtml(Html0File, FullPictureFolder, ConfigData.ConfigFile.MiddleFileName, Title, ConfigData.ConfigColor, ConfigData.ConfigFont.Size, ConfigSource.PicturePage, ConfigData.ConfigHtml.PictureLink, ConfigData.ConfigHtml.TagCapital, ConfigData.ConfigInformation.CreateTime, ConfigData.ConfigInformation.FileName, ConfigData.ConfigFrame.PictureFrame);
               }
               PictureFolder = PictureData.GetFolder(HtmlFile, ConfigData.ConfigFile.PictureFolderName);
               // The thumbnail index page is written last and in every case.
               PictureData.WriteThumbHtml(Html0File, PictureFolder, ConfigData.ConfigFile.ThumbFileName, ConfigData.ConfigFile.MiddleFileName, Title, ConfigData.ConfigColor, ConfigData.ConfigFrame, ConfigData.ConfigFont.Size, ConfigData.ConfigFrame.Row, ConfigSource.TopPage, ConfigData.ConfigHtml.TagCapital, ConfigData.ConfigHtml.PictureHtml, ConfigData.ConfigInformation.CreateTime, ConfigData.ConfigInformation.FileName, ConfigData.ConfigMiddle.Sw);
               Thread.Sleep(100);
            } finally {
               // Ends the progress dialog thread once all files are written, or a write fails.
               ConvertThread.Abort();
            }
            // Brings the main window forward again once the progress dialog's thread has ended.
            this.Activate();
            CompleteDialog completeDialog = new CompleteDialog();
            completeDialog.ShowDialog();
            Application.DoEvents();
            // With no editor configured, Notepad is used. The path is quoted so names with spaces
            // stay one argument, and any start failure shows an error box.
            if(completeDialog.EditorState == true) {
               try {
                  if(ConfigData.ConfigTool.Editor == "") {
                     System.Diagnostics.Process.Start("notepad.exe", "\"" + Html0File + "\"");
                  } else {
                     System.Diagnostics.Process.Start(ConfigData.ConfigTool.Editor, "\"" + Html0File + "\"");
                  }
               } catch {
                  MessageBox.Show("エディタでこのファイルを開くことができませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
               }
            }
            if(completeDialog.BrowserState == true) {
               try {
                  if(ConfigData.ConfigTool.Browser == "") {
                     // With no browser configured, the quoted page path alone is started, so the
                     // shell opens it with the program registered for HTML files.
                     System.Diagnostics.Process.Start("\"" + Html0File + "\"");
                  } else {
                     System.Diagnostics.Process.Start(ConfigData.ConfigTool.Browser, "\"" + Html0File + "\"");
                  }
               } catch {
                  MessageBox.Show("ブラウザでこのファイルを開くことができませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
               }
            }
         }
         PictureList.Select();
      }

      /// <summary>
      /// Only dropped files are accepted; anything else shows the no-drop cursor.
      /// </summary>
      private void PictureList_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
      {
         if(e.Data.GetDataPresent(DataFormats.FileDrop))
            e.Effect = DragDropEffects.Copy;
         else
            e.Effect = DragDropEffects.None;
      }

      /// <summary>
      /// Adds the dropped files that pass the picture filter. Comparing with OldCount tells whether
      /// any were taken, since a drop may contain only other files.
      /// </summary>
      private void PictureList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
      {
         String [] Files = (String []) e.Data.GetData(DataFormats.FileDrop);
         int OldCount = PictureData.Count;
         SetPictureData(Files);
         // As in AddButton_Click, once a picture is taken.
         if(PictureData.Count > OldCount) {
            ConvertButton.Enabled = true;
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
      }

      /// <summary>
      /// Appends each path whose lowered name ends in .jpg, .jpeg, .gif, .png or .bmp: "IMG.JPG" is
      /// taken and "notes.txt" is skipped. Unlike AddButton_Click, no description settings are
      /// applied here and no button or label state changes.
      /// </summary>
      private void SetPictureData(String [] files)
      {
         for(int i = 0; i < files.Length; i++) {
            String AnsiTemp = files[i].ToLower();
            if(AnsiTemp.EndsWith(".jpg") || AnsiTemp.EndsWith(".jpeg") || AnsiTemp.EndsWith(".gif") || AnsiTemp.EndsWith(".png") || AnsiTemp.EndsWith(".bmp")) {
               PictureData.Add(files[i]);
               int Num = PictureData.Count - 1;
               PictureList.Items.Add(PictureData.GetFileName(Num));
               if(ConfigData.ConfigView.ThumbView == true) {
                  ImageList.Images.Add(Image.FromFile(PictureData.GetFilePath(Num)));
                  PictureData.SetImageNumber(Num, ImageList.Images.Count - 1);
                  // The slot just appended is stored both in PictureData and on the list item.
                  PictureList.Items[Num].ImageIndex = ImageList.Images.Count - 1;
               }
            }
         }
      }

      /// <summary>
      /// Renames every picture in the list, not only the selected ones, to a common prefix plus a
      /// zero-padded running number. The dialog starts with the first selected picture's output
      /// name, start number 0 and 3 digits.
      /// </summary>
      private void SerialContext_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedItems.Count == 0) {
            return;
         }
         string TempFileName, NewHead, NumberFormat, New, Old, ext1, ext2;
         int FileHead, Digit, point;
         SerialNameDialog serialNameDialog = new SerialNameDialog();
         serialNameDialog.FileName = PictureData.GetNewFileName(PictureList.SelectedIndices[0]);
         serialNameDialog.FileHead = 0;
         serialNameDialog.FileDigit = 3;
         serialNameDialog.ShowDialog();
         if(serialNameDialog.OkState == true) {
            NewHead = serialNameDialog.FileName;
            Digit = serialNameDialog.FileDigit;
            FileHead = serialNameDialog.FileHead;
            // Builds a format string with Digit zeros: 3 digits gives "{0:000}". With prefix "img"
            // and start number 1, picture 0 becomes "img001" and picture 4 becomes "img005".
            NumberFormat = "{0:";
            for(int i = 0; i < Digit; i++)
               NumberFormat += "0";
            NumberFormat += "}";
            New = PictureData.GetNewFileName(PictureList.SelectedIndices[0]);
            // The extension, dot included, is taken from the first selected picture's output name.
            point = New.LastIndexOf(".");
            ext1 = New.Substring(point);
            for(int i = 0; i < PictureData.Count; i++) {
               New = PictureData.GetNewFileName(i);
               point = New.LastIndexOf(".");
               ext2 = New.Substring(point);
               // Extensions equal to it ignoring case take its spelling: if the selected name ends
               // ".JPG", a picture ending ".jpg" gets ".JPG". Other extensions such as ".png" are
               // kept as they are.
               if(String.Compare(ext2, ext1, true) == 0)
                  TempFileName = NewHead + String.Format(NumberFormat, i + FileHead) + ext1;
               else
                  TempFileName = NewHead + String.Format(NumberFormat, i + FileHead) + ext2;
               PictureData.SetNewFileName(i, TempFileName);
               PictureList.Items[i].Text = TempFileName;
            }
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
      }

      /// <summary>
      /// Adds a left turn to the stored rotation of every selected picture; only the first one is
      /// redrawn in the preview, since the preview shows only the first selection.
      /// </summary>
      private void LRotateButton_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int i;
         int Ret = PictureList.SelectedIndices[0];
         ListView.SelectedIndexCollection SIC = PictureList.SelectedIndices;
         if(Ret >= 0) {
            for(i = 0; i < SIC.Count; i++) {
               PictureData.SetRotateLeft(SIC[i]);
               if(i == 0) {
                  // libgdiplus cannot turn a picture it has already drawn, so the preview is
                  // reloaded and turned by the stored rotation.
                  if(PictureBox.Image != null)
                     PictureBox.Image.Dispose();
                  // The stored rotation is the sum of all turns so far, so applying it to a fresh
                  // copy from the file gives the current orientation.
                  PictureBox.Image = Image.FromFile(PictureData.GetFilePath(SIC[i]));
                  PictureBox.Image.RotateFlip(PictureData.GetRotateType(SIC[i]));
                  PictureBox.Refresh();   // 画像を再描画
               }
            }
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
         PictureList.Select();
      }

      /// <summary>
      /// Right-turn counterpart of LRotateButton_Click, with the same preview handling.
      /// </summary>
      private void RRotateButton_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int i;
         int Ret = PictureList.SelectedIndices[0];
         ListView.SelectedIndexCollection SIC = PictureList.SelectedIndices;
         if(Ret >= 0) {
            for(i = 0; i < SIC.Count; i++) {
               PictureData.SetRotateRight(SIC[i]);
               if(i == 0) {
                  // libgdiplus cannot turn a picture it has already drawn, so the preview is
                  // reloaded and turned by the stored rotation.
                  if(PictureBox.Image != null)
                     PictureBox.Image.Dispose();
                  PictureBox.Image = Image.FromFile(PictureData.GetFilePath(SIC[i]));
                  PictureBox.Image.RotateFlip(PictureData.GetRotateType(SIC[i]));
                  PictureBox.Refresh();   // 画像を再描画
               }
            }
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
         PictureList.Select();
      }

      /// <summary>
      /// Lowercases the output names of the selected pictures in both the data and the list; source
      /// files keep their names.
      /// </summary>
      private void ToSmallContext_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int i;
         int Ret = PictureList.SelectedIndices[0];
         ListView.SelectedIndexCollection SIC = PictureList.SelectedIndices;
         if(Ret >= 0) {
            for(i = SIC.Count - 1; i >= 0; i--) {
               string SmallFile = PictureData.GetNewFileName(SIC[i]).ToLower();
               PictureList.Items[SIC[i]].Text = SmallFile;
               PictureData.SetNewFileName(SIC[i], SmallFile);
            }
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
      }

      /// <summary>
      /// Uppercase counterpart of ToSmallContext_Click.
      /// </summary>
      private void ToCapitalContext_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int i;
         int Ret = PictureList.SelectedIndices[0];
         ListView.SelectedIndexCollection SIC = PictureList.SelectedIndices;
         if(Ret >= 0) {
            for(i = SIC.Count - 1; i >= 0; i--) {
               string CapitalFile = PictureData.GetNewFileName(SIC[i]).ToUpper();
               PictureList.Items[SIC[i]].Text = CapitalFile;
               PictureData.SetNewFileName(SIC[i], CapitalFile);
            }
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
      }

      /// <summary>
      /// On a right click, the text now in the description box is copied into every selected
      /// picture before the context menu opens, so with several pictures selected all of them
      /// receive that text.
      /// </summary>
      private void PictureList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         if(e.Button == MouseButtons.Right) {
            int SelectedIndex;
            for(int i = 0; i < PictureList.SelectedIndices.Count; i++) {
               SelectedIndex = PictureList.SelectedIndices[i];
               PictureData.SetDescriptionLines(SelectedIndex, DescriptionText.Lines);
            }
         }
      }

      /// <summary>
      /// Renames the first selected picture's output name through a dialog. An empty result changes
      /// nothing.
      /// </summary>
      private void ChangeContext_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int Ret = PictureList.SelectedIndices[0];
         if(Ret >= 0) {
            ChangeNameDialog changeNameDialog = new ChangeNameDialog();
            changeNameDialog.FileName = PictureData.GetNewFileName(Ret);
            changeNameDialog.ShowDialog();
            string ChangeFile = changeNameDialog.FileName;
            if(ChangeFile != "") {
               // IndexOf finds any picture already using that output name. The rename is refused
               // only when it belongs to another picture; matching the picture itself (Index ==
               // Ret) is allowed, for example when only the letter case changes.
               int Index = PictureData.IndexOf(ChangeFile);
               if(Index == -1 || Index == Ret) {
                  PictureData.SetNewFileName(Ret, ChangeFile);
                  PictureList.Items[Ret].Text = ChangeFile;
               } else {
                  MessageBox.Show("指定したファイル名は既に存在します。別のファイル名を指定してください。", "ファイル名の変更エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
               }
               Renewal = true;
               if(ConvTitle != "") {
                  this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
               }
            }
         }
      }

      /// <summary>
      /// Opens the detail settings on the shared ConfigData and ConfigSource objects, then rebuilds
      /// or drops the thumbnails if the thumbnail setting changed.
      /// </summary>
      private void DetailButton_Click(object sender, System.EventArgs e)
      {
         // The dialog edits ConfigData in place, so the old thumbnail setting must be copied
         // before it opens in order to detect a change.
         bool TempFlag = ConfigData.ConfigView.ThumbView;
         DetailDialog detailDialog = new DetailDialog();
         detailDialog.ConfigData = ConfigData;
         detailDialog.ConfigSource = ConfigSource;
         detailDialog.ShowDialog();
         if(detailDialog.OkState == true) {
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
         if(ConfigData.ConfigView.ThumbView != TempFlag) {
            if(ConfigData.ConfigView.ThumbView == true) {
               // Turning thumbnails on loads every picture again and appends it; each picture's
               // stored slot is updated to the new position.
               for(int i = 0; i < PictureData.Count; i++) {
                  ImageList.Images.Add(Image.FromFile(PictureData.GetFilePath(i)));
                  PictureData.SetImageNumber(i, ImageList.Images.Count - 1);
                  PictureList.Items[i].ImageIndex = PictureData.GetImageNumber(i);
               }
               PictureList.Refresh();
            } else { // サムネイルを使わないなら
               // Turning thumbnails off empties the store; the items' ImageIndex values are not
               // changed.
               ImageList.Images.Clear();
               PictureList.Refresh();
            }
         }
         PictureList.Select();
      }

      /// <summary>
      /// Clears the session back to the starting state, after offering to save any unsaved changes.
      /// Does nothing while the list is empty.
      /// </summary>
      private void NewMenu_Click(object sender, System.EventArgs e)
      {
         if(PictureData.Count > 0) 
         {
            if(Renewal == true)
            {
               DialogResult Ret = MessageBox.Show("内容が変更されています。保存しますか？", "ファイルの保存", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
               if(Ret == DialogResult.Yes) {
                  // WriteMenu_Click may fall through to the save-as dialog; if Renewal is still
                  // set afterwards, nothing was saved and the reset is abandoned.
                  WriteMenu_Click(sender, e);
                  if(Renewal == true) { // 保存されなかった
                     return;
                  }
               } else if(Ret == DialogResult.Cancel) {
                  return;
               }
            }
            try
            {
               // Removing item 0 once per picture empties the list, since PictureData still has
               // its old count at this point.
               for(int i = 0; i < PictureData.Count; i++) {
                  PictureList.Items.RemoveAt(0);
               }
               if(ConfigData.ConfigView.ThumbView == true) {
                  ImageList.Images.Clear();
               }
            }
            catch(ArgumentOutOfRangeException)
            {
            }

            PictureData.Clear();
            PictureData.InitSortFlag();
            DelButton.Enabled = false;
            UpButton.Enabled = false;
            DownButton.Enabled = false;
            RRotateButton.Enabled = false;
            LRotateButton.Enabled = false;
            ConvertButton.Enabled = false;
            DescriptionText.Enabled = false;
            PictureBox.Visible = false;
            DescriptionText.Text = "";
            HelpLabel.Text = "[追加...]を押してください";
            HelpLabel.Visible = true;
            PictureBox.Image = null;
            this.ActiveControl = PictureList;
            this.Text = "JpegConv";
            ConvFile = "";
            ConvTitle = "";
            ConfigData.ReadConfig(); // CONVファイルを必要とするものを除き初期化する
            ConfigSource.ReadConfig();
            Renewal = false;
            System.GC.Collect();
         }
      }

      private void ExitMenu_Click(object sender, System.EventArgs e)
      {
         Close();
      }

      private void AboutMenu_Click(object sender, System.EventArgs e)
      {
         AboutDialog aboutDialog = new AboutDialog();
         aboutDialog.ShowDialog();
      }

      /// <summary>
      /// Rebuilds the list after PictureData has been reordered: every item is removed and added
      /// again in data order with its output name, and thumbnails follow through each picture's
      /// stored slot without reloading any file.
      /// </summary>
      private void SetSortingData()
      {
         for(int i = 0; i < PictureData.Count; i++) {
            PictureList.Items.RemoveAt(0);
         }
         for(int i = 0; i < PictureData.Count; i++) {
            PictureList.Items.Add(PictureData.GetNewFileName(i));
            if(ConfigData.ConfigView.ThumbView == true) {
               PictureList.Items[i].ImageIndex = PictureData.GetImageNumber(i);
            }
         }
      }

      /// <summary>
      /// Each sort handler below has the same shape: PictureData reorders itself, the list is
      /// rebuilt from it, and the session is marked unsaved.
      /// </summary>
      private void SortNameContext_Click(object sender, System.EventArgs e)
      {
         PictureData.SortName();
         SetSortingData();
         Renewal = true;
         if(ConvTitle != "") {
            this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
         }
      }

      /// <summary>
      /// Size sort, as in SortNameContext_Click.
      /// </summary>
      private void SortSizeContext_Click(object sender, System.EventArgs e)
      {
         PictureData.SortSize();
         SetSortingData();
         Renewal = true;
         if(ConvTitle != "") {
            this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
         }
      }

      /// <summary>
      /// Type sort, as in SortNameContext_Click.
      /// </summary>
      private void SortTypeContext_Click(object sender, System.EventArgs e)
      {
         PictureData.SortType();
         SetSortingData();
         Renewal = true;
         if(ConvTitle != "") {
            this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
         }
      }

      /// <summary>
      /// Sort by last write time, as in SortNameContext_Click.
      /// </summary>
      private void SortWriteContext_Click(object sender, System.EventArgs e)
      {
         PictureData.SortWrite();
         SetSortingData();
         Renewal = true;
         if(ConvTitle != "") {
            this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
         }
      }

      /// <summary>
      /// Sort by creation time, as in SortNameContext_Click.
      /// </summary>
      private void SortCreateContext_Click(object sender, System.EventArgs e)
      {
         PictureData.SortCreate();
         SetSortingData();
         Renewal = true;
         if(ConvTitle != "") {
            this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
         }
      }

      private void SortOriginalContext_Click(object sender, System.EventArgs e)
      {
         PictureData.SortOriginal();  // Exif情報から撮影日付を取ってきて並び変え
         SetSortingData();
         Renewal = true;
         if(ConvTitle != "") {
            this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
         }
      }

      /// <summary>
      /// Edit menu entry for the same sort as SortOriginalContext_Click.
      /// </summary>
      private void SortOriginalMenu_Click(object sender, System.EventArgs e)
      {
         PictureData.SortOriginal();  // Exif情報から撮影日付を取ってきて並び変え
         SetSortingData();
         Renewal = true;
         if(ConvTitle != "") {
            this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
         }
      }

      /// <summary>
      /// Opens the first selected picture's source file in the configured paint program, or in the
      /// shell's default program when none is set. The file is opened as it is on disk, without the
      /// stored rotation or new name.
      /// </summary>
      private void PaintContext_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int Ret = PictureList.SelectedIndices[0];
         if(Ret >= 0) {
            try {
               if(ConfigData.ConfigTool.Paint == "") {
                  System.Diagnostics.Process.Start("\"" + PictureData.GetFilePath(Ret) + "\"");
               } else {
                  System.Diagnostics.Process.Start(ConfigData.ConfigTool.Paint, "\"" + PictureData.GetFilePath(Ret) + "\"");
               }
            } catch {
               MessageBox.Show("ペイントソフトでこのファイルを開くことができませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         }
      }

      /// <summary>
      /// Selecting the list takes focus from the description box, so its Leave handler stores the
      /// text before a menu command can run. The other menu popups and Closing do the same.
      /// </summary>
      private void FileMenu_Popup(object sender, System.EventArgs e)
      {
         PictureList.Select();
      }

      /// <summary>
      /// Shows the Edit items in three states: no pictures (only Add), pictures but no selection
      /// (Add and Sort), or a selection (everything).
      /// </summary>
      private void EditMenu_Popup(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            if(PictureData.Count == 0) {
               DelMenu.Visible = false;
               NameMenu.Visible = false;
               PictureMenu.Visible = false;
               SortMenu.Visible = false;
               Separator2Item.Visible = false;
               Separator3Item.Visible = false;
               DescriptionMenu.Visible = false;
            } else {
               DelMenu.Visible = false;
               NameMenu.Visible = false;
               PictureMenu.Visible = false;
               SortMenu.Visible = true;
               Separator2Item.Visible = true;
               Separator3Item.Visible = false;
               DescriptionMenu.Visible = false;
            }
         } else {
            DelMenu.Visible = true;
            NameMenu.Visible = true;
            PictureMenu.Visible = true;
            SortMenu.Visible = true;
            Separator2Item.Visible = true;
            Separator3Item.Visible = true;
            DescriptionMenu.Visible = true;
         }
         PictureList.Select();
      }

      /// <summary>
      /// Conversion is offered only when there is at least one picture.
      /// </summary>
      private void ConvertMenu_Popup(object sender, System.EventArgs e)
      {
         if(PictureData.Count == 0) {
            HtmlConvertMenu.Visible = false;
            Separator5Item.Visible = false;
         } else {
            HtmlConvertMenu.Visible = true;
            Separator5Item.Visible = true;
         }
         PictureList.Select();
      }

      /// <summary>
      /// Same three states as EditMenu_Popup, applied to the list's context menu.
      /// </summary>
      private void ListContext_Popup(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            if(PictureData.Count == 0) {
               DelContext.Visible = false;
               ChangeContext.Visible = false;
               SortContext.Visible = false;
               NameContext.Visible = false;
               Picture1Context.Visible = false;
               DescriptionContext.Visible = false;
               Separator1Context.Visible = false;
               Separator2Context.Visible = false;
            } else {
               DelContext.Visible = false;
               SortContext.Visible = true;
               NameContext.Visible = false;
               Picture1Context.Visible = false;
               DescriptionContext.Visible = false;
               Separator1Context.Visible = true;
               Separator2Context.Visible = false;
            }
         } else {
            DelContext.Visible = true;
            SortContext.Visible = true;
            NameContext.Visible = true;
            Picture1Context.Visible = true;
            DescriptionContext.Visible = true;
            Separator1Context.Visible = true;
            Separator2Context.Visible = true;
         }
      }

      /// <summary>
      /// The preview's menu items are useful only while a picture is selected.
      /// </summary>
      private void PictureContext_Popup(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            RRotateContext.Visible = false;
            LRotateContext.Visible = false;
            Separator3Context.Visible = false;
            PaintContext.Visible = false;
         } else {
            RRotateContext.Visible = true;
            LRotateContext.Visible = true;
            Separator3Context.Visible = true;
            PaintContext.Visible = true;
         }
      }

      /// <summary>
      /// Any key in the description box marks the session unsaved; the title is changed only on the
      /// first such key.
      /// </summary>
      private void DescriptionText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         if(Renewal == false) {
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
      }

      /// <summary>
      /// Stores the text after every keystroke through the Leave handler.
      /// </summary>
      private void DescriptionText_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         DescriptionText_Leave(sender, e);
      }

      /// <summary>
      /// Delete removes the selected pictures; Enter or Right moves focus to the description box.
      /// </summary>
      private void PictureList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         if(e.KeyCode == Keys.Delete) {
            DelButton_Click(sender, e);
         } else if(e.KeyCode == Keys.Enter || 
                   e.KeyCode == Keys.Right) {
            this.ActiveControl = DescriptionText;
         }
      }

      /// <summary>
      /// Opens the help page, built from the program folder, in the configured browser or with the
      /// shell's default handler.
      /// </summary>
      private void ExplanMenu_Click(object sender, System.EventArgs e)
      {
         try {
            if(ConfigData.ConfigTool.Browser == "") {
               System.Diagnostics.Process.Start(Application.StartupPath + Path.DirectorySeparatorChar + HELP_FILE);
            } else {
               System.Diagnostics.Process.Start(ConfigData.ConfigTool.Browser, Application.StartupPath + Path.DirectorySeparatorChar + HELP_FILE);
            }
         } catch {
            MessageBox.Show("ブラウザでこのヘルプを開くことができませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      /// <summary>
      /// Opens a project or adds pictures, after offering to save unsaved changes. One chosen .conv
      /// file replaces the session through ReadConv; any other choice, including several files,
      /// adds every chosen file as a picture.
      /// </summary>
      private void ReadMenu_Click(object sender, System.EventArgs e)
      {
         if(Renewal == true)
         {
            DialogResult Ret = MessageBox.Show("内容が変更されています。保存しますか？", "ファイルの保存", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            if(Ret == DialogResult.Yes) {
               WriteMenu_Click(sender, e);
               if(Renewal == true) { // 保存されなかった
                  return;
               }
            } else if(Ret == DialogResult.Cancel) {
               return;
            }
         }
         OpenConfigDialog.ShowDialog();         // dialogを表示する
         if(OpenConfigDialog.FileName != "")
         {
            if(OpenConfigDialog.FileNames.Length == 1) {
               string AnsiTemp = OpenConfigDialog.FileNames[0].ToLower();
               // The search starts five characters from the end, so only a final ".conv" matches:
               // for "trip.conv" it starts at 4 and finds it.
               if(AnsiTemp.IndexOf(".conv", AnsiTemp.Length - 5) != -1) {
                  if(ReadConv(OpenConfigDialog.FileNames[0]) == -1) {
                     Renewal = false;
                     // A failed load leaves a partial list, so the session is cleared without
                     // another save prompt.
                     NewMenu_Click(sender, e);
                  }
                  OpenConfigDialog.FileName = "";
                  return;
               }
            }
            // Same adding steps as AddButton_Click, applying the write time, creation time and
            // file name settings.
            for(int i = 0; i < OpenConfigDialog.FileNames.Length; i++)
            {
               PictureData.Add(OpenConfigDialog.FileNames[i]);
               int Num = PictureData.Count - 1;
               PictureList.Items.Add(PictureData.GetFileName(Num));
               if(ConfigData.ConfigView.ThumbView == true) {
                  ImageList.Images.Add(Image.FromFile(PictureData.GetFilePath(Num)));
                  PictureData.SetImageNumber(Num, ImageList.Images.Count - 1);
                  PictureList.Items[Num].ImageIndex = PictureData.GetImageNumber(Num);
               }
               if(ConfigData.ConfigInformation.WriteTime == true) {
                  PictureData.SetDescriptionWriteTime(Num);
               }
               if(ConfigData.ConfigInformation.CreateTime == true) {
                  PictureData.SetDescriptionCreateTime(Num);
               }
               if(ConfigData.ConfigInformation.FileName == true) {
                  PictureData.SetDescriptionTitle(Num);
               }
            }
            PictureInitDir = OpenConfigDialog.FileName;
            this.ActiveControl = PictureList;
            OpenConfigDialog.FileName = "";   // セレクトしたファイルをクリアしておく
            HelpLabel.Text = "左から画像を選んでください";
            ConvertButton.Enabled = true; // 一つでも画像ファイルを格納したら有効にする
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
         PictureList.Select();
      }

      /// <summary>
      /// Loads a .conv project. It returns 0 on success and -1 when the user declines to replace a
      /// missing picture or a picture file cannot be found; the list may then be half filled, and
      /// both callers clear it.
      /// </summary>
      private int ReadConv(string file)
      {
         // The old items must be removed while PictureData.Count still holds the old count; after
         // PictureData.ReadConfig the count is the new project's.
         for(int i = 0; i < PictureData.Count; i++)
            PictureList.Items.RemoveAt(0);
         // Uses the thumbnail setting still in effect before ConfigData is reloaded from the file
         // below.
         if(ConfigData.ConfigView.ThumbView == true)
            ImageList.Images.Clear();
         Renewal = false;
         PictureData.InitSortFlag();
         PictureData.ReadConfig(file);
         ConfigData.ReadConfig(file);
         ConfigSource.ReadConfig(file);
         ConvFile = file;
         // Title from the path: for "C:\p\trip.conv" Ret is 4 and Len is 14 - 5 - 5 = 4, giving
         // "trip".
         int Ret = ConvFile.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
         int Len = ConvFile.Length - 5 - (Ret + 1);
         ConvTitle = ConvFile.Substring(Ret + 1, Len);
         this.Text = ConvTitle + JPEGCONV_TITLE;
         try {
            // Once the user picks a replacement folder for one missing picture, every later
            // picture is looked for in that folder under its own file name before its existence is
            // checked. The local Path hides System.IO.Path, so the full name is written out here.
            bool Same = false;
            string Path = "";
            for(int i = 0; i < PictureData.Count; i++)
            {
               string NewFileName;
               if(Same == true)
               {
                  NewFileName = Path + System.IO.Path.DirectorySeparatorChar + PictureData.GetFileName(i);
                  PictureData.SetFileName(i, NewFileName);
               }
               FileInfo Info = new FileInfo(PictureData.GetFilePath(i));
               if(Info.Exists == false) {
                  ReplaceFileNameDialog replaceFileNameDialog = new ReplaceFileNameDialog();
                  replaceFileNameDialog.FileName = PictureData.GetFilePath(i);
                  replaceFileNameDialog.ShowDialog();
                  if(replaceFileNameDialog.OkState == true) {
                     if(replaceFileNameDialog.NewFolderName != "") {
                        Same = true;
                        Path = replaceFileNameDialog.NewFolderName;
                     }
                     PictureData.SetFileName(i, replaceFileNameDialog.NewFileName);
                     // A replaced path is a change that is not yet in the file, so the session is
                     // marked unsaved.
                     Renewal = true;
                     this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
                  } else {
                     return -1;
                  }
               }
               PictureList.Items.Add(PictureData.GetNewFileName(i));
               if(ConfigData.ConfigView.ThumbView == true) {
                  ImageList.Images.Add(Image.FromFile(PictureData.GetFilePath(i)));
                  // The thumbnail index comes from the slot number stored with the picture, not
                  // from the ImageList position just filled.
                  PictureList.Items[i].ImageIndex = PictureData.GetImageNumber(i);
               }
            }
         } catch(FileNotFoundException) {
            // A picture that still cannot be loaded aborts the whole load.
            MessageBox.Show("画像ファイルを読み込めません。\n設定ファイルを保存したあと、画像ファイル名を変更した可能性があります。", "設定ファイルを開く", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return -1;
         }
         this.ActiveControl = PictureList;
         HelpLabel.Text = "左から画像を選んでください";
         ConvertButton.Enabled = true;
         return 0;
      }

      /// <summary>
      /// Saves to the current project file, or asks for a name when there is none. All three
      /// writers use the same file in this order, and ReadConv reads all three back from it.
      /// </summary>
      private void WriteMenu_Click(object sender, System.EventArgs e)
      {
         if(ConvFile == "") {
            WriteNameMenu_Click(sender, e);
         } else {
            ConfigData.WriteConfig(ConvFile);
            ConfigSource.WriteConfig(ConvFile, true);
            PictureData.WriteConfig(ConvFile, true);
            Renewal = false;
            this.Text = ConvTitle + JPEGCONV_TITLE;
         }
      }

      /// <summary>
      /// Asks for a project name and saves there. An empty name means cancel and leaves Renewal
      /// set, which NewMenu_Click, ReadMenu_Click and Closing check. The name is cleared afterwards
      /// so the next cancel is detected.
      /// </summary>
      private void WriteNameMenu_Click(object sender, System.EventArgs e)
      {
         SaveConfigDialog.ShowDialog();
         if(SaveConfigDialog.FileName != "")
         {
            ConfigData.WriteConfig(SaveConfigDialog.FileName);
            ConfigSource.WriteConfig(SaveConfigDialog.FileName, true);
            PictureData.WriteConfig(SaveConfigDialog.FileName, true);
            ConvFile = SaveConfigDialog.FileName;
            int Ret = ConvFile.LastIndexOf(Path.DirectorySeparatorChar);
            // Same title derivation as in ReadConv; it drops the last five characters, the ".conv"
            // that the dialog's default extension adds.
            int Len = ConvFile.Length - 5 - (Ret + 1);
            ConvTitle = ConvFile.Substring(Ret + 1, Len);
            this.Text = ConvTitle + JPEGCONV_TITLE;
            SaveConfigDialog.FileName = "";
            Renewal = false;
         }
      }

      /// <summary>
      /// Offers to save unsaved changes before the window closes; Cancel keeps the window open.
      /// </summary>
      private void JpegConvForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
         PictureList.Select();
         if(Renewal == true)
         {
            DialogResult Ret = MessageBox.Show("内容が変更されています。保存しますか？", "ファイルの保存", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            if(Ret == DialogResult.Yes) {
               WriteMenu_Click(sender, e);
               // Still unsaved when the name was not given: the window stays open.
               e.Cancel = Renewal;
            } else if(Ret == DialogResult.Cancel) {
               e.Cancel = true;
            }
         }
      }

      /// <summary>
      /// Inserts the creation time into the description of every selected picture, then shows the
      /// first one's updated text in the box. Shared with CreateContext.
      /// </summary>
      private void CreateMenu_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int i;
         int Ret = PictureList.SelectedIndices[0];
         ListView.SelectedIndexCollection SIC = PictureList.SelectedIndices;
         if(Ret >= 0) {
            for(i = 0; i < SIC.Count; i++) {
               PictureData.SetDescriptionCreateTime(SIC[i], false);
               if(i == 0) {
                  DescriptionText.Lines = PictureData.GetDescriptionLines(SIC[i]);
               }
            }
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
         PictureList.Select();
      }

      /// <summary>
      /// Same as CreateMenu_Click, inserting the last write time.
      /// </summary>
      private void LastWriteMenu_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int i;
         int Ret = PictureList.SelectedIndices[0];
         ListView.SelectedIndexCollection SIC = PictureList.SelectedIndices;
         if(Ret >= 0) {
            for(i = 0; i < SIC.Count; i++) {
               PictureData.SetDescriptionWriteTime(SIC[i], false);
               if(i == 0) {
                  DescriptionText.Lines = PictureData.GetDescriptionLines(SIC[i]);
               }
            }
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
         PictureList.Select();
      }

      /// <summary>
      /// Same as CreateMenu_Click, inserting the picture's original time; shared with
      /// OriginalContext.
      /// </summary>
      private void OriginalMenu_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int i;
         int Ret = PictureList.SelectedIndices[0];
         ListView.SelectedIndexCollection SIC = PictureList.SelectedIndices;
         if(Ret >= 0) {
            for(i = 0; i < SIC.Count; i++) {
               PictureData.SetDescriptionOriginalTime(SIC[i], false);
               if(i == 0) {
                  DescriptionText.Lines = PictureData.GetDescriptionLines(SIC[i]);
               }
            }
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
         PictureList.Select();
      }

      /// <summary>
      /// Same as CreateMenu_Click, inserting the file name.
      /// </summary>
      private void FileNameMenu_Click(object sender, System.EventArgs e)
      {
         if(PictureList.SelectedIndices.Count == 0) {
            return;
         }
         int i;
         int Ret = PictureList.SelectedIndices[0];
         ListView.SelectedIndexCollection SIC = PictureList.SelectedIndices;
         if(Ret >= 0) {
            for(i = 0; i < SIC.Count; i++) {
               PictureData.SetDescriptionTitle(SIC[i], false);
               if(i == 0) {
                  DescriptionText.Lines = PictureData.GetDescriptionLines(SIC[i]);
               }
            }
            Renewal = true;
            if(ConvTitle != "") {
               this.Text = ConvTitle + " *" + JPEGCONV_TITLE;
            }
         }
         PictureList.Select();
      }

      private void HelpMenu_Popup(object sender, System.EventArgs e)
      {
         PictureList.Select();
      }

      private void OriginalContext_Click(object sender, System.EventArgs e)
      {
      }
   }
}
