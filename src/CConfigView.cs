using System;

namespace JpegConv {
    /// <summary>
    /// 設定項目の「画像一覧」に関する値を保持します（.NET専用）
    /// </summary>
    public class CConfigView {
        // フィールド
        private bool CThumbView;
        // メソッド
        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public void Init() {
            CThumbView = true;
        }
        // プロパティ
        /// <summary>
        /// 画像一覧にサムネイルを表示するか否かを取得/設定します
        /// </summary>
        public bool ThumbView {
            get {
                return CThumbView;
            }
            set {
                CThumbView = value;
            }
        }
    }
}
