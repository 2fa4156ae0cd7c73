namespace TestPlanRunner
{
	/// <summary>
	/// Reads a licence token into the value TokenValidator compares with its key.
	/// </summary>
	internal sealed class TokenParser
	{
		internal ParsedToken Parse(string token)
		{
			return new ParsedToken(token);
		}
	}
}
