/*
 * Holds one mutable int and returns shallow copies via MemberwiseClone, wrapping any failure in
 * TORBERAException.
 */
using System;
using torbera.exceptions;

internal class CloneableValue : ICloneable {
	private int value;
	public int getValue() {
		return value;
	}
	public void setValue(int bod) {
		value = bod;
	}
	public object Clone() {
		try {
			return base.MemberwiseClone();
		} catch (System.Exception ex) {
			throw new TORBERAException(ex);
		}
	}
}
