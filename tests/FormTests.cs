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
         Form.Renewal = false;
         Form.Close();
      }

      string[] Pictures(params string[] names)
      {
         for (int i = 0; i < names.Length; i++) {
            names[i] = Helpers.Picture(Dir, names[i], 80 + 10 * i, 60, names[i].ToLower().EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
         }
         return names;
      }

      /// <summary>Selects the pictures as clicks on them do.</summary>
      void Select(params int[] indices)
      {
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
            Assert.Equal(Data.GetNewFileName(i), List.Items[i].Text);
            names[i] = Data.GetNewFileName(i);
         }
         return names;
      }

      [Fact]
      public void DroppedPicturesAreListedWithThumbnailsAndOtherFilesAreLeftOut()
      {
         string[] files = Pictures("a.jpg", "b.PNG");
         File.WriteAllText(Path.Combine(Dir, "note.txt"), "x");
         Helpers.Drop(Form, files[0], Path.Combine(Dir, "note.txt"), files[1]);
         Assert.Equal(new[] { "a.jpg", "b.PNG" }, Names());
         Assert.Equal(1, List.Items[1].ImageIndex);
         Assert.Equal(files[1], Data.GetFilePath(1));
      }

      [Fact]
      public void SelectingAPictureShowsItsNameAndCaptionAndTypedLinesAreStoredJoined()
      {
         Helpers.Drop(Form, Pictures("a.jpg", "b.jpg"));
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
         Helpers.RunUntil(() => List.Items[1].Selected);
         Assert.Equal(new[] { "second_picture_of_the_trip.jpg", "first_picture_of_the_trip.jpg", "third_picture_of_the_trip.jpg" }, Names());
         Assert.Equal(new[] { 1, 0, 2 }, new[] { List.Items[0].ImageIndex, List.Items[1].ImageIndex, List.Items[2].ImageIndex });
         Assert.Equal(1, List.SelectedIndices[0]);
         Assert.Equal("first_picture_of_the_trip.jpg", Helpers.Get<Label>(Form, "FileNameLabel").Text);
      }
   }
}
