/*
 * Holds inspector references to attack and shield transforms, a Shield and the player; its
 * callbacks and methods have empty bodies.
 */
using UnityEngine;

public class AmmoControll : MonoBehaviour
{
    public Transform AttackTr;
    public Transform ShieldTr;
    public Shield DynamicShield;
    public Transform player;

	void Start ()
    {
	
	}
	
	void Update ()
    {
	}
    public void DynamicalSield()
    {
    }
    public void StaticShield()
    {
    }
    public void Attack()
    {
    }
}
