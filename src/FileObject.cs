/*
 * Holds one list entry's name and its directory and parent flags; ToString prefixes directories
 * with " - " to set them apart.
 */
namespace AsmIDE
{
	public class FileObject
	{
		public string name;
		public bool isDir;
		public bool isParent;

		public FileObject(string name, bool isDir, bool isParent)
		{
			this.name = name;
			this.isDir = isDir;
			this.isParent = isParent;
		}

		public override string ToString()
		{
			if (isDir)
			{
				return " - " + name;
			}

			return name;
		}
	}
}
