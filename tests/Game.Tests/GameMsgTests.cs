using System;
using client.protocol;
using Game.Msg;
using Game.UI;
using Xunit;

namespace Game.Tests
{
    // The Game.Msg family's transport: its frame inside the protocol frame, and the frame received reaching the handler
    // registered for its type (a rule test: the ship expedition plays the family through the socket).
    [Collection("Game")]
    public class GameMsgTests
    {
        // The open-UI message for ride strength opens the mount window on its strength tab (job 57 opens only there, and
        // no request of the program makes the server ask).
        [Fact]
        public void FrameCountsItsHeaderAndCarriesTypeAndBodyToTheHandlerOfItsType()
        {
            InWorld.Enter();
            MsgServerOpenUI msg = new MsgServerOpenUI { m_ebtUIIndex = (byte)EServerUIIndex.eServerUIIndex_RideStrength };
            SendMsgPacket packet = new SendMsgPacket(msg);
            byte[] frame = packet.ToArray();
            Assert.Equal(SendMsgPacket.HeaderLength + 1, packet.GetLength());
            Assert.Equal(packet.GetLength(), BitConverter.ToInt32(frame, 0));
            Assert.Equal(MsgServerOpenUI.Type, BitConverter.ToUInt16(frame, 4));

            OctetsStream os = new OctetsStream();
            new MsgFrame(packet).Encode(os);
            os.position(0);
            Assert.Equal(MsgFrame.Id, os.uncompact_uint32());
            uint length = os.uncompact_uint32();
            MsgFrame got = (MsgFrame)Protocol.GetProtocol(MsgFrame.Id);
            got.Decode(os, length);
            Assert.Equal(0, os.remain());
            MsgDynamic received = got.ToMsg();
            Assert.Equal(MsgServerOpenUI.Type, received.GetMsgType());
            Assert.Equal(frame.Length, received.GetLength());
            Assert.Equal((byte)EServerUIIndex.eServerUIIndex_RideStrength, received.Buffer[0]);

            got.Proccess();
            Assert.True(InWorld.Pump(() => DlgFunctionRide.singleton.IsVisibleAndPrepared() && DlgRideStrength.singleton.IsVisible()));
            Assert.False(DlgRideList.singleton.IsVisible());
            InWorld.Run("click DlgFunctionRide m_Button_Close");
            Assert.False(DlgRideStrength.singleton.IsVisible());
        }

        // A tab clicked while the mount window is open shows its panel in place of the one shown.
        [Fact]
        public void RideTabClickedWhileTheWindowIsOpenShowsItsPanel()
        {
            InWorld.Enter();
            new MsgFrame(new SendMsgPacket(new MsgServerOpenUI { m_ebtUIIndex = (byte)EServerUIIndex.eServerUIIndex_RideStrength })).Proccess();
            Assert.True(InWorld.Pump(() => DlgFunctionRide.singleton.IsVisibleAndPrepared() && DlgRideStrength.singleton.IsVisible()));
            InWorld.Run("click DlgFunctionRide m_Checkbox_List");
            Assert.True(DlgRideList.singleton.IsVisible());
            Assert.False(DlgRideStrength.singleton.IsVisible());
            Assert.False(DlgFunctionRide.singleton.uiBehaviour.m_Checkbox_Strength.bChecked);
            InWorld.Run("click DlgFunctionRide m_Button_Close");
        }
    }
}
