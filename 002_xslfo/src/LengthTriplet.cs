/*
 * Holds a minimum, optimum and maximum length as integers, with setters, in-place addition and an
 * ordering fix-up.
 */
using System;

class LengthTriplet {
	private int minimum;    private int optimum;    private int maximum;
	public int GetMinimum() {
		return minimum;
	}
	public int GetMaximum() {
		return maximum;
	}
	public int GetOptimum() {
		return optimum;
	}
	public void SetComponents(int min, int opt, int max) {
		minimum = min;
		optimum = opt;
		maximum = max;
	}
	public void SetUniform(int value) {
		minimum = (optimum = (maximum = value));
	}
	/// <summary>
	/// Clamps at 0: an optimum of 300 shrunk by 500 becomes 0, and the minimum and maximum stay.
	/// </summary>
	public void ShrinkOptimum(int amount) {
		optimum -= amount;
		optimum = Math.Max(0, optimum);
	}
	public LengthTriplet Add(LengthTriplet other) {
		optimum += other.optimum;
		maximum += other.maximum;
		minimum += other.minimum;
		return this;
	}
	/// <summary>
	/// Restores minimum &lt;= optimum &lt;= maximum by raising the later values: 5, 3, 2 becomes 5,
	/// 5, 5.
	/// </summary>
	public void Normalize() {
		if (minimum > optimum) {
			optimum = minimum;
		}
		if (minimum > maximum) {
			maximum = minimum;
		}
		if (optimum > maximum) {
			maximum = optimum;
		}
	}

	/// <summary>
	/// The optimum (GetOptimum).
	/// </summary>
	public int _3() {
		return GetOptimum();
	}
}
