/*
 * Defines four storefront values, marked Serializable so the enum can be serialized.
 */
using System;

[Serializable]
public enum AndroidStorefronts {
	Apple,
	Google,
	Amazon,
	WindowsPhone
}
