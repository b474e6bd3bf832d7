/*
 * Holds four flags choosing which details go into a picture's description when it is added:
 * creation time, last write time, file name and the Exif capture time. All four start false after
 * Init, so nothing is inserted until the user enables them.
 */
using System;

namespace JpegConv {
    /// <summary>
    /// 設定項目の「付加情報」に関する値を保持します（.NET専用）
    /// </summary>
    public class CConfigInformation {
        // フィールド
        private bool CCreateTime;
        private bool CWriteTime;
        /// <summary>
        /// This FileName is a bool flag, not a name string.
        /// </summary>
        private bool CFileName;
        private bool COriginalTime;
        // メソッド
        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public void Init() {
            // Init resets every flag, overwriting any choices loaded before it.
            CCreateTime = false;
            CWriteTime = false;
            CFileName = false;
            COriginalTime = false;
        }
        // プロパティ
        /// <summary>
        /// 画像追加時に作成日時を説明に入れるか否かを取得/設定します
        /// </summary>
        public bool CreateTime {
            get {
                return CCreateTime;
            }
            set {
                CCreateTime = value;
            }
        }
        /// <summary>
        /// 画像追加時に更新日時を説明に入れるか否かを取得/設定します
        /// </summary>
        public bool WriteTime {
            get {
                return CWriteTime;
            }
            set {
                CWriteTime = value;
            }
        }
        /// <summary>
        /// 画像追加時にファイル名を説明に入れるか否かを取得/設定します
        /// </summary>
        public bool FileName {
            get {
                return CFileName;
            }
            set {
                CFileName = value;
            }
        }
        /// <summary>
        /// 画像追加時にExif情報の撮影日時を説明に入れるか否かを取得/設定します
        /// </summary>
        public bool OriginalTime {
            get {
                return COriginalTime;
            }
            set {
                COriginalTime = value;
            }
        }
    }
}
