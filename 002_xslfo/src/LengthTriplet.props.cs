partial class LengthTriplet {
	/// <summary>
	/// The optimum (GetOptimum).
	/// </summary>
	public int _3() {
		return GetOptimum();
	}
}
