/*
 * Holds the three naming settings for generated files as plain strings, stored as given with no
 * trimming or checks. Until Init is called each field is null, so Init must run before the
 * properties are read.
 */
using System;

namespace JpegConv {
    /// <summary>
    /// 設定項目の「ファイル名・フォルダ名」に関する値を保持します（.NET専用）
    /// </summary>
    public class CConfigFile {
        // フィールド
        private string CThumbFileName;
        private string CMiddleFileName;
        private string CPictureFolderName;
        // メソッド
        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public void Init() {
            // Init overwrites any values set earlier with these defaults, so calling it after
            // loading settings replaces them.
            CThumbFileName = "_s";
            CMiddleFileName = "_m";
            // The default folder name is the literal '*'; this class stores it and performs no
            // substitution itself.
            CPictureFolderName = "*";
        }
        // プロパティ
        /// <summary>
        /// サムネイル画像の付加名を取得/設定します
        /// </summary>
        public string ThumbFileName {
            get {
                return CThumbFileName;
            }
            set {
                CThumbFileName = value;
            }
        }
        /// <summary>
        /// 中間画像の付加名を取得/設定します
        /// </summary>
        public string MiddleFileName {
            get {
                return CMiddleFileName;
            }
            set {
                CMiddleFileName = value;
            }
        }
        /// <summary>
        /// 画像フォルダ名（* はページのファイル名）を取得/設定します
        /// </summary>
        public string PictureFolderName {
            get {
                return CPictureFolderName;
            }
            set {
                CPictureFolderName = value;
            }
        }
    }
}
