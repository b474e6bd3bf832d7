/*
 * Keeps an ordered list of source pictures and, for each one, a new file name, an HTML description
 * and a rotation. It turns that list into output files: copied or rotated pictures, shrunk
 * thumbnails, one HTML page per picture and a thumbnail index page. The data lives in five
 * parallel ArrayLists indexed by position, and every add, insert, remove, swap and clear touches
 * all five, so index i always describes the same picture. ReadConfig and WriteConfig store the
 * list as quoted comma-separated lines under an [Item] header. The Sort methods reorder the list
 * in place through Swap and reverse direction on each call. The output name helpers build
 * thumbnail, middle and page names from the new file name, and the HTML writers call the same
 * helpers, so page links follow the names SavePicture and SaveThumbPicture write.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Globalization;

namespace JpegConv
{
	/// <summary>
	/// 画像ファイルの一覧と、各画像の新ファイル名・説明・回転状態を保持する。
	/// </summary>
	public class CPictureData
	{
		// ** 保持するデータと追加/削除するデータの名前を統一して扱うこと
		private ArrayList		FileName;				// 元ファイル名
		/// <summary>
		/// Name the picture gets in the output folder; it is the base for thumbnail, middle and
		/// page names, the key of the name sort and the key IndexOf searches.
		/// </summary>
		private ArrayList		NewFileName;			// 新ファイル名
		/// <summary>
		/// HTML fragment per picture in which the literal text &lt;br&gt; separates lines; the page
		/// writers emit it without escaping.
		/// </summary>
		private ArrayList		Description;			// 各画像説明
		/// <summary>
		/// Holds boxed RotateFlipType values that are cast back on every read; WriteConfig stores
		/// each as its integer value.
		/// </summary>
		private ArrayList		RotateState;			// 各画像回転状態
		// ** ここまで

		private ArrayList		ImageNumber;			// 画像ナンバー

		/// <summary>
		/// Each flag true means the next call of its Sort method sorts ascending; the method
		/// negates the flag afterwards, so repeated calls alternate ascending and descending.
		/// </summary>
		private bool				SortNameFlag;			// 名前の昇順ソートフラグ
		private bool				SortSizeFlag;			// ファイルサイズのソートフラグ
		private bool				SortTypeFlag;			// 種類のソートフラグ
		private bool				SortCreateFlag;			// 作成日時のソートフラグ
		private bool				SortWriteFlag;			// 更新日時のソートフラグ
		private bool				SortOriginalFlag;		// 撮影日時のソートフラグ

		/// <summary>
		/// Starts with no pictures and every sort direction set to ascending.
		/// </summary>
		public CPictureData()
		{
			// All five lists start empty together, so the rule that they share one length holds
			// from the start.
			FileName    = new ArrayList();
			NewFileName = new ArrayList();
			Description = new ArrayList();
			RotateState = new ArrayList();
	        ImageNumber = new ArrayList();

			InitSortFlag();
		}

		//
		// ソートフラグを初期化
		//
		public void InitSortFlag()
		{
			// Resetting all six flags makes the next sort of any kind ascending, however often the
			// sorts were called before.
			SortNameFlag     = true;
			SortSizeFlag     = true;
			SortTypeFlag     = true;
			SortCreateFlag   = true;
			SortWriteFlag    = true;
			SortOriginalFlag = true;
		}

		//
		// 設定ファイルを読み込む
		//
		public void ReadConfig(string file)
		{
			// Starts as null so the finally block closes the reader only when the open succeeded.
			StreamReader reader = null;

			try {
				// A missing file throws FileNotFoundException here, before Clear runs, so the
				// current list is left untouched; any other exception propagates after the finally
				// block.
				reader = new StreamReader(file, Encoding.Default);

				// Clear runs only after the file has opened, so the loaded records replace the old
				// ones instead of being appended to them.
				Clear();

				// n counts the records actually added and becomes each one's image number, so the
				// numbers stay consecutive even when a line is dropped.
				int		n = 0;
				int		i;
				int		j = 0;
				int		m;
				// flg stays 0 until an "[Item]" line is seen, so lines before it are ignored; a
				// later "[Item]", as an appended block writes, only sets flg to 1 again.
				int		flg = 0;
				string[]	data = new String[4];

				while (reader.Peek() != -1)
				{
					string read_str = reader.ReadLine();
					CMyString.RemoveBlank(ref read_str);

					if (read_str == "[Item]") {
						flg = 1;
					} else if (flg == 1 && read_str != "") {
						// These two Remove calls strip the first and last character, the outer
						// quotes, leaving the fields joined by the three-character separator ",".
						read_str = read_str.Remove(0, 1);
						read_str = read_str.Remove(read_str.Length - 1, 1);

						// 元ファイル名、新ファイル名、説明、回転状態の順で読み込む
						j = 0;
						for (i = 0; i < 4; i++) {
							// Each field ends at the next "," or at the end of the line. Trace for
							// a.jpg","b.jpg","text","0: the separator is found at 5, 13 and 20,
							// giving a.jpg, b.jpg and text, and the last search fails, so
							// Substring(23) gives 0.
							m = read_str.IndexOf("\",\"", j);
							if (m == -1) {
								data[i] = read_str.Substring(j);
							} else {
								data[i] = read_str.Substring(j, m - j);
							}
							j = m + 3;
						}

						try {
							// The fourth field becomes the rotation through Convert.ToInt32; an
							// exception from the conversion or from Add drops the line, and n does
							// not advance.
							Add(data[0], data[1], data[2], (RotateFlipType)Convert.ToInt32(data[3]), n);
							n++;
						} catch {
							//ファイルリストへの登録ができない場合でも、落ちないようにする
						}
					}

				}
			} catch (FileNotFoundException) {

			} finally {
				// The reader is closed whether the loop ended normally or threw.
				if (reader != null) {
					reader.Close();
				}
			}
		}

		//
		// 設定ファイルを書き込む（新規作成）
		//
		public void WriteConfig(string file)
		{
			// Passing false creates the file or truncates an existing one.
			WriteConfig(file, false);
		}

		//
		// 設定ファイルを書き込む（既存に上書きするか、追加する）
		//
		public void WriteConfig(string file, bool append)
		{
			int	i;
			// With append true a new [Item] block goes after the existing text; ReadConfig then
			// loads both blocks in order. The encoding matches the one ReadConfig reads with.
			StreamWriter	writer = new StreamWriter(file, append, Encoding.Default);

			// 全データを書き込む
			writer.WriteLine("[Item]");
			for (i = 0; i < FileName.Count; i++) {
				// Image numbers are not written, so after a round trip through ReadConfig they
				// become 0, 1, 2 and so on in file order.
				writer.WriteLine("\"" + FileName[i] + "\",\"" + NewFileName[i] + "\",\"" + Description[i] + "\",\"" + ((int)RotateState[i]).ToString() + "\"");
			}
			writer.Close();
		}

		//
		// 要素を追加する
		//
		public void Add(string file, string newfile, string desc, RotateFlipType rotate, int image_num)
		{
			// The caller supplies all five values; the order of the five Add calls does not matter
			// because none reads another list.
			FileName   .Add(file);
			NewFileName.Add(newfile);
			Description.Add(desc);
			RotateState.Add(rotate);
			ImageNumber.Add(image_num);
		}

		//
		// 要素を追加する（新規ファイル名はデフォルト）
		//
		public void Add(string file)
		{
			// FileName.Add must run before GetFileName(index), because GetFileName reads
			// FileName[index], which is the entry just added. The default new name is therefore
			// the source name without its folder.
			int index = Count;
			FileName.Add(file);
			NewFileName.Add(GetFileName(index));
			Description.Add("");
			RotateState.Add(RotateFlipType.RotateNoneFlipNone);
			ImageNumber.Add(0);
		}

		//
		// 要素を挿入する
		//
		public void Insert(int index, string file, string newfile, string desc, RotateFlipType rotate, int image_num)
		{
			// Each list gets the value at the same position, so the lists stay aligned; as with
			// ArrayList.Insert, index may equal Count to append.
			FileName.Insert(index, file);
			NewFileName.Insert(index, newfile);
			Description.Insert(index, desc);
			RotateState.Insert(index, rotate);
			ImageNumber.Insert(index, image_num);
		}

		//
		// 要素を挿入する（新規ファイル名はデフォルト）
		//
		public void Insert(int index, string file)
		{
			// The default new name is read only after FileName.Insert has put the source path at
			// index.
			FileName.Insert(index, file);
			NewFileName.Insert(index, GetFileName(index));
			Description.Insert(index, "");
			RotateState.Insert(index, RotateFlipType.RotateNoneFlipNone);
			ImageNumber.Insert(index, 0);
		}

		//
		// 全要素を削除する
		//
		public void Clear()
		{
			// The sort direction flags are left as they are; only InitSortFlag resets them.
			FileName	.Clear();
			NewFileName	.Clear();
			Description	.Clear();
			RotateState	.Clear();
			ImageNumber .Clear();
		}

		//
		// 要素を削除する
		//
		public void Remove(int index)
		{
			// An index out of range throws from the first RemoveAt, before any list has changed,
			// so the lists stay aligned.
			FileName	.RemoveAt(index);
			NewFileName	.RemoveAt(index);
			Description	.RemoveAt(index);
			RotateState	.RemoveAt(index);
			ImageNumber .RemoveAt(index);
		}

		//
		// 元ファイル名を変更する
		//
		public void SetFileName(int index, string file)
		{
			// Only the source path changes; the new file name keeps its old value.
			FileName[index] = file;
		}

		//
		// 新ファイル名を変更する
		//
		public void SetNewFileName(int index, string newfile)
		{
			NewFileName[index] = newfile;
		}

		//
		// 説明を変更する
		//
		public void SetDescription(int index, string desc)
		{
			Description[index] =  desc;
		}

		public void SetDescriptionLines(int index, string[] desc)
		{
			// Joins the lines with <br> between them and none at the end, so ["a","b","c"] becomes
			// a<br>b<br>c. After the loop i is desc.Length - 1, the index of the last line.
			string		res = "";
			int			i;

			for (i = 0; i < desc.Length - 1; i++) {
				res += desc[i];
				res += "<br>";
			}
			// With an empty array the loop body never runs and the description becomes empty;
			// reading desc[i] would otherwise go out of range.
			if (desc.Length != 0) {
				res += desc[i];
			}
			Description[index] = res;
		}

		//
		// 説明文に、作成時刻を挿入する。先頭または末尾
		//
		public void SetDescriptionCreateTime(int index)
		{
			// The one-argument form puts the time at the head of the description.
			SetDescriptionCreateTime(index, true);
		}

		public void SetDescriptionCreateTime(int index, bool head)
		{
			// Reads the file's creation time, turns it into a short string and joins it to the
			// description with <br>.
			string			desc = (string)Description[index];
			string			date;

			// ファイル情報を読み込む
			FileInfo finfo = new FileInfo(GetFilePath(index));

			// 作成日時
			date = finfo.CreationTime.ToString();
			// Keeps 8 characters from position 2 of the creation time formatted by the current
			// culture. For a year-first layout such as yyyy/MM/dd HH:mm:ss this keeps yy/MM/dd, so
			// the text depends on the culture.
			date = date.Substring(2, 8);
			// The separator is added only when the description is non-empty, so adding to an empty
			// description gives just the date; head puts the date first and otherwise the date
			// goes last.
			if (head) {
				if (desc != "") {
					date += "<br>";
				}
				date += desc;
				Description[index] = date;
			} else {
				if (desc != "") {
					desc += "<br>";
				}
				desc += date;
				Description[index] = desc;
			}
		}

		//
		// 説明文に、更新時刻を挿入する。先頭または末尾
		//
		public void SetDescriptionWriteTime(int index)
		{
			SetDescriptionWriteTime(index, true);
		}

		public void SetDescriptionWriteTime(int index, bool head)
		{
			// Works as SetDescriptionCreateTime does, but with the file's last write time.
			string			desc = (string)Description[index];
			string			date;

			// ファイル情報を読み込む
			FileInfo finfo = new FileInfo(GetFilePath(index));

			// 更新日時
			date = finfo.LastWriteTime.ToString();
			// Keeps the same 8 characters as in the creation time case, so DelDescriptionWriteTime
			// can find the text again by building it the same way.
			date = date.Substring(2, 8);
			if (head) {
				if (desc != "") {
					date += "<br>";
				}
				date += desc;
				Description[index] = date;
			} else {
				if (desc != "") {
					desc += "<br>";
				}
				desc += date;
				Description[index] = desc;
			}
		}

		//
		// 説明文に、撮影時刻を挿入する。先頭または末尾
		//
		public void SetDescriptionOriginalTime(int index)
		{
			SetDescriptionOriginalTime(index, true);
		}

		public void SetDescriptionOriginalTime(int index, bool head)
		{
			// Joins the shooting time from the EXIF data to the description, or the creation time
			// when GetExifDateTimeOriginal finds none.
			string			desc = (string)Description[index];
			string			date;

			// The invariant culture and explicit format make this text independent of the
			// machine's culture, unlike the creation and write time forms.
			date = GetExifDateTimeOriginal(GetFilePath(index)).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
			// Dropping the first two characters removes the century digits, leaving yy/MM/dd
			// HH:mm:ss, 17 characters that include the time.
			date = date.Substring(2);
			if (head) {
				if (desc != "") {
					date += "<br>";
				}
				date += desc;
				Description[index] = date;
			} else {
				if (desc != "") {
					desc += "<br>";
				}
				desc += date;
				Description[index] = desc;
			}
		}

		//
		// 説明文に、ファイルのタイトルを挿入する。先頭または末尾
		//
		public void SetDescriptionTitle(int index)
		{
			SetDescriptionTitle(index, true);
		}

		public void SetDescriptionTitle(int index, bool head)
		{
			string			desc = (string)Description[index];
			string			name;
			// The title is the new file name up to its last dot.
			string			title = GetNewFileName(index);
			int			i     = title.LastIndexOf(".");

			// The new file name must contain a dot; with none, LastIndexOf gives -1 and Remove
			// throws ArgumentOutOfRangeException.
			name = title.Remove(i, title.Length - i);

			if (head) {
				if (desc != "") {
					name += "<br>";
				}
				name += desc;
				Description[index] = name;
			} else {
				if (desc != "") {
					desc += "<br>";
				}
				desc += name;
				Description[index] = desc;
			}
		}

		//
		// 説明から作成時刻を削除する
		//
		public void DelDescriptionCreateTime(int index)
		{
			// Builds the creation time text exactly as SetDescriptionCreateTime does and removes
			// its first occurrence. This works only while the file's creation time and the culture
			// are unchanged.
			string			desc = GetDescription(index);
			string			date;
			int			n;

			// ファイル情報を読み込む
			FileInfo finfo = new FileInfo(GetFilePath(index));

			// 作成日時
			date = finfo.CreationTime.ToString();
			date = date.Substring(2, 8);
			// Trying the text plus its trailing <br> first takes a time placed at the head
			// together with its separator, so the next line moves up.
			n = desc.IndexOf(date + "<br>");
			if (n != -1) {
				Description[index] = desc.Remove(n, date.Length + 4);
			} else {
				// Without a following <br>, as when the time is the whole description, only the
				// time text itself is removed; with no match the description is left as it was.
				n = desc.IndexOf(date);
				if (n != -1) {
					Description[index] = desc.Remove(n, date.Length);
				}
			}
		}

		//
		// 説明から更新時刻を削除する
		//
		public void DelDescriptionWriteTime(int index)
		{
			// Removes the write time the same way DelDescriptionCreateTime removes the creation
			// time, using the 8-character text that SetDescriptionWriteTime builds.
			string			desc = GetDescription(index);
			string			date;
			int			n;

			// ファイル情報を読み込む
			FileInfo finfo = new FileInfo(GetFilePath(index));

			// 更新日時
			date = finfo.LastWriteTime.ToString();
			date = date.Substring(2, 8);
			n = desc.IndexOf(date + "<br>");
			if (n != -1) {
				Description[index] = desc.Remove(n, date.Length + 4);
			} else {
				n = desc.IndexOf(date);
				if (n != -1) {
					Description[index] = desc.Remove(n, date.Length);
				}
			}
		}

		//
		// 説明のタイトルを削除する
		//
		public void DelDescriptionTitle(int index)
		{
			// Removes the first occurrence of the new file name without its extension, again
			// preferring the form followed by <br>; the new name must contain a dot, as in
			// SetDescriptionTitle.
			string			desc = GetDescription(index);
			string			name;
			string			title = GetNewFileName(index);
			int			i     = title.LastIndexOf(".");
			int			n;

			name = title.Remove(i, title.Length - i);
			n = desc.IndexOf(name + "<br>");
			if (n != -1) {
				Description[index] = desc.Remove(n, name.Length + 4);
			} else {
				n = desc.IndexOf(name);
				if (n != -1) {
					Description[index] = desc.Remove(n, name.Length);
				}
			}
		}

		//
		// 画像の回転状態を変更する
		//
		public void SetRotateType(int index, RotateFlipType rotate)
		{
			// Takes any RotateFlipType, flip states included; SetRotateLeft and SetRotateRight
			// change only the four plain rotations.
			RotateState[index] = rotate;
		}

		//
		// 画像の回転状態を左回転に変更する
		//
		public void SetRotateLeft(int index)
		{
			// Steps a quarter turn counterclockwise: none to 270, 270 to 180, 180 to 90, 90 to
			// none. A state with a flip matches no case and is left unchanged.
			switch ((RotateFlipType)RotateState[index]) {
			case RotateFlipType.RotateNoneFlipNone:
				RotateState[index] = RotateFlipType.Rotate270FlipNone;
				break;
			case RotateFlipType.Rotate90FlipNone:
				RotateState[index] = RotateFlipType.RotateNoneFlipNone;
				break;
			case RotateFlipType.Rotate180FlipNone:
				RotateState[index] = RotateFlipType.Rotate90FlipNone;
				break;
			case RotateFlipType.Rotate270FlipNone:
				RotateState[index] = RotateFlipType.Rotate180FlipNone;
				break;
			}
		}

		//
		// 画像の回転状態を右回転に変更する
		//
		public void SetRotateRight(int index)
		{
			// Steps a quarter turn clockwise: none to 90, 90 to 180, 180 to 270, 270 to none. Flip
			// states are left unchanged here as well.
			switch ((RotateFlipType)RotateState[index]) {
			case RotateFlipType.RotateNoneFlipNone:
				RotateState[index] = RotateFlipType.Rotate90FlipNone;
				break;
			case RotateFlipType.Rotate90FlipNone:
				RotateState[index] = RotateFlipType.Rotate180FlipNone;
				break;
			case RotateFlipType.Rotate180FlipNone:
				RotateState[index] = RotateFlipType.Rotate270FlipNone;
				break;
			case RotateFlipType.Rotate270FlipNone:
				RotateState[index] = RotateFlipType.RotateNoneFlipNone;
				break;
			}
		}

		//
		// 画像ナンバーを変更する
		//
		public void SetImageNumber(int index, int image_num)
		{
			// The image number is kept only in memory; WriteConfig does not save it.
			ImageNumber[index] =  image_num;
		}

		//
		// 要素を交換する
		//
		public void Swap(int index1, int index2)
		{
			// An index out of range on either side makes the call do nothing rather than throw;
			// equal indices leave the lists as they were.
			if (index1 >= 0 
				&& index1 < Count
				&& index2 >= 0 
				&& index2 < Count)
			{
				// One temporary swaps the boxed entries of all five lists, so the picture's data
				// moves as a unit, which the sorts depend on.
				object data;
				data = FileName[index1];
				FileName[index1] = FileName[index2];
				FileName[index2] = data;

				data = NewFileName[index1];
				NewFileName[index1] = NewFileName[index2];
				NewFileName[index2] = data;

				data = Description[index1];
				Description[index1] = Description[index2];
				Description[index2] = data;

				data = RotateState[index1];
				RotateState[index1] = RotateState[index2];
				RotateState[index2] = data;

				data = ImageNumber[index1];
				ImageNumber[index1] = ImageNumber[index2];
				ImageNumber[index2] = data;
			}
		}


		//
		// 指定の要素数のファイル名を返す
		//
		public string GetFileName(int index)
		{
		    // Strips the folder part of the stored source path using the platform separator; for
		    // a/b.jpg with / as separator it returns b.jpg.
		    string		file = (string)FileName[index];
			// With no folder separator, n is -1 and the whole string is returned.
			int			n = file.LastIndexOf(Path.DirectorySeparatorChar);

			return file.Substring(n + 1);
		}

		//
		// 指定の要素数の新ファイル名を返す
		//
		public string GetNewFileName(int index)
		{
			return (string)NewFileName[index];
		}


		//
		// 指定の要素数のファイルパスを返す
		//
		public string GetFilePath(int index)
		{
			// Returns the stored source path as given, which SavePicture, the sorts and the
			// description time methods open.
			return (string)FileName[index];
		}


		//
		// 指定の要素数の説明を返す
		//
		public string GetDescription(int index)
		{
			return (string)Description[index];
		}

		public string[] GetDescriptionLines(int index)
		{
			string			desc;
			string[]			lines;
		
			// Splits the description on <br>. For a<br>b the first match is at 1, giving a, and
			// the search from 5 fails, so the rest gives b. An empty description yields one empty
			// line, and a trailing <br> yields a final empty line.
			desc = (string)Description[index];
			// Each "<br>" takes four characters, so there are at most Length / 4 + 1 lines.
			lines = new String[desc.Length / 4 + 1];

			int			n;
			int			i = 0;
			int			j = 0;
			// i is the start of the current line and j the number of lines found so far; each
			// match advances i past the four characters of <br>.
			while ((n = desc.IndexOf("<br>", i)) != -1) {
				lines[j] = desc.Substring(i, n - i);
				i = n + 4;
				j++;
			}
			lines[j] = desc.Substring(i);

			int			num = j + 1;
			// The lines are copied into an array of exactly j + 1 entries, so callers see no
			// unused slots from the larger scratch array.
			string[]			res = new String[num];

			for (i = 0; i < num; i++) {
				res[i] = lines[i];
			}

			return res;
		}


		//
		// 指定の要素数の新ファイルパスを返す
		//
		public string GetNewFilePath(int index, string folder)
		{
			// An empty folder stays empty in AddBackslash, so passing "" gives the bare new name,
			// which the page writers use for relative links.
			AddBackslash(ref folder);

			return folder + NewFileName[index];
		}

		//
		// 指定の要素数のサムネールの新ファイル名を返す
		//
		public string GetThumbFileName(int index, string add_name)
		{
			// Thumbnail names come from the new file name through GetAddFileName, so any folder
			// part in the new name is kept.
			return GetAddFileName((string)NewFileName[index], add_name);
		}

		//
		// filenameの拡張子の部分以外に文字列を挿入して返す
		//
		private string GetAddFileName(string filename, string add_name)
		{
			int		i;
			int		j;
			int		n;
		    string	pre = "";
			string	ext;

			// The name must contain a dot; with none, Substring(-1) throws. The extension keeps
			// its dot.
			i = filename.LastIndexOf(".");					// 拡張子
			ext = filename.Substring(i);
			j = add_name.IndexOf("*");
			if (j == -1) {
				// Without a *, add_name goes just before the extension: a.jpg with _s gives
				// a_s.jpg.
				return filename.Insert(i, add_name);
			}

			// With a *, add_name is a pattern in which the * marks where the base name goes; j
			// stays the position of the removed *.
			add_name = add_name.Remove(j, 1);					// *を除く
			filename = filename.Remove(i, filename.Length - i);	// 拡張子をとる

			// The folder part is set aside so the pattern applies only to the bare name and the
			// folder is put back in front afterwards.
			n = filename.LastIndexOf(Path.DirectorySeparatorChar);
			if (n != -1) {
				pre = filename.Remove(n + 1, filename.Length - n - 1); // ファイル名の前につくパスを取り出す
				filename = filename.Substring(n + 1);					// パスを除く
			}
			// For dir/a.jpg and s_*: pre is dir/, the base is a and the pattern text is s_, so
			// inserting at 2 gives s_a, and the result below is dir/s_a.jpg.
			filename = add_name.Insert(j, filename);	// 残りに付属文字を挿入

			// パスと拡張子を戻す
			if (n == -1) {
				filename += ext;
			} else {
				filename = pre + filename + ext;
			}
			// Any * left anywhere in the result, from add_name or elsewhere, is removed, so only
			// the first * of the pattern takes the name.
			while ((j = filename.IndexOf("*")) != -1) {		// 残りの*を除く
				filename = filename.Remove(j, 1);
			}
			return filename;
		}


		//
		// 指定の要素数の中間版ファイル名を返す
		//
		public string GetMiddleFileName(int index, string add_name)
		{
			// Uses the same rule as GetThumbFileName; only the add_name the caller passes keeps
			// middle and thumbnail names apart.
			return GetAddFileName((string)NewFileName[index], add_name);
		}


		//
		// 指定の要素数のサムネールの新ファイルパスを返す
		//
		public string GetNewThumbFilePath(int index, string folder, string add_name)
		{
			// Adds a trailing separator to a non-empty folder so the thumbnail name is joined as a
			// child of it.
			AddBackslash(ref folder);

			return folder + GetThumbFileName(index, add_name);
		}


		//
		// 指定の要素数のHTMLのファイルパスを返す
		//
		public string GetPictureHtmlFile(int index, string folder, string add_name, string extension)
		{
			AddBackslash(ref folder);

			// Takes the picture's output path, applies add_name, then swaps the extension for the
			// given one, which includes its dot. For a.jpg, _m and .html in folder out/ this gives
			// out/a_m.html.
			string		filename = GetNewFilePath(index, folder);
			filename = GetAddFileName(filename, add_name);

			int		i = filename.LastIndexOf(".");						// 拡張子
			filename = filename.Remove(i, filename.Length - i);	// 拡張子をとる
			filename += extension;

			return filename;
		}

		//
		// 指定の要素数の画像回転状態を返す
		//
		public RotateFlipType GetRotateType(int index)
		{
			return (RotateFlipType)RotateState[index];
		}

		//
		// 画像ナンバーを返す
		//
		public int GetImageNumber(int index)
		{
			return (int)ImageNumber[index];
		}

		//
		// 要素数を返す
		//
		public int Count
		{
			get {
				// FileName stands for all five lists, since every add, insert, remove and clear
				// keeps their lengths equal.
				return FileName.Count;
			}
		}


		//
		// 画像を新ファイルに保存する
		//
		public void SavePicture(string folder)
		{
			// CreateFolder also adds the trailing separator to folder, so each GetNewFilePath
			// joins the name as a child of it.
			CreateFolder(ref folder);

			int		i;
			for (i = 0; i < Count; i++) {
				SavePicture(i, GetNewFilePath(i, folder));
			}
		}

		//
		// 画像を保存する
		//
		private void SavePicture(int index, string filename)
		{
			// When the target path is the same string as the source path nothing is written, so a
			// picture never overwrites its own source.
			if (filename != GetFilePath(index)) {
				if (GetRotateType(index) == RotateFlipType.RotateNoneFlipNone) {					// 回転無し
					FileInfo finfo = new FileInfo(GetFilePath(index));
					// An unrotated picture is copied byte for byte, so its format and embedded
					// data stay as they were; an existing target is overwritten.
					finfo.CopyTo(filename, true);
				} else {													// 回転あり
					// A rotated picture is decoded, turned and saved again in the format it was
					// read in.
					Bitmap		bmp = new Bitmap(GetFilePath(index));
					ImageFormat	format = bmp.RawFormat;
					bmp.RotateFlip(GetRotateType(index));
					bmp.Save(filename, format);
					bmp.Dispose();
				}
			}
		}


		//
		// サムネール画像を保存する
		//
		public void SaveThumbPicture(string folder, string add_name, int width, int height, bool ratio)
		{
			int			i;
			int			j;
			float		ratioW;
			float		ratioH;
			PointF[]	pixPoint = new PointF[3];

			// Creates the thumbnail folder and adds the trailing separator before any thumbnail
			// path is built.
			CreateFolder(ref folder);

			for (i = 0; i < Count; i++) {
				// Each source is decoded once here and disposed at the end of its pass, on either
				// branch.
				Bitmap		bmpOrg = new Bitmap(GetFilePath(i));			// 元ファイルを読み込む

				ImageFormat	format = bmpOrg.RawFormat;		// 画像の形式を保存しておく

				// 小さい画像に変換
				if (ratio) {
					// アスペクト比を維持する(縦横比変更無し)
					if (bmpOrg.Width >= bmpOrg.Height) {
						// With ratio set, the longer side is scaled to width and height is
						// ignored: 4000x3000 with width 160 gives 0.04 for both axes, so the
						// thumbnail is 160x120.
						ratioW = (float)width / bmpOrg.Width;
						ratioH = ratioW;
					} else {
						// For a portrait picture the height is the longer side: 3000x4000 with
						// width 160 gives 0.04, so the result is 120x160.
						ratioW = (float)width / bmpOrg.Height;
						ratioH = ratioW;
					}
				} else {
					// アスペクト比を破壊する
					ratioW = (float)width / bmpOrg.Width;			// サイズを変更する比率
					ratioH = (float)height / bmpOrg.Height;		// サイズを変更する比率
				}

				// Shrinking happens only when both scales are below 1. Otherwise, as with a 100x80
				// picture and width 160, the full-size picture is written under the thumbnail
				// name, rotated if needed.
				if (ratioW < 1f && ratioH < 1f) {
					// The sizes are truncated to whole pixels, the same values used for the
					// drawing corners below.
					Bitmap		bmpThumb = new Bitmap((int)(bmpOrg.Width * ratioW), (int)(bmpOrg.Height * ratioH));	// サムネールの作成
					Graphics	grp      = Graphics.FromImage(bmpThumb);								// 読み込んだ画像用のグラフィックの作成

					grp.ResetTransform();
					// DrawImage takes the destination's upper-left, upper-right and lower-left
					// corners, so these three points stretch the whole source over the thumbnail
					// rectangle.
					pixPoint[0].X = 0;
					pixPoint[0].Y = 0;
					pixPoint[1].X = (int)(bmpOrg.Width * ratioW);
					pixPoint[1].Y = 0;
					pixPoint[2].X = 0;
					pixPoint[2].Y = (int)(bmpOrg.Height * ratioH);
					grp.DrawImage(bmpOrg, pixPoint);								// Graphicsオブジェクトを使って縮小したサムネールをもう一つの方へ描画
					grp.Dispose();

					// Rotation comes after drawing, so width and height above are those of the
					// unrotated picture.
					bmpThumb.RotateFlip(GetRotateType(i));								// 回転処理

					// EXIF情報を保存する（libgdiplus は新規の Bitmap への複写を受け付けないので、そのときは付けずに保存する）
					try {
						// The EXIF items are copied one by one; a NotSupportedException stops the
						// copy and the thumbnail is saved with whatever items were set up to then.
						for (j = 0; j < bmpOrg.PropertyItems.Length; j++) {
							bmpThumb.SetPropertyItem(bmpOrg.PropertyItems[j]);
						}
					} catch (NotSupportedException) {
					}

					// The thumbnail keeps the source's format and goes to the path the index page
					// uses for its img src.
					bmpThumb.Save(GetNewThumbFilePath(i, folder, add_name), format);
					bmpThumb.Dispose();
				} else {
					// 小さい画像に変換しない場合
					SavePicture(i, GetNewThumbFilePath(i, folder, add_name));
				}
				bmpOrg.Dispose();
			}
		}


		//
		// 新規ファイルのディレクトリを作成する
		//
		private void CreateFolder(ref string folder)
		{
			// CreateDirectory does nothing when the folder already exists; the ref parameter lets
			// the caller see the separator AddBackslash adds.
			Directory.CreateDirectory(folder);
			AddBackslash(ref folder);
		}


		//
		// 末尾が\でない時は、末尾に\を付加する
		//
		private void AddBackslash(ref string folder)
		{
			int			n = folder.Length;
			// An empty string stays empty, so "" works as the current folder; any other folder
			// gets the platform separator once, not twice.
			if (n > 0 && folder[n - 1] != Path.DirectorySeparatorChar) {
				folder += Path.DirectorySeparatorChar;
			}
		}


		//
		// 個々のページのHTMLファイルを書き込む
		//
		public void WritePictureHtml(string top_file, string folder_full, string add_middle_name, string title, CConfigColor config_color, int font_size,
									 CConfigEachSource config_source, bool picture_link, bool tag_capital, bool create_view, bool file_view, bool middle_size)
		{
			// Full-size pages: file names carry no middle suffix and the page shows the new
			// picture itself.
			WritePictureHtml(top_file, folder_full, add_middle_name, title, config_color, font_size, config_source, picture_link, tag_capital,
				create_view, file_view, middle_size, false, false);
		}


		public void WriteMiddlePictureHtml(string top_file, string folder_full, string add_middle_name, string title, CConfigColor config_color, int font_size,
									 CConfigEachSource config_source, bool picture_link, bool tag_capital, bool create_view, bool file_view, bool picture_frame)
		{
			// Middle pages: file names get add_middle_name, and each page shows the middle-size
			// picture linked to its full-size page.
			WritePictureHtml(top_file, folder_full, add_middle_name, title, config_color, font_size, config_source, picture_link, tag_capital,
				create_view, file_view, true, true, picture_frame);
		}


		/// <summary>
		/// Writes one page per picture. top_file needs a dot and a separator-separated path, and
		/// existing pages are overwritten.
		/// </summary>
		private void WritePictureHtml(string top_file, string folder_full, string add_middle_name, string title, CConfigColor config_color, int font_size,
									 CConfigEachSource config_source, bool picture_link, bool tag_capital, bool create_view, bool file_view,
									 bool middle_size, bool middle_sw, bool picture_frame)
		{
			int			i;
			// The page extension, dot included, comes from the top file, so picture pages share
			// the index page's extension.
			int			n = top_file.LastIndexOf(".");											// 拡張子
			string		extension = top_file.Substring(n);
			n = top_file.LastIndexOf(Path.DirectorySeparatorChar);
			string		file;
			// Only the top file's bare name is kept; the links below prefix it with ../, so they
			// resolve only when the pages sit in a folder directly below the top file.
			string		top_file2 = top_file.Substring(n + 1);						// パスを除く

			for (i = 0; i < Count; i++) {
				if (middle_sw) {
					// Middle pages are named with add_middle_name and full pages without it, the
					// same names the links below point to.
					file = GetPictureHtmlFile(i, folder_full, add_middle_name, extension);
				} else {
					file = GetPictureHtmlFile(i, folder_full, "", extension);
				}
				// Each page is created or overwritten.
				StreamWriter		writer = new StreamWriter(file, false, Encoding.Default);

				// HTMLのヘッダを書き込む
				if (tag_capital) {
					writer .WriteLine("<HTML>");
					writer .WriteLine("<HEAD>");
					// config_source writes its own lines into the head and at the top and bottom
					// of the body at fixed points in every page.
					config_source.WriteHead(writer);
					writer .WriteLine("<META HTTP-EQUIV=\"content-type\" CONTENT=\"text/html; CHARSET=Shift_JIS\">");
					writer .WriteLine("<TITLE>" + title + "</TITLE>");
					writer .WriteLine("</HEAD>");
				} else {
					writer .WriteLine("<html>");
					writer .WriteLine("<head>");
					config_source.WriteHead(writer);
					writer .WriteLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=Shift_JIS\">");
					writer .WriteLine("<title>" + title + "</title>");
					writer .WriteLine("</head>");
				}

				// Default colors write a plain body tag; otherwise the five colors go in as hex
				// values after #.
				if (config_color.Default) {
					if (tag_capital) {
						writer.WriteLine("<BODY>");
					} else {
						writer.WriteLine("<body>");
					}
				} else {
					if (tag_capital) {
						writer.WriteLine("<BODY BGCOLOR=\"#" + config_color.BackRGB + "\"" +
							" TEXT=\"#" + config_color.TextRGB + "\"" +
							" LINK=\"#" + config_color.LinkRGB + "\"" +
							" VLINK=\"#" + config_color.VlinkRGB + "\"" +
							" ALINK=\"#" + config_color.AlinkRGB + "\">");
					} else {
						writer.WriteLine("<body bgcolor=\"#" + config_color.BackRGB + "\"" +
							" text=\"#" + config_color.TextRGB + "\"" +
							" link=\"#" + config_color.LinkRGB + "\"" +
							" vlink=\"#" + config_color.VlinkRGB + "\"" +
							" alink=\"#" + config_color.AlinkRGB + "\">");
					}
				}

				config_source.WriteBodyTop(writer);

				writer .WriteLine("");
				if (tag_capital) {
					writer .WriteLine("<CENTER>");
				} else {
					writer .WriteLine("<center>");
				}
				writer .WriteLine("");			// デバッグ用空白行

				// 写真本体を書き込む
				if (tag_capital) {
					// With tag_capital every tag is written in capitals and otherwise in lower
					// case; the markup is the same apart from the case.
					if (middle_sw) {
						if (picture_frame) {
							// The link target and image name are built with folder "", so they are
							// relative to the page, and backslashes become / for the URL.
							writer .WriteLine("<A HREF=\"" + GetPictureHtmlFile(i, "", "", extension).Replace('\\', '/') + "\"" +
											  "><IMG SRC=\"" + GetMiddleFileName(i, add_middle_name).Replace('\\', '/') + 
											  "\" HSPACE=\"20\" VSPACE=\"20\" BORDER=\"1\"></A><BR>");
						} else {
							writer .WriteLine("<A HREF=\"" + GetPictureHtmlFile(i, "", "", extension).Replace('\\', '/') + "\"" +
											  "><IMG SRC=\"" + GetMiddleFileName(i, add_middle_name).Replace('\\', '/') + 
											  "\" HSPACE=\"20\" VSPACE=\"20\" BORDER=\"0\"></A><BR>");
						}
					} else {
						// A full page shows the new picture under its bare new name, so the page
						// and the picture sit in the same folder.
						writer .WriteLine("<IMG SRC=\"" + GetNewFileName(i).Replace('\\', '/') + "\" HSPACE=\"20\" VSPACE=\"20\"><BR>");
					}
				} else {
					if (middle_sw) {
						if (picture_frame) {
							writer .WriteLine("<a href=\"" + GetPictureHtmlFile(i, "", "", extension).Replace('\\', '/') + "\"" +
											  "><img src=\"" + GetMiddleFileName(i, add_middle_name).Replace('\\', '/') + 
											  "\" hspace=\"20\" vspace=\"20\" border=\"1\"></a><br>");
						} else {
							writer .WriteLine("<a href=\"" + GetPictureHtmlFile(i, "", "", extension).Replace('\\', '/') + "\"" +
											  "><img src=\"" + GetMiddleFileName(i, add_middle_name).Replace('\\', '/') + 
											  "\" hspace=\"20\" vspace=\"20\" border=\"0\"></a><br>");
						}
					} else {
						writer .WriteLine("<img src=\"" + GetNewFileName(i).Replace('\\', '/') + "\" hspace=\"20\" vspace=\"20\"><br>");
					}
				}

				// 説明の書き込み
				if (font_size < 0) {
					// A negative font_size is written as is, such as -1, a positive one gets a
					// leading +, and 0 writes no font tag. The capital form also turns the
					// description's <br> into <BR>.
					if (tag_capital) {
						writer .WriteLine("<FONT SIZE=\"" + font_size.ToString() + "\">" + GetDescription(i).Replace("<br>", "<BR>") + "<BR><BR></FONT>");
					} else {
						writer .WriteLine("<font size=\"" + font_size.ToString() + "\">" + GetDescription(i) + "<br><br></font>");
					}
				} else if (font_size > 0) {
					if (tag_capital) {
						writer .WriteLine("<FONT SIZE=\"+" + font_size.ToString() + "\">" + GetDescription(i).Replace("<br>", "<BR>") + "<BR><BR></FONT>");
					} else {
						writer .WriteLine("<font size=\"+" + font_size.ToString() + "\">" + GetDescription(i) + "<br><br></font>");
					}
				} else {
					if (tag_capital) {
						writer .WriteLine(GetDescription(i).Replace("<br>", "<BR>") + "<BR><BR>");
					} else {
						writer .WriteLine(GetDescription(i) + "<br><br>");
					}
				}

				// 一覧・前後の写真へのリンクを書き込む
				if (picture_link) {
					// The previous and next links wrap around the list. With one picture both
					// point to page 0, which is this same page.
					if (i == 0 && i == Count - 1) {
						if (tag_capital) {
							writer .WriteLine("");			// デバッグ用空白行
							if (middle_size) {
								if (middle_sw) {
									// A middle page links its full page as enlarge, and its
									// previous and next links use add_middle_name, so browsing
									// stays among middle pages.
									writer .WriteLine("<FONT SIZE=\"-1\">" +
													  "[ <A HREF=\"../" + top_file2 + "\">一覧</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(i, "", "", extension).Replace('\\', '/') + "\">拡大</A>" +
													  " : <A HREF=\"" + GetPictureHtmlFile(0, "", add_middle_name, extension) + "\">前の写真</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(0, "", add_middle_name, extension) + "\">次の写真</A>" +
													  " ]</FONT><BR>");
								} else {
									// A full page links its middle page as reduce when middle
									// pages exist, and browsing stays among full pages.
									writer .WriteLine("<FONT SIZE=\"-1\">" +
													  "[ <A HREF=\"../" + top_file2 + "\">一覧</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(i, "", add_middle_name, extension).Replace('\\', '/') + "\">縮小</A>" +
													  " : <A HREF=\"" + GetPictureHtmlFile(0, "", "", extension) + "\">前の写真</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(0, "", "", extension) + "\">次の写真</A>" +
													  " ]</FONT><BR>");
								}
							} else {
								// Without middle pages only the index, previous and next links are
								// written.
								writer .WriteLine("<FONT SIZE=\"-1\">" +
												  "[ <A HREF=\"../" + top_file2 + "\">一覧</A>" +
												  " : <A HREF=\"" + GetPictureHtmlFile(0, "", "", extension) + "\">前の写真</A>" +
												  " | <A HREF=\"" + GetPictureHtmlFile(0, "", "", extension) + "\">次の写真</A>" +
												  " ]</FONT><BR>");
							}
						} else {
							writer .WriteLine("");			// デバッグ用空白行
							if (middle_size) {
								if (middle_sw) {
									writer .WriteLine("<font size=\"-1\">" +
													  "[ <a href=\"../" + top_file2 + "\">一覧</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(i, "", "", extension).Replace('\\', '/') + "\">拡大</a>" +
													  " : <a href=\"" + GetPictureHtmlFile(0, "", add_middle_name, extension) + "\">前の写真</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(0, "", add_middle_name, extension) + "\">次の写真</a>" +
													  " ]</font><br>");
								} else {
									writer .WriteLine("<font size=\"-1\">" +
													  "[ <a href=\"../" + top_file2 + "\">一覧</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(i, "", add_middle_name, extension).Replace('\\', '/') + "\">縮小</a>" +
													  " : <a href=\"" + GetPictureHtmlFile(0, "", "", extension) + "\">前の写真</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(0, "", "", extension) + "\">次の写真</a>" +
													  " ]</font><br>");
								}
							} else {
								writer .WriteLine("<font size=\"-1\">" +
												  "[ <a href=\"../" + top_file2 + "\">一覧</a>" +
												  " : <a href=\"" + GetPictureHtmlFile(0, "", "", extension) + "\">前の写真</a>" +
												  " | <a href=\"" + GetPictureHtmlFile(0, "", "", extension) + "\">次の写真</a>" +
												  " ]</font><br>");
							}
						}
					} else if(i == 0) {
						// On the first page, previous wraps to the last picture and next is
						// picture 1.
						if (tag_capital) {
							writer .WriteLine("");			// デバッグ用空白行
							if (middle_size) {
								if (middle_sw) {
									writer .WriteLine("<FONT SIZE=\"-1\">" +
													  "[ <A HREF=\"../" + top_file2 + "\">一覧</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(i, "", "", extension).Replace('\\', '/') + "\">拡大</A>" +
													  " : <A HREF=\"" + GetPictureHtmlFile(Count - 1, "", add_middle_name, extension) + "\">前の写真</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(i + 1, "", add_middle_name, extension) + "\">次の写真</A>" +
													  " ]</FONT><BR>");
								} else {
									writer .WriteLine("<FONT SIZE=\"-1\">" +
													  "[ <A HREF=\"../" + top_file2 + "\">一覧</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(i, "", add_middle_name, extension).Replace('\\', '/') + "\">縮小</A>" +
													  " : <A HREF=\"" + GetPictureHtmlFile(Count - 1, "", "", extension) + "\">前の写真</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(i + 1, "", "", extension) + "\">次の写真</A>" +
													  " ]</FONT><BR>");
								}
							} else {
								writer .WriteLine("<FONT SIZE=\"-1\">" +
												  "[ <A HREF=\"../" + top_file2 + "\">一覧</A>" +
												  " : <A HREF=\"" + GetPictureHtmlFile(Count - 1, "", "", extension) + "\">前の写真</A>" +
												  " | <A HREF=\"" + GetPictureHtmlFile(i + 1, "", "", extension) + "\">次の写真</A>" +
												  " ]</FONT><BR>");
							}
						} else {
							writer .WriteLine("");			// デバッグ用空白行
							if (middle_size) {
								if (middle_sw) {
									writer .WriteLine("<font size=\"-1\">" +
													  "[ <a href=\"../" + top_file2 + "\">一覧</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(i, "", "", extension).Replace('\\', '/') + "\">拡大</a>" +
													  " : <a href=\"" + GetPictureHtmlFile(Count - 1, "", add_middle_name, extension) + "\">前の写真</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(i + 1, "", add_middle_name, extension) + "\">次の写真</a>" +
													  " ]</font><br>");
								} else {
									writer .WriteLine("<font size=\"-1\">" +
													  "[ <a href=\"../" + top_file2 + "\">一覧</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(i, "", add_middle_name, extension).Replace('\\', '/') + "\">縮小</a>" +
													  " : <a href=\"" + GetPictureHtmlFile(Count - 1, "", "", extension) + "\">前の写真</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(i + 1, "", "", extension) + "\">次の写真</a>" +
													  " ]</font><br>");
								}
							} else {
								writer .WriteLine("<font size=\"-1\">" +
												  "[ <a href=\"../" + top_file2 + "\">一覧</a>" +
												  " : <a href=\"" + GetPictureHtmlFile(Count - 1, "", "", extension) + "\">前の写真</a>" +
												  " | <a href=\"" + GetPictureHtmlFile(i + 1, "", "", extension) + "\">次の写真</a>" +
												  " ]</font><br>");
							}
						}
					} else if(i == Count - 1) {
						// On the last page, previous is the one before it and next wraps to
						// picture 0.
						if (tag_capital) {
							writer .WriteLine("");			// デバッグ用空白行
							if (middle_size) {
								if (middle_sw) {
									writer .WriteLine("<FONT SIZE=\"-1\">" +
													  "[ <A HREF=\"../" + top_file2 + "\">一覧</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(i, "", "", extension).Replace('\\', '/') + "\">拡大</A>" +
													  " : <A HREF=\"" + GetPictureHtmlFile(i - 1, "", add_middle_name, extension) + "\">前の写真</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(0, "", add_middle_name, extension) + "\">次の写真</A>" +
													  " ]</FONT><BR>");
								} else {
									writer .WriteLine("<FONT SIZE=\"-1\">" +
													  "[ <A HREF=\"../" + top_file2 + "\">一覧</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(i, "", add_middle_name, extension).Replace('\\', '/') + "\">縮小</A>" +
													  " : <A HREF=\"" + GetPictureHtmlFile(i - 1, "", "", extension) + "\">前の写真</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(0, "", "", extension) + "\">次の写真</A>" +
													  " ]</FONT><BR>");
								}
							} else {
								writer .WriteLine("<FONT SIZE=\"-1\">" +
												  "[ <A HREF=\"../" + top_file2 + "\">一覧</A>" +
												  " : <A HREF=\"" + GetPictureHtmlFile(i - 1, "", "", extension) + "\">前の写真</A>" +
												  " | <A HREF=\"" + GetPictureHtmlFile(0, "", "", extension) + "\">次の写真</A>" +
												  " ]</FONT><BR>");
							}
						} else {
							writer .WriteLine("");			// デバッグ用空白行
							if (middle_size) {
								if (middle_sw) {
									writer .WriteLine("<font size=\"-1\">" +
													  "[ <a href=\"../" + top_file2 + "\">一覧</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(i, "", "", extension).Replace('\\', '/') + "\">拡大</a>" +
													  " : <a href=\"" + GetPictureHtmlFile(i - 1, "", add_middle_name, extension) + "\">前の写真</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(0, "", add_middle_name, extension) + "\">次の写真</a>" +
													  " ]</font><br>");
								} else {
									writer .WriteLine("<font size=\"-1\">" +
													  "[ <a href=\"../" + top_file2 + "\">一覧</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(i, "", add_middle_name, extension).Replace('\\', '/') + "\">縮小</a>" +
													  " : <a href=\"" + GetPictureHtmlFile(i - 1, "", "", extension) + "\">前の写真</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(0, "", "", extension) + "\">次の写真</a>" +
													  " ]</font><br>");
								}
							} else {
								writer .WriteLine("<font size=\"-1\">" +
												  "[ <a href=\"../" + top_file2 + "\">一覧</a>" +
												  " : <a href=\"" + GetPictureHtmlFile(i - 1, "", "", extension) + "\">前の写真</a>" +
												  " | <a href=\"" + GetPictureHtmlFile(0, "", "", extension) + "\">次の写真</a>" +
												  " ]</font><br>");
							}
						}
					} else {
						// A page in the middle of the list links its direct neighbours.
						if (tag_capital) {
							writer .WriteLine("");			// デバッグ用空白行
							if (middle_size) {
								if (middle_sw) {
									writer .WriteLine("<FONT SIZE=\"-1\">" +
													  "[ <A HREF=\"../" + top_file2 + "\">一覧</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(i, "", "", extension).Replace('\\', '/') + "\">拡大</A>" +
													  " : <A HREF=\"" + GetPictureHtmlFile(i - 1, "", add_middle_name, extension) + "\">前の写真</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(i + 1, "", add_middle_name, extension) + "\">次の写真</A>" +
													  " ]</FONT><BR>");
								} else {
									writer .WriteLine("<FONT SIZE=\"-1\">" +
													  "[ <A HREF=\"../" + top_file2 + "\">一覧</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(i, "", add_middle_name, extension).Replace('\\', '/') + "\">縮小</A>" +
													  " : <A HREF=\"" + GetPictureHtmlFile(i - 1, "", "", extension) + "\">前の写真</A>" +
													  " | <A HREF=\"" + GetPictureHtmlFile(i + 1, "", "", extension) + "\">次の写真</A>" +
													  " ]</FONT><BR>");
								}
							} else {
								writer .WriteLine("<FONT SIZE=\"-1\">" +
												  "[ <A HREF=\"../" + top_file2 + "\">一覧</A>" +
												  " : <A HREF=\"" + GetPictureHtmlFile(i - 1, "", "", extension) + "\">前の写真</A>" +
												  " | <A HREF=\"" + GetPictureHtmlFile(i + 1, "", "", extension) + "\">次の写真</A>" +
												  " ]</FONT><BR>");
							}
						} else {
							writer .WriteLine("");			// デバッグ用空白行
							if (middle_size) {
								if (middle_sw) {
									writer .WriteLine("<font size=\"-1\">" +
													  "[ <a href=\"../" + top_file2 + "\">一覧</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(i, "", "", extension).Replace('\\', '/') + "\">拡大</a>" +
													  " : <a href=\"" + GetPictureHtmlFile(i - 1, "", add_middle_name, extension) + "\">前の写真</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(i + 1, "", add_middle_name, extension) + "\">次の写真</a>" +
													  " ]</font><br>");
								} else {
									writer .WriteLine("<font size=\"-1\">" +
													  "[ <a href=\"../" + top_file2 + "\">一覧</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(i, "", add_middle_name, extension).Replace('\\', '/') + "\">縮小</a>" +
													  " : <a href=\"" + GetPictureHtmlFile(i - 1, "", "", extension) + "\">前の写真</a>" +
													  " | <a href=\"" + GetPictureHtmlFile(i + 1, "", "", extension) + "\">次の写真</a>" +
													  " ]</font><br>");
								}
							} else {
								writer .WriteLine("<font size=\"-1\">" +
												  "[ <a href=\"../" + top_file2 + "\">一覧</a>" +
												  " : <a href=\"" + GetPictureHtmlFile(i - 1, "", "", extension) + "\">前の写真</a>" +
												  " | <a href=\"" + GetPictureHtmlFile(i + 1, "", "", extension) + "\">次の写真</a>" +
												  " ]</font><br>");
							}
						}
					}
				}
				// The closing tags come after config_source's bottom content, so that content
				// stays inside the body.
				if (tag_capital) {
					writer .WriteLine("");			// デバッグ用空白行
					writer .WriteLine("</CENTER>");
					writer .WriteLine("");			// デバッグ用空白行
					config_source.WriteBodyBottom(writer);
					writer .WriteLine("</BODY>");
					writer .WriteLine("</HTML>");
				} else {
					writer .WriteLine("");			// デバッグ用空白行
					writer .WriteLine("</center>");
					writer .WriteLine("");			// デバッグ用空白行
					config_source.WriteBodyBottom(writer);
					writer .WriteLine("</body>");
					writer .WriteLine("</html>");
				}
				// Each page's writer is closed before the next page is opened.
				writer.Close();
			}
		}


		//
		// サムネールページのHTMLファイルを書き込む
		//
		public void WriteThumbHtml(string file, string folder, string add_name, string add_middle_name, string title, CConfigColor config_color, 
								   CConfigFrame config_frame, int font_size, int row_number, CConfigEachSource config_source, bool tag_capital,
								   bool link_html, bool create_view, bool file_view, bool middle_size)
		{
			int		i;
			int		j;
			// The index page's extension, dot included, is handed on to the page names so the
			// links match the files WritePictureHtml creates.
			int		n = file.LastIndexOf(".");											// 拡張子
			string	extension = file.Substring(n);
			// folder gets a trailing separator here, so every link and image path below starts
			// with it; a relative folder gives relative URLs.
			AddBackslash(ref folder);

			// The index page is created or overwritten.
			StreamWriter	writer = new StreamWriter(file, false, Encoding.Default);

			if (tag_capital) {
				writer .WriteLine("<HTML>");
				writer .WriteLine("<HEAD>");
				config_source.WriteHead(writer);
				writer .WriteLine("<META HTTP-EQUIV=\"content-type\" CONTENT=\"text/html; CHARSET=Shift_JIS\">");
				writer .WriteLine("<TITLE>" + title + "</TITLE>");
				writer .WriteLine("</HEAD>");
			} else {
				writer .WriteLine("<html>");
				writer .WriteLine("<head>");
				config_source.WriteHead(writer);
				writer .WriteLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=Shift_JIS\">");
				writer .WriteLine("<title>" + title + "</title>");
				writer .WriteLine("</head>");
			}

			if (config_color.Default) {
				if (tag_capital) {
					writer.WriteLine("<BODY>");
				} else {
					writer.WriteLine("<body>");
				}
			} else {
				if (tag_capital) {
					writer.WriteLine("<BODY BGCOLOR=\"#" + config_color.BackRGB + "\"" +
									   " TEXT=\"#" + config_color.TextRGB + "\"" +
									   " LINK=\"#" + config_color.LinkRGB + "\"" +
									   " VLINK=\"#" + config_color.VlinkRGB + "\"" +
									   " ALINK=\"#" + config_color.AlinkRGB + "\">");
				} else {
					writer.WriteLine("<body bgcolor=\"#" + config_color.BackRGB + "\"" +
									   " text=\"#" + config_color.TextRGB + "\"" +
									   " link=\"#" + config_color.LinkRGB + "\"" +
									   " vlink=\"#" + config_color.VlinkRGB + "\"" +
									   " alink=\"#" + config_color.AlinkRGB + "\">");
				}
			}

			config_source.WriteBodyTop(writer);

			writer .WriteLine("");			// デバッグ用空白行
			if (tag_capital) {
				writer .WriteLine("<CENTER>");
			} else {
				writer .WriteLine("<center>");
			}
			writer .WriteLine("");			// デバッグ用空白行

			// TableFrame sets only the table border; PictureFrame, further down, sets the border
			// around each thumbnail.
			if (config_frame.TableFrame) {
				if (tag_capital) {
					writer .WriteLine("<TABLE BORDER=\"1\" CELLPADDING=\"10\">");
				} else {
					writer .WriteLine("<table border=\"1\" cellpadding=\"10\">");
				}
			} else {
				if (tag_capital) {
					writer .WriteLine("<TABLE BORDER=\"0\" CELLPADDING=\"10\">");
				} else {
					writer .WriteLine("<table border=\"0\" cellpadding=\"10\">");
				}
			}

			// Each pass writes two table rows, thumbnails then descriptions, for the next
			// row_number pictures; row_number must be positive because i advances by it.
			for (i = 0; i < Count; i += row_number) {
				// 写真を書き込む
				if (tag_capital) {
					writer .WriteLine("<TR>");
				} else {
					writer .WriteLine("<tr>");
				}
				for (j = 0; j < row_number; j++) {
					// Cells past the end are skipped, so the last row can be short: with 5
					// pictures and 3 per row the second row holds pictures 3 and 4.
					if (i + j < Count) {
						if (config_frame.PictureFrame) {
							if (tag_capital) {
								// With link_html each thumbnail links to its picture page, the
								// middle page when middle pages exist and otherwise the full page.
								if (link_html) {										// 通常時はこちら
									if (middle_size) {
										writer .WriteLine("<TD ALIGN=\"center\"><A HREF=\"" 
															+ GetPictureHtmlFile(i + j, folder, add_middle_name, extension).Replace('\\', '/') + "\">" +
															"<IMG SRC=\""
															+ GetNewThumbFilePath(i + j, folder, add_name).Replace('\\', '/') + 
															"\" HSPACE=\"10\" VSPACE=\"10\" BORDER=\"1\"></A></TD>");
									} else {
										writer .WriteLine("<TD ALIGN=\"center\"><A HREF=\"" 
															+ GetPictureHtmlFile(i + j, folder, "", extension).Replace('\\', '/') + "\">" +
															"<IMG SRC=\""
															+ GetNewThumbFilePath(i + j, folder, add_name).Replace('\\', '/') + 
															"\" HSPACE=\"10\" VSPACE=\"10\" BORDER=\"1\"></A></TD>");
									}
								} else {
									// Without link_html the thumbnail links straight to the full
									// picture file.
									writer .WriteLine("<TD ALIGN=\"center\"><A HREF=\"" + GetNewFilePath(i + j, folder).Replace('\\', '/') + "\">" +
													"<IMG SRC=\"" + GetNewThumbFilePath(i + j, folder, add_name).Replace('\\', '/') + 
													"\" HSPACE=\"10\" VSPACE=\"10\" BORDER=\"1\"></A></TD>");
								}
							} else {
								if (link_html) {										// 通常時はこちら
									if (middle_size) {
										writer .WriteLine("<td align=\"center\"><a href=\"" 
															+ GetPictureHtmlFile(i + j, folder, add_middle_name, extension).Replace('\\', '/') + "\">" +
															"<img src=\""
															+ GetNewThumbFilePath(i + j, folder, add_name).Replace('\\', '/') + 
															"\" hspace=\"10\" vspace=\"10\" border=\"1\"></a></td>");
									} else {
										writer .WriteLine("<td align=\"center\"><a href=\"" 
															+ GetPictureHtmlFile(i + j, folder, "", extension).Replace('\\', '/') + "\">" +
															"<img src=\""
															+ GetNewThumbFilePath(i + j, folder, add_name).Replace('\\', '/') + 
															"\" hspace=\"10\" vspace=\"10\" border=\"1\"></a></td>");
								}
								} else {
									writer .WriteLine("<td align=\"center\"><a href=\"" + GetNewFilePath(i + j, folder).Replace('\\', '/') + "\">" +
													"<img src=\"" + GetNewThumbFilePath(i + j, folder, add_name).Replace('\\', '/') + 
													"\" hspace=\"10\" vspace=\"10\" border=\"1\"></a></td>");
								}
							}
						} else {
							if (tag_capital) {
								if (link_html) {										// 通常時はこちら
									if (middle_size) {
										writer .WriteLine("<TD ALIGN=\"center\"><A HREF=\"" 
															+ GetPictureHtmlFile(i + j, folder, add_middle_name, extension).Replace('\\', '/') + "\">" +
															"<IMG SRC=\""
															+ GetNewThumbFilePath(i + j, folder, add_name).Replace('\\', '/') + 
															"\" HSPACE=\"10\" VSPACE=\"10\" BORDER=\"0\"></A></TD>");
									} else {
										writer .WriteLine("<TD ALIGN=\"center\"><A HREF=\"" 
															+ GetPictureHtmlFile(i + j, folder, "", extension).Replace('\\', '/') + "\">" +
															"<IMG SRC=\""
															+ GetNewThumbFilePath(i + j, folder, add_name).Replace('\\', '/') + 
															"\" HSPACE=\"10\" VSPACE=\"10\" BORDER=\"0\"></A></TD>");
									}
								} else {
									writer .WriteLine("<TD ALIGN=\"center\"><A HREF=\"" + GetNewFilePath(i + j, folder).Replace('\\', '/') + "\">" +
													"<IMG SRC=\"" + GetNewThumbFilePath(i + j, folder, add_name).Replace('\\', '/') + 
													"\" HSPACE=\"10\" VSPACE=\"10\" BORDER=\"0\"></A></TD>");
								}
							} else {
								if (link_html) {										// 通常時はこちら
									if (middle_size) {
										writer .WriteLine("<td align=\"center\"><a href=\"" 
															+ GetPictureHtmlFile(i + j, folder, add_middle_name, extension).Replace('\\', '/') + "\">" +
															"<img src=\""
															+ GetNewThumbFilePath(i + j, folder, add_name).Replace('\\', '/') + 
															"\" hspace=\"10\" vspace=\"10\" border=\"0\"></a></td>");
									} else {
										writer .WriteLine("<td align=\"center\"><a href=\"" 
															+ GetPictureHtmlFile(i + j, folder, "", extension).Replace('\\', '/') + "\">" +
															"<img src=\""
															+ GetNewThumbFilePath(i + j, folder, add_name).Replace('\\', '/') + 
															"\" hspace=\"10\" vspace=\"10\" border=\"0\"></a></td>");
								}
								} else {
									writer .WriteLine("<td align=\"center\"><a href=\"" + GetNewFilePath(i + j, folder).Replace('\\', '/') + "\">" +
													"<img src=\"" + GetNewThumbFilePath(i + j, folder, add_name).Replace('\\', '/') + 
													"\" hspace=\"10\" vspace=\"10\" border=\"0\"></a></td>");
								}
							}
						}
					}
				}

				// 写真の下に説明を書き込む
				if (tag_capital) {
					// The description row follows, with its cells in the same order as the
					// thumbnails above.
					writer .WriteLine("</TR>");
					writer .WriteLine("<TR>");
				} else {
					writer .WriteLine("</tr>");
					writer .WriteLine("<tr>");
				}
				for (j = 0; j < row_number; j++) {
					if (i + j < Count) {
						// The same font_size rule as on the picture pages applies: negative as is,
						// positive with +, 0 with no font tag.
						if (font_size < 0) {
							if (tag_capital) {
								writer .WriteLine("<TD ALIGN=\"center\"><FONT SIZE=\"" + font_size.ToString() + "\">" + GetDescription(i + j).Replace("<br>", "<BR>") + "</FONT></TD>");
							} else {
								writer .WriteLine("<td align=\"center\"><font size=\"" + font_size.ToString() + "\">" + GetDescription(i + j) + "</font></td>");
							}
						} else if (font_size > 0) {
							if (tag_capital) {
								writer .WriteLine("<TD ALIGN=\"center\"><FONT SIZE=\"+" + font_size.ToString() + "\">" + GetDescription(i + j).Replace("<br>", "<BR>") + "</FONT></TD>");
							} else {
								writer .WriteLine("<td align=\"center\"><font size=\"+" + font_size.ToString() + "\">" + GetDescription(i + j) + "</font></td>");
							}
						} else {
							if (tag_capital) {
								writer .WriteLine("<TD ALIGN=\"center\">" + GetDescription(i + j).Replace("<br>", "<BR>") + "</TD>");
							} else {
								writer .WriteLine("<td align=\"center\">" + GetDescription(i + j) + "</td>");
							}
						}
					}
				}
				if (tag_capital) {
					writer .WriteLine("</TR>");
				} else {
					writer .WriteLine("</tr>");
				}
			}
			if (tag_capital) {
				writer .WriteLine("</TABLE>");
				writer .WriteLine("");			// デバッグ用空白行
				writer .WriteLine("</CENTER>");
				writer .WriteLine("");			// デバッグ用空白行
				config_source.WriteBodyBottom(writer);
				writer .WriteLine("</BODY>");
				writer .WriteLine("</HTML>");
			} else {
				writer .WriteLine("</table>");
				writer .WriteLine("");			// デバッグ用空白行
				writer .WriteLine("</center>");
				writer .WriteLine("");			// デバッグ用空白行
				config_source.WriteBodyBottom(writer);
				writer .WriteLine("</body>");
				writer .WriteLine("</html>");
			}
			writer.Close();
		}

		//
		// サムネールのフォルダを返す
		//
		public string GetFolder(string full_folder, string config_folder)
		{
			// full_folder must be non-empty, since its last character is read; one trailing
			// separator is dropped so the last folder name can be taken.
			if (full_folder[full_folder.Length - 1] == Path.DirectorySeparatorChar) {
				full_folder = full_folder.Remove(full_folder.Length - 1, 1);
			}

			int			i = full_folder.LastIndexOf(Path.DirectorySeparatorChar);
			string		name;
			// The last folder name; with no separator at all, i is -1 and the whole string is
			// used.
			name = full_folder.Substring(i + 1);						// 先頭から'\'までを除く

			// A config_folder without * is returned unchanged and is not tied to the picture
			// folder's name.
			i = config_folder.IndexOf("*");						// '*'の位置

			// ワイルドカードが無い場合
			if (i == -1) {
				return config_folder;
			}

			// ワイルドカードの置き換え
			config_folder = config_folder.Remove(i, 1);			//'*'を除去
			// Only the first * takes the folder name: photos/trip with *_thumb gives trip_thumb.
			config_folder = config_folder.Insert(i, name);		//フォルダ名を挿入
			while ((i = config_folder.IndexOf("*")) != -1) {		// 残りの*を除く
				config_folder = config_folder.Remove(i, 1);
			}

			return config_folder;
		}


		//
		// サムネール保存先のフルパスを返す
		//
		public string GetFullFolder(string full_folder, string config_folder)
		{
			// Strips one trailing separator so that the parent found below belongs to the picture
			// folder itself.
			if (full_folder[full_folder.Length - 1] == Path.DirectorySeparatorChar) {
				full_folder = full_folder.Remove(full_folder.Length - 1, 1);
			}

			int			i = full_folder.LastIndexOf(Path.DirectorySeparatorChar);
			string		parent_folder;
			parent_folder = full_folder.Substring(0, i + 1);					// '\'までを取る

			// The result is a sibling of full_folder: with / as separator, photos/trip and *_thumb
			// give photos/trip_thumb.
			return parent_folder + GetFolder(full_folder, config_folder);
		}


		//
		// 名前の順でソートする（呼ぶたびに昇順・降順を切り替える）
		//
		public void SortName()
		{
			// Sorts by new file name, then flips the direction for the next call.
			straight_sort_name(0, Count, SortNameFlag);
			SortNameFlag = !SortNameFlag;
		}

		//
		// 選択ソートを行う
		//
		private void straight_sort_name(int index, int n, bool flg)
		{
			int			i;
			int			j;
			int			k;
			string		cmp;

			// Selection sort: each pass finds the smallest entry in i..n-1, or the largest when
			// flg is false, and swaps it to i. It uses n - 1 passes and at most one Swap per pass.
			for (i = index; i < n - 1; i++) {
				k = i;
				cmp = (string)NewFileName[i];
				for (j = i + 1; j < n; j++) {
					if (flg) {
						// Passing false makes the name comparison case-sensitive, unlike the
						// tie-breaks in the other sorts.
						if (String.Compare((string)NewFileName[j], cmp, false) < 0) {
							k = j;
							cmp = (string)NewFileName[j];
						}
					} else {
						if (String.Compare((string)NewFileName[j], cmp, false) > 0) {
							k = j;
							cmp = (string)NewFileName[j];
						}
					}
				}
				// Swap moves the entry across all five lists; when k equals i it leaves the lists
				// as they were.
				Swap(i, k);
			}
		}


		//
		// ファイルサイズの順でソートする
		//
		public void SortSize()
		{
			// Sorts by file size, then flips the direction for the next call.
			straight_sort_size(0, Count, SortSizeFlag);
			SortSizeFlag = !SortSizeFlag;
		}

		//
		// 選択ソートを行う
		//
		private void straight_sort_size(int index, int n, bool flg)
		{
			int			i;
			int			j;
			int			k;
			long		long_cmp;

			for (i = index; i < n - 1; i++) {
				k = i;
				// Sizes are read from the file system at every comparison, so each source file
				// must exist; FileInfo.Length throws for a missing file.
				FileInfo finfo = new FileInfo((string)FileName[i]);
				long_cmp = finfo.Length;
				for (j = i + 1; j < n; j++) {
					FileInfo finfo2 = new FileInfo((string)FileName[j]);
					if (flg) {
						if (finfo2.Length < long_cmp) {
							k = j;
							long_cmp = finfo2.Length;
						} else if (finfo2.Length == long_cmp) {
							// サイズが同じならば名前順
							if (String.Compare((string)NewFileName[j], (string)NewFileName[k], true) < 0) {
							// Equal sizes fall back to the new file name, compared without case,
							// so the order does not depend on where the entries started.
							k = j;
							long_cmp = finfo2.Length;
							}
						}
					} else {
						if (finfo2.Length > long_cmp) {
							k = j;
							long_cmp = finfo2.Length;
						} else if (finfo2.Length == long_cmp) {
							// サイズが同じならば名前順
							if (String.Compare((string)NewFileName[j], (string)NewFileName[k], true) > 0) {
							k = j;
							long_cmp = finfo2.Length;
							}
						}
					}
				}
				Swap(i, k);
			}
		}


		//
		// 種類順でソートする
		//
		public void SortType()
		{
			// Sorts by source extension, then flips the direction for the next call.
			straight_sort_type(0, Count, SortTypeFlag);
			SortTypeFlag = !SortTypeFlag;
		}

		//
		// 選択ソートを行う
		//
		private void straight_sort_type(int index, int n, bool flg)
		{
			int			i;
			int			j;
			int			k;
			string		cmp;

			for (i = index; i < n - 1; i++) {
				k = i;
				FileInfo finfo = new FileInfo((string)FileName[i]);
				// The extension is compared without case, so .JPG and .jpg count as the same type
				// and the names decide between them.
				cmp = finfo.Extension;
				for (j = i + 1; j < n; j++) {
					FileInfo finfo2 = new FileInfo((string)FileName[j]);
					if (flg) {
						if (String.Compare(finfo2.Extension, cmp, true) < 0) {
							k = j;
							cmp = finfo2.Extension;
						} else if (String.Compare(finfo2.Extension, cmp, true) == 0) {
							// 種類が同じならば名前順
							if (String.Compare((string)NewFileName[j], (string)NewFileName[k], true) < 0) {
							k = j;
							cmp = finfo2.Extension;
							}
						}
					} else {
						if (String.Compare(finfo2.Extension, cmp, true) > 0) {
							k = j;
							cmp = finfo2.Extension;
						} else if (String.Compare(finfo2.Extension, cmp, true) == 0) {
							// 種類が同じならば名前順
							if (String.Compare((string)NewFileName[j], (string)NewFileName[k], true) > 0) {
							k = j;
							cmp = finfo2.Extension;
							}
						}
					}
				}
				Swap(i, k);
			}
		}


		//
		// 作成日時の順でソートする
		//
		public void SortCreate()
		{
			// Sorts by creation time, then flips the direction for the next call.
			straight_sort_create(0, Count, SortCreateFlag);
			SortCreateFlag = !SortCreateFlag;
		}

		//
		// 選択ソートを行う
		//
		private void straight_sort_create(int index, int n, bool flg)
		{
			int			i;
			int			j;
			int			k;
			DateTime	date_cmp;

			for (i = index; i < n - 1; i++) {
				k = i;
				FileInfo finfo = new FileInfo((string)FileName[i]);
				// Creation times are read from the file system at every comparison; equal times
				// fall back to the new file name, compared without case.
				date_cmp = finfo.CreationTime;
				for (j = i + 1; j < n; j++) {
					FileInfo finfo2 = new FileInfo((string)FileName[j]);
					if (flg) {
						if (finfo2.CreationTime < date_cmp) {
							k = j;
							date_cmp = finfo2.CreationTime;
						} else if (finfo2.CreationTime == date_cmp) {
							// 作成日時が同じならば名前順
							if (String.Compare((string)NewFileName[j], (string)NewFileName[k], true) < 0) {
							k = j;
							date_cmp = finfo2.CreationTime;
							}
						}
					} else {
						if (finfo2.CreationTime > date_cmp) {
							k = j;
							date_cmp = finfo2.CreationTime;
						} else if (finfo2.CreationTime == date_cmp) {
							// 作成日時が同じならば名前順
							if (String.Compare((string)NewFileName[j], (string)NewFileName[k], true) > 0) {
							k = j;
							date_cmp = finfo2.CreationTime;
							}
						}
					}
				}
				Swap(i, k);
			}
		}


		//
		// 更新日時の順でソートする
		//
		public void SortWrite()
		{
			// Sorts by last write time, then flips the direction for the next call.
			straight_sort_write(0, Count, SortWriteFlag);
			SortWriteFlag = !SortWriteFlag;
		}

		//
		// 選択ソートを行う
		//
		private void straight_sort_write(int index, int n, bool flg)
		{
			int			i;
			int			j;
			int			k;
			DateTime	date_cmp;

			for (i = index; i < n - 1; i++) {
				k = i;
				FileInfo finfo = new FileInfo((string)FileName[i]);
				// Write times are read afresh at every comparison and ties fall back to the new
				// file name, as in the creation time sort.
				date_cmp = finfo.LastWriteTime;
				for (j = i + 1; j < n; j++) {
					FileInfo finfo2 = new FileInfo((string)FileName[j]);
					if (flg) {
						if (finfo2.LastWriteTime < date_cmp) {
							k = j;
							date_cmp = finfo2.LastWriteTime;
						} else if (finfo2.LastWriteTime == date_cmp) {
							// 更新日時が同じならば名前順
							if (String.Compare((string)NewFileName[j], (string)NewFileName[k], true) < 0) {
							k = j;
							date_cmp = finfo2.LastWriteTime;
							}
						}
					} else {
						if (finfo2.LastWriteTime > date_cmp) {
							k = j;
							date_cmp = finfo2.LastWriteTime;
						} else if (finfo2.LastWriteTime == date_cmp) {
							// 更新日時が同じならば名前順
							if (String.Compare((string)NewFileName[j], (string)NewFileName[k], true) > 0) {
							k = j;
							date_cmp = finfo2.LastWriteTime;
							}
						}
					}
				}
				Swap(i, k);
			}
		}


		//
		// 撮影日時の順でソートする
		//
		public void SortOriginal()
		{
			// Sorts by shooting time, then flips the direction for the next call.
			straight_sort_original(0, Count, SortOriginalFlag);
			SortOriginalFlag = !SortOriginalFlag;
		}

		/*
		 * Exif情報から撮影日時を取得します。<br />
		 * Exif情報が無い場合はファイルの作成日時を返します。<br />
		 * @param file ファイル
		 * @return 撮影日時
		 */
		public DateTime GetExifDateTimeOriginal(string file) {

			// The whole file is opened as an image, so it must be a format Bitmap can load; a file
			// that cannot be loaded throws here.
			Bitmap	bmp = new Bitmap(file);

			string	exif_date;
			DateTime	exif_time;
			DateTime	shootDate;

			// Exifの取得
			// Exif情報が取得できるか調べ、撮影日時（DateTimeOriginal）を返す
			FileInfo finfo = new FileInfo(file);
			// The creation time is the fallback for pictures with no shooting time tag or with one
			// that fails to parse.
			shootDate = finfo.CreationTime;
			for (int i = 0; i < bmp.PropertyItems.Length; i++) {
				// 0x9003 is the EXIF DateTimeOriginal tag.
				if (bmp.PropertyItems[i].Id == 0x9003) {
					// The tag holds ASCII text "yyyy:MM:dd HH:mm:ss" ending in NUL. The NUL is
					// trimmed before an exact parse; a value in another layout keeps the creation time.
					exif_date = Encoding.ASCII.GetString(bmp.PropertyItems[i].Value);
					exif_date = exif_date.Trim(new char[1]);			//前後のNUL文字を除く
					if (DateTime.TryParseExact(exif_date, "yyyy:MM:dd HH:mm:ss", null, DateTimeStyles.None, out exif_time)) {
						shootDate = exif_time;
					}
					// The search stops at the first matching tag, whether it parsed or not.
					break;
				}
			}
			// The bitmap is released before returning, so the file is not held open after the
			// call.
			bmp.Dispose();
			return shootDate;
		}

		//
		// 選択ソートを行う
		//
		private void straight_sort_original(int index, int n, bool flg)
		{
			int			i;
			int			j;
			int			k;
			DateTime	date_cmp;      // 比較元の撮影日付(from)
			DateTime	dt_cmp;        // 比較先の撮影日付(target)

			for (i = index; i < n - 1; i++) {
				k = i;
				// Each comparison opens and reads another picture, so this sort does far more file
				// work than the sorts that read file system times.
				date_cmp = GetExifDateTimeOriginal(GetFilePath(i));
				for (j = i + 1; j < n; j++) {
					dt_cmp = GetExifDateTimeOriginal(GetFilePath(j));
					if (flg) {

						if (dt_cmp < date_cmp) {
							k = j;
							date_cmp = dt_cmp;
						} else if (dt_cmp == date_cmp) {

							// 撮影日付が同じならば名前順
							if (String.Compare((string)NewFileName[j], (string)NewFileName[k], true) < 0) {
							k = j;
							date_cmp = dt_cmp;
							}
						}
					} else {
						if (dt_cmp > date_cmp) {
							k = j;
							date_cmp = dt_cmp;
						} else if (dt_cmp == date_cmp) {

							// 撮影日付が同じならば名前順
							if (String.Compare((string)NewFileName[j], (string)NewFileName[k], true) > 0) {
							k = j;
							date_cmp = dt_cmp;
							}
						}
					}
				}
				Swap(i, k);
			}
		}


		//
		// 新ファイル名の位置を探す
		//
		public int IndexOf(string file)
		{
			// Finds the first entry whose new file name equals file without regard to case, and
			// returns -1 when none matches.
			int			i = 0;

			while (i < Count && String.Compare((string)NewFileName[i], file, true) != 0) {
				i++;
			}
			// The loop ends with i equal to Count only when no entry matched.
			if (i == Count) {
				return -1;
			} else {
				return i;
			}
		}
	}
}
