/*
 * Holds five page colours (text, link, visited link, active link and background) plus a flag; each
 * colour can be read or set as a System.Drawing.Color or as a six-digit hex string. The Color
 * properties store and return values as given. The RGB properties convert through the same backing
 * fields, so a change made through one form shows up in the other. The fields hold default Color
 * values until Init assigns the starting colours and sets the flag to true.
 */
using System;

namespace JpegConv {
    /// <summary>
    /// 設定項目の「色」に関する値を保持します（.NET専用）
    /// </summary>
    public class CConfigColor {
        // フィールド
        private System.Drawing.Color CText;
        private System.Drawing.Color CLink;
        private System.Drawing.Color CVlink;
        private System.Drawing.Color CAlink;
        private System.Drawing.Color CBack;
        /// <summary>
        /// The flag is separate from the five colour fields: setting it does not change them, and
        /// Init sets it to true alongside them.
        /// </summary>
        private bool CDefault;
        // メソッド
        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public void Init() {
            // Each colour is built from red, green and blue in the range 0–255 with alpha 255, so
            // every RGB getter below yields exactly six hex digits for these starting values; for
            // example the text colour reads back as "000000" and the link colour as "0000FF".
            CText = System.Drawing.Color.FromArgb(0,0,0);
            CLink = System.Drawing.Color.FromArgb(0,0,255);
            CVlink = System.Drawing.Color.FromArgb(128,0,128);
            CAlink = System.Drawing.Color.FromArgb(128,0,128);
            CBack = System.Drawing.Color.FromArgb(255,255,255);
            CDefault = true;
        }
        // プロパティ
        /// <summary>
        /// 文字色を取得/設定します
        /// </summary>
        public System.Drawing.Color Text {
            get {
                return CText;
            }
            set {
                CText = value;
            }
        }
        /// <summary>
        /// 文字色の16進表現を取得/設定します
        /// </summary>
        public string TextRGB {
            get {
                // ToArgb packs alpha, red, green and blue into one int, and Convert.ToString with
                // base 16 renders it as lowercase hex; ToUpper and Remove(0, 2) then drop the two
                // alpha digits. Trace for the opaque (128,0,128): 0xFF800080 becomes "ff800080",
                // then "FF800080", then "800080".
                return System.Convert.ToString(CText.ToArgb(), 16).ToUpper().Remove(0, 2);
            }
            set {
                // Reads the first six characters as three hex pairs for red, green and blue;
                // anything after them is ignored and alpha becomes 255. For "0000FF" this gives
                // (0,0,255). A value shorter than six characters makes Substring throw, and a
                // non-hex pair makes Convert.ToInt32 throw, so CConfigData.ReadConfig passes file
                // values through its ToRGB check first.
                CText = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value.Substring(0,2), 16), System.Convert.ToInt32(value.Substring(2,2), 16), System.Convert.ToInt32(value.Substring(4,2), 16));
            }
        }
        /// <summary>
        /// リンク色（通常）を取得/設定します
        /// </summary>
        public System.Drawing.Color Link {
            get {
                return CLink;
            }
            set {
                CLink = value;
            }
        }
        /// <summary>
        /// リンク色（通常）の16進表現を取得/設定します
        /// </summary>
        public string LinkRGB {
            get {
                return System.Convert.ToString(CLink.ToArgb(), 16).ToUpper().Remove(0, 2);
            }
            set {
                CLink = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value.Substring(0,2), 16), System.Convert.ToInt32(value.Substring(2,2), 16), System.Convert.ToInt32(value.Substring(4,2), 16));
            }
        }
        /// <summary>
        /// リンク色（訪問済）を取得/設定します
        /// </summary>
        public System.Drawing.Color Vlink {
            get {
                return CVlink;
            }
            set {
                CVlink = value;
            }
        }
        /// <summary>
        /// リンク色（訪問済）の16進表現を取得/設定します
        /// </summary>
        public string VlinkRGB {
            get {
                return System.Convert.ToString(CVlink.ToArgb(), 16).ToUpper().Remove(0, 2);
            }
            set {
                CVlink = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value.Substring(0,2), 16), System.Convert.ToInt32(value.Substring(2,2), 16), System.Convert.ToInt32(value.Substring(4,2), 16));
            }
        }
        /// <summary>
        /// リンク色（アクティブ）を取得/設定します
        /// </summary>
        public System.Drawing.Color Alink {
            get {
                return CAlink;
            }
            set {
                CAlink = value;
            }
        }
        /// <summary>
        /// リンク色（アクティブ）の16進表現を取得/設定します
        /// </summary>
        public string AlinkRGB {
            get {
                return System.Convert.ToString(CAlink.ToArgb(), 16).ToUpper().Remove(0, 2);
            }
            set {
                CAlink = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value.Substring(0,2), 16), System.Convert.ToInt32(value.Substring(2,2), 16), System.Convert.ToInt32(value.Substring(4,2), 16));
            }
        }
        /// <summary>
        /// ページ背景色を取得/設定します
        /// </summary>
        public System.Drawing.Color Back {
            get {
                return CBack;
            }
            set {
                CBack = value;
            }
        }
        /// <summary>
        /// ページ背景色を16進表現で取得/設定します
        /// </summary>
        public string BackRGB {
            get {
                return System.Convert.ToString(CBack.ToArgb(), 16).ToUpper().Remove(0, 2);
            }
            set {
                CBack = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value.Substring(0,2), 16), System.Convert.ToInt32(value.Substring(2,2), 16), System.Convert.ToInt32(value.Substring(4,2), 16));
            }
        }
        /// <summary>
        /// 色の「既定の値を使用」か否かを取得/設定します
        /// </summary>
        public bool Default {
            get {
                return CDefault;
            }
            set {
                CDefault = value;
            }
        }
    }
}
