using System.IO;
using clUtils.io;
using Xunit;

namespace clUtils.Tests {
	public class IoTests {
		[Fact]
		public void FileUtilTurnsRelativeToAbsoluteAndBack() {
			string basePath = Path.Combine(Path.GetTempPath(), "base") + Path.DirectorySeparatorChar;
			string relPath = Path.Combine("sub", "my file.txt");
			string absPath = FileUtil.GetAbsolutePath(relPath, basePath);
			Assert.Equal(Path.Combine(basePath, relPath), absPath);
			Assert.Equal(relPath, FileUtil.GetRelativePath(basePath, absPath));
		}
	}
}
