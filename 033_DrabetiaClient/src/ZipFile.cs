/*
 * Holds one file entry's path, length, update time, type and hidden flag, and derives its bare
 * name and numeric type from those stored values.
 */
using System;

namespace DrabeTia.Client
{
	public class ZipFile
	{
		public ZipFile(string fileName, long length, DateTime lastUpdated, Constants.fileTypeEnum fileType, bool hiddenFile)
		{
			PathAndFileName = fileName;
			Length = length;
			LastUpdated = lastUpdated;
			FileTypeEnum = fileType;
			HiddenFile = hiddenFile;
		}

		public string FileName
		{
			get
			{
				// Recomputed on every read, so it follows later changes to PathAndFileName.
				return System.IO.Path.GetFileName(PathAndFileName);
			}
		}

		public string PathAndFileName { get; set; }

		public long Length { get; set; }

		public DateTime LastUpdated { get; set; }

		public Constants.fileTypeEnum FileTypeEnum { get; set; }

		public int FileType
		{
			get
			{
				return (int)this.FileTypeEnum;
			}
		}

		public bool HiddenFile { get; set; }
	}
}
