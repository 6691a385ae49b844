/*
 * Converts between absolute and relative file paths by treating both as URIs, then unescaping the
 * result and restoring the platform separator.
 */
using System;
using System.IO;

namespace clUtils.io {
	public class FileUtil {
		/// <summary>
		/// basePath must be absolute, and without a trailing separator its last segment is
		/// replaced: base C:\a\b with x.txt gives C:\a\x.txt.
		/// </summary>
		public static String GetAbsolutePath(string relPath, string basePath) {
			Uri baseUri = new Uri(basePath);
			Uri absUri = new Uri(baseUri, relPath);
			return Uri.UnescapeDataString(absUri.LocalPath).Replace('/', Path.DirectorySeparatorChar);
		}


		public static String GetRelativePath(string basePath, string targetPath) {
			Uri baseUri = new Uri(basePath);
			Uri absUri = new Uri(targetPath);
			return Uri.UnescapeDataString(baseUri.MakeRelativeUri(absUri).ToString()).Replace('/', Path.DirectorySeparatorChar);
		}
	}
}
