/*
 * Base type for gameplay network messages; it declares only a one-byte type code.
 */
using System;
namespace App.Gameplay {
	public class MessageBase : global::B.NetMessage {
		//内部序号 只取一个字节
		protected const byte TypeCode = 12;

		public MessageBase() {
		}
	}
}
