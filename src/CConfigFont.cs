using System;

namespace JpegConv {
    /// <summary>
    /// 設定項目の「文字」に関する値を保持します（.NET専用）
    /// </summary>
    public class CConfigFont {
        // フィールド
        private int CSize;
        // メソッド
        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public void Init() {
            CSize = 0;
        }
        // プロパティ
        /// <summary>
        /// 文字の相対サイズ（0 なら font タグなし）を取得/設定します
        /// </summary>
        public int Size {
            get {
                return CSize;
            }
            set {
                CSize = value;
            }
        }
    }
}
