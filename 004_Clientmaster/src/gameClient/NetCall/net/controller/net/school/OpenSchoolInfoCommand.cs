/*
 * Sends a fixed two-byte request, 6 then 5, and hands the reply to a new OpenSchoolInfoResponse;
 * the notification body is not read.
 */
using com.game.net;

using game.controller;
using game.controller.net;
using PureMVC.Interfaces;
using game.facade.net;

namespace com.game.net.game.controller.net.school {
    public class OpenSchoolInfoCommand : NetBaseCommand
    {
        public override void execute(INotification notification)
        {
            IByteBuffer byteBuff = getByteBuffer();
            byteBuff.writeByte(6);
            byteBuff.writeByte(5);
            getConnect().sendBlock(byteBuff, new OpenSchoolInfoResponse(), 2);
            return;
        }    
    }
}
