/*
 * Relays Player-tagged trigger entries to the TollStation on this object's grandparent, two levels
 * up.
 */
using System;
using UnityEngine;

public class TollStationTrigger:MonoBehaviour
{

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player"))
        {
            transform.parent.parent.GetComponent<TollStation>().Action();
        }
    }

}
