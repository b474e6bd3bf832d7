/*
 * Exercises each dialog with Show rather than ShowDialog, so the test can fill its controls, press
 * a button by name and then read its public properties. Together the tests pin a rule the dialogs
 * share: typed values reach the properties only when OK is pressed. Cancel or a plain close leaves
 * the given values, or clears them for the rename name and the completion boxes. The detail dialog
 * works on the CConfigData and CConfigSource objects handed to it, so its result is checked on
 * those objects.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace JpegConv.Tests
{
   /// <summary>Each dialog's own logic, on its class without ShowDialog.</summary>
   public class DialogTests
   {
      [Fact]
      public void ChangeNameGivesTheTypedNameOnOkAndNothingOnCancel()
      {
         // Both buttons run on a fresh dialog each round, so one button's result cannot carry over
         // to the other.
         foreach (string button in new[] { "OkButton", "CancelDialogButton" }) {
            ChangeNameDialog dialog = new ChangeNameDialog();
            dialog.FileName = "a.jpg";
            dialog.Show();
            Assert.Equal("a.jpg", Helpers.Find<TextBox>(dialog, "NameText").Text);
            Helpers.Find<TextBox>(dialog, "NameText").Text = "海.jpg";
            Helpers.Click(dialog, button);
            dialog.Close();
            // On Cancel, FileName becomes empty instead of keeping a.jpg.
            Assert.Equal(button == "OkButton" ? "海.jpg" : "", dialog.FileName);
         }
      }

      [Fact]
      public void SerialNameStartsFromTheNameWithoutItsExtensionAndKeepsItOnlyOnOk()
      {
         SerialNameDialog dialog = new SerialNameDialog();
         // Only the last extension is cut, so trip.2024.JPG shows as trip.2024. FileHead is the
         // start number: StartNumeric's value comes back in it after OK.
         dialog.FileName = "trip.2024.JPG";
         dialog.FileHead = 0;
         dialog.FileDigit = 3;
         dialog.Show();
         Assert.Equal("trip.2024", Helpers.Find<TextBox>(dialog, "HeadText").Text);
         Assert.Equal(3, (int)Helpers.Find<NumericUpDown>(dialog, "DigitNumeric").Value);
         Helpers.Find<TextBox>(dialog, "HeadText").Text = "img";
         Helpers.Find<NumericUpDown>(dialog, "StartNumeric").Value = 5;
         Helpers.Find<NumericUpDown>(dialog, "DigitNumeric").Value = 2;
         // Cancel leaves OkState false and FileName as given, though the boxes were changed; a
         // later OK in the same open dialog still takes them.
         Helpers.Click(dialog, "CancelDialogButton");
         Assert.False(dialog.OkState);
         Assert.Equal("trip.2024.JPG", dialog.FileName);
         Helpers.Click(dialog, "OkButton");
         dialog.Close();
         Assert.True(dialog.OkState);
         // After OK, FileName holds only the typed head, with no number or extension.
         Assert.Equal("img", dialog.FileName);
         Assert.Equal(5, dialog.FileHead);
         Assert.Equal(2, dialog.FileDigit);
      }

      [Fact]
      public void ReplaceFileNameTakesOkOnlyOnceAFileIsChosenAndGivesItsFolderWhenTicked()
      {
         string dir = Helpers.NewFolder();
         ReplaceFileNameDialog dialog = new ReplaceFileNameDialog();
         dialog.FileName = "/gone/a.jpg";
         dialog.Show();
         Assert.Equal("/gone/a.jpg", Helpers.Find<TextBox>(dialog, "FileNameText").Text);
         // OK stays disabled until a new file is typed. It is enabled by the text alone, since
         // dir/a.jpg is never created.
         Assert.False(Helpers.Find<Button>(dialog, "OkButton").Enabled);
         Helpers.Find<TextBox>(dialog, "NewFileText").Text = Path.Combine(dir, "a.jpg");
         Assert.True(Helpers.Find<Button>(dialog, "OkButton").Enabled);
         Helpers.Find<CheckBox>(dialog, "SameFolderCheck").Checked = true;
         Helpers.Click(dialog, "OkButton");
         dialog.Close();
         Assert.True(dialog.OkState);
         Assert.Equal(Path.Combine(dir, "a.jpg"), dialog.NewFileName);
         // With SameFolderCheck ticked, NewFolderName is the directory of the chosen file.
         Assert.Equal(dir, dialog.NewFolderName);
      }

      [Fact]
      public void CompleteDialogReportsTheBoxesOnlyWhenClosedWithOk()
      {
         CompleteDialog dialog = new CompleteDialog();
         dialog.Show();
         Helpers.Find<CheckBox>(dialog, "BrowserCheck").Checked = true;
         dialog.Close();
         // Closed without OK, BrowserState reads false though its box was ticked. After OK, only
         // the ticked box reads true.
         Assert.False(dialog.BrowserState);
         dialog = new CompleteDialog();
         dialog.Show();
         Helpers.Find<CheckBox>(dialog, "BrowserCheck").Checked = true;
         Helpers.Click(dialog, "OkButton");
         dialog.Close();
         Assert.True(dialog.BrowserState);
         Assert.False(dialog.EditorState);
      }

      [Fact]
      public void DetailSettingsAreWrittenBackOnOkAndLeftAsTheyWereOnCancel()
      {
         // Fresh data and templates each round; the dialog edits these objects in place, so the
         // asserts read them rather than the dialog.
         foreach (string button in new[] { "CancelDialogButton", "OkButton" }) {
            CConfigData data = new CConfigData();
            CConfigSource source = new CConfigSource();
            source.TopPage.GetMemoryAll(0);
            source.PicturePage.GetMemoryAll(0);
            DetailDialog dialog = new DetailDialog();
            dialog.ConfigData = data;
            dialog.ConfigSource = source;
            dialog.Show();
            // The dialog first shows the settings it was given: thumbnail width 160 and folder
            // name *.
            Assert.Equal(160, (int)Helpers.Find<NumericUpDown>(dialog, "ThumbWidthNumeric").Value);
            Assert.Equal("*", Helpers.Find<TextBox>(dialog, "FolderNameText").Text);
            Helpers.Find<NumericUpDown>(dialog, "ThumbWidthNumeric").Value = 200;
            Helpers.Find<CheckBox>(dialog, "MiddleSwCheck").Checked = true;
            Helpers.Find<TextBox>(dialog, "FolderNameText").Text = "*_pics";
            Helpers.Find<NumericUpDown>(dialog, "RowNumeric").Value = 2;
            Helpers.Find<NumericUpDown>(dialog, "FontSizeNumeric").Value = -2;
            Helpers.Find<CheckBox>(dialog, "OriginalTimeCheck").Checked = true;
            Helpers.Find<CheckBox>(dialog, "ColorDefaultCheck").Checked = false;
            // The chosen colour is read from the button's BackColor, so setting it stands in for
            // picking one; 255, 255, 204 comes back as FFFFCC.
            Helpers.Find<Button>(dialog, "BackColorButton").BackColor = Color.FromArgb(255, 255, 204);
            Helpers.Find<TextBox>(dialog, "EditorText").Text = "/usr/bin/gedit";
            Helpers.Find<CheckBox>(dialog, "ThumbViewCheck").Checked = false;
            Helpers.Find<TextBox>(dialog, "PictureBodyBottomText").Lines = new[] { "<hr>", "<p>© 2026</p>" };
            Helpers.Click(dialog, button);
            dialog.Close();
            bool ok = button == "OkButton";
            Assert.Equal(ok, dialog.OkState);
            Assert.Equal(ok ? 200 : 160, data.ConfigThumb.Width);
            Assert.Equal(ok, data.ConfigMiddle.Sw);
            Assert.Equal(ok ? "*_pics" : "*", data.ConfigFile.PictureFolderName);
            Assert.Equal(ok ? 2 : 4, data.ConfigFrame.Row);
            // On Cancel the defaults remain: row 4, font size 0, background FFFFFF, colour default
            // on, editor empty, thumbnail view on, picture body bottom empty.
            Assert.Equal(ok ? -2 : 0, data.ConfigFont.Size);
            Assert.Equal(ok, data.ConfigInformation.OriginalTime);
            Assert.Equal(ok ? "FFFFCC" : "FFFFFF", data.ConfigColor.BackRGB);
            Assert.Equal(!ok, data.ConfigColor.Default);
            Assert.Equal(ok ? "/usr/bin/gedit" : "", data.ConfigTool.Editor);
            Assert.Equal(!ok, data.ConfigView.ThumbView);
            Assert.Equal(ok ? new[] { "<hr>", "<p>© 2026</p>" } : new string[0], source.PicturePage.CBodyBottom);
         }
      }
   }
}
