/*
 * Holds the store identifiers of one cross-promoted app: an image name, an Apple id and bundle ids
 * for four other stores, all filled positionally by the constructor.
 */
using System;

[Serializable]
public class MoreApp
{
	public string ImageName;
	public string AppleID;
	public string BundleIDGoogle;
	public string BundleIDAmazon;
	public string BundleIDWindowsStore;
	public string BundleIDWindowsPhone;
	/// <summary>
	/// Parameters map in order to ImageName, AppleID, Google, Amazon, Windows Store and Windows
	/// Phone ids.
	/// </summary>
	public MoreApp(string N, string A, string BG, string BA, string W, string P)
	{
		ImageName = N;
		AppleID = A;
		BundleIDGoogle = BG;
		BundleIDAmazon = BA;
		BundleIDWindowsStore = W;
		BundleIDWindowsPhone = P;
	}
}
