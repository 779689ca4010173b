// Base of the character-attribute messages: Type = SubType * 256 + BaseType 7.
namespace Game.Msg
{
    public class MsgCharAttr : MsgBase
    {
        protected const byte BaseType = 7;

        public MsgCharAttr() { }
    }
}
