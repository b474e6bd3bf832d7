/*
 * Checks that CConfigData and CConfigSource read back what they write to their ini files. The
 * round trip sets each group of settings to a non-default value, writes the file, reads it into a
 * fresh object and writes it again. A key dropped by either the writer or the reader then shows up
 * as a difference between the two files. Other tests pin the return codes for a missing folder or
 * file, blanks around keys and the equal sign, what a value that does not parse leaves behind, and
 * the six template sections of the source file.
 */
using System.Drawing;
using System.IO;
using System.Text;
using Xunit;

namespace JpegConv.Tests
{
   public class ConfigTests
   {
      [Fact]
      public void EverySettingWrittenIsReadBack()
      {
         string file = Path.Combine(Helpers.NewFolder(), "JpegConv.ini");
         CConfigData data = new CConfigData();
         data.ConfigThumb.Width = 101; data.ConfigThumb.Height = 102; data.ConfigThumb.Ratio = false;
         data.ConfigMiddle.Width = 301; data.ConfigMiddle.Height = 302; data.ConfigMiddle.Ratio = false; data.ConfigMiddle.Sw = true;
         data.ConfigOriginal.Width = 801; data.ConfigOriginal.Height = 802; data.ConfigOriginal.Ratio = false; data.ConfigOriginal.Sw = true;
         // Japanese in the path and title checks that non-ASCII text survives a write and read
         // with Encoding.Default.
         data.ConfigHtml.FileName = "/tmp/旅行.html"; data.ConfigHtml.Title = "夏の旅"; data.ConfigHtml.PictureHtml = false;
         data.ConfigHtml.PictureLink = false; data.ConfigHtml.TagCapital = true;
         data.ConfigFile.ThumbFileName = "t_*"; data.ConfigFile.MiddleFileName = "_mid"; data.ConfigFile.PictureFolderName = "*_img";
         data.ConfigFrame.TableFrame = true; data.ConfigFrame.PictureFrame = true; data.ConfigFrame.Row = 6;
         // A negative font size must be kept with its sign, as Size=-2.
         data.ConfigFont.Size = -2;
         data.ConfigInformation.CreateTime = true; data.ConfigInformation.WriteTime = true;
         data.ConfigInformation.FileName = true; data.ConfigInformation.OriginalTime = true;
         data.ConfigColor.Default = false; data.ConfigColor.Text = Color.FromArgb(1, 2, 3); data.ConfigColor.Link = Color.FromArgb(4, 5, 6);
         data.ConfigColor.Vlink = Color.FromArgb(7, 8, 9); data.ConfigColor.Alink = Color.FromArgb(10, 11, 12); data.ConfigColor.Back = Color.FromArgb(13, 14, 15);
         data.ConfigTool.Browser = "/usr/bin/firefox"; data.ConfigTool.Editor = "/usr/bin/gedit"; data.ConfigTool.Paint = "/usr/bin/gimp";
         data.ConfigView.ThumbView = false;
         data.WriteConfig(file);

         CConfigData read = new CConfigData();
         // 0 means the file was read. The second write must match the first line for line, which
         // proves that each key the writer emits is also read.
         Assert.Equal(0, read.ReadConfig(file));
         string[] written = File.ReadAllLines(file, Encoding.Default);
         read.WriteConfig(file);
         Assert.Equal(written, File.ReadAllLines(file, Encoding.Default));
         Assert.Contains("HtmlTitle=夏の旅", written);
         // Colours are written as six hex digits in RGB order with no prefix: Color.FromArgb(1, 2,
         // 3) becomes 010203.
         Assert.Contains("Text=010203", written);
         Assert.Contains("Size=-2", written);
      }

      [Fact]
      public void MissingSettingsAreReportedByFolderOrFile()
      {
         string dir = Helpers.NewFolder();
         // -2 when the folder does not exist, -1 when the folder exists but the file does not.
         Assert.Equal(-2, new CConfigData().ReadConfig(Path.Combine(dir, "none", "JpegConv.ini")));
         Assert.Equal(-1, new CConfigData().ReadConfig(Path.Combine(dir, "JpegConv.ini")));
      }

      [Fact]
      public void IndentedKeysWithBlanksAroundTheEqualSignAreRead()
      {
         string file = Path.Combine(Helpers.NewFolder(), "JpegConv.ini");
         // Spaces, tabs and the full-width space around keys and the equal sign are trimmed. The
         // ini names differ from the properties: ThumbnailName fills ThumbFileName and
         // PictureFolder fills PictureFolderName.
         File.WriteAllLines(file, new[] { "[Frame]", "   Row = 7 ", "\tThumbnailName\t=\t_t\t", "　PictureFolder　=　pics　" }, Encoding.Default);
         CConfigData data = new CConfigData();
         data.ReadConfig(file);
         Assert.Equal(7, data.ConfigFrame.Row);
         Assert.Equal("_t", data.ConfigFile.ThumbFileName);
         Assert.Equal("pics", data.ConfigFile.PictureFolderName);
      }

      [Fact]
      public void AValueThatIsNotANumberKeepsItsSettingAndTheKeysAfterItAreStillRead()
      {
         string file = Path.Combine(Helpers.NewFolder(), "JpegConv.ini");
         // Each bad value (empty, letters, non-hex digits) leaves its default: width 160, row 4,
         // text 000000, link 0000FF. Size=3 at the end proves reading goes on past them, and the
         // return is still 0.
         File.WriteAllLines(file, new[] { "ThumbnailWidth=", "Row=x", "Text=", "Link=00zz00", "Size=3" }, Encoding.Default);
         CConfigData data = new CConfigData();
         Assert.Equal(0, data.ReadConfig(file));
         Assert.Equal(160, data.ConfigThumb.Width);
         Assert.Equal(4, data.ConfigFrame.Row);
         Assert.Equal("000000", data.ConfigColor.TextRGB);
         Assert.Equal("0000FF", data.ConfigColor.LinkRGB);
         Assert.Equal(3, data.ConfigFont.Size);
      }

      [Fact]
      public void TheSixTemplateSectionsAreWrittenAndReadBack()
      {
         string file = Path.Combine(Helpers.NewFolder(), "Source.ini");
         CConfigSource source = new CConfigSource();
         // The values hold markup and Japanese. One section ends in an empty line that must come
         // back as a line, and one section has no lines and must come back with none.
         source.TopPage.CHead = new[] { "<link rel=\"stylesheet\" href=\"a.css\">" };
         source.TopPage.CBodyTop = new[] { "<h1>アルバム</h1>", "" };
         source.TopPage.CBodyBottom = new string[0];
         source.PicturePage.CHead = new[] { "<meta name=\"x\">" };
         source.PicturePage.CBodyTop = new[] { "<p>上</p>" };
         source.PicturePage.CBodyBottom = new[] { "<p>下</p>", "<hr>" };
         source.WriteConfig(file, false);

         CConfigSource read = new CConfigSource();
         Assert.Equal(0, read.ReadConfig(file));
         Assert.Equal(source.TopPage.CHead, read.TopPage.CHead);
         Assert.Equal(source.TopPage.CBodyTop, read.TopPage.CBodyTop);
         Assert.Empty(read.TopPage.CBodyBottom);
         Assert.Equal(source.PicturePage.CHead, read.PicturePage.CHead);
         Assert.Equal(source.PicturePage.CBodyTop, read.PicturePage.CBodyTop);
         Assert.Equal(source.PicturePage.CBodyBottom, read.PicturePage.CBodyBottom);
      }
   }
}
