/*
 * Exposes a canvas field for the inspector; Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishLevel : MonoBehaviour
{
    public Canvas CanmainMenu;
    void Start()
    {
    }
    void Update()
    {
    }
}
