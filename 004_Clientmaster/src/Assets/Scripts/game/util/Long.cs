/*
 * Holds a 64-bit value as a signed high word and an unsigned low word. They are read from and
 * written to the buffer as two ints, high first, and compared word by word.
 */
using com.game.net;

namespace game.util
{
	public class Long
	{
		
		private int _high;
		private uint _low;
		public Long(int value =0)
		{
			if (value!=0)
			{
				this._high = (int) (value / 4294967296L);
				this._low =(uint) (value & 0xffffffffL);

			}
		}
		public static Long readFrom(IByteBuffer source)
		{
			Long l=new Long();
			l._high=source.readInt();
			l._low=(uint)source.readInt();
			return l;
		}
		public void setValue(int high,uint low){
			_high=high;
			_low=low;
		}
		public void writeTo(IByteBuffer target)
		{
			target.writeInt(this._high);
			target.writeInt((int)this._low);
		}
		public int high{
			get{
				return this._high;
			}
		}
		public uint low{
			get{
				return this._low;
			}
		}
		public uint uintValue()
		{
			return this._low;
		}
		public long valueOf()
		{
			// For example, high 1 and low 5 give 4294967296 + 5 = 4294967301.
			long l=_high*4294967296L + _low;
			return l;
		}
		public string toString()
		{
			if (this.high==0)
			{
				return this.low.ToString();
			}
			return this.valueOf().ToString();
		}

		public bool euqals(Long l)
		{
			if (this.low == l.low && this.high == l.high)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Returns 1, 0 or -1. High words are compared signed first, and low words unsigned only
		/// when the high words tie, so low 0xFFFFFFFF ranks above low 1.
		/// </summary>
		public int moreOrLessLong(Long l){
			if (this.euqals(l))
			{
				return 0;
			}
			
			if (this.high>l.high)
			{
				return 1;
			}
			
			if (this.high<l.high)
			{
				return -1;
			}
			
			if(this.low>l.low){
				return 1;
			}
			if(this.low<l.low){
				return -1;
			}
			return 0;
		}
		public int moreOrLessInt(int l){
			Long la=new Long();
			la.setValue(0,(uint)l);
			
			return moreOrLessLong(la);
		}
	}
}
