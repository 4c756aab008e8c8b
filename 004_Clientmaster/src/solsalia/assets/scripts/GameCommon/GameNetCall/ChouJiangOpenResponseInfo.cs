/*
 * Carries free-time counts, a single cost, and item and person lists; the ints start at -1.
 */
using System.Collections.Generic;

public class ChouJiangOpenResponseInfo
{
    /// <summary>
    /// Its counterpart in FreeChoujiangResponseInfo is CurrentFreeTime, with different casing.
    /// </summary>
    public int currentFreeTime = -1;
    public int MaxFreeTime = -1;
    public int OneTimeCost = -1;
    public List<ChouJiangItem> ChouJiangItems = new List<ChouJiangItem>();
    public List<ChouJiangPerson> ChouJiangPersons = new List<ChouJiangPerson>();
}
