/*
 * Holds a list of ChouJiangPerson entries, empty until filled.
 */
using System.Collections.Generic;

public class ChouJiangBrocast
{
    public List<ChouJiangPerson> persons = new List<ChouJiangPerson>();
}
