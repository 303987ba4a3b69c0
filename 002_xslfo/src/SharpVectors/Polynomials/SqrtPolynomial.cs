/*
 * Gives the square root of the base polynomial's value at t; a negative value gives NaN.
 */
using System;

namespace SharpVectors.Polynomials
{
	public class SqrtPolynomial : Polynomial
	{
		public SqrtPolynomial(params double[] coefficients) : base(coefficients) {
		}

		public override double Evaluate(double t)
		{
			return Math.Sqrt(base.Evaluate(t));
		}
	}
}
