/*
 * Defines three result values with fixed integer codes, zero through two.
 */
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed = 0,
		Skipped = 1,
		Finished = 2
	}
}
