/*
 * Keeps the paths of the external browser, editor and paint programs as plain strings. Init sets
 * each to an empty string, which the detail dialog's labels describe as opening by file
 * association, or with Notepad for the editor.
 */
using System;

namespace JpegConv {
    /// <summary>
    /// 設定項目の「アプリ連携」に関する値を保持します（.NET専用）
    /// </summary>
    public class CConfigTool {
        // フィールド
        private string CBrowser;
        private string CEditor;
        private string CPaint;
        // メソッド
        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public void Init() {
            // Empty strings, not null, so callers can test Length without a null check.
            CBrowser = "";
            CEditor = "";
            CPaint = "";
        }
        // プロパティ
        /// <summary>
        /// ブラウザのパスを取得/設定します
        /// </summary>
        public string Browser {
            get {
                return CBrowser;
            }
            set {
                CBrowser = value;
            }
        }
        /// <summary>
        /// エディタのパスを取得/設定します
        /// </summary>
        public string Editor {
            get {
                return CEditor;
            }
            set {
                CEditor = value;
            }
        }
        /// <summary>
        /// ペイントソフトのパスを取得/設定します
        /// </summary>
        public string Paint {
            get {
                return CPaint;
            }
            set {
                CPaint = value;
            }
        }
    }
}
