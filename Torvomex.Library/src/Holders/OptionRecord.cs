/*
 * Bundles two flags and nine strings as one plain value with no behaviour.
 */
namespace Holders
{
	/// <summary>
	/// A default instance has both flags false and every string null.
	/// </summary>
	public struct OptionRecord { public bool Flag1; public string Text1; public string Text2; public string Text3; public bool Flag2; public string Text4; public string Text5; public string Text6; public string Text7; public string Text8; public string Text9; }
}
