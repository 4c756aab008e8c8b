/// <summary>
/// Pairs a recommendation id with the role ids parsed for it.
/// </summary>
public class RoleRecommendationData
{
	public int id;
    public int[] roleIds;

}
