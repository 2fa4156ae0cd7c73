/*
 * Checks a token against a key. The key starts as a table string and is extended step by step with
 * entries from keyParts, taken in the order keyPartOrder gives. The loop's start and step come
 * from ResourceBlobReader. The parsed token value and the key then pass through CedarHolder and
 * BirchHolder, which decide the result. Any exception returns a fallback read from the blob
 * instead.
 */
namespace TestPlanRunner
{
	internal sealed class TokenValidator
	{
		internal bool IsValid(string token)
		{
			string key = string.Empty;
			try
			{
				key = StringTable.ReadString(1057);
				int[] order = this.keyPartOrder;
				for (int i = ResourceBlobReader.ReadInt32(52); i < order.Length; i += ResourceBlobReader.ReadInt32(56))
				{
					int index = order[i];
					key = ThistleHolder.Call(key, this.keyParts[index]);
				}
				ParsedToken parsed = new TokenParser().Parse(token);
				return BirchHolder.Call(CedarHolder.Call(parsed.Value, key));
			}
			catch
			{
				return ResourceBlobReader.ReadInt32(60) != 0;
			}
		}

		private int[] keyPartOrder;

		private string[] keyParts;
	}
}
