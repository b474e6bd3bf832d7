/*
 * Checks the rules of CPictureData that the conversion jobs rely on: how added names, picture
 * folders and page files are formed, how a project file is read, and how captions, rotation,
 * sorting and shooting times behave. Each test builds its own list, either from bare names through
 * With or from real files written into a fresh folder from Helpers.NewFolder.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Xunit;

namespace JpegConv.Tests
{
   /// <summary>The rules of CPictureData that the jobs rest on.</summary>
   public class PictureDataTests
   {
      /// <summary>
      /// Builds a list with one entry per name, in argument order, each under /photos with no
      /// caption, no rotation and number 0.
      /// </summary>
      static CPictureData With(params string[] newNames)
      {
         CPictureData data = new CPictureData();
         foreach (string name in newNames) {
            data.Add(Path.Combine("/photos", name), name, "", RotateFlipType.RotateNoneFlipNone, 0);
         }
         return data;
      }

      [Fact]
      public void AddedNamesGoBeforeTheExtensionOrWhereTheStarStands()
      {
         CPictureData data = With("img.01.jpg");
         // With no star, the added text goes before the last extension only, so the dot inside
         // "img.01" stays part of the name.
         Assert.Equal("img.01_s.jpg", data.GetThumbFileName(0, "_s"));
         Assert.Equal("s_img.01.jpg", data.GetThumbFileName(0, "s_*"));
         // Only the first star takes the name; the second one drops out, as m-img.01-.jpg shows.
         Assert.Equal("m-img.01-.jpg", data.GetMiddleFileName(0, "m-*-*"));
         // The page file goes into the given folder, and ".html" replaces the picture's own
         // extension after the added "_m".
         Assert.Equal(Path.Combine("/web/trip", "img.01_m.html"), data.GetPictureHtmlFile(0, "/web/trip", "_m", ".html"));
      }

      [Fact]
      public void ThePictureFolderIsNamedAfterThePageWhereTheStarStands()
      {
         CPictureData data = new CPictureData();
         // The last folder of the page path, "trip", fills the star even when the path ends in a
         // slash.
         Assert.Equal("trip_img", data.GetFolder("/web/trip/", "*_img"));
         // The full folder sits beside the page folder, in its parent /web; a name without a star
         // is used unchanged.
         Assert.Equal("/web/trip_img", data.GetFullFolder("/web/trip", "*_img"));
         Assert.Equal("/web/pics", data.GetFullFolder("/web/trip", "pics"));
      }

      [Fact]
      public void AProjectFileIsReadRowByRowAndARowThatCannotBeReadIsSkipped()
      {
         string file = Path.Combine(Helpers.NewFolder(), "p.conv");
         // The blank line and leading spaces are passed over, but row b is skipped because its
         // fourth field "turned" is not a number.
         File.WriteAllLines(file, new[] { "[Thumbnail]", "Row=2", "[Item]", "", "  \"/p/a.jpg\",\"A.jpg\",\"x<br>y\",\"1\"", "\"/p/b.jpg\",\"b.jpg\",\"\",\"turned\"", "\"/p/c.jpg\",\"c.jpg\",\"z\",\"3\"" }, Encoding.Default);
         // Starting from one entry shows that reading replaces the list rather than adding to it.
         CPictureData data = With("old.jpg");
         data.ReadConfig(file);
         Assert.Equal(2, data.Count);
         Assert.Equal("/p/a.jpg", data.GetFilePath(0));
         Assert.Equal("A.jpg", data.GetNewFileName(0));
         Assert.Equal(new[] { "x", "y" }, data.GetDescriptionLines(0));
         // Index 1 is row c: its fourth field 3 gives Rotate270FlipNone, and its number is 1.
         Assert.Equal(RotateFlipType.Rotate270FlipNone, data.GetRotateType(1));
         Assert.Equal(1, data.GetImageNumber(1));
         // A missing file leaves the list as it was.
         data.ReadConfig(file + ".missing");
         Assert.Equal(2, data.Count);
      }

      [Fact]
      public void CaptionLinesAreJoinedWithBrAndSplitBack()
      {
         CPictureData data = With("a.jpg");
         data.SetDescriptionLines(0, new[] { "一", "", "三" });
         Assert.Equal("一<br><br>三", data.GetDescription(0));
         Assert.Equal(new[] { "一", "", "三" }, data.GetDescriptionLines(0));
         // An empty array still reads back as one empty line.
         data.SetDescriptionLines(0, new string[0]);
         Assert.Equal(new[] { "" }, data.GetDescriptionLines(0));
      }

      [Fact]
      public void RotationTurnsAQuarterEachStepAndLeavesFlippedPicturesAlone()
      {
         CPictureData data = With("a.jpg");
         // Three right turns from none reach Rotate270FlipNone; a fourth wraps back to none, and a
         // left turn from none gives 270 again.
         data.SetRotateRight(0);
         data.SetRotateRight(0);
         data.SetRotateRight(0);
         Assert.Equal(RotateFlipType.Rotate270FlipNone, data.GetRotateType(0));
         data.SetRotateRight(0);
         Assert.Equal(RotateFlipType.RotateNoneFlipNone, data.GetRotateType(0));
         data.SetRotateLeft(0);
         Assert.Equal(RotateFlipType.Rotate270FlipNone, data.GetRotateType(0));
         data.SetRotateType(0, RotateFlipType.RotateNoneFlipX);
         data.SetRotateLeft(0);
         Assert.Equal(RotateFlipType.RotateNoneFlipX, data.GetRotateType(0));
      }

      [Fact]
      public void SizeAndTypeSortsOrderTiesByNameAndFlipEachTime()
      {
         string dir = Helpers.NewFolder();
         CPictureData data = new CPictureData();
         foreach (string name in new[] { "d.png", "c.jpg", "b.jpg", "a.png" }) {
            string path = Path.Combine(dir, name);
            // c.jpg gets 10 bytes, the others 20, so only c differs in size.
            File.WriteAllBytes(path, new byte[name == "c.jpg" ? 10 : 20]);
            data.Add(path);
         }
         // c comes first as the smallest; the 20-byte files tie and follow in name order a, b, d.
         data.SortSize();
         Assert.Equal(new[] { "c.jpg", "a.png", "b.jpg", "d.png" }, new[] { data.GetNewFileName(0), data.GetNewFileName(1), data.GetNewFileName(2), data.GetNewFileName(3) });
         data.SortType();
         Assert.Equal(new[] { "b.jpg", "c.jpg", "a.png", "d.png" }, new[] { data.GetNewFileName(0), data.GetNewFileName(1), data.GetNewFileName(2), data.GetNewFileName(3) });
         // A second SortType reverses the whole order, ties included.
         data.SortType();
         Assert.Equal(new[] { "d.png", "a.png", "c.jpg", "b.jpg" }, new[] { data.GetNewFileName(0), data.GetNewFileName(1), data.GetNewFileName(2), data.GetNewFileName(3) });
      }

      [Fact]
      public void AShootingTimeComesFromExifOrElseFromTheCreationTime()
      {
         string dir = Helpers.NewFolder();
         CPictureData data = new CPictureData();
         Assert.Equal(new System.DateTime(2020, 5, 6, 7, 8, 9), data.GetExifDateTimeOriginal(Helpers.ExifPicture(dir, "a.jpg", "2020:05:06 07:08:09")));
         string plain = Helpers.Picture(dir, "b.png", 10, 10, ImageFormat.Png);
         Assert.Equal(File.GetCreationTime(plain), data.GetExifDateTimeOriginal(plain));
         // A date written with dashes instead of colons is not taken, so the creation time is
         // used.
         string other = Helpers.ExifPicture(dir, "c.jpg", "2020-05-06 07:08:09");
         Assert.Equal(File.GetCreationTime(other), data.GetExifDateTimeOriginal(other));
      }
   }
}
