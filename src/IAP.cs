/*
 * One store product, which Menus looks up by store id and prices from PriceTier.
 */
using System;

[Serializable]
public class IAP
{
	public string Name;
	public string Description;
	public int PriceTier;
	public string iOSID;
	public string GoogleID;
	public string AmazonID;
	public PurchaseType Type;
}
