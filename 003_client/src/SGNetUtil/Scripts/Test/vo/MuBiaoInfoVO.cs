/*
 * Decodes an int-counted list of damubiao entries, each with an id, three flags and an int-counted
 * list of xiaomubiao entries holding an id and a done flag. Results are appended to damubiaoInfo,
 * which is created with the object and never cleared.
 */
using System.Collections.Generic;
using game.model;
using game.model.vo;

public class MuBiaoInfoVO : IEntity
{
    public int damubiaoNum;

    public List<damubiaoVO> damubiaoInfo = new List<damubiaoVO>();

    public void bytesRead(com.game.net.IByteBuffer data)
    {
        damubiaoNum = data.readInt();

        for (int i = 0; i < damubiaoNum; i++)
        {
            damubiaoVO idamubiaoInfo = new damubiaoVO();

            idamubiaoInfo.id = data.readInt();
            idamubiaoInfo.isDone = data.readBoolean();
            idamubiaoInfo.isOpen=data.readBoolean();
            idamubiaoInfo.isGet = data.readBoolean();
            idamubiaoInfo.xiaomubiaoNum = data.readInt();

            // The entry is added before its inner list is read. This still works because the same
            // object is filled in afterwards.
            damubiaoInfo.Add(idamubiaoInfo);

            for (int k = 0; k < idamubiaoInfo.xiaomubiaoNum; k++)
            {
                xiaomubiaoVO ixiaomubiaoInfo = new xiaomubiaoVO();

                ixiaomubiaoInfo.id = data.readInt();
                ixiaomubiaoInfo.isDone = data.readBoolean();

                idamubiaoInfo.xiaomubiaoInfo.Add(ixiaomubiaoInfo);
            }


        }
    }

    public void bytesWrite(com.game.net.IByteBuffer data)
    {

    }
}

public class damubiaoVO
{
    public int id;
    public bool isDone;
    public bool isOpen;
    public bool isGet;
    public int xiaomubiaoNum;

    public List<xiaomubiaoVO> xiaomubiaoInfo = new List<xiaomubiaoVO>();
}

public class xiaomubiaoVO
{
    public int id;
    public bool isDone;
}
