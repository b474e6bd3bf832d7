/*
 * Offers one static helper that rewrites the caller's variable through ref; blanks inside the
 * string are kept, and a null argument throws.
 */
using System;

namespace JpegConv {
    /// <summary>
    /// 文字列の補助処理を行います（.NET専用）
    /// </summary>
    public class CMyString {
        /// <summary>
        /// 文字列の前後の空白（半角スペース・タブ・全角スペース）を取り除きます
        /// </summary>
        public static void RemoveBlank(ref string str) {
            str = str.Trim(' ', '\t', '　');
        }
    }
}
