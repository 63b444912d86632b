/*
 * Menus saves an owned flag only for NonConsumable products, and Restore brings those back.
 */
using System;

[Serializable]
public enum PurchaseType
{
	Consumable,
	NonConsumable
}
