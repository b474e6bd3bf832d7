/*
 * Drives the main JpegConvForm through its own buttons, menus, list and caption box, and checks
 * what lands in its CPictureData and list view. Each test gets a new folder and a freshly opened
 * form. Dispose clears Renewal before closing so the question about unsaved changes does not stop
 * the close. Small helpers make pictures of different widths, select items as clicks would, click
 * menu items, and read the names back while checking list and data against each other. Dialogs the
 * form will open are answered beforehand through Helpers.Answer.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace JpegConv.Tests
{
   /// <summary>The jobs of the main window, through its own controls.</summary>
   public class FormTests : IDisposable
   {
      /// <summary>
      /// xUnit builds a new instance for every test, so each test has its own folder, form and
      /// files.
      /// </summary>
      string Dir = Helpers.NewFolder();
      JpegConvForm Form;
      ListView List;
      CPictureData Data;

      public FormTests()
      {
         Form = Helpers.OpenForm();
         List = Helpers.Get<ListView>(Form, "PictureList");
         Data = Helpers.Get<CPictureData>(Form, "PictureData");
      }

      public void Dispose()
      {
         // Without this, a test that left changes would have Close ask whether to save them.
         Form.Renewal = false;
         Form.Close();
      }

      string[] Pictures(params string[] names)
      {
         for (int i = 0; i < names.Length; i++) {
            // Widths grow by 10 per position (80, 90, 100) at height 60 so previews can be told
            // apart. A name ending in .png in any case is saved as PNG, any other as JPEG. The
            // array is filled in place with the full paths.
            names[i] = Helpers.Picture(Dir, names[i], 80 + 10 * i, 60, names[i].ToLower().EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
         }
         return names;
      }

      /// <summary>Selects the pictures as clicks on them do.</summary>
      void Select(params int[] indices)
      {
         // Clearing first drops the earlier selection. indices must not be empty, since the first
         // one gets focus, and the preview follows the focused picture. DoEvents lets the
         // selection events run.
         List.SelectedIndices.Clear();
         foreach (int i in indices) {
            List.Items[i].Selected = true;
         }
         List.Items[indices[0]].Focused = true;
         Application.DoEvents();
      }

      void Menu(string name)
      {
         Helpers.Get<MenuItem>(Form, name).PerformClick();
         Application.DoEvents();
      }

      string[] Names()
      {
         string[] names = new string[Data.Count];
         for (int i = 0; i < names.Length; i++) {
            // Every caller of Names also proves the list item text and the data's new name agree
            // at each index.
            Assert.Equal(Data.GetNewFileName(i), List.Items[i].Text);
            names[i] = Data.GetNewFileName(i);
         }
         return names;
      }

      [Fact]
      public void AddedPicturesGetThumbnailsAndTheCaptionStampsTheSettingsAskFor()
      {
         string[] files = Pictures("a.jpg");
         Form.ConfigData.ConfigInformation.WriteTime = true;
         Form.ConfigData.ConfigInformation.FileName = true;
         Helpers.Get<OpenFileDialog>(Form, "OpenPictureDialog").FileName = files[0];
         // The open dialog is answered OK with its FileName already set to the picture.
         Helpers.Answer(Form, d => d.DialogResult = DialogResult.OK);
         Helpers.Get<Button>(Form, "AddButton").PerformClick();
         Assert.Equal(new[] { "a.jpg" }, Names());
         Assert.Equal(0, List.Items[0].ImageIndex);
         // With WriteTime and FileName on, the caption is built as the name without extension,
         // then <br>, then the last write date as yy/MM/dd.
         Assert.Equal("a<br>" + File.GetLastWriteTime(files[0]).ToString("yy/MM/dd"), Data.GetDescription(0));
         // Convert is enabled once there is a picture, and disabled again when the list is
         // emptied.
         Assert.True(Helpers.Get<Button>(Form, "ConvertButton").Enabled);
      }

      [Fact]
      public void DroppedPicturesAreListedWithThumbnailsAndOtherFilesAreLeftOut()
      {
         string[] files = Pictures("a.jpg", "b.PNG");
         File.WriteAllText(Path.Combine(Dir, "note.txt"), "x");
         // note.txt between the two pictures is left out. b.PNG, with its upper-case extension, is
         // kept with thumbnail 1, and a drop marks the project as changed.
         Helpers.Drop(Form, files[0], Path.Combine(Dir, "note.txt"), files[1]);
         Assert.Equal(new[] { "a.jpg", "b.PNG" }, Names());
         Assert.Equal(1, List.Items[1].ImageIndex);
         Assert.Equal(files[1], Data.GetFilePath(1));
         Assert.True(Helpers.Get<Button>(Form, "ConvertButton").Enabled);
         Assert.True(Form.Renewal);
      }

      [Fact]
      public void SelectingAPictureShowsItsNameAndCaptionAndTypedLinesAreStoredJoined()
      {
         Helpers.Drop(Form, Pictures("a.jpg", "b.jpg"));
         // Captions are stored with <br> between lines. Selecting splits them into the box's
         // lines, and a key release joins the typed lines back the same way.
         Data.SetDescription(1, "一行目<br>二行目");
         Select(1);
         Assert.Equal("b.jpg", Helpers.Get<Label>(Form, "FileNameLabel").Text);
         TextBox caption = Helpers.Get<TextBox>(Form, "DescriptionText");
         Assert.Equal(new[] { "一行目", "二行目" }, caption.Lines);
         caption.Lines = new[] { "海", "山", "空" };
         Helpers.Raise(caption, "OnKeyUp", new KeyEventArgs(Keys.A));
         Assert.Equal("海<br>山<br>空", Data.GetDescription(1));
      }

      [Fact]
      public void RightMouseDownOnTheListStoresTheCaptionInEverySelectedPicture()
      {
         Helpers.Drop(Form, Pictures("a.jpg", "b.jpg", "c.jpg"));
         Select(0, 2);
         Helpers.Get<TextBox>(Form, "DescriptionText").Lines = new[] { "同じ説明", "二行目" };
         // A right button press on the list copies the box's caption into each selected picture (0
         // and 2); the unselected one stays empty.
         Helpers.Raise(List, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
         Assert.Equal("同じ説明<br>二行目", Data.GetDescription(0));
         Assert.Equal("", Data.GetDescription(1));
         Assert.Equal("同じ説明<br>二行目", Data.GetDescription(2));
      }

      [Fact]
      public void MovingDownTakesTheSelectionWithThePicture()
      {
         // Names long enough for one picture a row, so that the Down key goes to the next one.
         Helpers.Drop(Form, Pictures("first_picture_of_the_trip.jpg", "second_picture_of_the_trip.jpg", "third_picture_of_the_trip.jpg"));
         Select(0);
         Helpers.Get<Button>(Form, "DownButton").PerformClick();
         // The selection reaching index 1 is what RunUntil waits for. Thumbnails move with their
         // pictures, so the image indices read 1, 0, 2.
         Helpers.RunUntil(() => List.Items[1].Selected);
         Assert.Equal(new[] { "second_picture_of_the_trip.jpg", "first_picture_of_the_trip.jpg", "third_picture_of_the_trip.jpg" }, Names());
         Assert.Equal(new[] { 1, 0, 2 }, new[] { List.Items[0].ImageIndex, List.Items[1].ImageIndex, List.Items[2].ImageIndex });
         Assert.Equal(1, List.SelectedIndices[0]);
         Assert.Equal("first_picture_of_the_trip.jpg", Helpers.Get<Label>(Form, "FileNameLabel").Text);
      }

      [Fact]
      public void RenameTakesAFreeNameAndRefusesOneAnotherPictureUses()
      {
         Helpers.Drop(Form, Pictures("a.jpg", "b.jpg"));
         Select(0);
         // B.JPG clashes with b.jpg despite the case, so the rename is refused and the names stay.
         // The second answer closes the message box that reports it.
         Helpers.Answer(Form, d => { Helpers.Find<TextBox>(d, "NameText").Text = "B.JPG"; Helpers.Click(d, "OkButton"); },
            box => box.DialogResult = DialogResult.OK);
         Menu("RenameMenu");
         Assert.Equal(new[] { "a.jpg", "b.jpg" }, Names());
         Helpers.Answer(Form, d => { Helpers.Find<TextBox>(d, "NameText").Text = "海.jpg"; Helpers.Click(d, "OkButton"); });
         Menu("RenameMenu");
         Assert.Equal(new[] { "海.jpg", "b.jpg" }, Names());
         // Cancel keeps the old name even though x.jpg was typed.
         Helpers.Answer(Form, d => { Helpers.Find<TextBox>(d, "NameText").Text = "x.jpg"; Helpers.Click(d, "CancelDialogButton"); });
         Menu("RenameMenu");
         Assert.Equal(new[] { "海.jpg", "b.jpg" }, Names());
      }

      [Fact]
      public void SerialNamesNumberEveryPictureWithTheSelectedSpellingOfItsExtension()
      {
         // Numbering starts at 9 with 2 digits and covers every picture, not only the selected
         // one. The jpg names take the selected picture's spelling .JPG, and z.png keeps .png.
         Helpers.Drop(Form, Pictures("x.jpg", "y.JPG", "z.png"));
         Select(1);
         Helpers.Answer(Form, d => {
            Helpers.Find<TextBox>(d, "HeadText").Text = "trip";
            Helpers.Find<NumericUpDown>(d, "StartNumeric").Value = 9;
            Helpers.Find<NumericUpDown>(d, "DigitNumeric").Value = 2;
            Helpers.Click(d, "OkButton");
         });
         Menu("SerialMenu");
         Assert.Equal(new[] { "trip09.JPG", "trip10.JPG", "trip11.png" }, Names());
      }

      [Fact]
      public void LowerAndUpperCaseChangeOnlyTheSelectedNames()
      {
         Helpers.Drop(Form, Pictures("Aa.jpg", "Bb.jpg"));
         Select(0);
         // Upper case applies to the whole name, extension included, and only to the selected
         // picture.
         Menu("ToLargeMenu");
         Assert.Equal(new[] { "AA.JPG", "Bb.jpg" }, Names());
         Select(0, 1);
         Menu("ToSmallMenu");
         Assert.Equal(new[] { "aa.jpg", "bb.jpg" }, Names());
      }

      [Fact]
      public void RemovingTakesTheSelectedPicturesOutOfTheList()
      {
         Helpers.Drop(Form, Pictures("a.jpg", "b.jpg", "c.jpg", "d.jpg"));
         Select(1, 3);
         Helpers.Get<Button>(Form, "DelButton").PerformClick();
         Assert.Equal(new[] { "a.jpg", "c.jpg" }, Names());
         // Removing 1 and 3 leaves a and c. c keeps thumbnail 2, so images are not renumbered on
         // removal. The Delete key then removes the rest.
         Assert.Equal(2, List.Items[1].ImageIndex);
         Select(0, 1);
         Helpers.Raise(List, "OnKeyDown", new KeyEventArgs(Keys.Delete));
         Assert.Empty(Names());
         Assert.False(Helpers.Get<Button>(Form, "ConvertButton").Enabled);
      }

      [Fact]
      public void RotatingTurnsTheStoredRotationAndThePreview()
      {
         Helpers.Drop(Form, Pictures("a.jpg", "b.jpg"));
         Select(0, 1);
         Helpers.Get<Button>(Form, "RRotateButton").PerformClick();
         // Right turns both selected pictures to Rotate90, and the focused picture's 80x60 preview
         // becomes 60x80.
         Assert.Equal(RotateFlipType.Rotate90FlipNone, Data.GetRotateType(1));
         Assert.Equal(new Size(60, 80), Helpers.Get<PictureBox>(Form, "PictureBox").Image.Size);
         Menu("LRotateMenu");
         Menu("LRotateMenu");
         // Turns add up rather than replace: from 90, two left turns give 90 - 90 - 90 = -90, that
         // is 270. Picture 1 (90x60) then previews as 60x90.
         Assert.Equal(RotateFlipType.Rotate270FlipNone, Data.GetRotateType(0));
         Select(1);
         Assert.Equal(new Size(60, 90), Helpers.Get<PictureBox>(Form, "PictureBox").Image.Size);
      }

      [Fact]
      public void CaptionStampsAddTheFileNameDatesAndShootingTime()
      {
         Helpers.Drop(Form, Helpers.ExifPicture(Dir, "a.jpg", "2020:05:06 07:08:09"));
         Select(0);
         Menu("FileNameMenu");
         Menu("OriginalMenu");
         Menu("LastWriteMenu");
         string date = File.GetLastWriteTime(Data.GetFilePath(0)).ToString("yy/MM/dd");
         // Each menu appends one line in the order used: the name, the EXIF time as yy/MM/dd
         // HH:mm:ss (2020:05:06 07:08:09 becomes 20/05/06 07:08:09), then the write date.
         Assert.Equal("a<br>20/05/06 07:08:09<br>" + date, Data.GetDescription(0));
         Assert.Equal(new[] { "a", "20/05/06 07:08:09", date }, Helpers.Get<TextBox>(Form, "DescriptionText").Lines);
         Data.DelDescriptionWriteTime(0);
         Data.DelDescriptionTitle(0);
         // Removing the write date and the name leaves the shooting time with a trailing <br>.
         Assert.Equal("20/05/06 07:08:09<br>", Data.GetDescription(0));
      }

      [Fact]
      public void SortingByNameAndByShootingTimeFlipsOrderOnEachRepeat()
      {
         string[] files = Pictures("b.jpg", "c.jpg");
         // a.jpg is dropped second and is the only picture with a shooting time. After sorting by
         // name, the image indices read 1, 0, 2 because thumbnails follow their pictures.
         // Repeating a sort reverses it, so a.jpg goes first and then last.
         Helpers.Drop(Form, files[0], Helpers.ExifPicture(Dir, "a.jpg", "2001:01:01 00:00:00"), files[1]);
         Menu("SortNameMenu");
         Assert.Equal(new[] { "a.jpg", "b.jpg", "c.jpg" }, Names());
         Assert.Equal(new[] { 1, 0, 2 }, new[] { List.Items[0].ImageIndex, List.Items[1].ImageIndex, List.Items[2].ImageIndex });
         Menu("SortNameMenu");
         Assert.Equal(new[] { "c.jpg", "b.jpg", "a.jpg" }, Names());
         Menu("SortOriginalMenu");
         Assert.Equal("a.jpg", Names()[0]);
         Menu("SortOriginalMenu");
         Assert.Equal("a.jpg", Names()[2]);
      }

      /// <summary>A program that notes its argument, standing for the paint program or the browser.</summary>
      string Tool()
      {
         string tool = Path.Combine(Dir, "tool.sh");
         // The shell script writes its first argument to opened.txt. It needs a Unix shell and
         // chmod.
         File.WriteAllText(tool, "#!/bin/sh\necho \"$1\" > \"" + Path.Combine(Dir, "opened.txt") + "\"\n");
         System.Diagnostics.Process.Start("chmod", "+x " + tool).WaitForExit();
         return tool;
      }

      string Opened()
      {
         string file = Path.Combine(Dir, "opened.txt");
         // The tool runs as a separate process, so this polls up to 100 times at 50 ms, about five
         // seconds. If the file never appears, ReadAllText throws.
         for (int i = 0; i < 100 && !File.Exists(file); i++) {
            System.Threading.Thread.Sleep(50);
         }
         return File.ReadAllText(file).Trim();
      }

      [Fact]
      public void PaintOpensTheSelectedPictureInThePaintProgram()
      {
         Helpers.Drop(Form, Pictures("a.jpg", "b.jpg"));
         Form.ConfigData.ConfigTool.Paint = Tool();
         Select(1);
         Menu("PaintMenu");
         // The paint program gets the full path of the selected picture.
         Assert.Equal(Data.GetFilePath(1), Opened());
      }

      [Fact]
      public void HelpOpensTheHelpPageBesideTheProgramInTheBrowser()
      {
         Form.ConfigData.ConfigTool.Browser = Tool();
         Menu("ExplanMenu");
         string page = Opened();
         // The help page is help/help.html under Application.StartupPath, opened by full path, and
         // it must mention JpegConv.
         Assert.Equal(Path.Combine(Application.StartupPath, "help", "help.html"), page);
         Assert.Contains("JpegConv", File.ReadAllText(page));
      }

      [Fact]
      public void AboutShowsTheVersionDialog()
      {
         string text = null;
         Helpers.Answer(Form, d => { text = Helpers.Find<Label>(d, "VersionLabel").Text; Helpers.Click(d, "OkButton"); });
         Menu("AboutMenu");
         // The version label includes the assembly version.
         Assert.Contains(typeof(JpegConvForm).Assembly.GetName().Version.ToString(), text);
      }

      [Fact]
      public void ConvertWritesTheAlbumWithTheDetailSettingsChosenBeforeIt()
      {
         Helpers.Drop(Form, Pictures("a.jpg", "b.jpg", "c.jpg"));
         // Detail settings chosen before converting: 2 a row, a heading for the top page, the
         // album path, and list thumbnails off.
         Helpers.Answer(Form, d => {
            Helpers.Find<NumericUpDown>(d, "RowNumeric").Value = 2;
            Helpers.Find<TextBox>(d, "TopBodyTopText").Lines = new[] { "<h1>旅行</h1>" };
            Helpers.Find<TextBox>(d, "HtmlFileText").Text = Path.Combine(Dir, "album.html");
            Helpers.Find<CheckBox>(d, "ThumbViewCheck").Checked = false;
            Helpers.Click(d, "OkButton");
         });
         Menu("DetailMenu");
         // Turning thumbnail view off empties the list's image list at once.
         Assert.Empty(Helpers.Get<ImageList>(Form, "ImageList").Images);
         bool browser = true;
         // browser starts true, so the assert proves the completion dialog's browser box is
         // unticked when it opens.
         Helpers.Answer(Form, d => { browser = Helpers.Find<CheckBox>(d, "BrowserCheck").Checked; Helpers.Click(d, "OkButton"); });
         Menu("HtmlConvertMenu");
         Assert.False(browser);
         string index = File.ReadAllText(Path.Combine(Dir, "album.html"), System.Text.Encoding.Default);
         // The heading follows <body> directly. \r is removed so the check holds for either line
         // ending.
         Assert.Contains("<body>\n<h1>旅行</h1>\n", index.Replace("\r", ""));
         Assert.Equal(4, index.Split(new[] { "<tr>" }, StringSplitOptions.None).Length - 1);
         Assert.True(File.Exists(Path.Combine(Dir, "album", "c_s.jpg")));
         Assert.True(File.Exists(Path.Combine(Dir, "album", "c.html")));
      }

      [Fact]
      public void SaveOpenNewAndCloseKeepTheProjectAndAskBeforeLosingChanges()
      {
         Helpers.Drop(Form, Pictures("a.jpg", "b.jpg"));
         Data.SetDescription(1, "海<br>山");
         // The project keeps captions, turns, detail settings and templates. New resets row to the
         // default 4, and Read brings back 3 and the <hr> template.
         Data.SetRotateLeft(0);
         Form.ConfigData.ConfigFrame.Row = 3;
         Form.ConfigSource.PicturePage.CBodyBottom = new[] { "<hr>" };
         string conv = Path.Combine(Dir, "trip.conv");
         Helpers.Get<SaveFileDialog>(Form, "SaveConfigDialog").FileName = conv;
         Helpers.Answer(Form, d => d.DialogResult = DialogResult.OK);
         Menu("WriteNameMenu");
         // Saving names the window after the project file without its extension.
         Assert.Equal("trip - JpegConv", Form.Text);

         Select(0);
         Helpers.Raise(Helpers.Get<TextBox>(Form, "DescriptionText"), "OnKeyDown", new KeyEventArgs(Keys.A));
         // A key press in the caption box marks a change, shown as * after the name.
         Assert.Equal("trip * - JpegConv", Form.Text);
         // No to the save question lets New drop the changes and empty the list.
         Helpers.Answer(Form, box => box.DialogResult = DialogResult.No);
         Menu("NewMenu");
         Assert.Equal("JpegConv", Form.Text);
         Assert.Empty(Names());
         Assert.Equal(4, Form.ConfigData.ConfigFrame.Row);

         Helpers.Get<OpenFileDialog>(Form, "OpenConfigDialog").FileName = conv;
         Helpers.Answer(Form, d => d.DialogResult = DialogResult.OK);
         Menu("ReadMenu");
         Assert.Equal("trip - JpegConv", Form.Text);
         Assert.Equal(new[] { "a.jpg", "b.jpg" }, Names());
         Assert.Equal("海<br>山", Data.GetDescription(1));
         Assert.Equal(RotateFlipType.Rotate270FlipNone, Data.GetRotateType(0));
         Assert.Equal(3, Form.ConfigData.ConfigFrame.Row);
         Assert.Equal(new[] { "<hr>" }, Form.ConfigSource.PicturePage.CBodyBottom);
         Data.SetDescription(0, "新");
         // Cancelling the open dialog keeps the current data, including the unsaved caption 新.
         Helpers.Answer(Form, d => d.DialogResult = DialogResult.Cancel);
         Menu("ReadMenu");
         Assert.Equal("新", Data.GetDescription(0));

         Form.Renewal = true;
         // With changes pending, Cancel on the save question stops the close, so the window stays
         // visible.
         Helpers.Answer(Form, box => box.DialogResult = DialogResult.Cancel);
         Form.Close();
         Application.DoEvents();
         Assert.True(Form.Visible);

         // With no project file, Yes asks for a name; cancelling that keeps the pictures.
         Helpers.Answer(Form, box => box.DialogResult = DialogResult.No);
         Menu("NewMenu");
         Helpers.Drop(Form, Pictures("c.jpg"));
         Helpers.Answer(Form, box => box.DialogResult = DialogResult.Yes, d => d.DialogResult = DialogResult.Cancel);
         Menu("NewMenu");
         Assert.Equal(new[] { "c.jpg" }, Names());
         // The same Yes followed by a cancelled name dialog also stops a close.
         Helpers.Answer(Form, box => box.DialogResult = DialogResult.Yes, d => d.DialogResult = DialogResult.Cancel);
         Form.Close();
         Application.DoEvents();
         Assert.True(Form.Visible);
      }

      [Fact]
      public void OpeningAProjectWhosePicturesMovedRelinksThemThroughTheChosenFolder()
      {
         Helpers.Drop(Form, Pictures("a.jpg", "b.jpg", "c.jpg"));
         string conv = Path.Combine(Dir, "moved.conv");
         // The project is saved while the pictures are in Dir. All three are then moved, so every
         // stored path is out of date.
         Form.ConfigData.WriteConfig(conv);
         Data.WriteConfig(conv, true);
         string moved = Path.Combine(Dir, "moved");
         Directory.CreateDirectory(moved);
         foreach (string name in new[] { "a.jpg", "b.jpg", "c.jpg" }) {
            File.Move(Path.Combine(Dir, name), Path.Combine(moved, name));
         }
         string shown = null;
         Helpers.Answer(Form, d => {
            shown = Helpers.Find<TextBox>(d, "FileNameText").Text;
            Helpers.Find<TextBox>(d, "NewFileText").Text = Path.Combine(moved, "a.jpg");
            Helpers.Find<CheckBox>(d, "SameFolderCheck").Checked = true;
            Helpers.Click(d, "OkButton");
         });
         // ReadConv is called directly and returns 0. The relink dialog shows the first missing
         // path. Ticking SameFolderCheck lets the other pictures be found in the same new folder,
         // as c.jpg's new path shows.
         Assert.Equal(0, Helpers.Call(Form, "ReadConv", conv));
         Assert.Equal(Path.Combine(Dir, "a.jpg"), shown);
         Assert.Equal(Path.Combine(moved, "c.jpg"), Data.GetFilePath(2));
         Assert.Equal(new[] { "a.jpg", "b.jpg", "c.jpg" }, Names());
         // The relinked paths count as a change, so the title carries * right after opening.
         Assert.Equal("moved * - JpegConv", Form.Text);
      }
   }
}
