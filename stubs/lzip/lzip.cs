// Stand-in for the lzip zip plug-in: unpacks a zip archive into a folder with .NET's own zip reader,
// counting the files done in progress[0] and the bytes written in bytesDone[0].
using System.IO;
using System.IO.Compression;

public static class lzip
{
	/// <summary>Unpacks zipFile into outDir; 1 when done, -1 when the archive cannot be read.</summary>
	public static int decompress_File(string zipFile, string outDir, int[] progress, byte[] fileBuffer, int[] bytesDone)
	{
		try
		{
			using (ZipArchive archive = ZipFile.OpenRead(zipFile))
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					string target = Path.Combine(outDir, entry.FullName);
					if (entry.FullName.EndsWith("/")) { Directory.CreateDirectory(target); continue; }
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					entry.ExtractToFile(target, true);
					if (progress != null) progress[0]++;
					if (bytesDone != null) bytesDone[0] += (int)entry.CompressedLength;
				}
			return 1;
		}
		catch (IOException) { return -1; }
		catch (InvalidDataException) { return -1; }
	}
}
