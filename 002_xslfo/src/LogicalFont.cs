/// <summary>
/// A logical font whose base font name is read once from its source when constructed.
/// </summary>
class LogicalFont : LogicalFontBase
{
	private string _useAttributeSets;
	public LogicalFont(FontSource logical)
		: base(logical)
	{
		_useAttributeSets = logical.getBaseFont();
	}

	public override string getBaseFont()
	{
		return _useAttributeSets;
	}
}
