/// <summary>
/// Abstract font over a FontSource; subclasses supply the base font name, and cloning defers to
/// FontBase.
/// </summary>
internal abstract class LogicalFontBase : FontBase, IPdfElement, System.ICloneable
{
	public override abstract string getBaseFont();

	public LogicalFontBase(FontSource logical)
		: base(logical)
	{
	}

	public override System.Object Clone()
	{
		return base.Clone();
	}
}
