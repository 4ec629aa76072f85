/*
 * Collects the ids of Doll-tagged colliders that leave this trigger and moves those dolls under
 * the TriggerPar child; ClearList empties the record.
 */
using UnityEngine;
using System.Collections.Generic;

public class DollTrigger : MonoBehaviour
{
    
    private GameObject triggerPar;
    public readonly List<uint> clawDollList = new List<uint>();

    public void Start()
    {
        triggerPar = transform.Find("TriggerPar").gameObject;
    }

    public void ClearList()
    {
        clawDollList.Clear();
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        // Object names must parse as uint or this throws; a doll that exits twice is listed twice.
        if(collider.tag == "Doll")
        {
            clawDollList.Add(uint.Parse(collider.name));
            collider.transform.parent = triggerPar.transform;
        }
    }

}
