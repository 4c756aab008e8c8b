/*
 * Decodes one boss attack record in this order: role id, name, disciple id, int attackHp and long
 * nowHp. Writing does nothing.
 */
using game.model;
using game.model.vo;

public class QyBuBaiZhanDou : IEntity
{
    public int roleId;
    public string roleName;
    public int diziId;
    public int attackHp;
    public long nowHp;

    public void bytesRead(com.game.net.IByteBuffer data)
    {
        roleId = data.readInt();
        roleName = data.readUTF();
        diziId = data.readInt();
        attackHp = data.readInt();
        nowHp = data.readLong();
    }

    public void bytesWrite(com.game.net.IByteBuffer data)
    {

    }
}
