/// <summary>
/// The keyword the baseline shift was given as.
/// </summary>
internal abstract partial class BaselineShiftProperty2
{
    private BaselineShiftKind baselineShift = BaselineShiftKind.Baseline;
}
