/*
 * Calls Action on the parent's WoodleStrange component when a Player-tagged collider enters this
 * trigger.
 */
using System;
using UnityEngine;

public class WoodleStrangeTrigger:MonoBehaviour
{

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player"))
        {
            transform.parent.GetComponent<WoodleStrange>().Action();
        }
    }

}
