/*
 * Defines a MonoBehaviour whose Start and Update callbacks have empty bodies.
 */
using UnityEngine;

public class UIHeroGetSweepExpPopup : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
