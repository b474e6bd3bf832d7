/*
 * Stores the options for the generated HTML: output file name, title, whether per-picture pages
 * and navigation links are made, and tag case. Each property is a plain field with no validation.
 * Init leaves name and title empty, which by the property comments means the name is asked for at
 * conversion and the title falls back to the file name.
 */
using System;

namespace JpegConv {
    /// <summary>
    /// 設定項目の「html文書」に関する値を保持します（.NET専用）
    /// </summary>
    public class CConfigHtml {
        // フィールド
        private string CFileName;
        private string CTitle;
        private bool CPictureHtml;
        private bool CPictureLink;
        private bool CTagCapital;
        // メソッド
        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public void Init() {
            // Empty strings rather than null, so code reading FileName or Title after Init can
            // test their length without a null check.
            CFileName = "";
            CTitle = "";
            // Per-picture pages and links both default on, while tags default to lower case.
            CPictureHtml = true;
            CPictureLink = true;
            CTagCapital = false;
        }
        // プロパティ
        /// <summary>
        /// 出力するhtmlファイル名（空なら変換時に指定）を取得/設定します
        /// </summary>
        public string FileName {
            get {
                return CFileName;
            }
            set {
                CFileName = value;
            }
        }
        /// <summary>
        /// ページのタイトル（空ならファイル名）を取得/設定します
        /// </summary>
        public string Title {
            get {
                return CTitle;
            }
            set {
                CTitle = value;
            }
        }
        /// <summary>
        /// 個々の画像ページを作成するか否かを取得/設定します
        /// </summary>
        public bool PictureHtml {
            get {
                return CPictureHtml;
            }
            set {
                CPictureHtml = value;
            }
        }
        /// <summary>
        /// 一覧・前後の写真へのリンクを付けるか否かを取得/設定します
        /// </summary>
        public bool PictureLink {
            get {
                return CPictureLink;
            }
            set {
                CPictureLink = value;
            }
        }
        /// <summary>
        /// タグを大文字で書くか否かを取得/設定します
        /// </summary>
        public bool TagCapital {
            get {
                return CTagCapital;
            }
            set {
                CTagCapital = value;
            }
        }
    }
}
