namespace TestPlanRunner
{
	internal sealed class ParsedToken
	{
		internal ParsedToken(string value)
		{
			this.Value = value;
		}

		internal string Value { get; }
	}
}
