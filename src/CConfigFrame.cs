/*
 * Keeps the table layout settings: two frame flags and the number of thumbnails per row. Init
 * turns both flags off and sets the row count to 4. The Row setter accepts any int, including zero
 * or negatives, so range limits come only from the caller, such as the detail dialog's 1 to 99
 * box.
 */
using System;

namespace JpegConv {
    /// <summary>
    /// 設定項目の「表」に関する値を保持します（.NET専用）
    /// </summary>
    public class CConfigFrame {
        // フィールド
        private bool CTableFrame;
        private bool CPictureFrame;
        private int CRow;
        // メソッド
        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public void Init() {
            CTableFrame = false;
            CPictureFrame = false;
            CRow = 4;
        }
        // プロパティ
        /// <summary>
        /// 表の枠を付けるか否かを取得/設定します
        /// </summary>
        public bool TableFrame {
            get {
                return CTableFrame;
            }
            set {
                CTableFrame = value;
            }
        }
        /// <summary>
        /// 画像の枠を付けるか否かを取得/設定します
        /// </summary>
        public bool PictureFrame {
            get {
                return CPictureFrame;
            }
            set {
                CPictureFrame = value;
            }
        }
        /// <summary>
        /// 表の1行に並べるサムネイルの数を取得/設定します
        /// </summary>
        public int Row {
            get {
                return CRow;
            }
            set {
                CRow = value;
            }
        }
    }
}
