/*
 * Turns a draw reply into a type-tagged dictionary and posts it as QIYU_FRUSH on the popup facade.
 * The reply carries no type marker, so the parse follows the _type given at construction, which
 * must match the request this handler was sent with; a mismatch would read the wrong fields.
 */
using com.game.net;
using game.facade;
using game.util;

// 奇遇抽奖的应答，按请求的类型读 → POP:QIYU_FRUSH{type,data}：
// 打开 [47][1]：int 当前免费次数,int 最多免费次数,int 一次花费,byte n×(int 位置,int 物品id,int 数量),byte m×(UTF 名字,int 物品id,int 数量)
// 免费 [47][2]：bool 成功,int 当前免费次数,int 位置；一次 [47][3]：bool 成功,int 位置；十次 [47][4]：bool 成功,byte n×int 位置
public class QiYuChouJiangResponse : BaseResponse
{
	/// <summary>
	/// Set once by the constructor; it selects the layout in onSuccess and is passed on to
	/// listeners under the type key.
	/// </summary>
	private QyChouJiangType _type;

	public QiYuChouJiangResponse(QyChouJiangType type)
	{
		_type = type;
	}

	public override void onFault(IByteBuffer data)
	{
		NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
	}

	public override void onSuccess(IByteBuffer data)
	{
		Dictionary d = new Dictionary();
		d["type"] = _type;
		switch (_type)
		{
			case QyChouJiangType.Open:
				ChouJiangOpenResponseInfo open = new ChouJiangOpenResponseInfo();
				open.currentFreeTime = data.readInt();
				open.MaxFreeTime = data.readInt();
				open.OneTimeCost = data.readInt();
				// Both list lengths are single bytes, read in order: items first, then persons, so
				// the two loops must not swap.
				int len = data.readByte();
				for (int i = 0; i < len; i++)
				{
					ChouJiangItem item = new ChouJiangItem();
					item.PositionId = data.readInt();
					item.GoodsId = data.readInt();
					item.Number = data.readInt();
					open.ChouJiangItems.Add(item);
				}
				len = data.readByte();
				for (int i = 0; i < len; i++)
				{
					ChouJiangPerson person = new ChouJiangPerson();
					person.name = data.readUTF();
					person.GoodsId = data.readInt();
					person.Number = data.readInt();
					open.ChouJiangPersons.Add(person);
				}
				d["data"] = open;
				break;
			case QyChouJiangType.FreeChouJiang:
				FreeChoujiangResponseInfo free = new FreeChoujiangResponseInfo();
				free.isSuccess = data.readBoolean();
				free.CurrentFreeTime = data.readInt();
				free.PositionID = data.readInt();
				d["data"] = free;
				break;
			case QyChouJiangType.OneTimeChouJiang:
				OneChoujiangResponseInfo one = new OneChoujiangResponseInfo();
				one.isSuccess = data.readBoolean();
				one.PositionID = data.readInt();
				d["data"] = one;
				break;
			case QyChouJiangType.TenTimeChouJiang:
				TenChoujiangResponseInfo ten = new TenChoujiangResponseInfo();
				ten.isSuccess = data.readBoolean();
				int n = data.readByte();
				for (int i = 0; i < n; i++)
				{
					ten.PositonIDs.Add(data.readInt());
				}
				d["data"] = ten;
				break;
		}
		// A type with no case leaves data unset, so listeners get only the type key; the loading
		// indicator is hidden before the refresh is posted.
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", d);
	}
}
