/*
 * Loads and saves HTML template text for two pages, an index page and a picture page, from a
 * marker-delimited text file in the user's application data folder. Each page's text is held in a
 * CConfigEachSource as three string arrays: head, body top and body bottom. ReadConfig walks the
 * file line by line and uses section and tag lines to decide which array receives the buffered
 * lines. If the file or folder is missing, it empties every array and writes a fresh file.
 * WriteConfig writes the same markers around each array, in the order ReadConfig expects.
 */
using System;
using System.Collections;
using System.IO;

namespace JpegConv
{
	/// <summary>
	/// HTML生成のソースコード格納用クラス
	/// </summary>
	public class CConfigEachSource
	{
		/// <summary>SourceCode(Head)
		/// </summary>
		public string[] CHead;
		/// <summary>SourceCode(Body Top)
		/// </summary>
		public string[] CBodyTop;
		/// <summary>SourceCode(Body Bottom)
		/// </summary>
		public string[] CBodyBottom;

		/// <summary>メモリ確保・CHead
		/// </summary>
		/// <param name="length">確保するサイズ</param>
		public void GetMemoryHead(int length)
		{
			// Replaces any earlier array, so a Set call must follow with a source whose Count does
			// not exceed length.
			CHead = new string[length];
		}
		/// <summary>メモリ確保・CBodyTop
		/// </summary>
		/// <param name="length">確保するサイズ</param>
		public void GetMemoryBodyTop(int length)
		{
			CBodyTop = new string[length];
		}
		/// <summary>メモリ確保・CBodyBottom
		/// </summary>
		/// <param name="length">確保するサイズ</param>
		public void GetMemoryBodyBottom(int length)
		{
			CBodyBottom = new string[length];
		}
		/// <summary>メモリ確保・3配列
		/// </summary>
		/// <param name="length">確保するサイズ</param>
		public void GetMemoryAll(int length)
		{
			// Length 0 gives empty rather than null arrays, so the Write methods output nothing
			// instead of throwing.
			GetMemoryHead(length);
			GetMemoryBodyTop(length);
			GetMemoryBodyBottom(length);
		}
		/// <summary>格納・CHead
		/// </summary>
		/// <param name="source">ソースデータ</param>
		public void SetHead(ArrayList source)
		{
			// Copies source.Count items into an array already allocated; ReadConfig sizes it to
			// exactly Count, so every slot is filled. A non-string item throws
			// InvalidCastException.
			for (int i = 0; i < source.Count; i++)
			{
				this.CHead[i] = (string)source[i];
			}
		}
		/// <summary>格納・CBodyTop
		/// </summary>
		/// <param name="source">ソースデータ</param>
		public void SetBodyTop(ArrayList source)
		{
			for (int i = 0; i < source.Count; i++)
			{
				this.CBodyTop[i] = (string)source[i];
			}
		}
		/// <summary>格納・CBodyBottom
		/// </summary>
		/// <param name="source">ソースデータ</param>
		public void SetBodyBottom(ArrayList source)
		{
			for (int i = 0; i < source.Count; i++)
			{
				this.CBodyBottom[i] = (string)source[i];
			}
		}
		/// <summary>ファイルへの書き込み・CHead
		/// </summary>
		/// <param name="stream">書き込み先ファイル</param>
		public void WriteHead(StreamWriter stream)
		{
			// Throws NullReferenceException if this array was never allocated, for example when
			// its block was absent from a file that was otherwise read successfully.
			for (int i = 0; i < this.CHead.Length; i++)
			{
				stream.WriteLine(this.CHead[i]);
			}
		}
		/// <summary>ファイルへの書き込み・CBodyTop
		/// </summary>
		/// <param name="stream">書き込み先ファイル</param>
		public void WriteBodyTop(StreamWriter stream)
		{
			for (int i = 0; i < this.CBodyTop.Length; i++)
			{
				stream.WriteLine(this.CBodyTop[i]);
			}
		}
		/// <summary>ファイルへの書き込み・CBodyBottom
		/// </summary>
		/// <param name="stream">書き込み先ファイル</param>
		public void WriteBodyBottom(StreamWriter stream)
		{
			for (int i = 0; i < this.CBodyBottom.Length; i++)
			{
				stream.WriteLine(this.CBodyBottom[i]);
			}
		}
	}
	/// <summary>
	/// HTML生成のソースコードのクラス
	/// </summary>
	public class CConfigSource
	{
		/// <summary>データファイルの名称
		/// </summary>
		private const string FILE_NAME = "Source.ini";
		/// <summary>データファイルの置いてあるフォルダの名前
		/// </summary>
		private const string FOLDER_NAME = @"\kawamoyo\JpegConv";

		/// <summary>インデックスページの生成コード
		/// </summary>
		public CConfigEachSource TopPage;
		/// <summary>写真ページの生成コード
		/// </summary>
		public CConfigEachSource PicturePage;
		/// <summary>データファイルの置いてあるフォルダ
		/// </summary>
		private string CurrentFolder;

		/// <summary>
		/// CConfigSourceのコンストラクタ
		/// </summary>
		public CConfigSource()
		{
			this.TopPage = new CConfigEachSource();
			this.PicturePage = new CConfigEachSource();
			// FOLDER_NAME begins with a backslash, so plain concatenation yields a valid subfolder
			// path.
			CurrentFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
				+ FOLDER_NAME;
		}
		/// <summary>
		/// データファイルを読み込む（データフォルダを読み込む）
		/// </summary>
		public void ReadConfig()
		{
			int result = 0;
			// Returns 0 on success, -1 if the file is missing and -2 if the folder is missing.
			// Other I/O exceptions propagate.
			result = ReadConfig(CurrentFolder + @"\" + FILE_NAME);
			if (result < 0)
			{
				// The folder must exist before WriteConfig runs, because StreamWriter does not
				// create directories.
				if (result == -2)
				{
					//フォルダがない状態：設定フォルダを作る
					Directory.CreateDirectory(CurrentFolder);
				}
				//読み込みエラーが発生した場合はデフォルト値から書き込む
				this.WriteConfig();
			}
		}
		/// <summary>
		/// データファイルを読み込む
		/// </summary>
		/// <param name="file">読み込みファイル名</param>
		/// <returns>
		/// 0 ：読み込み成功
		/// -1：ファイルがない
		/// -2：ディレクトリ（フォルダ）がない</returns>
		public int ReadConfig(string file)
		{
			string source;			//１行ずつ読み込むデータ格納用
			// Values are 0 for no section yet, 1 for [TopPage] and 2 for [PicturePage].
			int flagLayer1 = 0;		//ページの切り替え
			// Values are 0 for no block, 1 for head, 2 for the first body block (top) and 3 for
			// the second body block (bottom).
			int flagLayer2 = 0;		//データの範囲を指す
			int result = 0;			//関数の返り値
			ArrayList cSource = new ArrayList();	//ソースデータ読み込み用配列、新規にサイズを確保する必要がなくなるのでこの形をとる
			StreamReader cReadFile = null;

			try
			{
				cReadFile = new StreamReader(file, System.Text.Encoding.Default);

				flagLayer1 = 0;
				flagLayer2 = 0;

				while (cReadFile.Peek() != -1)
				{
					source = cReadFile.ReadLine();
					#region ソースデータを判断する
					// Marker lines must match exactly, with no trimming or case folding. An
					// indented "<head>" is stored as ordinary content.
					if (source == "[TopPage]")
					{
						//トップページのときの処理
						flagLayer1 = 1;
					}
					else if (source == "[PicturePage]")
					{
						//写真ページのときの処理
						flagLayer1 = 2;
					}
					else if (source == "<head>")
					{
						//ヘッダの範囲の始めのとき
						flagLayer2 = 1;
						// Lines read outside any block also go into cSource, but this Clear
						// discards them before the block's own lines.
						cSource.Clear();
					}
					else if (source == "<body>")
					{
						//ボディの範囲の始めのとき
						//データ格納用ArrayListのCountを調べたいがためにこの所作をとる
						if (flagLayer2 == 1)
						{
							// A <body> after a head block becomes body top, and a <body> after
							// that becomes body bottom. When flagLayer2 is 0 or 3, the tag changes
							// nothing and the buffer is not cleared.
							flagLayer2 = 2;
							cSource.Clear();
						}
						else if (flagLayer2 == 2)
						{
							flagLayer2 = 3;
							cSource.Clear();
						}
					}
					else if (source == "</head>" || source == "</body>")
					{
						//範囲の外だったとき（＝今まで読み込んだものを格納）
						if (flagLayer1 == 1 && flagLayer2 == 1)
						{
							//トップページ　ヘッダ
							//ここでメモリの確保
							TopPage.GetMemoryHead(cSource.Count);
							//データを格納
							this.TopPage.SetHead(cSource);
						}
						else if (flagLayer1 == 1 && flagLayer2 == 2)
						{
							//トップページ　Body上部
							TopPage.GetMemoryBodyTop(cSource.Count);
							//データを格納
							this.TopPage.SetBodyTop(cSource);
						}
						else if (flagLayer1 == 1 && flagLayer2 == 3)
						{
							//トップページ　Body下部
							TopPage.GetMemoryBodyBottom(cSource.Count);
							//データを格納
							this.TopPage.SetBodyBottom(cSource);
						}
						else if (flagLayer1 == 2 && flagLayer2 == 1)
						{
							//写真ページ　ヘッダ
							PicturePage.GetMemoryHead(cSource.Count);
							//データを格納
							this.PicturePage.SetHead(cSource);
						}
						else if (flagLayer1 == 2 && flagLayer2 == 2)
						{
							//写真ページ　Body上部
							PicturePage.GetMemoryBodyTop(cSource.Count);
							//データを格納
							this.PicturePage.SetBodyTop(cSource);
						}
						else if (flagLayer1 == 2 && flagLayer2 == 3)
						{
							//写真ページ　Body下部
							PicturePage.GetMemoryBodyBottom(cSource.Count);
							//データを格納
							this.PicturePage.SetBodyBottom(cSource);
						}
					}
					else
					{
						//ソースデータの格納
						cSource.Add(source);
					}
					#endregion
				}
			}
			catch (FileNotFoundException)
			{
				//ファイルが見つからない時点で、初期化
				this.TopPage.GetMemoryAll(0);
				// Both pages get empty arrays, so the WriteConfig call that follows writes only
				// the marker lines.
				this.PicturePage.GetMemoryAll(0);
				result = -1;
			}
			catch (DirectoryNotFoundException)
			{
				//フォルダが見つからなかった時点で初期化
				this.TopPage.GetMemoryAll(0);
				this.PicturePage.GetMemoryAll(0);
				result = -2;
			}
			finally
			{
				// Stays null when the StreamReader constructor threw, so there is nothing to
				// close.
				if (cReadFile != null)
				{
					//ファイルクローズ
					cReadFile.Close();
				}
			}
			return result;
		}
		/// <summary>
		/// データファイルへの書き込み（新規ファイル作成とフォルダへの書き込みに対応）
		/// </summary>
		public void WriteConfig()
		{
			// Overwrites the existing file rather than appending to it.
			WriteConfig(CurrentFolder + @"\" + FILE_NAME, false);
		}
		/// <summary>
		/// データファイルへの書き込み
		/// </summary>
		/// <param name="file">ファイル名</param>
		/// <param name="append">同じファイル名のファイルに書き込んだ場合の動作
		/// false：上書き
		/// true：追加（途中から）</param>
		public void WriteConfig(string file, bool append)
		{
			// Uses the same encoding as the reader so the file reads back unchanged. If
			// construction throws, there is no writer to close, so this line sits outside the try.
			StreamWriter cWriteFile = new StreamWriter(file, append, System.Text.Encoding.Default);

			try {
				// Each section is written as its marker, a head block, then two body blocks.
				// ReadConfig treats the first body block as top and the second as bottom, so this
				// order must be kept.
				cWriteFile.WriteLine("[TopPage]");
				cWriteFile.WriteLine("<head>");
				this.TopPage.WriteHead(cWriteFile);
				cWriteFile.WriteLine("</head>");
				cWriteFile.WriteLine("<body>");
				this.TopPage.WriteBodyTop(cWriteFile);
				cWriteFile.WriteLine("</body>");
				cWriteFile.WriteLine("<body>");
				this.TopPage.WriteBodyBottom(cWriteFile);
				cWriteFile.WriteLine("</body>");

				cWriteFile.WriteLine("[PicturePage]");
				cWriteFile.WriteLine("<head>");
				this.PicturePage.WriteHead(cWriteFile);
				cWriteFile.WriteLine("</head>");
				cWriteFile.WriteLine("<body>");
				this.PicturePage.WriteBodyTop(cWriteFile);
				cWriteFile.WriteLine("</body>");
				cWriteFile.WriteLine("<body>");
				this.PicturePage.WriteBodyBottom(cWriteFile);
				cWriteFile.WriteLine("</body>");
			} finally {
				cWriteFile.Close();
			}
		}
	}
}
