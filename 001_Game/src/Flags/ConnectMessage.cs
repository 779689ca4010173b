/*
 * A connect message with no payload fields; its constructor passes only its message id.
 */
using System;
namespace Flags {
	public class ConnectMessage : global::App.Gameplay.MessageBase {
		//内部序号 只取一个字节
		protected const byte TypeCode2 = 12;
		public const ushort MessageId = 3084;

        public ConnectMessage() {
            this.A(MessageId);
        }
	}
}
