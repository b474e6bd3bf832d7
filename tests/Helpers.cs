using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using JpegConv;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JpegConv.Tests
{
   /// <summary>Pictures, a settings folder and access to the form's own controls.</summary>
   static class Helpers
   {
      /// <summary>A new empty folder; it also becomes the settings folder (XDG_CONFIG_HOME).</summary>
      public static string NewFolder()
      {
         string dir = Path.Combine(Path.GetTempPath(), "jpegconv-test-" + Guid.NewGuid().ToString("N"));
         Directory.CreateDirectory(dir);
         Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "config"));
         return dir;
      }

      public static string Picture(string dir, string name, int width, int height, ImageFormat format)
      {
         string path = Path.Combine(dir, name);
         using (Bitmap bmp = new Bitmap(width, height)) {
            using (Graphics g = Graphics.FromImage(bmp)) {
               g.Clear(Color.SteelBlue);
               g.FillRectangle(Brushes.Orange, 0, 0, width / 2, height / 3);
            }
            bmp.Save(path, format);
         }
         return path;
      }

      /// <summary>A JPEG whose EXIF block holds DateTimeOriginal (0x9003) = date.</summary>
      public static string ExifPicture(string dir, string name, string date)
      {
         string path = Picture(dir, name, 400, 300, ImageFormat.Jpeg);
         byte[] jpeg = File.ReadAllBytes(path);
         MemoryStream tiff = new MemoryStream();
         BinaryWriter w = new BinaryWriter(tiff);
         w.Write(new byte[] { (byte)'I', (byte)'I', 42, 0 }); w.Write(8);
         w.Write((short)1); w.Write((ushort)0x8769); w.Write((short)4); w.Write(1); w.Write(26); w.Write(0);
         w.Write((short)1); w.Write((ushort)0x9003); w.Write((short)2); w.Write(20); w.Write(44); w.Write(0);
         w.Write(System.Text.Encoding.ASCII.GetBytes(date + "\0"));
         byte[] body = tiff.ToArray();
         int length = 2 + 6 + body.Length;
         using (FileStream f = File.Create(path)) {
            f.Write(jpeg, 0, 2);
            f.Write(new byte[] { 0xFF, 0xE1, (byte)(length >> 8), (byte)length }, 0, 4);
            f.Write(System.Text.Encoding.ASCII.GetBytes("Exif\0\0"), 0, 6);
            f.Write(body, 0, body.Length);
            f.Write(jpeg, 2, jpeg.Length - 2);
         }
         return path;
      }

      [DllImport("__Internal")]
      static extern int mono_runtime_set_main_args(int argc, string[] argv);

      /// <summary>
      /// Sets the command line that JpegConvForm_Load reads, in place of the test host's own
      /// arguments (the program's path first, as Environment.GetCommandLineArgs gives it).
      /// </summary>
      public static void CommandLine(params string[] args)
      {
         string[] argv = new string[args.Length + 1];
         argv[0] = typeof(JpegConvForm).Assembly.Location;
         args.CopyTo(argv, 1);
         mono_runtime_set_main_args(argv.Length, argv);
      }

      /// <summary>
      /// Runs the program's message loop, as Application.Run does (keys reach the list's own
      /// navigation only there), until done() holds or two seconds pass.
      /// </summary>
      public static void RunUntil(Func<bool> done)
      {
         ApplicationContext context = new ApplicationContext();
         Timer timer = new Timer();
         int ticks = 0;
         timer.Interval = 20;
         timer.Tick += delegate {
            if (done() || ++ticks == 100) {
               timer.Stop();
               context.ExitThread();
            }
         };
         timer.Start();
         Application.Run(context);
      }

      /// <summary>Starts the program with no arguments and shows its window.</summary>
      public static JpegConvForm OpenForm()
      {
         CommandLine();
         JpegConvForm form = new JpegConvForm();
         form.Show();
         Application.DoEvents();
         return form;
      }

      /// <summary>A private field of the object, such as a control or PictureData of the form.</summary>
      public static T Get<T>(object obj, string name)
      {
         return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(obj);
      }

      public static object Call(object obj, string name, params object[] args)
      {
         return obj.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, args);
      }

      /// <summary>Raises a control's protected event method (OnDragDrop, OnMouseDown ...).</summary>
      public static void Raise(Control control, string method, EventArgs args)
      {
         typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
      }

      /// <summary>Drops files on the form's picture list, as the desktop does.</summary>
      public static void Drop(JpegConvForm form, params string[] files)
      {
         DataObject data = new DataObject(DataFormats.FileDrop, files);
         Raise(Get<ListView>(form, "PictureList"), "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
      }

      public static T Find<T>(Form form, string name) where T : Control
      {
         return (T)form.Controls.Find(name, true)[0];
      }

      /// <summary>
      /// Answers the modal windows the program opens next, one action each in order, from a
      /// timer that runs inside their message loop.
      /// </summary>
      public static void Answer(Form owner, params Action<Form>[] actions)
      {
         int next = 0;
         // Kept here, not on the window: Mono shows a file dialog's same window every time.
         System.Collections.ArrayList answered = new System.Collections.ArrayList();
         Timer timer = new Timer();
         timer.Interval = 100;
         timer.Tick += delegate {
            foreach (Form open in new System.Collections.ArrayList(Application.OpenForms)) {
               if (open != owner && !(open is ConvertDialog) && open.Visible && !answered.Contains(open) && next < actions.Length) {
                  answered.Add(open);
                  actions[next++](open);
                  break;
               }
            }
            if (next == actions.Length) {
               timer.Stop();
            }
         };
         timer.Start();
      }

      public static void Click(Form form, string button)
      {
         Find<Button>(form, button).PerformClick();
      }
   }
}
