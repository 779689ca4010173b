/*
 * Wraps encode in a two-byte big-endian length prefix: marshal reserves the slot, encodes, then
 * patches in the body size (300 bytes gives 0x01, 0x2C); unmarshal reads that size back for
 * decode.
 */
using Core;


namespace client.protocol
{
	public abstract partial class Marshal
	{
		public abstract OctetsStream encode(OctetsStream os);
		public abstract OctetsStream decode(OctetsStream os, uint uSize);

        public abstract Marshal clone();

		public OctetsStream marshal(OctetsStream os)
		{
			int begin = os.size();
			os.marshal((ushort)0);
			encode(os);
			ushort uSize = (ushort)(os.size() - begin - 2);
			os.setByte(begin, (byte)(uSize >> 8));
			os.setByte(begin + 1, (byte)uSize);
			return os;
		}

		public OctetsStream unmarshal(OctetsStream os)
		{
			uint uSize = os.unmarshal_ushort();
			return decode(os, uSize);	
		}
	};

};
