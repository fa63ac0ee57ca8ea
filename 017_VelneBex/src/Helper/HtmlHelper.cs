/*
 * Wraps CSS in a style element and inserts it before the first closing head tag, matched
 * case-insensitively.
 */
using System;

namespace VelneBex.Helper {
	internal static class HtmlHelper {
		internal static string AddCssToHtmlHead(this string html, string css) {
			string cssContent = "<style>" + css + "</style>";
			int numIdx = 0;
			if((numIdx = html.IndexOf("</head>", StringComparison.OrdinalIgnoreCase)) >= 0) {
				return html.Insert(numIdx, cssContent);
			}
			// With no closing head tag, the style block goes at the very start.
			return cssContent + html;
		}
	}
}
