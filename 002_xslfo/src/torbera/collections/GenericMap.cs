/*
 * A Hashtable with typed getters that cast the stored value, plus setters for int and string keys.
 */
using System;
using System.Collections;

namespace torbera.collections
{
	public class GenericMap : Hashtable
	{
		/** 
		 * Default Constructor
		 */
		public GenericMap() : base()
		{
		}

		public GenericMap(GenericMap other) : base(other)
		{ 
		}

		/// <summary>
		/// A missing key yields null, and unboxing null to int throws NullReferenceException; a
		/// value of another type throws InvalidCastException.
		/// </summary>
		public int getInt(Object key) 
		{
			return ((int)this[key]);
		}

		public short getShort(Object key) 
		{
			return ((short)this[key]);
		}

		public string getString(Object key) 
		{
			return ((string)this[key]);
		}

		public void setString(string key, string value) 
		{
			this[key] = value;
		}

		/// <summary>
		/// Keys are boxed ints, so getObject with a string such as "1" will not find them.
		/// </summary>
		public void setObject(int key, Object value) 
		{
			this[key] = value;
		}

		public Object getObject(int key) 
		{
			return this[key];
		}

		public Object getObject(string key) 
		{
			return this[key];
		}

      /// <summary>
      /// Unlike the casting getters, this returns defaultValue for a missing key or a non-char
      /// value.
      /// </summary>
      public char getChar(Object key, char defaultValue)
      {
            Object o = this[key];

            if (o is char)
            {
                  return ((char)o);
            }
            else
            {
                  return (defaultValue);
            }
      }
      public int size() 
		{
			return (this.Count);
		}
	}
}
