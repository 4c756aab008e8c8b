/*
 * Decodes a byte-counted list of gift packs and appends them to kaifulibaoInfo. Each pack has an
 * int date, a state byte and a byte-counted list of item id and count pairs. KaifulibaoVo and
 * LibaoItemVo are plain holders that only this reader fills.
 */
using System.Collections.Generic;
using game.model;
using game.model.vo;

public class KaifulibaoInfoVO : IEntity
{
    public int libaoNum;

    /// <summary>
    /// Created with the object and only appended to, so reading twice into one instance keeps the
    /// old packs.
    /// </summary>
    public List<KaifulibaoVo> kaifulibaoInfo = new List<KaifulibaoVo>();

    public void bytesRead(com.game.net.IByteBuffer data)
    {
        libaoNum = data.readByte();

        for (int i = 0; i < libaoNum; i++)
        {
            KaifulibaoVo libao = new KaifulibaoVo();

            libao.date = data.readInt();
            // The byte is cast straight to LibaoState, so 0, 1 and 2 map to NO_GET, HAS_GET and
            // CAN_GET in declaration order.
            libao.state = (KaifulibaoVo.LibaoState)data.readByte();
            int itemsLen = data.readByte();
            for (int j = 0; j < itemsLen; j++)
            {
                LibaoItemVo item = new LibaoItemVo();

                item.itemId = data.readInt();
                item.itemNum = data.readInt();
                libao.libaoItems.Add(item);
            }

            kaifulibaoInfo.Add(libao);
        }
    }

    public void bytesWrite(com.game.net.IByteBuffer data)
    {

    }
}

public class KaifulibaoVo
{
    public enum LibaoState
    {
        NO_GET,
        HAS_GET,
        CAN_GET,
    }

    public int date;
    public LibaoState state;

    public List<LibaoItemVo> libaoItems = new List<LibaoItemVo>();
}

public class LibaoItemVo
{
    public int itemId;
    public int itemNum;
}
