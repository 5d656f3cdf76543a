// Stand-in for JCloud (iCloud documents): the cloud is always there and keeps its documents for the run.
using System.Collections.Generic;

public class JCloudDocumentOperation
{
	public bool finished;
	public float progress;
	public int? error;
	public object result;
}

public class JCloudDocument
{
	static Dictionary<string, byte[]> documents = new Dictionary<string, byte[]>();

	public static bool PollCloudDocumentAvailability()
	{
		return true;
	}

	public static JCloudDocumentOperation FileWriteAllBytes(string name, byte[] bytes)
	{
		documents[name] = bytes;
		return new JCloudDocumentOperation { finished = true, progress = 100, result = true };
	}

	public static JCloudDocumentOperation FileReadAllBytes(string name)
	{
		byte[] bytes;
		documents.TryGetValue(name, out bytes);
		return new JCloudDocumentOperation { finished = true, progress = 100, result = bytes };
	}
}
