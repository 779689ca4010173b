/*
 * Base for mail messages; each subclass combines BaseType 14 with its SubType.
 */
namespace Game.Msg
{
     public class MsgMail : MsgBase
    {
        protected const byte BaseType = 14;

        public MsgMail() { }

    }
}
