/*
 * Keeps every settings group of the program in one object and moves the groups to and from a plain
 * key=value text file. The constructor creates each group, resets it through Init and fixes the
 * default file location under the user's ApplicationData folder. ReadConfig then overlays whatever
 * keys the file holds, and WriteConfig writes all of them back in bracketed sections. If the
 * default file or its folder is missing, ReadConfig creates the folder as needed and writes the
 * current values, so the usual order is construct, ReadConfig, change settings, WriteConfig.
 */
using System;
using System.Text;
using System.IO;

namespace JpegConv {
    /// <summary>
    /// 設定値を保持します（.NET専用）。
    /// 設定ファイルの読み書きも行います
    /// </summary>
    public class CConfigData {
        //********************
        // 定数                       
        //********************
        /// <summary>
        /// 設定ファイル名
        /// </summary>
        private const string FILE_NAME = "JpegConv.ini";
        /// <summary>
        /// 設定ファイルの書込先フォルダ
        /// </summary>
        private const string FOLDER_NAME = "\\lorronex\\JpegConv";

        //********************
        // フィールド                       
        //********************
        /// <summary>
        /// サムネイル画像の設定値
        /// </summary>
        public CConfigPictureSize ConfigThumb;
        /// <summary>
        /// 中間画像の設定値
        /// </summary>
        public CConfigPictureSize ConfigMiddle;
        /// <summary>
        /// 表示画像の設定値
        /// </summary>
        public CConfigPictureSize ConfigOriginal;
        /// <summary>
        /// ファイル名・フォルダ名の設定値
        /// </summary>
        public CConfigFile ConfigFile;
        /// <summary>
        /// html文書の設定値
        /// </summary>
        public CConfigHtml ConfigHtml;
        /// <summary>
        /// 表の設定値
        /// </summary>
        public CConfigFrame ConfigFrame;
        /// <summary>
        /// 文字設定の設定項目
        /// </summary>
        public CConfigFont ConfigFont;
        /// <summary>
        /// 色設定の設定項目
        /// </summary>
        public CConfigColor ConfigColor;
        /// <summary>
        /// アプリ連携の設定項目
        /// </summary>
        public CConfigTool ConfigTool;
        /// <summary>
        /// 画像一覧の設定
        /// </summary>
        public CConfigView ConfigView;
        /// <summary>
        /// 付加情報の設定
        /// </summary>
        public CConfigInformation ConfigInformation;
        /// <summary>
        /// カレントフォルダ
        /// </summary>
        private string CurrentFolder;

        //********************
        // メソッド                       
        //********************
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CConfigData() {
            ConfigThumb = new CConfigPictureSize();
            ConfigMiddle = new CConfigPictureSize();
            ConfigOriginal = new CConfigPictureSize();
            ConfigFile = new CConfigFile();
            ConfigHtml = new CConfigHtml();
            ConfigFrame = new CConfigFrame();
            ConfigFont = new CConfigFont();
            ConfigColor = new CConfigColor();
            ConfigTool = new CConfigTool();
            ConfigView = new CConfigView();
            ConfigInformation = new CConfigInformation();
            // Init runs only after every group object exists, because it calls each group's own
            // Init on them. It is public, so a later call runs each group's Init on the same
            // objects rather than replacing them. The middle and display sizes start at 640 by
            // 480, while the thumbnail group uses its own defaults.
            Init();
            // CurrentFolder is a fixed subfolder of the per-user ApplicationData folder. Both the
            // parameterless ReadConfig and WriteConfig join FILE_NAME to it with a backslash, so
            // they address the same file.
            CurrentFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + FOLDER_NAME;
        }
        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public void Init() {
            // サムネイル画像の設定値
            ConfigThumb.Init();
            // 中間画像の設定値
            ConfigMiddle.Init(640, 480);
            // 本来サイズ画像の設定値
            ConfigOriginal.Init(640, 480);
            // ファイル名・フォルダ名の設定値
            ConfigFile.Init();
            // html文書の設定値
            ConfigHtml.Init();
            // 表の設定値
            ConfigFrame.Init();
            // 文字設定の設定項目
            ConfigFont.Init();
            // 色設定の設定項目
            ConfigColor.Init();
            // アプリ連携の設定項目
            ConfigTool.Init();
            // 画像一覧の設定
            ConfigView.Init();
            // 付加情報の設定
            ConfigInformation.Init();
        }
        /// <summary>
        /// 既定の場所にある設定ファイルを読み込みます
        /// </summary>
        public void ReadConfig() {
            // 既定の場所にある設定ファイルを読み込む
            int Return;
            // The overload returns 0 after a completed read, -1 when the file is absent and -2
            // when a folder on the path is absent. On -2 the whole folder chain is created, since
            // CreateDirectory also makes missing parents. In both negative cases WriteConfig then
            // writes the values currently in memory, which right after construction are the Init
            // defaults, so the next call finds a file. Other exceptions from the read are not
            // caught here and reach the caller.
            Return = ReadConfig(CurrentFolder + "\\" + FILE_NAME);
            if ( Return < 0 ) {
                if ( Return == -2 ) {
                    System.IO.Directory.CreateDirectory(CurrentFolder);
                }
                // 既定の場所にある設定ファイルが存在しないので、
                // 書込先のフォルダを作成し、その中に作成する
                WriteConfig();
            }
        }
        /// <summary>
        /// 指定したファイルからデータを読み込みます
        /// 引数：指定したファイル名
        /// 戻り値：エラー時への負の値（エラーなしなら0）
        /// </summary>
        public int ReadConfig(string file) {
            // Reads line by line until Peek reports the end of the stream. Each line goes through
            // RemoveBlank, and the part after the first '=' becomes the value, so "HtmlTitle=a=b"
            // yields "a=b". Lines with no '=', such as the [Section] headers WriteConfig writes,
            // are skipped. Sections therefore play no part in reading, and a key is found wherever
            // it appears; when a key repeats, the later line wins.
            string line, save;
            int eq;
            int ReturnValue = 0;
            System.IO.StreamReader reader = null;
        
            try {
                reader = new System.IO.StreamReader(file, System.Text.Encoding.Default);
                while ( reader.Peek() != -1 ) {
                    line = reader.ReadLine();
                    CMyString.RemoveBlank(ref line);
                    // save keeps the whole line for the key tests, because line is about to be cut
                    // down to just the value.
                    save = line;
                    // 保存している文字列は key = value
                    eq = line.IndexOf("=");
                    // Keys are matched by comparing the leading characters of save, which is the
                    // whole line, with each name in turn over the given length, and the first
                    // branch that matches wins. A new key whose name begins with an earlier key's
                    // name would be taken by the earlier branch, so its test would have to come
                    // first. The comparison is case-sensitive and culture-aware, so "width=5"
                    // matches no branch and is ignored.
                    if ( eq != -1 ) {
                        // = の後ろにある値を取り出して、前後のスペースを削除する
                        line = line.Substring(eq + 1);
                        // A blank or non-numeric value keeps the current setting (ToInt32,
                        // ToRGB), and the keys after it are still read.
                        CMyString.RemoveBlank(ref line);
                        // 変数名で分類する
                        if ( string.Compare(save, 0, "Width", 0, 5)==0 ) {
                            // Width = の場合
                            ConfigThumb.Width = ToInt32(line, ConfigThumb.Width);
                        }
                        else if ( string.Compare(save, 0, "Height", 0, 6)==0 ) {
                            // Height = の場合
                            ConfigThumb.Height = ToInt32(line, ConfigThumb.Height);
                        }
                        else if ( string.Compare(save, 0, "Ratio", 0, 5)==0 ) {
                            // Ratio = の場合
                            if ( line == "1" ) {
                                // The unprefixed Width, Height and Ratio keys fill the thumbnail
                                // group exactly as the Thumbnail-prefixed keys do, but WriteConfig
                                // writes only the prefixed forms. As with every flag here, only
                                // the exact value "1" gives true; anything else, blank included,
                                // gives false rather than keeping the current value.
                                ConfigThumb.Ratio = true;
                            }
                            else {
                                ConfigThumb.Ratio = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "ThumbnailWidth", 0, 14)==0 ) {
                            // ThumbnailX = の場合
                            ConfigThumb.Width = ToInt32(line, ConfigThumb.Width);
                        }
                        else if ( string.Compare(save, 0, "ThumbnailHeight", 0, 15)==0 ) {
                            ConfigThumb.Height = ToInt32(line, ConfigThumb.Height);
                        }
                        else if ( string.Compare(save, 0, "ThumbnailRatio", 0, 14)==0 ) {
                            if ( line == "1" ) {
                                ConfigThumb.Ratio = true;
                            }
                            else {
                                ConfigThumb.Ratio = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "MiddleWidth", 0, 11)==0 ) {
                            ConfigMiddle.Width = ToInt32(line, ConfigMiddle.Width);
                        }
                        else if ( string.Compare(save, 0, "MiddleHeight", 0, 12)==0 ) {
                            ConfigMiddle.Height = ToInt32(line, ConfigMiddle.Height);
                        }
                        else if ( string.Compare(save, 0, "MiddleRatio", 0, 11)==0 ) {
                            if ( line == "1" ) {
                                ConfigMiddle.Ratio = true;
                            }
                            else {
                                ConfigMiddle.Ratio = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "MiddleSw", 0, 8)==0 ) {
                            if ( line == "1" ) {
                                // Sw is read only for the middle and display groups; the thumbnail
                                // group has no such key.
                                ConfigMiddle.Sw = true;
                            }
                            else {
                                ConfigMiddle.Sw = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "OriginalWidth", 0, 13)==0 ) {
                            ConfigOriginal.Width = ToInt32(line, ConfigOriginal.Width);
                        }
                        else if ( string.Compare(save, 0, "OriginalHeight", 0, 14)==0 ) {
                            ConfigOriginal.Height = ToInt32(line, ConfigOriginal.Height);
                        }
                        else if ( string.Compare(save, 0, "OriginalRatio", 0, 13)==0 ) {
                            if ( line == "1" ) {
                                ConfigOriginal.Ratio = true;
                            }
                            else {
                                ConfigOriginal.Ratio = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "OriginalSw", 0, 10)==0 ) {
                            if ( line == "1" ) {
                                ConfigOriginal.Sw = true;
                            }
                            else {
                                ConfigOriginal.Sw = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "HtmlName", 0, 8)==0 ) {
                            // Text values are stored as they are after RemoveBlank, and an empty
                            // value after '=' stores an empty string.
                            ConfigHtml.FileName = line;
                        }
                        else if ( string.Compare(save, 0, "HtmlTitle", 0, 9)==0 ) {
                            ConfigHtml.Title = line;
                        }
                        else if ( string.Compare(save, 0, "ThumbnailName", 0, 13)==0 ) {
                            ConfigFile.ThumbFileName = line;
                        }
                        else if ( string.Compare(save, 0, "MiddleName", 0, 10)==0 ) {
                            ConfigFile.MiddleFileName = line;
                        }
                        else if ( string.Compare(save, 0, "PictureFolder", 0, 13)==0 ) {
                            ConfigFile.PictureFolderName = line;
                        }
                        else if ( string.Compare(save, 0, "PictureHtml", 0, 11)==0 ) {
                            if ( line == "1" ) {
                                ConfigHtml.PictureHtml = true;
                            }
                            else {
                                ConfigHtml.PictureHtml = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "PictureLink", 0, 11)==0 ) {
                            if ( line == "1" ) {
                                ConfigHtml.PictureLink = true;
                            }
                            else {
                                ConfigHtml.PictureLink = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "TableFrame", 0, 10)==0 ) {
                            if ( line == "1" ) {
                                ConfigFrame.TableFrame = true;
                            }
                            else {
                                ConfigFrame.TableFrame = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "PictureFrame", 0, 12)==0 ) {
                            if ( line == "1" ) {
                                ConfigFrame.PictureFrame = true;
                            }
                            else {
                                ConfigFrame.PictureFrame = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "Row", 0, 3)==0 ) {
                            // Row must be a plain integer. Anything else keeps the current row.
                            ConfigFrame.Row = ToInt32(line, ConfigFrame.Row);
                        }
                        else if ( string.Compare(save, 0, "Size", 0, 4)==0 ) {
                            // Font size shares ToInt32 with the sizes above. WriteConfig places
                            // this key under [Font], which makes no difference when reading.
                            ConfigFont.Size = ToInt32(line, ConfigFont.Size);
                        }
                        else if ( string.Compare(save, 0, "CreateTime", 0, 10)==0 ) {
                            if ( line == "1" ) {
                                ConfigInformation.CreateTime = true;
                            }
                            else {
                                ConfigInformation.CreateTime = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "WriteTime", 0, 9)==0 ) {
                            if ( line == "1" ) {
                                ConfigInformation.WriteTime = true;
                            }
                            else {
                                ConfigInformation.WriteTime = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "PictureName", 0, 11)==0 ) {
                            if ( line == "1" ) {
                                // The PictureName key maps to ConfigInformation.FileName, not to
                                // any name setting in ConfigFile.
                                ConfigInformation.FileName = true;
                            }
                            else {
                                ConfigInformation.FileName = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "OriginalTime", 0, 12)==0 ) {
                            if ( line == "1" ) {
                                ConfigInformation.OriginalTime = true;
                            }
                            else {
                                ConfigInformation.OriginalTime = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "TagCapital", 0, 7)==0 ) {
                            if ( line == "1" ) {
                                // Only the first seven characters, "TagCapi", are compared, so any
                                // key beginning with them lands here. The value goes to the html
                                // group, although WriteConfig lists it under [Font].
                                ConfigHtml.TagCapital = true;
                            }
                            else {
                                ConfigHtml.TagCapital = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "Default", 0, 7)==0 ) {
                            if ( line == "1" ) {
                                // Reading Default does not touch the five colours; each colour is
                                // read by its own key whatever this flag says.
                                ConfigColor.Default = true;
                            }
                            else {
                                ConfigColor.Default = false;
                            }
                        }
                        else if ( string.Compare(save, 0, "Text", 0, 4)==0 ) {
                            // Colour values go through the RGB setters and need at least six hex
                            // digits, such as "000000". A shorter or non-hex value keeps the current
                            // colour.
                            ConfigColor.TextRGB = ToRGB(line, ConfigColor.TextRGB);
                        }
                        else if ( string.Compare(save, 0, "Link", 0, 4)==0 ) {
                            // Each colour falls back to the current hex string from its getter,
                            // which the setter then parses again, so the colour stays as it was;
                            // for "Link=00F" the value is too short, and after Init LinkRGB stays
                            // "0000FF".
                            ConfigColor.LinkRGB = ToRGB(line, ConfigColor.LinkRGB);
                        }
                        else if ( string.Compare(save, 0, "VLink", 0, 5)==0 ) {
                            ConfigColor.VlinkRGB = ToRGB(line, ConfigColor.VlinkRGB);
                        }
                        else if ( string.Compare(save, 0, "ALink", 0, 5)==0 ) {
                            ConfigColor.AlinkRGB = ToRGB(line, ConfigColor.AlinkRGB);
                        }
                        else if ( string.Compare(save, 0, "Back", 0, 4)==0 ) {
                            ConfigColor.BackRGB = ToRGB(line, ConfigColor.BackRGB);
                        }
                        else if ( string.Compare(save, 0, "Browser", 0, 7)==0 ) {
                            ConfigTool.Browser = line;
                        }
                        else if ( string.Compare(save, 0, "Editor", 0, 6)==0 ) {
                            ConfigTool.Editor = line;
                        }
                        else if ( string.Compare(save, 0, "Paint", 0, 5)==0 ) {
                            ConfigTool.Paint = line;
                        }
                        else if ( string.Compare(save, 0, "ListView", 0, 8)==0 ) {
                            if ( line == "1" ) {
                                ConfigView.ThumbView = true;
                            }
                            else {
                                ConfigView.ThumbView = false;
                            }
                        }
                    }
                }
            }
            catch ( System.IO.FileNotFoundException ) {
                // ファイルが見つからないとき
                ReturnValue = -1;
            }
            catch ( System.IO.DirectoryNotFoundException ) {
                // フォルダが見つからないとき
                ReturnValue = -2;
            }
            finally {
                // 後始末
                if ( reader != null ) {
                    // The reader is closed here on success and on every exception, caught or not.
                    // It stays null only when the StreamReader constructor itself threw, as it
                    // does for a missing file or folder.
                    reader.Close();
                }
            }
            // 0 means the file was opened and read to the end, even if no line matched a key.
            return ReturnValue;
        }
        /// <summary>
        /// 数値を読み取ります
        /// 引数：値の文字列、数値でないときに返す現在の値
        /// </summary>
        private static int ToInt32(string value, int current) {
            int result;
            // int.TryParse with default styles accepts surrounding whitespace and a leading sign:
            // " 120" gives 120 and "-5" gives -5. "120px", an empty string or "99999999999"
            // (beyond Int32) return current unchanged. Zero and negative numbers are passed
            // through as they are.
            if ( int.TryParse(value, out result) ) {
                return result;
            }
            return current;
        }
        /// <summary>
        /// 色の16進表現を読み取ります
        /// 引数：値の文字列、16進数6桁で始まらないときに返す現在の値
        /// </summary>
        private static string ToRGB(string value, string current) {
            int result;
            // Only the first six characters must be hex digits, so "0000FF" and "0000FFxyz" both
            // return value as passed, and the setter later uses just the first six. "00F" (too
            // short) and "GG0000" (not hex) return current. Six hex digits always fit in an int,
            // so TryParse fails here only on characters that are not hex digits.
            if ( value.Length >= 6 && int.TryParse(value.Substring(0, 6), System.Globalization.NumberStyles.AllowHexSpecifier, null, out result) ) {
                return value;
            }
            return current;
        }
        /// <summary>
        /// 既定の場所にある設定ファイルを上書きします
        /// </summary>
        public void WriteConfig() {
            // Uses the same path as the parameterless ReadConfig. The folder must already exist,
            // and that ReadConfig creates it when the read reports it missing.
            WriteConfig(CurrentFolder + "\\" + FILE_NAME);
        }
        /// <summary>
        /// 指定したファイルにデータを書き出します
        /// 引数：指定したファイル名
        /// </summary>
        public void WriteConfig(string file) {
            // Opening with append set to false replaces an existing file or creates a new one, and
            // Encoding.Default matches the encoding ReadConfig reads with. Every key ReadConfig
            // recognises, except the unprefixed Width, Height and Ratio, is written once, with
            // flags as 1 or 0, in the key=value form ReadConfig parses.
            System.IO.StreamWriter writer = new System.IO.StreamWriter(file, false, System.Text.Encoding.Default);
            // 全インスタンスの書き出しを実行する
            // 書き出しは、
            //　[変数名]　の後に
            // 　key = value
            // の形式で、変数名に関連するキーをすべて書き出す
            writer.WriteLine("[Thumbnail]");
            // Width and height are written as decimal integers, the form ToInt32 reads
            // back.
            writer.WriteLine("ThumbnailWidth=" + ConfigThumb.Width);
            writer.WriteLine("ThumbnailHeight=" + ConfigThumb.Height);
            // Flags are spelled 1 or 0 because ReadConfig treats only "1" as true.
            if ( ConfigThumb.Ratio ) {
                writer.WriteLine("ThumbnailRatio=1");
            }
            else {
                writer.WriteLine("ThumbnailRatio=0");
            }

            // Section headers have no '=', so ReadConfig skips them; they only group the keys in
            // the file.
            writer.WriteLine("[Middle]");
            writer.WriteLine("MiddleWidth=" + ConfigMiddle.Width);
            writer.WriteLine("MiddleHeight=" + ConfigMiddle.Height);
            if ( ConfigMiddle.Ratio ) {
                writer.WriteLine("MiddleRatio=1");
            }
            else {
                writer.WriteLine("MiddleRatio=0");
            }
            if ( ConfigMiddle.Sw ) {
                writer.WriteLine("MiddleSw=1");
            }
            else {
                writer.WriteLine("MiddleSw=0");
            }

            writer.WriteLine("[Original]");
            writer.WriteLine("OriginalWidth=" + ConfigOriginal.Width);
            writer.WriteLine("OriginalHeight=" + ConfigOriginal.Height);
            if ( ConfigOriginal.Ratio ) {
                writer.WriteLine("OriginalRatio=1");
            }
            else {
                writer.WriteLine("OriginalRatio=0");
            }
            if ( ConfigOriginal.Sw ) {
                writer.WriteLine("OriginalSw=1");
            }
            else {
                writer.WriteLine("OriginalSw=0");
            }

            writer.WriteLine("[FileName]");
            // HtmlName and HtmlTitle come from ConfigHtml even though they are written under
            // [FileName]. String values are written unquoted, because ReadConfig takes the rest of
            // the line after the first '=' as the value.
            writer.WriteLine("HtmlName=" + ConfigHtml.FileName);
            writer.WriteLine("HtmlTitle=" + ConfigHtml.Title);
            writer.WriteLine("ThumbnailName=" + ConfigFile.ThumbFileName);
            writer.WriteLine("MiddleName=" + ConfigFile.MiddleFileName);
            writer.WriteLine("PictureFolder=" + ConfigFile.PictureFolderName);

            writer.WriteLine("[PictureHtml]");
            if ( ConfigHtml.PictureHtml ) {
                writer.WriteLine("PictureHtml=1");
            }
            else {
                writer.WriteLine("PictureHtml=0");
            }
            if ( ConfigHtml.PictureLink ) {
                writer.WriteLine("PictureLink=1");
            }
            else {
                writer.WriteLine("PictureLink=0");
            }

            writer.WriteLine("[Frame]");
            if ( ConfigFrame.TableFrame ) {
                writer.WriteLine("TableFrame=1");
            }
            else {
                writer.WriteLine("TableFrame=0");
            }
            if ( ConfigFrame.PictureFrame ) {
                writer.WriteLine("PictureFrame=1");
            }
            else {
                writer.WriteLine("PictureFrame=0");
            }
            // Row and Size are written in decimal for ToInt32 to read back.
            writer.WriteLine("Row=" + ConfigFrame.Row.ToString());

            writer.WriteLine("[Font]");
            writer.WriteLine("Size=" + ConfigFont.Size.ToString());
            if ( ConfigHtml.TagCapital ) {
                writer.WriteLine("TagCapital=1");
            }
            else {
                writer.WriteLine("TagCapital=0");
            }

            writer.WriteLine("[Information]");
            if ( ConfigInformation.CreateTime ) {
                writer.WriteLine("CreateTime=1");
            }
            else {
                writer.WriteLine("CreateTime=0");
            }
            if ( ConfigInformation.WriteTime ) {
                writer.WriteLine("WriteTime=1");
            }
            else {
                writer.WriteLine("WriteTime=0");
            }
            if ( ConfigInformation.FileName ) {
                writer.WriteLine("PictureName=1");
            }
            else {
                writer.WriteLine("PictureName=0");
            }
            if ( ConfigInformation.OriginalTime ) {
                writer.WriteLine("OriginalTime=1");
            }
            else {
                writer.WriteLine("OriginalTime=0");
            }
            
            writer.WriteLine("[Color]");
            if ( ConfigColor.Default ) {
                writer.WriteLine("Default=1");
            }
            else {
                writer.WriteLine("Default=0");
            }
            // Each colour is written through its RGB getter as six uppercase hex digits without
            // alpha, the form ToRGB accepts on reading; the Init text colour, for instance, is
            // written as Text=000000.
            writer.WriteLine("Text=" + ConfigColor.TextRGB);
            writer.WriteLine("Link=" + ConfigColor.LinkRGB);
            writer.WriteLine("VLink=" + ConfigColor.VlinkRGB);
            writer.WriteLine("ALink=" + ConfigColor.AlinkRGB);
            writer.WriteLine("Back=" + ConfigColor.BackRGB);

            writer.WriteLine("[Tool]");
            writer.WriteLine("Browser=" + ConfigTool.Browser);
            writer.WriteLine("Editor=" + ConfigTool.Editor);
            writer.WriteLine("Paint=" + ConfigTool.Paint);
            
            writer.WriteLine("[View]");
            if ( ConfigView.ThumbView ) {
                writer.WriteLine("ListView=1");
            }
            else {
                writer.WriteLine("ListView=0");
            }
            // Close flushes the buffered lines to the file; until it runs, the file may hold only
            // part of the output.
            writer.Close();
        }
    }
}
