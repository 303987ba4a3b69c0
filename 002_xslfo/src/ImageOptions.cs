/*
 * Holds two flags, an intensity value and a byte payload for an image source.
 */
using System;

   class ImageOptions : ImageSource
   {
		private bool primaryFlag, secondaryFlag;
		private int intensity;
		
		public void setPrimaryFlag(bool cF)
		{
			primaryFlag = cF;
		}
		 public void setSecondaryFlag(bool iF)
		{
			secondaryFlag = iF;
		}

		public bool getPrimaryFlag()
		{
			return primaryFlag;
		}
		
		public bool getSecondaryFlag()
		{
			return secondaryFlag;
		}

		public int getIntensity()
		{
			return intensity;
		}
		public void setIntensity(int bitsPerCompV)
		{
			intensity = bitsPerCompV;
		}
		byte[] payload;
	
		public void setPayload(byte[] diF)
		{
			if (diF == null)
			{
				payload = null;
				return;
			}
			// Stores a copy, so later changes to the caller's array do not affect the payload;
			// getPayload returns the stored array itself.
			payload = new byte[diF.Length];
			Array.Copy(diF, 0, payload, 0, diF.Length);
		}

		public byte[] getPayload()
		{
			return payload;
		}
	}
