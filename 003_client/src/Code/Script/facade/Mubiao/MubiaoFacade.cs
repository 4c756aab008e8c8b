/*
 * Two notification name strings, each equal to its constant's name.
 */
using PureMVC.Patterns;
public class MuBiaoFacade
{
    public const string GET_MUBIAODATA = "GET_MUBIAODATA";
    public const string GET_MUBIAOAWARD = "GET_MUBIAOAWARD";
}
