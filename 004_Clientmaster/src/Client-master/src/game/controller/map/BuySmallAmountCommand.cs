/*
 * Plain result object that BuyAttCountResponse sends with BUYATTR_FRUSH. The field defaults are
 * overwritten, since the only constructor sets every field. Ids of -1 mark a reply whose echoed
 * ids did not match the request. index carries the requester's index back unchanged.
 */
using System;
using com.game.net;
using game.controller;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.log;
using game.model.response;
using game.facade;

public class BuySmallAmountResData
{
	public Int32 bigID = -1;
	public Int32 diffculty = -1;
	public Int32 smallID = -1;
	public Boolean IsBuySuccess = false;
	public string NoticeString = "";

	public bool shouldUpdateThegold = false;
	public long gold = 0; 

	public int index = -1;
	public BuySmallAmountResData(int bigID, int diffculty, int smallID, bool success, string noticeString, bool shouldUpdateGold, long gold, int index)
	{
		this.bigID = bigID;
		this.diffculty = diffculty;
		this.smallID = smallID;
		this.IsBuySuccess = success;
		this.NoticeString = noticeString;
		this.shouldUpdateThegold = shouldUpdateGold;
		this.gold = gold;
		this.index = index;
	}
}
