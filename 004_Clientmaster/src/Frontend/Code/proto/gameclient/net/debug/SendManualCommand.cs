/*
 * Same packet building as SendDCCommand: leading byte 10, then each comma-separated value written
 * in its paired type. The difference is that this version sends with plain send and registers no
 * reply handler. Mismatched counts, unknown types and conversion failures all end without sending.
 */
using System;
using game.util;
using com.game.net;
using System.Collections.Generic;
using game.log;
using game.model.proxy.app;
using game.facade.net;
using game.model.proxy;
using PureMVC.Interfaces;
using game.model;

namespace game.controller.net.debug
{
    public class SendManualCommand : GameBaseCommand
    {
        public override void execute(INotification notification)
        {
            Dictionary data = (Dictionary)notification.Body;
            sendToServer((string)data["type"], (string)data["value"]);

            // This log runs after sendToServer returns, including when it returned early without
            // sending.
            Log.log("发送成功");
        }

        protected void sendToServer(string typeValue, string value)
        {
            string[] arrType = typeValue.Split(',');
            string[] arrValue = value.Split(',');
            // Every type needs exactly one value at the same position, so "int,utf" with "5,abc"
            // writes 10, 5 and "abc".
            if (arrType.Length != arrValue.Length)
            {
                return;
            }

            IByteBuffer byteBuffer = ByteBufferFactory.getNewByteBuffer();

            byteBuffer.writeByte(10);

            try
            {
                for (int i = 0; i < arrType.Length; i++)
                {
                    string type = arrType[i];
                    if (type == "byte")
                    {
                        byteBuffer.writeByte(Convert.ToInt32(arrValue[i]));
                    }
                    else if (type == "int")
                    {
                        byteBuffer.writeInt(Convert.ToInt32(arrValue[i]));
                    }
                    else if (type == "short")
                    {
                        byteBuffer.writeShort(Convert.ToInt32(arrValue[i]));
                    }
                    else if (type == "boolean")
                    {
                        byteBuffer.writeBoolean(Convert.ToBoolean(arrValue[i]));
                    }
                    else if (type == "utf")
                    {
                        byteBuffer.writeUTF(arrValue[i]);
                    }
                    else if (type == "long")
                    {
                        byteBuffer.writeLong(Convert.ToInt64(arrValue[i]));
                    }
                    else
                    {
                        // The unknown name is logged and the partly filled buffer is discarded
                        // unsent.
                        log("unknow type :" + type);
                        return;
                    }
                }
                getConnect().send(byteBuffer, 2);
                trace("debugsend-----------");
            }
            catch (Exception e)
            {
                // Catches the exceptions Convert raises for text that is malformed or out of range
                // for the target type.
                log("send error  :" + e.Message);
            }
        }

        public GameConnectServer getConnect()
        {
            return (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);
        }
    }
}
