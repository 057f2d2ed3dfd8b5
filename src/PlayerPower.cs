/*
 * Loads the fire and thunder spell prefabs from Resources once, at construction; a getter returns
 * null if its prefab is missing or is not a GameObject.
 */
using UnityEngine;

public class PlayerPower
{
    private GameObject fireSpell;
    private GameObject thunderSpell;

    public PlayerPower()
    {
        fireSpell = Resources.Load("Effects/FireBall") as GameObject;
        thunderSpell = Resources.Load("Effects/ThunderBall") as GameObject;
    }

    public GameObject getFireBallSpell()
    { return fireSpell; }

    public GameObject getThunderSpell()
    { return thunderSpell; }
}
