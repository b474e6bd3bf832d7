/*
 * Describes one target picture size: width, height, whether to keep the aspect ratio and whether
 * this size is produced at all. The parameterless Init gives 160 by 120; the two-argument form
 * lets other sizes get the same Ratio and Sw defaults.
 */
using System;

namespace JpegConv {
    /// <summary>
    /// 設定項目の「画像サイズ」に関する値を保持します（.NET専用）
    /// </summary>
    public class CConfigPictureSize {
        // フィールド
        private int CWidth;
        private int CHeight;
        private bool CRatio;
        private bool CSw;
        // メソッド
        /// <summary>
        /// インスタンスをサムネイルの既定値（160×120）で初期化します
        /// </summary>
        public void Init() {
            Init(160, 120);
        }
        /// <summary>
        /// インスタンスを指定したサイズで初期化します
        /// </summary>
        public void Init(int width, int height) {
            // No check on width or height; zero or negative values are stored as given.
            CWidth = width;
            CHeight = height;
            CRatio = true;
            // Sw starts false, so a size set up by Init is not produced until it is switched on.
            CSw = false;
        }
        // プロパティ
        /// <summary>
        /// 幅を取得/設定します
        /// </summary>
        public int Width {
            get {
                return CWidth;
            }
            set {
                CWidth = value;
            }
        }
        /// <summary>
        /// 高さを取得/設定します
        /// </summary>
        public int Height {
            get {
                return CHeight;
            }
            set {
                CHeight = value;
            }
        }
        /// <summary>
        /// 縦横比を維持するか否かを取得/設定します
        /// </summary>
        public bool Ratio {
            get {
                return CRatio;
            }
            set {
                CRatio = value;
            }
        }
        /// <summary>
        /// この大きさの画像を作成するか否かを取得/設定します
        /// </summary>
        public bool Sw {
            get {
                return CSw;
            }
            set {
                CSw = value;
            }
        }
    }
}
