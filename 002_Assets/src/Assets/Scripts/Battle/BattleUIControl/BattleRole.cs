/*
 * Links a battle GameObject with its logic Role and a death flag.
 */
using UnityEngine;

public class BattleRole
{
    public GameObject battleRole;
    public Role logicRole;
    public bool isDead;
}
